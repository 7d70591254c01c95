/*
 * Picks the paging implementation for a database environment. Access gets AccessPageObject, any
 * other DbType gets the base PageObject, and the returned object already has Db set.
 */
using BrireRa.DataBase.Env;
using BrireRa.Util.Paging.Impl;

namespace BrireRa.Util.Paging
{
    /// <summary>
    /// 数据分页对象工厂类
    /// </summary>
    public static class PageObjectFactory
    {
        /// <summary>
        /// 获取数据分页对象
        /// </summary>
        /// <param name="db">数据库操作对象</param>
        /// <returns>数据分页对象</returns>
        public static PageObject GetPageObject(DbEnv db)
        {
            PageObject pageObject = null;
            // db is dereferenced here, so a null db throws before any object is created.
            if (db.DbType == DataBaseType.Access)
            {
                pageObject = new AccessPageObject();
            }
            else
            {
                pageObject = new PageObject();
            }
            // Set after either branch so callers receive a ready object without assigning Db
            // themselves.
            pageObject.Db = db;
            return pageObject;
        }
    }
}
