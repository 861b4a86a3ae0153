/*
 * Declares ANCHOR_REF_POINT with no named members; values come only from casts.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum ANCHOR_REF_POINT
    {
    }
}
