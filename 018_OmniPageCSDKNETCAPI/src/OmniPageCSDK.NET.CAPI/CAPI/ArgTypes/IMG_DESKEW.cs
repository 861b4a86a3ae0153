/*
 * Deskew modes 0 to 4. DSK_2D refers forward to DSK_AUTO, which C# allows, so it also equals 0.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_DESKEW
    {
        DSK_2D = DSK_AUTO,
        DSK_AUTO = 0,
        DSK_NO = 1,
        DSK_SET = 2,
        DSK_3D = 3,
        DSK_AUTO3D = 4,
        IMG_ALWAYS_DESKEW = DSK_AUTO,
        DESKEW_3D = DSK_3D
    }
}
