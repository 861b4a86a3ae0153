/*
 * Managed zone with its box, type, filling method, recognition module, character filter and
 * word-check settings: callback, section, control flags and user data passed to the callback. The
 * internal constructor copies each field from a _ZONE, so any field added here must also be copied
 * there.
 */
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [SecuritySafeCritical]
    public class ZONE
    {
        public RECT rectBBox;
        public ZONETYPE type;
        public FILLINGMETHOD fm;
        public RECOGNITIONMODULE rm;
        public CHR_FILTER filter;
        public CHECKWORD_CB.CallBackDelegate chk_fn;
        public string chk_sect;
        public CHKCONTROL chk_control;
        public uint userdata;

        public ZONE()
        {
        }

        internal ZONE(_ZONE zone)
        {
            rectBBox = zone.rectBBox;
            type = zone.type;
            fm = zone.fm;
            rm = zone.rm;
            filter = zone.filter;
            chk_fn = zone.chk_fn;
            chk_sect = zone.chk_sect;
            chk_control = zone.chk_control;
            userdata = zone.userdata;
        }
    }
}
