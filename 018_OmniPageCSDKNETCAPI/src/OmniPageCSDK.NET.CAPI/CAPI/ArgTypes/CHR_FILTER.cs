/*
 * Character filter flags stored as uint so that the top bit, FILTER_DEFAULT (0x80000000), fits.
 * FILTER_ALL is zero, which means no bit is set.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum CHR_FILTER : uint
    {
        FILTER_ALL = 0,
        FILTER_DIGIT = 1,
        FILTER_UPPERCASE = 2,
        FILTER_LOWERCASE = 4,
        FILTER_PUNCTUATION = 8,
        FILTER_MISCELLANEOUS = 16,
        FILTER_PLUS = 32,
        FILTER_DEFAULT = 0x80000000,
        /// <summary>
        /// The CF_ names reuse the bits above, so CF_NUMERIC and CF_FONTSET1 are both 1.
        /// </summary>
        CF_NUMERIC = FILTER_DIGIT,
        CF_UPPERCASE = FILTER_UPPERCASE,
        CF_FONTSET1 = FILTER_DIGIT,
        CF_FONTSET2 = FILTER_UPPERCASE,
        CF_FONTSET3 = FILTER_LOWERCASE,
        CF_FS1 = FILTER_PUNCTUATION,
        CF_FS2 = FILTER_MISCELLANEOUS
    }
}
