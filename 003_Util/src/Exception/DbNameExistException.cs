namespace BrireRa.Exce
{
    /// <summary>
    /// 数据库名称重复
    /// </summary>
    public class DbNameExistException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="dbName">重复的数据库名称</param>
        public DbNameExistException(string dbName)
            : base("数据库名称已存在:" + dbName)
        {
        }
    }
}
