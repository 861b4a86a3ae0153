/*
 * Power-of-two int flags that combine with bitwise OR; zero sets none.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	public static class AEMFLAGS
	{
		public static int AEMFLAG_DENY_NONE = 0;

		public static int AEMFLAG_DENY_STEPCHANGE = 1;

		public static int AEMFLAG_DENY_SETTINGCHANGE = 2;

		public static int AEMFLAG_DENY_NEXTBACK = 4;
	}

}
