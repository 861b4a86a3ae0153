/*
 * Sequential struct of three ints, width, height and depth; the constructor sets all three in that
 * order.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct HNR_BOXDATA
    {
        public int width;
        public int height;
        public int depth;

        public HNR_BOXDATA(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }
    }
}
