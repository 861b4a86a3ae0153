/*
 * Pairs a button ID with its enabled state for COM; Enabled is marshalled as a 16-bit
 * VARIANT_BOOL, not a 4-byte BOOL.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // record
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("441D8DEB-A3DB-4952-8DDF-1021F3EEA855")]
    public struct VISBUTTON
    {
        public int ButtonID;

        [MarshalAs(UnmanagedType.VariantBool)]
        public bool Enabled;
    }
}
