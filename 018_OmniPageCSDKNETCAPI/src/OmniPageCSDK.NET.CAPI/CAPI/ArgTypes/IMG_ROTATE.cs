/*
 * Rotations 0 to 4. Each flipped form, 129 to 132, is the unflipped value plus 128; for example,
 * ROT_RIGHT (2) gives 130.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_ROTATE
    {
        ROT_AUTO = 0,
        ROT_NO = 1,
        ROT_RIGHT = 2,
        ROT_DOWN = 3,
        ROT_LEFT = 4,
        ROT_FLIPPED = 129,
        ROT_RIGHT_FLIPPED = 130,
        ROT_DOWN_FLIPPED = 131,
        ROT_LEFT_FLIPPED = 132,
        IMG_ROT_ALWAYS = ROT_AUTO,
        IMG_ROT_IF_NEEDED = ROT_AUTO
    }
}
