/*
 * Handwriting page creation mode; only clean handwriting, value zero, is defined.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum CREATEHANDWRINGPAGEMODE
    {
        CHPM_CLEAN_HANDWRITING = 0
    }
}
