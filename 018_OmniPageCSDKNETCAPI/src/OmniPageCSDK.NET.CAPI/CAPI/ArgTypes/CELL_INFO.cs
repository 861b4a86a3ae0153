/*
 * Holds one cell's rectangle; with a single RECT field in sequential layout, it marshals with the
 * same layout as a bare RECT.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class CELL_INFO
    {
        public RECT rect;
    }
}
