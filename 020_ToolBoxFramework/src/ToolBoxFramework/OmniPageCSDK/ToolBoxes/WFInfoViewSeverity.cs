namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("0495F693-D289-4DC3-B5C9-AFDE41109658")]
    public enum WFINFOVIEWSEVERITY
    {
        /// <summary>
        /// Bit values, though no Flags attribute; NONE (0) means no bit set.
        /// </summary>
        WFIV_SEVERITY_NONE = 0,
        WFIV_SEVERITY_ERROR = 0x1,
        WFIV_SEVERITY_WARNING = 0x2,
        WFIV_SEVERITY_INFO = 0x4,
    }
}
