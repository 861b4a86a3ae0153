/*
 * Weight levels for an N-gram, rising from prohibited (0) through normal and two levels to
 * mandatory (4), with NGW_NON set to -1, below that range.
 */
using System;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	[Guid("F756DE0C-B80B-4BF2-A6CF-0A904A814EFE")]
	public enum DCNGRAMWEIGHTS
	{
		NGW_NON = (-1),
		NGW_PROHIBITED = (0),
		NGW_NORMAL = (1),
		NGW_LEVEL1 = (2),
		NGW_LEVEL2 = (3),
		NGW_MANDATORY = (4),
	}
}
