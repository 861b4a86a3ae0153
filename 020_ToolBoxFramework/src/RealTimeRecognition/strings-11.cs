/*
 * Declares a COM-tagged enum of character bar lock states.
 */
using System;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	[Guid("5DDFF8B0-FF64-4531-B1C2-39CD78868105")]
	public enum CHARACTERBARLOCK
	{
		CHARACTERBAR_LOCK_NONE = 0,
		CHARACTERBAR_LOCK_RECENTS = 1,
		CHARACTERBAR_LOCK_MAP = 2,
		/// <summary>
		/// Value 3 combines RECENTS (1) and MAP (2) bitwise.
		/// </summary>
		CHARACTERBAR_LOCK_BOTH = 3
	}
}
