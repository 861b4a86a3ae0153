/*
 * Names header retention choices from 0; R2_HR_NUMBEROF is 6, their count.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum R2_HEADERS_RETENTION
    {
        R2_HR_NONE,
        R2_HR_AUTO,
        R2_HR_BOXES,
        R2_HR_TABBEDBOX,
        R2_HR_TABBED,
        R2_HR_CONVERT,
        R2_HR_NUMBEROF
    }
}
