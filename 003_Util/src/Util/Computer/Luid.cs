/*
 * Two 32-bit integers, kept in declared order with one-byte packing for marshalling.
 */
using System.Runtime.InteropServices;

namespace BrireRa.Util.Computer
{
    /// <summary>
    /// 本地唯一标识
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Luid
    {
        public int LowPart;
        public int HighPart;
    }
}
