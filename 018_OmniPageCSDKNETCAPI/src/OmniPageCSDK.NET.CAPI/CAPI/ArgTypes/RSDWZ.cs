/*
 * Setup wizard option flags on a uint base. Bits 0 to 12 are individual options and bit 31 is a
 * separate option.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDWZ : uint
    {
        RSDWZ_TOPMOST = (1 << 0),
        RSDWZ_SILENT = (1 << 1),

        RSDWZ_SILENT_FORCED = (1 << 2),

        RSDWZ_NOSAFEMODE = (1 << 3),
        RSDWZ_STISELECT = (1 << 4),
        RSDWZ_NOHINTEDITOR = (1 << 5),
        RSDWZ_NOTESTS = (1 << 6),
        RSDWZ_BASICTEST = (1 << 7),
        RSDWZ_ADDITIONALTESTS = (1 << 8),
        RSDWZ_SET_DEFAULT = (1 << 9),
        RSDWZ_DONTSAVE_INIFILE = (1 << 10),
        RSDWZ_SAVE_RSDII = (1 << 11),

        RSDWZ_REMOTE = (1 << 12),

        /// <summary>
        /// Uses 1U because 1 &lt;&lt; 31 as an int is negative and does not fit the uint base type.
        /// </summary>
        RSDWZ_OLD_WIZARD = (1U << 31)
    }
}
