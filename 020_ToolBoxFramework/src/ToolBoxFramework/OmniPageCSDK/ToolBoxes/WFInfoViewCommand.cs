/*
 * Info view command IDs: groups take the values 0, 1 and 2, and commands count up from 0xa.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("495A008B-C168-492E-877A-F1F40A80AC7F")]
    public enum WFINFOVIEWCOMMAND
    {
        WFINFOVIEW_GRP_ALL = 0,
        WFINFOVIEW_GRP_SEVERITY = 0x1,
        WFINFOVIEW_GRP_MISC = 0x2,
        WFINFOVIEW_CMD_ERRORS = 0xa,
        /// <summary>
        /// Implicit values follow 0xa, so warnings is 11, info 12, buttons 13 and customize 14.
        /// </summary>
        WFINFOVIEW_CMD_WARNINGS,
        WFINFOVIEW_CMD_INFO,
        WFINFOVIEW_CMD_BUTTONS,
        WFINFOVIEW_CMD_CUSTOMIZE,
    }
}
