/*
 * Text formats numbered 0 to 2, running from plain text through formatted text to true page.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("C7E62636-4B66-466C-B60F-2D206A099E82")]
    public enum TECFORMATS
    {
        TEC_FMT_PLAINTEXT = 0,
        TEC_FMT_FORMATTEDTEXT = 1,
        TEC_FMT_TRUEPAGE = 2,
    }
}
