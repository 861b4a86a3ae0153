/*
 * Sequential rectangle of four int edges in left, top, right, bottom order, the same order the
 * constructor takes. Width and height are not stored.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }
}
