/*
 * User dictionary save style from 0 to 3. UDFS_AC90 shares 0 with UDSS_INTERNAL.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum UDSAVESTYLE
    {
        UDSS_INTERNAL = 0,
        UDFS_AC90 = UDSS_INTERNAL,
        UDSS_ORIGINAL = 1,
        UDSS_TEXT = 2,
        UDSS_UNICODE_TEXT = 3
    }
}
