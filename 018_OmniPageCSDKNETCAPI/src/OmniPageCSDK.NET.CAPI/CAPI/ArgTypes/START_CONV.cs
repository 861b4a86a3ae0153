/*
 * Conversion flags where 0 means default. The flags use bits 1 to 3 and bit 0 has no name.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum START_CONV
    {
        CONV_DEFAULT = 0,
        CONV_FLIP_HORIZONTAL = (1 << 1),
        CONV_RGB_LINES = (1 << 2),
        CONV_RGB_PLANES = (1 << 3)
    }
}
