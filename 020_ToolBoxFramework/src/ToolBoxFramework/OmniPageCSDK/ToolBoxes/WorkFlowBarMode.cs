/*
 * Workflow bar modes: WORKFLOWBAR_MODE_123 is 0, so it is the default value of the type.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("8418AE2E-C917-40F0-B43F-B8512563CBAB")]
    public enum WORKFLOWBARMODE
    {
        WORKFLOWBAR_MODE_123 = 0,
        WORKFLOWBAR_MODE_1_23 = 0x1,
    }
}
