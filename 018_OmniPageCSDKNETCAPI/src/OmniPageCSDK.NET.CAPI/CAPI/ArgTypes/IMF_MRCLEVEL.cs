/*
 * MRC levels 0 to 3; LOSSLESS shares value 3 with SUPERB.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMF_MRCLEVEL
    {
        IMF_MRCLEVEL_NO = 0,
        IMF_MRCLEVEL_MIN = 1,
        IMF_MRCLEVEL_GOOD = 2,
        IMF_MRCLEVEL_SUPERB = 3,
        IMF_MRCLEVEL_LOSSLESS = 3
    }
}
