/*
 * Declares COMB_SPLITTER_HEIGHT with no named members; values come only from casts.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum COMB_SPLITTER_HEIGHT
    {
    }
}
