/*
 * Pairs a Luid with an integer attribute field, laid out sequentially with one-byte packing.
 */
using System.Runtime.InteropServices;

namespace BrireRa.Util.Computer
{
    /// <summary>
    /// 本地唯一标识及其属性
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LuidAndAttributes
    {
        public Luid Luid;
        public int Attributes;
    }
}
