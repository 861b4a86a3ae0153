using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    /// <summary>
    /// Bit masks that select recognition modules, each built as 1 shifted left by a
    /// RECOGNITIONMODULE value. MTX_FLAG, for example, is 1 &lt;&lt; 1 = 2. RM_AUTO is 0 and has no
    /// flag, so bit 0 is never set by a named single flag.
    /// </summary>
    [Flags]
    public enum RM_FLAGS
    {
        MTX_FLAG  = 1 << (int)RECOGNITIONMODULE.RM_OMNIFONT_MTX,
        MOR_FLAG  = 1 << (int)RECOGNITIONMODULE.RM_OMNIFONT_MOR,
        DOT_FLAG  = 1 << (int)RECOGNITIONMODULE.RM_DOT,
        BAR_FLAG  = 1 << (int)RECOGNITIONMODULE.RM_BAR,
        OMR_FLAG  = 1 << (int)RECOGNITIONMODULE.RM_OMR,
        HNR_FLAG  = 1 << (int)RECOGNITIONMODULE.RM_HNR,
        RER_FLAG  = 1 << (int)RECOGNITIONMODULE.RM_RER,
        MAT_FLAG  = 1 << (int)RECOGNITIONMODULE.RM_MAT,

        BAR_RESERVED_P  = 1 << (int)RECOGNITIONMODULE.RM_RESERVED_P,

        // Asian
        PLUS_FLAG   = 1 << (int)RECOGNITIONMODULE.RM_OMNIFONT_PLUS3W,
        /// <summary>
        /// RM_ASIAN is 14, so this is 1 &lt;&lt; 14 = 0x4000. PLUS_FLAG above uses
        /// RM_OMNIFONT_PLUS3W (13) and is 0x2000.
        /// </summary>
        ASN_FLAG    = 1 << (int)RECOGNITIONMODULE.RM_ASIAN,
        /// <summary>
        /// From here the masks are literals, not ORs of the named flags, so they do not follow
        /// changes to RECOGNITIONMODULE. Several pairs share a value, such as this one and
        /// M___B_RM_FLAG.
        /// </summary>
        M_____RM_FLAG = 0x2674,
        MRD___RM_FLAG = 0x26FC,
        M___B_RM_FLAG = 0x2674,
        MRDX__RM_FLAG = 0x26FE,
        MRD_B_RM_FLAG = 0x26FC,
        MRDXB_RM_FLAG = 0x26FE,
        ASIAN_RM_FLAG = 0x4430
    }
}
