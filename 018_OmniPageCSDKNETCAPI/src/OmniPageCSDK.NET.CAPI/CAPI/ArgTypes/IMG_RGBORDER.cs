/*
 * Channel order of color pixels: RGB, BGR, BGRA or ARGB, numbered 0 to 3.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_RGBORDER
    {
        COLOR_RGB = 0,
        COLOR_BGR = 1,
        COLOR_BGRA = 2,
        COLOR_ARGB = 3,
        IMG_ORDER_BGR = COLOR_BGR
    }
}
