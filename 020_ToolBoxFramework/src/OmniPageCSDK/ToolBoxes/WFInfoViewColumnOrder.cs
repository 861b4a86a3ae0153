/*
 * Holds the info view's whole column layout as an array marshalled inline in the struct.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // structures
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("66E79E0A-C2A6-4270-B371-27D1A28492AC")]
    public struct WFINFOVIEWCOLUMNORDER
    {
        /// <summary>
        /// SizeConst 5 equals WFIV_COL_COUNT, so a managed array of any other length does not fit
        /// this layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public WFINFOVIEWCOLUMNINFO[] Column;
    }
}
