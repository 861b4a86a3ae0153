/*
 * Sequential block of eight ints: character, word and rejected-character counts, followed by five
 * time fields.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class STATISTIC
    {
        public int iChrNumber;
        public int iWordNumber;
        public int iChrRejected;
        public int iRecognitionTime;
        public int iReadingTime;
        public int iScanTime;
        public int iPreprocTime;
        public int iDecompTime;
    }
}
