using System;
using System.Data;
using System.Data.Common;

using BrireRa.Core.MineTo;
using BrireRa.DataBase.Env;
using BrireRa.Util.Filter;

namespace BrireRa.Core.ORMaping
{
    /// <summary>
    /// 数据读取
    /// </summary>
    public interface IDataAccess
    {
        /// <summary>
        /// 执行动作查询，并返回受影响的行数
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>受影响的行数</returns>
        int ExecuteNonQuery(string cmdText);

        /// <summary>
        /// 执行查询，并返回查询所返回的结果集中第一列的第一行。忽略其他列和行。
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>object对象</returns>
        /// <example>
        /// AdoDataOperRead adoReadDataTable = new AdoDataOperRead();
        /// 
        /// string strSQL = "Select count(*) as total From TbCity";
        /// 
        /// int cityNum = Convert.ToInt32(adoReadDataTable.ExecuteSalar(strSQL).ToString());
        /// </example>
        object ExecuteScalar(string cmdText);

        /// <summary>
        /// 查询数据表中的数据
        /// </summary>
        /// <param name="cmdText">查询SQL语句</param>
        /// <returns>查询出来的数据表</returns>
        /// <example>
        /// // 查询数据库，返回DataTable
        /// AdoDataOperRead adoReadDataTable = new AdoDataOperRead();
        /// 
        /// string strSql = "Select * From TbCity";
        /// DataTable dtCity = adoReadDataTable.GetDataTable(strSql);
        /// 
        /// if (dtCity != null)
        /// {
        ///     if (dtCity.Rows.Count &gt; 0)
        ///     {                
        ///     }
        /// }
        /// </example>
        DataTable QueryDataTable(string cmdText);

        /// <summary>
        /// 查询，返回DataTable和Adapter对象
        /// </summary>
        /// <param name="cmdText">查询SQL语句</param>
        /// <param name="sudAdapter">out参数，DbDataAdapter对象</param>
        /// <returns>查询出来的数据表</returns>
        /// <example>
        /// // 查询数据库，返回DataTable
        /// AdoDataOperRead adoReadDataTable = new AdoDataOperRead();
        /// 
        /// string strSql = "Select * From TbCity";
        /// DbDataAdapter da = null;
        /// DataTable dtCity = adoReadDataTable.GetDataTable(strSql, out da);
        /// 
        /// if (dtCity != null)
        /// {
        ///     if (dtCity.Rows.Count &gt; 0)
        ///     {                
        ///     }
        /// }
        /// </example>
        DataTable QueryDataTable(string cmdText,out DbDataAdapter sudAdapter);

        /// <summary>
        /// 查询数据集
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>返回的数据集</returns>
        /// <example>
        /// // 查询数据库，返回DataTable
        /// AdoDataOperRead adoReadDataTable = new AdoDataOperRead();
        /// 
        /// string strSql = "Select * From TbCity;Select * From TbCounty";
        /// 
        /// DataSet cityCountySet = adoReadDataTable.GetDataTable(strSql);
        /// 
        /// if (cityCountySet != null)
        /// {
        ///     if (cityCountySet.Tables.Count &gt; 1)
        ///     {
        ///         DataTable dtCity = cityCountySet.Tables[0];
        ///     }
        /// }    
        /// </example>
        DataSet QueryDataSet(string cmdText);
    }

    /// <summary>
    /// 通用数据读取泛型接口
    /// </summary>
    /// <typeparam name="IEo"></typeparam>
    public interface IDataAccess<IEo> : IDataAccess where IEo : IEntity,new()
    {
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="eo"></param>
        /// <remarks>
        /// 必需捕获XyException类型安全异常
        /// </remarks>
        void Save(IEo eo);

        /// <summary>
        /// 修改
        /// </summary>
        /// <remarks>
        /// 必需捕获XyException类型安全异常
        /// </remarks>
        /// <param name="eo"></param>
        void Update(IEo eo);

        /// <summary>
        /// 删除
        /// </summary>
        /// <remarks>
        /// 必需捕获XyException类型安全异常
        /// </remarks>
        /// <param name="eo"></param>
        void Delete(IEo eo);

        /// <summary>
        /// 加载单个实体对象
        /// </summary>
        /// <param name="cmdText">加载SQL</param>
        /// <returns>返回的实体对象，不存在情况下返回null</returns>
        IEo Load(string cmdText);

        /// <summary>
        /// 查询DataTable
        /// </summary>
        /// <param name="filterList">过滤器列表</param>
        /// <returns>查询获取到的DataTable</returns>
        DataTable QueryDataTable(FilterList filterList);

        /// <summary>
        /// 加载实体对象列表
        /// </summary>
        /// <param name="cmdText">加载SQL</param>
        /// <returns>相应的实体对象列表，不存情况下返回null</returns>
        EoList<IEo> LoadEoList(string cmdText);

        /// <summary>
        /// 加载实体对象列表
        /// </summary>
        /// <param name="filterList">过滤器设置</param>
        /// <returns>相应的实体对象列表，不存情况下返回null</returns>
        EoList<IEo> LoadEoList(FilterList filterList);
    }
}
