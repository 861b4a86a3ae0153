using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // marshaling form of CELL_INFO (arrays of it are passed by value)
    [StructLayout(LayoutKind.Sequential)]
    internal struct CELL_INFO_Internal
    {
        public RECT rect;

        public CELL_INFO_Internal(CELL_INFO cell)
        {
            rect = cell.rect;
        }
    }
}
