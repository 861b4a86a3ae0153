/*
 * Names picture bit depth choices, numbered 0 to 3 in order.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum R2_PICTURES_BPP
    {
        R2_BPP_ORIGINAL,
        R2_BPP_BLACKANDWHITE,
        R2_BPP_GRAYSCALE,
        R2_BPP_24BPP
    }
}
