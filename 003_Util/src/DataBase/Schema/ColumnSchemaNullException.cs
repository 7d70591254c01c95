/*
 * Exception for a null column schema, with a fixed message.
 */
namespace BrireRa.DataBase.Schema
{
    /// <summary>
    /// 列结构为空
    /// </summary>
    public class ColumnSchemaNullException : Exce.XyDbException
    {
        public ColumnSchemaNullException() 
            : base("列结构为空")
        { }
    }
}
