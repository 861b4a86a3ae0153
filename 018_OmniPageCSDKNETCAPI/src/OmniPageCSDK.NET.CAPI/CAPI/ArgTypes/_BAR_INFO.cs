/*
 * ANSI layout of BAR_INFO. The name sits in an inline 64-byte buffer that includes the terminator,
 * so longer names are cut to 63 bytes.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // marshaling form of BAR_INFO
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi), SecuritySafeCritical]
    internal sealed class _BAR_INFO
    {
        public uint BarFlags;
        public int BarID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string BarName;
    }
}
