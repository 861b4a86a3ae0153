using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // Receives the progress of the engine; returning false from CallBack stops the running process.
    [SecuritySafeCritical]
    public abstract class PROGMON_CB
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate RECERR CallBackDelegate(ref PROGRESSMONITOR monitor, IntPtr context);

        public abstract bool CallBack(PROGRESSMONITOR monitor);

        public RECERR ProgressMonitorCallBack(ref PROGRESSMONITOR monitor, IntPtr context)
        {
            return CallBack(monitor) ? RECERR.REC_OK : RECERR.API_PROCESS_ABORTED_ERR;
        }
    }
}
