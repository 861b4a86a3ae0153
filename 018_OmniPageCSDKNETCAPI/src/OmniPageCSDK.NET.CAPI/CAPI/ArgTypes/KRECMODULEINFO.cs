/*
 * Sequential per-module record of a version number and the module's initialization RECERR.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct KRECMODULEINFO
    {
        public int Version;
        public RECERR InitError;
    }
}
