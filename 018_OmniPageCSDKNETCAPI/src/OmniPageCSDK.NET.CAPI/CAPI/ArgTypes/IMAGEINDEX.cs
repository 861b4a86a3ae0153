/*
 * Indexes of a page's images. II_UNDEFINED is -1, the real indexes run from 0 to 7 with II_SIZE
 * (8) as their count, and 100 and 101 lie outside that range.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMAGEINDEX
    {
        II_UNDEFINED = -1,
        II_BGLAYER = 0,
        II_ORIGINAL = 1,
        II_CURRENT = 2,
        II_BW = 3,
        II_OCR = 4,
        II_THUMBNAIL = 5,
        II_OUTPUT = 6,
        II_HANDPRINT_BW = 7,
        II_SIZE = 8,
        II_RESERVED1 = 100,
        II_RESERVED2 = 101,
        /// <summary>
        /// Both IMAGE_BINARY and IMAGE_RECOGNITION map to II_BW (3), not to II_OCR (4).
        /// </summary>
        IMAGE_BINARY = II_BW,
        IMAGE_RECOGNITION = II_BW,
        CURRENT_PAGE = II_CURRENT,
        DISPLAY = II_CURRENT,
        IDX_INPUTIMAGE = II_CURRENT,
        IIDX_CURRENT = II_CURRENT,
        IIMG_CURRENT_ACTIVE = II_CURRENT,
        IMAGEINDEX_FIRSTPAGE = II_CURRENT,
        IMAGE_PROC = II_CURRENT,
        IMGIDX_WHOLE = II_CURRENT,
        IMGI_LOGIMG = II_CURRENT,
        IIDX_ORIGINAL = II_ORIGINAL,
        IMAGE_RAW = II_ORIGINAL,
        IMAGE_SRC = II_ORIGINAL,
        IMG_START = II_ORIGINAL,
        SOURCE_IMAGE = II_ORIGINAL
    }
}
