/*
 * Search options marked [Flags], so they can be ORed; for example FTF_WHOLEWORD|FTF_MATCHCASE
 * gives 0x03.
 */
using System;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	[Flags]
	[Guid("23FDE3EB-E0C1-4C7F-8A96-3C84D2D8472C")]
	public enum FINDTEXTFLAG
	{
		FTF_DEFAULT = (0x00),
		FTF_WHOLEWORD = (0x01),
		FTF_MATCHCASE = (0x02),
		FTF_FUZZYMATCH = (0x04),
		FTF_BACKWARD = (0x08),

		/// <summary>
		/// Alias of FTF_DEFAULT (0), so it sets no bits and leaves FTF_MATCHCASE clear.
		/// </summary>
		FIND_TEXT_CASE_INSENSITIVE = FTF_DEFAULT,
	}
}
