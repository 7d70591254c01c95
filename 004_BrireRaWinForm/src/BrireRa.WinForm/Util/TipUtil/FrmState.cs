using BrireRa.Util;
using BrireRa.Util.Dict;
using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 窗口状态
    /// </summary>
    [Dict("表单状态")]
    public enum FrmState
    {
        /// <summary>
        /// 隐藏
        /// </summary>
        [DictEntry("隐藏")]
        Hidden = 0,

        /// <summary>
        /// 显示
        /// </summary>
        [DictEntry("显示")]
        Show = 1
    }
}
