/*
 * Image type flags with many aliases. Pixel depths and color modes take bits 0 to 8, pixel packing
 * options take bits 12 to 15, and bits 9 to 11 are unused.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDII
    {
        RSDII_BW = (1 << 0),
        /// <summary>
        /// RSDII_NONE and NONE are both 0, so HasFlag with them is always true.
        /// </summary>
        RSDII_NONE = 0,
        NONE = 0,
        RSDII_1 = RSDII_BW,
        RSDII_HT = (1 << 1),
        RSDII_GRAY4 = (1 << 2),
        RSDII_4 = RSDII_GRAY4,
        RSDII_GRAY8 = (1 << 3),
        RSDII_8 = RSDII_GRAY8,
        /// <summary>
        /// RSDII_8, RSDII_GRAY_8 and RSDII_BPS_8 are all 8, the same bit as RSDII_GRAY8.
        /// </summary>
        RSDII_GRAY_8 = RSDII_GRAY8,
        RSDII_BPS_8 = RSDII_GRAY8,

        RSDII_COLOR1 = (1 << 4),
        RSDII_COLORHT = (1 << 5),
        RSDII_COLOR4 = (1 << 6),
        RSDII_COLOR8 = (1 << 7),
        /// <summary>
        /// Shares bit 7 with RSDII_COLOR8.
        /// </summary>
        RSD_CAPS_II_24 = RSDII_COLOR8,

        RSDII_AUTO = (1 << 8),

        RSDII_PACKED = (1 << 12),
        RSDII_BYTES = (1 << 13),
        RSDII_LINES = (1 << 14),
        RSDII_PAGES = (1 << 15),

        /// <summary>
        /// Covers bits 0 to 8, every depth bit plus RSDII_AUTO.
        /// </summary>
        RSDII_CAP = (RSDII_BW | RSDII_HT | RSDII_GRAY4 | RSDII_GRAY8 | RSDII_COLOR1 |
                 RSDII_COLORHT | RSDII_COLOR4 | RSDII_COLOR8 | RSDII_AUTO),
        /// <summary>
        /// Covers only the packing bits 12 to 15, so it never overlaps RSDII_CAP.
        /// </summary>
        RSDII_CAPPIX = (RSDII_PACKED | RSDII_BYTES | RSDII_LINES | RSDII_PAGES)

    }
}
