using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    /// <summary>
    /// Lamp color flags, one bit each for seven colors in bits 0 to 6.
    /// </summary>
    [Flags]
    public enum RSDLC
    {
        RSDLC_WHITE = (1 << 0),
        RSDLC_RED = (1 << 1),
        RSDLC_GREEN = (1 << 2),
        RSDLC_BLUE = (1 << 3),
        RSDLC_CYAN = (1 << 4),
        RSDLC_MAGENTA = (1 << 5),
        RSDLC_YELLOW = (1 << 6),

        /// <summary>
        /// The OR of all seven bits, equal to 0x7F.
        /// </summary>
        RSDLC_CAP = (RSDLC_WHITE | RSDLC_RED | RSDLC_GREEN | RSDLC_BLUE |
                 RSDLC_CYAN | RSDLC_MAGENTA | RSDLC_YELLOW)
    }
}
