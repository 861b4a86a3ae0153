// Interface 'IScannerCreatorEvents'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  public interface IScannerCreatorEvents
  {
    event CreateScannerHandler OnCreateScanner;

    /// <summary>
    /// Parameterless, so handlers receive only the notification and no arguments.
    /// </summary>
    public delegate void CreateScannerHandler();
  }
}
