/*
 * Pairs a button ID with its tooltip text for COM; the string crosses as a length-prefixed BSTR,
 * not a plain char pointer.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // record
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("BE26C03C-69C6-4DE7-B362-F3EFFA66B6C1")]
    public struct VISTOOLTIP
    {
        public int ButtonID;

        [MarshalAs(UnmanagedType.BStr)]
        public string ToolTip;
    }
}
