/*
 * Language record marshaled as Unicode, with the English name in an inline 64-character buffer
 * that cuts longer names.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    public class LANGUAGE_INFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string EnglishName;
    }
}
