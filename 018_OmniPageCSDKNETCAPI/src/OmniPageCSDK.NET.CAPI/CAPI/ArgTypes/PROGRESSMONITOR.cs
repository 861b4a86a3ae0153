/*
 * Sequential progress record of the running process id and its percent, passed by ref to
 * PROGMON_CB callbacks.
 */
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct PROGRESSMONITOR
    {
        public PROCESSID ProcessId;
        public int Percent;
    }
}
