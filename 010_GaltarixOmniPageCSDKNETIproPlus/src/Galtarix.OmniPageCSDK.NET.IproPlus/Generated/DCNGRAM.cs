/*
 * Plain value struct that groups an N-gram's word list and value with a weight level, an integer
 * box, drift values and a group id.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Блок описания N-граммы
	/// </summary>
	public struct DCNGRAM
	{
		public string[] Words;
		public string Value;
		public DCNGRAMWEIGHTS Weight;
		public int left;
		public int top;
		public int right;
		public int bottom;
		public int driftCX;
		public int driftCY;
		public int groupID;
	}
}
