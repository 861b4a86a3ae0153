/*
 * Bit 0x1000 marks the last character of a line.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // LETTER.makeup flags
    public static class LineEndTypes
    {
        public const uint BF_LASTCHAROFLINE = 0x1000;
    }
}
