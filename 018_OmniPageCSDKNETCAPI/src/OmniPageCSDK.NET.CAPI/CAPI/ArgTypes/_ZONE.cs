/*
 * Gives a zone description the class form that the interop marshaler can pass by pointer to the
 * native zone imports, copying each field of a ZONE into it in declared order. Sequential layout
 * makes the field order the native memory layout, so fields must not be reordered or added
 * casually.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // marshaling form of ZONE
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    internal sealed class _ZONE
    {
        public RECT rectBBox;
        public ZONETYPE type;
        public FILLINGMETHOD fm;
        public RECOGNITIONMODULE rm;
        public CHR_FILTER filter;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public CHECKWORD_CB.CallBackDelegate chk_fn;
        /// <summary>
        /// ByValTStr with SizeConst 16 under CharSet.Unicode reserves 16 UTF-16 units inline in the
        /// struct. The marshaler cuts a longer chk_sect to fit and keeps one unit for the
        /// terminator, so at most 15 characters reach native code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string chk_sect;
        public CHKCONTROL chk_control;
        public uint userdata;

        public _ZONE()
        {
        }

        public _ZONE(ZONE zone)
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
