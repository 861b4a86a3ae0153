/*
 * Three choices numbered 0 to 2, named by the numbers 3, 4 and 8.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	public enum ERO_DIL_TYPE
	{
		ERO_DIL_3 = (0),
		ERO_DIL_4 = (1),
		ERO_DIL_8 = (2),
	}
}
