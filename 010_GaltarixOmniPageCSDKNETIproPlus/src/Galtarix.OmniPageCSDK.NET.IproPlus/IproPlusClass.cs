using System.ComponentModel;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>	An object of this layer as the ToolBoxes controls take it: the COM object behind the wrapper. </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class IproPlusClass
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract object IproPlusInterface { get; }
	}
}
