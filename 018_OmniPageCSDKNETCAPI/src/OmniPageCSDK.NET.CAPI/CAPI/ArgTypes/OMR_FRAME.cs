/*
 * Frame choice: auto (0), no (1) or yes (2); OFH_MIN aliases auto.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum OMR_FRAME
    {
        FRAME_AUTO = 0,
        FRAME_NO = 1,
        FRAME_YES = 2,
        OFH_MIN = FRAME_AUTO
    }
}
