/*
 * Sequential line record of a bounding rectangle, a line type and a line style.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class RLINE
    {
        public RECT rect;
        public RLTYPES type;
        public RLSTYLE style;
    }
}
