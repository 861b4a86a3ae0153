/*
 * Find-and-replace dialog buttons, numbered 0 to 3, starting with the close button at 0.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("7F1B75D8-6607-46C5-9B72-27DA3C71289C")]
    public enum TECFINDREPLACEBUTTONS
    {
        TEC_BTN_CLOSE = 0,
        TEC_BTN_FINDNEXT = 1,
        TEC_BTN_REPLACE = 2,
        TEC_BTN_REPLACEALL = 3,
    }
}
