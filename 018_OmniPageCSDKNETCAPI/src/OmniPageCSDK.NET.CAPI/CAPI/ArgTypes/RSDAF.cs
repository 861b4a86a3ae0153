using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    /// <summary>
    /// Five independent single-bit options in bits 0 to 4, combined with OR.
    /// </summary>
    [Flags]
    public enum RSDAF
    {
        RSDAF_CHECKADF = (1 << 0),
        RSDAF_SETUITOPMOST = (1 << 1),
        RSDAF_PALETTESUPPORT = (1 << 2),
        RSDAF_COMPRESSEDIMAGES = (1 << 3),
        RSDAF_IMAGEFILES = (1 << 4)

    }
}
