namespace Galtarix.OmniPageCSDK.ArgTypes
{
    /// <summary>
    /// Color retention choice held as 0 for no, 1 for yes and 2 for inverted.
    /// </summary>
    public enum RETAINCOLOR
    {
        RETAINCOLOR_NO,
        RETAINCOLOR_YES,
        RETAINCOLOR_INVERTED
    }
}
