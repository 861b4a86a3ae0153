/*
 * Row padding boundary whose value is its size in bytes: 1, 2 or 4.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_PADDING
    {
        PAD_BYTEBOUNDARY = 1,
        PAD_WORDBOUNDARY = 2,
        PAD_DWORDBOUNDARY = 4,
        IMG_PAD_DWORD = PAD_DWORDBOUNDARY
    }
}
