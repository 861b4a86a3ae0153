/*
 * Declares MANAGE_LANG with no named members; values come only from casts.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum MANAGE_LANG
    {
    }
}
