/*
 * Forwards an incoming object parameter to GlobalInConverter.ObjectToObject and returns its
 * result.
 */
using AxGaltarix.OmniPageCSDK.ToolBoxes;
using System.Windows.Forms;

internal class IWorkflowAssistantDialogConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}
