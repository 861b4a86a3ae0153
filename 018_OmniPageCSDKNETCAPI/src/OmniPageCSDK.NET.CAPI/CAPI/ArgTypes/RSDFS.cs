/*
 * File format capability flags on a uint base. Bits 0 to 27 each name a format, bits 30 and 31 are
 * modifiers, and bits 28 and 29 are unused. Composite masks list which formats suit each image
 * depth.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDFS : uint
    {
        RSDFS_NO = 0,
        RSDFS_TIFF = (1 << 0),
        RSDFS_TIFF_PACKBITS = (1 << 1),
        RSDFS_TIFF_G31DNE = (1 << 2),
        RSDFS_TIFF_G31D = (1 << 3),
        RSDFS_TIFF_G32D = (1 << 4),
        RSDFS_TIFF_G4 = (1 << 5),
        RSDFS_TIFF_LZW = (1 << 6),
        RSDFS_TIFF_JPEG = (1 << 7),
        RSDFS_TIFF_ZIP = (1 << 8),
        RSDFS_PCX = (1 << 9),
        RSDFS_BMP = (1 << 10),
        RSDFS_BMP_RLE4 = (1 << 11),
        RSDFS_BMP_RLE8 = (1 << 12),
        RSDFS_JPEG = (1 << 13),
        RSDFS_WMF = (1 << 14),
        RSDFS_JBIG = (1 << 15),
        RSDFS_GIF = (1 << 16),
        RSDFS_PICT = (1 << 17),
        RSDFS_XBM = (1 << 18),
        RSDFS_JFIF = (1 << 19),
        RSDFS_FPX = (1 << 20),
        RSDFS_PNG = (1 << 21),
        RSDFS_SPIFF = (1 << 22),
        RSDFS_EXIF = (1 << 23),
        RSDFS_DCX = (1 << 24),
        RSDFS_JPEG2000 = (1 << 25),
        RSDFS_PDF = (1 << 26),
        RSDFS_EMF = (1 << 27),

        /// <summary>
        /// Written with 1U because 1 &lt;&lt; 31 as an int is negative and cannot convert to the
        /// uint base type.
        /// </summary>
        RSDFS_MULTIPAGE = (1U << 30),
        RSDFS_READ = (1U << 31),

        /// <summary>
        /// ORs every named bit, including MULTIPAGE and READ. RSDFS_NO adds nothing because it is
        /// 0.
        /// </summary>
        RSDFS_CAP = (RSDFS_NO | RSDFS_TIFF | RSDFS_TIFF_PACKBITS | RSDFS_TIFF_G31DNE |
                 RSDFS_TIFF_G31D | RSDFS_TIFF_G32D | RSDFS_TIFF_G4 |
                 RSDFS_TIFF_LZW | RSDFS_TIFF_JPEG | RSDFS_TIFF_ZIP | RSDFS_PCX |
                 RSDFS_BMP | RSDFS_BMP_RLE4 | RSDFS_BMP_RLE8 | RSDFS_JPEG |
                 RSDFS_WMF | RSDFS_JBIG | RSDFS_GIF | RSDFS_PICT | RSDFS_XBM |
                 RSDFS_JFIF | RSDFS_FPX | RSDFS_PNG | RSDFS_SPIFF | RSDFS_EXIF |
                 RSDFS_DCX | RSDFS_JPEG2000 | RSDFS_PDF | RSDFS_EMF |
                 RSDFS_MULTIPAGE | RSDFS_READ),
        /// <summary>
        /// Only the TIFF variants, DCX and PDF, so this is the set that can hold several pages in
        /// one file.
        /// </summary>
        RSDFS_CAPMULTI = (RSDFS_TIFF | RSDFS_TIFF_PACKBITS | RSDFS_TIFF_G31DNE | RSDFS_TIFF_G31D |
                      RSDFS_TIFF_G32D | RSDFS_TIFF_G4 | RSDFS_TIFF_LZW | RSDFS_TIFF_JPEG | RSDFS_TIFF_ZIP |
                      RSDFS_DCX | RSDFS_PDF),
        /// <summary>
        /// Leaves out TIFF_JPEG, JPEG, JFIF, FPX, JPEG2000 and both BMP RLE variants, but keeps the
        /// fax TIFF codecs, JBIG and XBM. It includes MULTIPAGE but not READ.
        /// </summary>
        RSDFS_BW = (RSDFS_TIFF | RSDFS_TIFF_PACKBITS | RSDFS_TIFF_G31DNE |
                RSDFS_TIFF_G31D | RSDFS_TIFF_G32D | RSDFS_TIFF_G4 |
                RSDFS_TIFF_LZW | RSDFS_TIFF_ZIP | RSDFS_PCX | RSDFS_BMP | RSDFS_WMF |
                RSDFS_JBIG | RSDFS_GIF | RSDFS_PICT | RSDFS_XBM |
                RSDFS_PNG | RSDFS_SPIFF | RSDFS_EXIF | RSDFS_DCX | RSDFS_PDF | RSDFS_EMF |
                RSDFS_MULTIPAGE),
        /// <summary>
        /// Adds BMP_RLE4 compared with the black-and-white set, and drops the fax TIFF codecs, XBM
        /// and all JPEG-based formats.
        /// </summary>
        RSDFS_GRAY4 = (RSDFS_TIFF | RSDFS_TIFF_PACKBITS |
                    RSDFS_TIFF_LZW | RSDFS_TIFF_ZIP | RSDFS_PCX | RSDFS_BMP | RSDFS_BMP_RLE4 | RSDFS_WMF |
                    RSDFS_JBIG | RSDFS_GIF | RSDFS_PICT |
                    RSDFS_PNG | RSDFS_SPIFF | RSDFS_EXIF | RSDFS_DCX | RSDFS_PDF | RSDFS_EMF |
                    RSDFS_MULTIPAGE),
        /// <summary>
        /// Brings in the JPEG family and BMP_RLE8, and drops the fax codecs, JBIG, XBM and
        /// BMP_RLE4.
        /// </summary>
        RSDFS_GRAY8 = (RSDFS_TIFF | RSDFS_TIFF_PACKBITS | RSDFS_TIFF_LZW | RSDFS_TIFF_JPEG | RSDFS_TIFF_ZIP |
                    RSDFS_PCX | RSDFS_BMP | RSDFS_BMP_RLE8 | RSDFS_JPEG | RSDFS_WMF | RSDFS_GIF | RSDFS_PICT |
                    RSDFS_JFIF | RSDFS_FPX | RSDFS_PNG | RSDFS_SPIFF | RSDFS_EXIF |
                    RSDFS_DCX | RSDFS_JPEG2000 | RSDFS_PDF | RSDFS_EMF | RSDFS_MULTIPAGE),

        /// <summary>
        /// This and RSDFS_COLOR4 are both 0 like RSDFS_NO, so they cannot be told apart, and
        /// HasFlag with either always returns true.
        /// </summary>
        RSDFS_COLOR1 = 0,
        RSDFS_COLOR4 = 0,
        /// <summary>
        /// Identical to RSDFS_GRAY8 except that BMP_RLE8 is absent.
        /// </summary>
        RSDFS_COLOR8 = (RSDFS_TIFF | RSDFS_TIFF_PACKBITS | RSDFS_TIFF_LZW | RSDFS_TIFF_JPEG | RSDFS_TIFF_ZIP |
                    RSDFS_PCX | RSDFS_BMP | RSDFS_JPEG | RSDFS_WMF | RSDFS_GIF | RSDFS_PICT |
                    RSDFS_JFIF | RSDFS_FPX | RSDFS_PNG | RSDFS_SPIFF | RSDFS_EXIF |
                    RSDFS_DCX | RSDFS_JPEG2000 | RSDFS_PDF | RSDFS_EMF | RSDFS_MULTIPAGE)

    }
}
