using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    /// <summary>
    /// Sequential layout keeps the fields in declared order for marshaling to native code, so
    /// reordering them changes the native view. With no CharSet given, the string field marshals
    /// using the attribute's default ANSI character set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [System.Security.SecuritySafeCritical]
    public struct RPPERROR
    {
        /// <summary>
        /// Error code for the failure, followed by the page it applies to and an object name
        /// string.
        /// </summary>
        public RECERR rc;
        public int page;
        public string obj;
    }

}
