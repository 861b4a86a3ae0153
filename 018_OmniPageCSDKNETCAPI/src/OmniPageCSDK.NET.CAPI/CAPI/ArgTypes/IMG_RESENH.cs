/*
 * IMG_RESENH modes 0 to 4; IMG_RESENH_4WHITE aliases RE_YES.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_RESENH
    {
        RE_NO = 0,
        RE_YES = 1,
        RE_LEGACY = 2,
        RE_STANDARD = 3,
        RE_AUTO = 4,
        IMG_RESENH_4WHITE = RE_YES
    }
}
