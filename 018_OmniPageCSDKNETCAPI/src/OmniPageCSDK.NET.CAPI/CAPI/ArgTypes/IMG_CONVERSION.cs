/*
 * Image conversion modes 0 to 4; the two IMG_CONV_ names alias CNV_AUTO and CNV_SET.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_CONVERSION
    {
        CNV_AUTO = 0,
        CNV_SET = 1,
        CNV_NO = 2,
        CNV_GLOBAL = 3,
        CNV_GRAY = 4,
        IMG_CONV_256COLOR_TO_BW = CNV_AUTO,
        IMG_CONV_THRESHOLD = CNV_SET
    }
}
