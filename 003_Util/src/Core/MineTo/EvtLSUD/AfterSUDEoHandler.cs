namespace BrireRa.Core.MineTo.EvtLSUD
{
    /// <summary>
    /// SUD(Save、Update、Delete)之后的操作
    /// </summary>
    /// <remarks>
    /// 因为公司代码的业务适用性，在load方法前后最好不要触发异常，
    /// 因为load执行次数很多，设计模式是用于批量处理，
    /// 甚至可能load操作时如果触发异常将会发生无法确定的附属影响，
    /// 也不能保证外部代码能够进行批量处理操作，
    /// 批量处理操作应该放在外部代码去控制。
    /// </remarks>
    /// <param name="eo">返回的加载实体</param>
    public delegate void AfterSUDEoHandler<Eo>(Eo eo) where Eo : BaseEo, new();
}
