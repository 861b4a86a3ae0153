/*
 * Combinable text-search flags. FTF_DEFAULT sets no bit, and the FINDFLAG_ names alias match case,
 * fuzzy match and backward.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum FindTextFlags
    {
        FTF_DEFAULT = 0x00,
        FTF_WHOLEWORD = 0x01,
        FTF_MATCHCASE = 0x02,
        FTF_FUZZYMATCH = 0x04,
        FTF_BACKWARD = 0x08,
        FINDFLAG_CASESENSITIVE = FTF_MATCHCASE,
        FINDFLAG_FUZZY = FTF_FUZZYMATCH,
        FINDFLAG_BACKWARD = FTF_BACKWARD
    }
}
