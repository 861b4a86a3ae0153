/*
 * Workflow viewer hit-test results as flags, so one point can report several areas at once.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{

    // enumerators
    [System.Flags()]
    public enum WFVHHITTESTRESULT
    {
        /// <summary>
        /// NOWHERE is 0, so test for it with equality; HasFlag(0) returns true on any value.
        /// </summary>
        WFVHT_NOWHERE = 0,
        WFVHT_ON_CLIENT = 0x1,
        WFVHT_ON_STATION_HEAD = 0x2,
        WFVHT_ON_STATION_LABEL = 0x4,
        WFVHT_ON_STATION_BTN = 0x8,
        WFVHT_ON_STATION_GRIPPER = 0x10,
        WFVHT_ON_OBJECT_ICON = 0x20,
        WFVHT_ON_OBJECT_LABEL = 0x40,
        WFVHT_ON_BTN_SCROLL_UP = 0x80,
        WFVHT_ON_BTN_SCROLL_DN = 0x100,
        WFVHT_ON_BTN_SCROLL_LT = 0x200,
        WFVHT_ON_BTN_SCROLL_RT = 0x400,
    }
}
