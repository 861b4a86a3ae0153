/*
 * Groups preprocessing results in a struct laid out in field order, with Matrix marshaled inline
 * as exactly 8 doubles.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System.Runtime.InteropServices;

    [Guid("2A0E36F5-89FE-4BCF-977E-7CB67E0D5A70")]
    public struct PREPROCINFO
    {
        public IMG_ROTATE Rotation;

        public int Slope;

        public PREPROC_INFO_FLAGS Flags;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public double[] Matrix;
    }
}
