/*
 * Turns native result codes into exceptions: any code with its top bit set, such as 0x80000001,
 * throws RecAPIError.
 */
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	internal static class ErrorCheck
	{
		public static void RecAPI(RECERR rc)
		{
			if (IsRecAPIError(rc))
			{
				throw new RecAPIError(rc);
			}
		}

		public static bool IsRecAPIError(RECERR rc)
		{
			uint rcAsInt = (uint)rc;
			return rcAsInt >= 0x80000000u;
		}
	}
}
