/*
 * Image quality levels 0 to 2; LOSSLESS shares value 2 with SUPERB.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMF_IMAGEQUALITY
    {
        IMF_IMAGEQUALITY_MIN = 0,
        IMF_IMAGEQUALITY_GOOD = 1,
        IMF_IMAGEQUALITY_SUPERB = 2,
        IMF_IMAGEQUALITY_LOSSLESS = 2
    }
}
