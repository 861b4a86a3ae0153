/*
 * PDF compatibility targets, not numbered in version order. IMF_PDF15 down to IMF_PDF10 take 2 to
 * 7, IMF_PDF16 and IMF_PDF17 take 9 and 10, and IMF_PDFA and IMF_PDFA1B share 8.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMF_PDFCOMPATIBILITY
    {
        IMF_PDF_FORCESIZE = 0,
        IMF_PDF_FORCEQUALITY = 1,
        IMF_PDF15 = 2,
        IMF_PDF14 = 3,
        IMF_PDF13 = 4,
        IMF_PDF12 = 5,
        IMF_PDF11 = 6,
        IMF_PDF10 = 7,
        IMF_PDFA = 8,
        IMF_PDFA1B = 8,
        IMF_PDF16 = 9,
        IMF_PDF17 = 10,
        IMF_PDFA2B = 11,
        IMF_PDFA2U = 12,
        IMF_PDFA1A = 13,
        IMF_PDFA2A = 14,
        IMF_PDFA3B = 15,
        IMF_PDFA3U = 16,
        IMF_PDFA3A = 17,
        IMF_PDF20 = 18,
        IMF_PDFUA1 = 19,
        IMF_PDFUA2 = 20,
        IMF_PDFA4 = 21,
        IMF_PDFA4E = 22,
        IMF_PDFA4F = 23
    }
}
