using System;

namespace BrireRa.Util.Net.Skt
{
    /// <summary>
    /// 关闭服务实例的操作
    /// </summary>
    /// <param name="ex">关闭执行过程中返回的异常信息</param>
    public delegate void SvrCloseHandler(Exception ex);
}
