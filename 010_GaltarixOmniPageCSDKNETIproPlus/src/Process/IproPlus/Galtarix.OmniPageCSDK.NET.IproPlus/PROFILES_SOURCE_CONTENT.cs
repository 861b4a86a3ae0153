/*
 * Names source content kinds from 0; PSC_SIZE is 5, the count before it.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum PROFILES_SOURCE_CONTENT
    {
        PSC_Default,
        PSC_GeneralText,
        PSC_TemplatedForm,
        PSC_FreeForm,
        PSC_Tables,
        PSC_SIZE
    }
}
