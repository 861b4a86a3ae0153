/*
 * Sequential pair of int coordinates, x and y.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }
}
