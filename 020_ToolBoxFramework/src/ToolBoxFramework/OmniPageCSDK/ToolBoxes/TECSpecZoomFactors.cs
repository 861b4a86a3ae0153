/*
 * Special zoom values at or below zero: -1 for page width and 0 for whole page.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("6D2E2546-01DC-4F6A-BCF8-214AE00EAEF1")]
    public enum TECSPECZOOMFACTORS
    {
        TEC_ZOOM_PAGEWIDTH = -1,
        TEC_ZOOM_WHOLEPAGE = 0,
    }
}
