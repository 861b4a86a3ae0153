/*
 * Describes one info-view column for COM: which column, whether it is shown, and its width.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // structures
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("77114EAC-22E5-4312-8D84-007D9A2682E7")]
    public struct WFINFOVIEWCOLUMNINFO
    {
        public Galtarix.OmniPageCSDK.ToolBoxes.WFINFOVIEWCOLUMN Index;

        /// <summary>
        /// VariantBool marshals this as a 16-bit value, -1 for true and 0 for false.
        /// </summary>
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool Visible;
        public int Width;
    }
}
