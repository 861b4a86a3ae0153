/*
 * Switch for a bar: zero disables it and one enables it.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum BAR_ENA
    {
        BAR_DISABLED = 0,
        BAR_ENABLED = 1
    }
}
