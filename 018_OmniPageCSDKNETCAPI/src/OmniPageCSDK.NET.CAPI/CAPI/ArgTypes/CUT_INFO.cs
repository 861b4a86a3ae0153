/*
 * Sequential pair of points, start and end, that describe one cut segment.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class CUT_INFO
    {
        public POINT start;
        public POINT end;
    }
}
