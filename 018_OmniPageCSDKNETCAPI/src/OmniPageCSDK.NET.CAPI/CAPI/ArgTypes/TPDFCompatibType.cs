/*
 * PDF compatibility targets with explicit values. The numbers follow the order in which entries
 * were added, not the version order: PDF16 (9) comes after PDFA (8), and PDF15 (2) is below PDF14
 * (3). Comparing these values with less-than or greater-than therefore says nothing about which
 * version is newer.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum TPDFCompatibTypeValues
    {
        R2ID_FORCESIZE = 0,
        R2ID_FORCEQUALITY = 1,
        R2ID_PDF15 = 2,
        R2ID_PDF14 = 3,
        R2ID_PDF13 = 4,
        R2ID_PDF12 = 5,
        R2ID_PDF11 = 6,
        R2ID_PDF10 = 7,
        R2ID_PDFA = 8,
        R2ID_PDF16 = 9,
        R2ID_PDF17 = 10,
        R2ID_PDFA2B = 11,
        R2ID_PDFA2U = 12,
        R2ID_PDFA1A = 13,
        R2ID_PDFA2A = 14,
        R2ID_PDFA3B = 15,
        R2ID_PDFA3U = 16,
        R2ID_PDFA3A = 17,
        R2ID_PDF20 = 18,
        R2ID_PDFUA1 = 19,
        R2ID_PDFUA2 = 20,
        R2ID_PDFA4 = 21,
        R2ID_PDFA4E = 22,
        R2ID_PDFA4F = 23
    }
}
