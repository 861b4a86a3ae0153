/*
 * Row order of image data: top-down (0) or bottom-up (1).
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_LINEORDER
    {
        TOP_DOWN = 0,
        BOTTOM_UP = 1,
        IMG_BOTTOM_UP = BOTTOM_UP
    }
}
