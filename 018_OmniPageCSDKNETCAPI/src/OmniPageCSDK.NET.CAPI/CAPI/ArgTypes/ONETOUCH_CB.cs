using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // Asks the caller whether to go on (scanning, processing) and for the next image file.
    [SecuritySafeCritical]
    public abstract class ONETOUCH_CB : IDisposable
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public delegate bool CallBackDelegate(IntPtr context, [MarshalAs(UnmanagedType.Bool)] bool bMore, out IntPtr fileName);

        // the file name last handed to the engine, kept until the next call or Dispose
        private IntPtr lastFileName = IntPtr.Zero;

        public abstract bool CallBack(bool bMore, out string fileName);

        public bool OneTouchCallBack(IntPtr context, bool bMore, out IntPtr fileName)
        {
            FreeFileName();
            string name;
            bool result = CallBack(bMore, out name);
            if (name != null)
                lastFileName = Marshal.StringToHGlobalUni(name);
            fileName = lastFileName;
            return result;
        }

        private void FreeFileName()
        {
            if (lastFileName != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(lastFileName);
                lastFileName = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            FreeFileName();
            GC.SuppressFinalize(this);
        }

        ~ONETOUCH_CB()
        {
            FreeFileName();
        }
    }
}
