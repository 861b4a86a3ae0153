/*
 * PDF MRC levels, where 0 turns MRC off and 1 to 3 rise to lossless.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum TMRCTypeValues
    {
        R2ID_PDFMRC_NO = 0,
        R2ID_PDFMRC_MIN = 1,
        R2ID_PDFMRC_GOOD = 2,
        R2ID_PDFMRC_LOSLESS = 3
    }
}
