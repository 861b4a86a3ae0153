/*
 * Zone state; only FTE_ZONE_OK, value zero, is defined.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum FTE_ZONE_STATE
    {
        FTE_ZONE_OK = 0
    }
}
