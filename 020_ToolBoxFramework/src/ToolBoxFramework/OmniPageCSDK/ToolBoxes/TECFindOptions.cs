/*
 * Search options declared as flags that combine with bitwise OR; whole word plus match case gives
 * 0x3.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("B57EA16A-D947-4B1A-911B-43FD2E027FAC")]
    [System.Flags()]
    public enum TECFINDOPTIONS
    {
        TEC_FIND_WHOLEWORD = 0x1,
        TEC_FIND_MATCHCASE = 0x2,
        TEC_FIND_UP = 0x4,
        TEC_FIND_DOWN = 0x8,
    }
}
