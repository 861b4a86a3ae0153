/*
 * Combinable word-check flags for spelling, user dictionary and callback; CHK_ALL sets all three
 * bits, giving 7.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum CHKCONTROL
    {
        CHK_NONE = 0,
        CHK_SPELL = 1,
        CHK_USERDICT = 2,
        CHK_CALLBACK = 4,
        CHK_ALL = CHK_SPELL | CHK_USERDICT | CHK_CALLBACK,
        ZCH_CONFNO = CHK_NONE
    }
}
