/*
 * Two project types, open (0) and closed (1), marked with a COM Guid attribute.
 */
using System;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	[Guid("053EBF7B-B7E7-4E75-A417-34BB635010AC")]
	public enum DCProjectType
	{
		DCPT_OPEN = (0),
		DCPT_CLOSED = (1),
	}
}
