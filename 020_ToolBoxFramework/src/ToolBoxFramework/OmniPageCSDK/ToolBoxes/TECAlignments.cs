/*
 * Text alignment values with explicit numbers 0 to 3, so reordering members keeps each value.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("A46CE383-C738-4148-97B2-4B8D8E37AE25")]
    public enum TECALIGNMENTS
    {
        TEC_ALIGN_LEFT = 0,
        TEC_ALIGN_CENTERED = 1,
        TEC_ALIGN_RIGHT = 2,
        TEC_ALIGN_JUSTIFIED = 3,
    }
}
