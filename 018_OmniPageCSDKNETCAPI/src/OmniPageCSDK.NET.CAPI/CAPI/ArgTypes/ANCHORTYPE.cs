/*
 * Declares ANCHORTYPE with one member, ANCHORT_GLOBAL, equal to default 0.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum ANCHORTYPE
    {
        ANCHORT_GLOBAL = 0
    }
}
