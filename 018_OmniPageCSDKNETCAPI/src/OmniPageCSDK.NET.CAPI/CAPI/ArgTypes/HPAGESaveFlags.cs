/*
 * Single-bit save flags: letters is 1 and frames is 2, so both together give 3.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum HPAGESaveFlags
    {
        HPSF_SAVELETTERS = 1 << 0,
        HPSF_SAVEFRAMES = 1 << 1
    }
}
