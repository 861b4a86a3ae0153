/*
 * User interface capability flags in bits 0 to 10. The RSDUI_CAP mask includes some of them along
 * with one bit that has no name.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDUI
    {
        RSDUI_API = (1 << 0),
        RSDUI_BASIC = (1 << 1),
        RSDUI_ADVANCED = (1 << 2),
        RSDUI_EXTENDED = (1 << 3),
        RSDUI_AREA = (1 << 4),
        RSDUI_CONFIG = (1 << 6),
        RSDUI_ABOUT = (1 << 7),
        RSDUI_KEEP = (1 << 8),
        RSDUI_ONSCREEN = (1 << 9),
        RSDUI_PENDING = (1 << 10),

        /// <summary>
        /// Includes the unnamed bit 5 but leaves out RSDUI_ONSCREEN and RSDUI_PENDING.
        /// </summary>
        RSDUI_CAP = (RSDUI_API | RSDUI_BASIC | RSDUI_ADVANCED | RSDUI_EXTENDED | RSDUI_AREA |
                 (1 << 5) | RSDUI_CONFIG | RSDUI_ABOUT | RSDUI_KEEP)

    }
}
