/*
 * Viewer display modes; unnumbered members count up from MD_MIXED at 0, making
 * MD_STATION_H_COMPACT 5.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{

    // enumerators
    public enum WFVVIEWERMODE
    {
        MD_MIXED = 0,
        MD_STATION_H,
        MD_STATION_H_NOLABEL,
        MD_STATION_V,
        MD_STATION_V_NOLABEL,
        MD_STATION_H_COMPACT,
    }
}
