using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // Word checking function of a zone (ZONE.chk_fn): returns true when the word is accepted.
    public static class CHECKWORD_CB
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public delegate bool CallBackDelegate(uint userdata, [MarshalAs(UnmanagedType.LPWStr)] string word);
    }
}
