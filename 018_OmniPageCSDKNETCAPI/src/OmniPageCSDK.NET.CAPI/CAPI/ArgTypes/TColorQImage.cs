/*
 * PDF color quality levels numbered 0 to 2, from minimum to lossless.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum TColorQValues
    {
        R2ID_PDFCOLORQUALITY_MIN = 0,
        R2ID_PDFCOLORQUALITY_GOOD = 1,
        R2ID_PDFCOLORQUALITY_LOSLESS = 2
    }
}
