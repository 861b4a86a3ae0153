/*
 * Language view command IDs: the group value is 0 and the commands are numbered 10, 11 and 12.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("61182C12-D7A2-4D4A-9BF2-28E5F0D9EEA5")]
    public enum LANGUAGEVIEWCOMMAND
    {
        LANGUAGEVIEW_GRP_ALL = 0,

        LANGUAGEVIEW_CMD_SHOWRECENTS = 10,

        LANGUAGEVIEW_CMD_HIGHLIGHTRECENTS = 11,

        LANGUAGEVIEW_CMD_REFRESH = 12,
    }
}
