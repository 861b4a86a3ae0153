/*
 * Form recognition states, with FRS_OK as 0 and the not-positioned and data-rule-not-matched
 * states as 1 and 2.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	public enum FORMRECOGNITIONSTATE
	{
		FRS_OK = (0),
		FRS_NOTPOSITIONED = (1),
		FRS_DATARULENOTMATCHED = (2),
	}
}
