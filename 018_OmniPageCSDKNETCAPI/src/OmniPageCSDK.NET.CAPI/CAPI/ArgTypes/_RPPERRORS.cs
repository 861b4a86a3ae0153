/*
 * Error code, Unicode object name and page of one entry. Next stays a raw pointer, so each
 * following entry must be marshaled from it separately, for example with Marshal.PtrToStructure.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // node of the list returned by kRecGetRPPErrorList / RecGetRPPErrorList
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    internal sealed class _RPPERRORS
    {
        public RECERR rc;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string obj;
        public int page;
        public IntPtr next;
    }
}
