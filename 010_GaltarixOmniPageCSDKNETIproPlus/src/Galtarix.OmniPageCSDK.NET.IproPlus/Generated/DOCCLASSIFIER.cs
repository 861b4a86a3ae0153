/*
 * Classifier choice as bit values: DCCLFR_COMBINED is 0x03, which equals DCCLFR_TEXT (0x01) ORed
 * with DCCLFR_LAYOUT (0x02).
 */
using System;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	[Guid("336808CF-7CBE-49FE-B2E7-80006142A4E4")]
	public enum DOCCLASSIFIER
	{
		DCCLFR_TEXT = (0x01),
		DCCLFR_LAYOUT = (0x02),
		DCCLFR_COMBINED = (0x03),
	}
}
