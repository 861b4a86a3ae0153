/*
 * Scan start flags: an immediate bit, user interface modes in bits 4 to 7, and transfer modes in
 * bits 8 to 10.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDST
    {
        RSDST_IMMEDIATE = (1 << 0),

        RSDST_UI_ALWAYS = (1 << 4),

        /// <summary>
        /// Same bit as RSDST_UI_ALWAYS, and RSDST_UI_HIDE below shares bit 5 with RSDST_UI_NEVER,
        /// so each pair is interchangeable.
        /// </summary>
        RSDST_UI_SHOW = (1 << 4),

        RSDST_UI_NEVER = (1 << 5),

        RSDST_UI_HIDE = (1 << 5),
        RSDST_UI_ONCE = (1 << 6),
        RSDST_UI_KEEP = (1 << 7),
        RSDST_NATIVE = (1 << 8),
        RSDST_MEMORY = (1 << 9),
        RSDST_FILE = (1 << 10),

        /// <summary>
        /// Contains only bit 0, so the UI and transfer bits are not part of it.
        /// </summary>
        RSDST_CAP = (RSDST_IMMEDIATE),

        RSDST_CAPUI = (RSDST_UI_ALWAYS | RSDST_UI_NEVER | RSDST_UI_ONCE | RSDST_UI_KEEP),

        RSDST_CAPTR = (RSDST_NATIVE | RSDST_MEMORY | RSDST_FILE)
    }
}
