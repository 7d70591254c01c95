using System.ComponentModel;

namespace BrireRa.WinForm.BaseFrm
{
    /// <summary>
    /// 初始化皮肤方法
    /// </summary>
    /// <param name="component">要初始化的控件</param>
    public delegate void InitSkinHandler(Component component);
}
