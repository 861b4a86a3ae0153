/*
 * Scanner notification flags combined from three fields: notification kinds in bits 0 and 1, a
 * minimum setting in bits 8 and 9, an optimum setting in bits 10 and 11, and a timeout bit 12.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDIN
    {
        RSDIN_NO = 0,
        RSDIN_PROGRESS = (1 << 0),
        RSDIN_IMAGE = (1 << 1),

        RSDIN_CAP = (RSDIN_PROGRESS | RSDIN_IMAGE),

        /// <summary>
        /// The per-line choice is 0, as are RSDIN_NO and RSDIN_OPT_LINE, so detect it with (value
        /// &amp; RSDIN_MIN) == 0, not with HasFlag.
        /// </summary>
        RSDIN_MIN_LINE = (0),
        RSDIN_MIN_64K = (1 << 8),
        RSDIN_MIN_IMG = (1 << 9),
        RSDIN_MIN = (RSDIN_MIN_64K | RSDIN_MIN_IMG),

        RSDIN_OPT_LINE = (0),
        RSDIN_OPT_64K = (1 << 10),
        RSDIN_OPT_IMG = (1 << 11),
        /// <summary>
        /// Masks bits 10 and 11, which together hold the optimum setting.
        /// </summary>
        RSDIN_OPT = (RSDIN_OPT_64K | RSDIN_OPT_IMG),

        RSDIN_TIMEOUT = (1 << 12)

    }
}
