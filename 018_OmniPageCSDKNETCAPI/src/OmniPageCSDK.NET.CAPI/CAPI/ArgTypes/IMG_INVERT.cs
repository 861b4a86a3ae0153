/*
 * Invert choice: no (0), yes (1) or automatic (2).
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_INVERT
    {
        INV_NO = 0,
        INV_YES = 1,
        INV_AUTO = 2,
        IMG_INV_ALWAYS = INV_YES
    }
}
