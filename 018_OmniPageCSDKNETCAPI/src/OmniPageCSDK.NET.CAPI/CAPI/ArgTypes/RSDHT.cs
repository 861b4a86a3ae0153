using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    /// <summary>
    /// Halftone option flags. The low four bits are kept apart under RSDHT_SIZE, and the pattern
    /// flags start at bit 4.
    /// </summary>
    [Flags]
    public enum RSDHT
    {
        RSDHT_NONE = 0,
        /// <summary>
        /// Masks bits 0 to 3, which none of the named flags use, so value &amp; RSDHT_SIZE reads
        /// that field without touching the pattern bits.
        /// </summary>
        RSDHT_SIZE = 0xF,

        RSDHT_ERRDIFF = (1 << 4),
        RSDHT_BAYER = (1 << 5),
        RSDHT_SPIRAL = (1 << 6),
        RSDHT_FATTING = (1 << 7),
        RSDHT_HORIZONTAL = (1 << 8),
        RSDHT_VERTICAL = (1 << 9),
        RSDHT_DIAGONAL = (1 << 10),
        RSDHT_NETSCREEN = (1 << 11)
    }
}
