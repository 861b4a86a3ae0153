/*
 * How pixels are combined when stretching: delete, OR, AND or average, numbered 0 to 3.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_STRETCHMODE
    {
        STRETCH_DELETE = 0,
        STRETCH_OR = 1,
        STRETCH_AND = 2,
        STRETCH_AVG = 3
    }
}
