/*
 * Info types numbered 0 to 3, from the input file name to the info text.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    public enum WFVINFOTYPE
    {
        INFOTYPE_FILENAME_INPUT = 0,
        INFOTYPE_FILENAME_OUTPUT,
        INFOTYPE_INFOLABEL,
        INFOTYPE_INFOTEXT,
    }
}
