/*
 * Declares LANGUAGE_CODE with no named members; values come only from casts.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum LANGUAGE_CODE
    {
    }
}
