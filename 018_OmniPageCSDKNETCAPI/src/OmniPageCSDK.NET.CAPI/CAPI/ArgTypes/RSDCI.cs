using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    /// <summary>
    /// Color and bit-order capability flags. Bits 0 to 10 are single options, and three composite
    /// masks group them.
    /// </summary>
    [Flags]
    public enum RSDCI
    {
        RSDCI_BLACK0 = (1 << 0),
        RSDCI_WHITE0 = (1 << 1),
        RSDCI_MSBFIRST = (1 << 2),
        RSDCI_LSBFIRST = (1 << 3),
        RSDCI_RGB = (1 << 4),
        RSDCI_CMY = (1 << 5),
        RSDCI_CMYK = (1 << 6),
        RSDCI_YUV = (1 << 7),
        RSDCI_YUVK = (1 << 8),
        RSDCI_CIEXYZ = (1 << 9),
        RSDCI_PALETTE = (1 << 10),

        /// <summary>
        /// Groups the two polarity bits, so 0x3 tests whether either black-zero or white-zero is
        /// present.
        /// </summary>
        RSDCI_CAPBW = (RSDCI_BLACK0 | RSDCI_WHITE0),
        RSDCI_CAPML = (RSDCI_MSBFIRST | RSDCI_LSBFIRST),

        /// <summary>
        /// Covers the color model bits 4 to 10 but neither polarity nor bit-order bits.
        /// </summary>
        RSDCI_CAP = (RSDCI_RGB | RSDCI_CMY |
                 RSDCI_CMYK | RSDCI_YUV | RSDCI_YUVK | RSDCI_CIEXYZ |
                 RSDCI_PALETTE)
    }
}
