// Interface 'IMachineCloserEvents'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  public interface IMachineCloserEvents
  {
    event CloseMachineHandler OnCloseMachine;

    /// <summary>
    /// Takes no arguments, so handlers learn only that the event fired.
    /// </summary>
    public delegate void CloseMachineHandler();
  }
}
