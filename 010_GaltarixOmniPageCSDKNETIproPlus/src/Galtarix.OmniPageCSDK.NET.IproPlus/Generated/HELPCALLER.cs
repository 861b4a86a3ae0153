using System;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// The Guid fixes this enum's COM type identity, so changing it gives COM clients a different
	/// type; HLPC_WFA (0) is the default.
	/// </summary>
	[Guid("B9D63ABB-658C-41DA-B2C0-5BA91972A4D3")]
	public enum HELPCALLER
	{
		/// <summary>
		/// From workflow assistant.
		/// </summary>
		HLPC_WFA = (0),
		/// <summary>
		/// From Workflow Designer.
		/// </summary>
		HLPC_WFW = (1),
		/// <summary>
		/// From template editor.
		/// </summary>
		HLPC_TEC = (2),
		/// <summary>
		/// From instant validation control.
		/// </summary>
		HLPC_IVC = (3),
		/// <summary>
		/// From table validation control.
		/// </summary>
		HLPC_TVC = (4),
		/// <summary>
		/// From document map control.
		/// </summary>
		HLPC_DMC = (5),
		/// <summary>
		/// From spell-checking control.
		/// </summary>
		HLPC_SPC = (6),
		/// <summary>
		/// From barcode editor.
		/// </summary>
		HLPC_CMC = (7),
	}
}
