/*
 * Settings file location choice. Six names share 0 and three further locations follow at 1 to 3.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum SCAN_INI
    {
        SCINI_APPDATA = 0,
        SCAN_INI_SEARCH = SCINI_APPDATA,
        SCAN_INI_REINIT = SCINI_APPDATA,
        SCAN_INI_NONE = SCINI_APPDATA,
        INI_RESET = SCINI_APPDATA,
        READ_INI_VISUAL = SCINI_APPDATA,
        /// <summary>
        /// Counting resumes after the aliases of 0, so this is 1, SCINI_INSTALL is 2 and
        /// SCINI_CURRENT is 3.
        /// </summary>
        SCINI_COMMAPPDATA,
        SCINI_INSTALL,
        SCINI_CURRENT
    }
}
