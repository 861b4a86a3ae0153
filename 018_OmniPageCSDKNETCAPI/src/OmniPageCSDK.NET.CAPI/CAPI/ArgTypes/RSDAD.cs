using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    /// <summary>
    /// Single-bit flags that are ORed together to mark which scanner settings a call should act on.
    /// </summary>
    [Flags]
    public enum RSDAD
    {
        /// <summary>
        /// Bits 0 to 15 each belong to exactly one member, so any combination can be split apart
        /// again.
        /// </summary>
        RSDAD_RESOLUTION = (1 << 0),
        RSDAD_PAPERSIZE = (1 << 1),
        RSDAD_AUTOPAPERSIZE = (1 << 2),
        RSDAD_MARGINS = (1 << 3),
        RSDAD_BRIGHTNESS = (1 << 4),
        RSDAD_AUTOBRIGHTNESS = (1 << 5),
        RSDAD_CONTRAST = (1 << 6),
        RSDAD_AUTOCONTRAST = (1 << 7),
        RSDAD_MIDTONE = (1 << 8),
        RSDAD_SHARPNESS = (1 << 9),
        RSDAD_LAMPCOLOR = (1 << 10),
        RSDAD_SCAN2FILEONLY = (1 << 11),
        RSDAD_UI_SHOW = (1 << 12),
        RSDAD_UI_HIDE = (1 << 13),
        RSDAD_SCANPARAMFILE = (1 << 14),
        RSDAD_IMPRINTER = (1 << 15)

    }
}
