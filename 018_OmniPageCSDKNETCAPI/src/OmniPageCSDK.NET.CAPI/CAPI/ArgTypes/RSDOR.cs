/*
 * Orientation flags with four rotations, a mirror bit and an auto bit. The two composite masks
 * separate the rotations from the full set.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDOR
    {
        RSDOR_NORMAL = (1 << 0),
        RSDOR_MIRROR = (1 << 1),
        RSDOR_ROTATE90 = (1 << 2),
        RSDOR_ROTATE180 = (1 << 3),
        RSDOR_ROTATE270 = (1 << 4),

        /// <summary>
        /// Holds only the four rotation bits, leaving mirror and auto out.
        /// </summary>
        RSDOR_CAPROT = (RSDOR_NORMAL | RSDOR_ROTATE90 | RSDOR_ROTATE180 | RSDOR_ROTATE270),

        RSDOR_AUTO = (1 << 5),

        /// <summary>
        /// Adds mirror and auto to the rotations, covering bits 0 to 5 (0x3F).
        /// </summary>
        RSDOR_CAP = (RSDOR_CAPROT | RSDOR_MIRROR | RSDOR_AUTO)

    }
}
