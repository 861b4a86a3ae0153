/*
 * Sensitivity levels 0 to 3, from normal down to lowest; OSH_MIN aliases normal.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum OMR_SENSE
    {
        SENSE_NORMAL = 0,
        SENSE_LOW = 1,
        SENSE_LOWER = 2,
        SENSE_LOWEST = 3,
        OSH_MIN = SENSE_NORMAL
    }
}
