/*
 * Zone filling methods (ZONE.fm), numbered 0 to 18. FM_SIZE (19) equals the count of those values,
 * and the last three names alias FM_DEFAULT and FM_OMNIFONT.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum FILLINGMETHOD
    {
        FM_DEFAULT = 0,
        FM_OMNIFONT = 1,
        FM_DRAFTDOT9 = 2,
        FM_BARCODE = 3,
        FM_OMR = 4,
        FM_HANDPRINT = 5,
        FM_BRAILLE = 6,
        FM_DRAFTDOT24 = 7,
        FM_OCRA = 8,
        FM_OCRB = 9,
        FM_MICR = 10,
        FM_BARCODE2D = 11,
        FM_DOTDIGIT = 12,
        FM_DASHDIGIT = 13,
        FM_RESERVED_2 = 14,
        FM_CMC7 = 15,
        FM_NO_OCR = 16,
        FM_AUTO_HAND = 17,
        FM_AUTO_BAR = 18,
        FM_SIZE = 19,
        FILL_AUTO = FM_DEFAULT,
        FM_SIMPLE = FM_OMNIFONT,
        ZF_TEXT = FM_OMNIFONT
    }
}
