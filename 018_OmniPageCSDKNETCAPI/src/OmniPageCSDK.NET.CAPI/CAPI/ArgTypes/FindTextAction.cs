/*
 * Action applied to found text: highlight (0), strike out (1) or mark for redaction (2).
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum FindTextAction
    {
        FT_HIGHLIGHT = 0x00000000,
        FT_STRIKEOUT = 0x00000001,
        FT_MARKFORREDACT = 0x00000002,
        TOREDACT = FT_MARKFORREDACT
    }
}
