/*
 * Style choice for HNR: STYLE_EURO (0) or STYLE_US (1).
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum HNR_STYLE
    {
        STYLE_EURO = 0,
        STYLE_US = 1
    }
}
