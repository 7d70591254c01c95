/*
 * A count field followed by exactly one inline LuidAndAttributes entry, laid out sequentially with
 * one-byte packing.
 */
using System.Runtime.InteropServices;

namespace BrireRa.Util.Computer
{
    /// <summary>
    /// 令牌权限
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TokenPrivileges
    {
        public int PrivilegeCount;
        public LuidAndAttributes Privileges;
    }
}
