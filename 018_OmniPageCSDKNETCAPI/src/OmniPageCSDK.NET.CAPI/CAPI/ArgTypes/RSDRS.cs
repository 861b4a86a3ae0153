/*
 * Resolution flags, one bit per supported DPI value from 75 to 9600 in bits 0 to 16, with 0
 * meaning none.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDRS
    {
        RSDRS_75 = (1 << 0),
        RSDRS_NONE = 0,
        /// <summary>
        /// Refers to RSDRS_150 before it is declared, which C# allows, so the value is 4.
        /// </summary>
        RSDRS_150DPI = RSDRS_150,
        RSDRS_100 = (1 << 1),
        RSDRS_150 = (1 << 2),
        RSDRS_200 = (1 << 3),
        RSDRS_240 = (1 << 4),
        RSDRS_300 = (1 << 5),
        RSDRS_400 = (1 << 6),
        RSDRS_500 = (1 << 7),
        RSDRS_600 = (1 << 8),
        RSDRS_800 = (1 << 9),
        RSDRS_1200 = (1 << 10),
        RSDRS_1600 = (1 << 11),
        RSDRS_2400 = (1 << 12),
        RSDRS_3200 = (1 << 13),
        RSDRS_4800 = (1 << 14),
        RSDRS_6400 = (1 << 15),
        RSDRS_9600 = (1 << 16),

        /// <summary>
        /// ORs all seventeen resolution bits, giving 0x1FFFF.
        /// </summary>
        RSDRS_CAP = (RSDRS_75 | RSDRS_100 | RSDRS_150 | RSDRS_200 | RSDRS_240 |
                 RSDRS_300 | RSDRS_400 | RSDRS_500 | RSDRS_600 | RSDRS_800 |
                 RSDRS_1200 | RSDRS_1600 | RSDRS_2400 | RSDRS_3200 |
                 RSDRS_4800 | RSDRS_6400 | RSDRS_9600)

    }
}
