/*
 * Unit types use the values 1, 2 and 4, so a default value of 0 matches none of them.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("66CAD907-2861-4156-8942-D852AA8795A5")]
    public enum UNITTYPE
    {
        UT_POINTS = 1,
        UT_INCHES = 2,
        UT_CENTIMETERS = 4,
    }
}
