/*
 * Settings flags on a uint base. Bits 0 to 10 are single options, and two composite masks group
 * some of them.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum STSFLAGS : uint
    {
        STSFLG_DEFAULT = 0,

        STSFLG_HIDDEN = (1 << 0),
        STSFLG_INFO = (1 << 1),
        STSFLG_DONTSAVE = (1 << 2),
        STSFLG_GLOBAL = (1 << 3),
        STSFLG_ENCRYPT = (1 << 4),
        STSFLG_USER = (1 << 5),
        STSFLG_BITFIELD = (1 << 6),
        STSFLG_STAYINPENDING = (1 << 7),
        STSFLG_CLONEDBIT = (1 << 8),
        STSFLG_DONTSETTODEFAULT = (1 << 9),
        STSFLG_SLINK = (1 << 10),


        /// <summary>
        /// USER (0x20) plus CLONEDBIT (0x100) gives 0x120.
        /// </summary>
        STSFLG_CLONED = (STSFLG_USER | STSFLG_CLONEDBIT),

        /// <summary>
        /// The top byte 0xFF000000 plus USER, STAYINPENDING (0x80) and CLONEDBIT gives 0xFF0001A0.
        /// </summary>
        STSFLG_RESERVED = (0xFF000000 | STSFLG_USER | STSFLG_STAYINPENDING | STSFLG_CLONEDBIT)

    }
}
