/*
 * Measurement units numbered 0 to 3; these numbers differ from UNITTYPE, where inches is 2.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("9286516C-6433-44CA-9086-E3CC87A41347")]
    public enum TECMEASUREMENTS
    {
        TEC_MMT_INCHES = 0,
        TEC_MMT_CENTIMETERS = 1,
        TEC_MMT_POINTS = 2,
        TEC_MMT_PICAS = 3,
    }
}
