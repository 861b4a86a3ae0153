/*
 * Masks over LETTER.info that select bits 5–9, 10–14 and 24–29.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum LETTERINFO : uint
    {
        RH_OCRENGINE_MASK = 0x3E0,
        RH_OCRTYPE_MASK = 0x7C00,
        RH_BARTYPE_MASK = 0x3F000000
    }
}
