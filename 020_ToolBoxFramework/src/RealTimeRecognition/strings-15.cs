/*
 * Declares a COM-tagged enum of converter view codes: group 0, commands 10 and 11.
 */
using System;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	[Guid("BD16CC9B-5DF8-4E74-8DE2-0CCFCCB485C6")]
	public enum CONVERTERVIEWCOMMAND
	{
		CONVERTERVIEW_GRP_ALL = 0,
		CONVERTERVIEW_CMD_RESET = 0xA,
		CONVERTERVIEW_CMD_REFRESH = 0xB
	}
}
