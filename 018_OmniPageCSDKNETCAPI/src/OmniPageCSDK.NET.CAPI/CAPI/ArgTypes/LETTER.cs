/*
 * One recognized character with its box, zone, cell, character code, makeup bits and info bits. It
 * is marshaled as Unicode, so code takes two bytes.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    public class LETTER
    {
        public int left;
        public int top;
        public int width;
        public int height;
        public int zone;
        public int cellNum;
        public char code;
        public uint makeup;
        public LETTERINFO info;

        /// <summary>
        /// Gets the bar type out of the info bits by delegating to RecAPI.RH_BARTYPE.
        /// </summary>
        public static BAR_TYPE RH_BARTYPE(LETTERINFO info)
        {
            return CAPI.RecAPI.RH_BARTYPE(info);
        }
    }
}
