/*
 * Converter description and file extension, marshaled as Unicode inline buffers of 256 and 16
 * characters. Each size includes the terminator, so longer text is cut.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    public class OUTPUTCONVERTERINFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string extension;
    }
}
