/*
 * Names source types from 0; PST_SIZE is 5, the count before it.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum PROFILES_SOURCE_TYPE
    {
        PST_Default,
        PST_Scanned,
        PST_Camera,
        PST_Screen,
        PST_PDForXPS,
        PST_SIZE
    }
}
