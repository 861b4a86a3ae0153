/*
 * Sequential image description: dimensions, bytes per line, bits per pixel, a palette flag
 * marshaled as a 4-byte Win32 BOOL, resolution and a native pointer field.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class IMG_INFO
    {
        public SIZE Size;
        public uint BytesPerLine;
        public ushort BitsPerPixel;
        [MarshalAs(UnmanagedType.Bool)]
        public bool IsPalette;
        public SIZE DPI;
        public IntPtr DummyS;
    }
}
