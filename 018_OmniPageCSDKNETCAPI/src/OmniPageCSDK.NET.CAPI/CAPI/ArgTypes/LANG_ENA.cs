/*
 * Language switch: disabled (0) or enabled (1); LDET_ENABLED aliases enabled.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum LANG_ENA
    {
        LANG_DISABLED = 0,
        LANG_ENABLED = 1,
        LDET_ENABLED = LANG_ENABLED
    }
}
