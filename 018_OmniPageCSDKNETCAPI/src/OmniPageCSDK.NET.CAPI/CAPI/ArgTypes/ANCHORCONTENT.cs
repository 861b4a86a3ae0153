/*
 * Anchor content kinds; only ANCHORC_GLOBAL_TEXT, value zero, is defined.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum ANCHORCONTENT
    {
        ANCHORC_GLOBAL_TEXT = 0
    }
}
