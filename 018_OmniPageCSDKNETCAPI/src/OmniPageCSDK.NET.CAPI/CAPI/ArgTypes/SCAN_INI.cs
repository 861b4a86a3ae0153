namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum SCAN_INI
    {
        SCINI_APPDATA = 0,
        SCINI_COMMAPPDATA,
        SCINI_INSTALL,
        SCINI_CURRENT
    }
}
