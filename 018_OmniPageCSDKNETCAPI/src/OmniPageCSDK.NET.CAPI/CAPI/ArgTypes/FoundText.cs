/*
 * One search hit, marshaled with Unicode characters. Text is an inline buffer sized by
 * RecAPIPlus._FT_TEXTLEN that includes the terminator, so longer strings are cut to fit.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    public class FoundText
    {
        public int page;
        public int position;
        public int foundStart;
        public int foundLen;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CAPI.RecAPIPlus._FT_TEXTLEN)]
        public string text;
    }
}
