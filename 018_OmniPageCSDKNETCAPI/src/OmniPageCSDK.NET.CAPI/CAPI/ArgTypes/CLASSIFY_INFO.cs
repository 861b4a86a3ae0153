/*
 * Sequential pair of the native handle hDCClass and an unsigned confidence value.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class CLASSIFY_INFO
    {
        public IntPtr hDCClass;
        public uint confidence;
    }
}
