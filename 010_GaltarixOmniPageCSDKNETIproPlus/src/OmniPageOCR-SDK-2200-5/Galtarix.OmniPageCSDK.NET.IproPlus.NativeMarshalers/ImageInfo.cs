/*
 * Wraps a native image-information object and exposes its width, height, horizontal and vertical
 * resolution, bytes per line and bits per pixel as integer properties. An instance either creates
 * a fresh native object from the class and interface GUIDs or wraps an interface pointer handed in
 * from elsewhere. Both paths then bind the same eleven getter and setter delegates from the native
 * function table in slot order. Each property access calls straight into native code and throws
 * when the HRESULT reports failure. Nothing is cached on the managed side, and BytesPerLine has no
 * setter.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Represents the image information.
    /// </summary>
    public class ImageInfo : CoClass
    {
        /// <summary>
        /// Used internally to store function pointers as defined in vtable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// Returns to the base class the table that the constructors fill.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get
            {
                return vtable;
            }
        }

        /// <summary>
        /// Getter and setter delegates alternate in the order they are read from the native table,
        /// except that BytesPerLine has only a getter, so its slot sits directly before the
        /// bits-per-pixel pair.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWidthDelegate pGetWidth;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetWidthDelegate pSetWidth;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetHeightDelegate pGetHeight;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetHeightDelegate pSetHeight;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDPIXDelegate pGetDPIX;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetDPIXDelegate pSetDPIX;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDPIYDelegate pGetDPIY;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetDPIYDelegate pSetDPIY;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetBytesPerLineDelegate pGetBytesPerLine;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetBitsPerPixelDelegate pGetBitsPerPixel;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetBitsPerPixelDelegate pSetBitsPerPixel;

        /// <summary>
        /// Class and interface identifiers used only by the public constructor to create a new
        /// native object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Guid clsid = new Guid("1716BF98-D89E-45B4-9AF6-53E0CCD35141");
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Guid iid = new Guid("15747927-D009-4905-9C3D-70BB544B7B8B");

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageInfo"/> class.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public ImageInfo()
        {
            // Unlike the internal constructor, this path never calls AddRef; the pointer from
            // CreateInstance is stored as is.
            pInterface = AssemblyDirectory.CreateInstance(clsid, iid);
            // fnptr is shared by ref across the eleven reads, so their order must match the native
            // slot order; the same sequence is repeated in the internal constructor, and both must
            // change together.
            IntPtr fnptr = vtable.Initialize(pInterface, false);
            pGetWidth = vtable.ReadFunction<GetWidthDelegate>(ref fnptr);
            pSetWidth = vtable.ReadFunction<SetWidthDelegate>(ref fnptr);
            pGetHeight = vtable.ReadFunction<GetHeightDelegate>(ref fnptr);
            pSetHeight = vtable.ReadFunction<SetHeightDelegate>(ref fnptr);
            pGetDPIX = vtable.ReadFunction<GetDPIXDelegate>(ref fnptr);
            pSetDPIX = vtable.ReadFunction<SetDPIXDelegate>(ref fnptr);
            pGetDPIY = vtable.ReadFunction<GetDPIYDelegate>(ref fnptr);
            pSetDPIY = vtable.ReadFunction<SetDPIYDelegate>(ref fnptr);
            pGetBytesPerLine = vtable.ReadFunction<GetBytesPerLineDelegate>(ref fnptr);
            pGetBitsPerPixel = vtable.ReadFunction<GetBitsPerPixelDelegate>(ref fnptr);
            pSetBitsPerPixel = vtable.ReadFunction<SetBitsPerPixelDelegate>(ref fnptr);
        }

        /// <summary>
        /// Wraps an existing native pointer; addref true takes an extra reference, and false adopts
        /// the one the caller holds.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal ImageInfo(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            IntPtr fnptr = vtable.Initialize(pInterface, false);
            pGetWidth = vtable.ReadFunction<GetWidthDelegate>(ref fnptr);
            pSetWidth = vtable.ReadFunction<SetWidthDelegate>(ref fnptr);
            pGetHeight = vtable.ReadFunction<GetHeightDelegate>(ref fnptr);
            pSetHeight = vtable.ReadFunction<SetHeightDelegate>(ref fnptr);
            pGetDPIX = vtable.ReadFunction<GetDPIXDelegate>(ref fnptr);
            pSetDPIX = vtable.ReadFunction<SetDPIXDelegate>(ref fnptr);
            pGetDPIY = vtable.ReadFunction<GetDPIYDelegate>(ref fnptr);
            pSetDPIY = vtable.ReadFunction<SetDPIYDelegate>(ref fnptr);
            pGetBytesPerLine = vtable.ReadFunction<GetBytesPerLineDelegate>(ref fnptr);
            pGetBitsPerPixel = vtable.ReadFunction<GetBitsPerPixelDelegate>(ref fnptr);
            pSetBitsPerPixel = vtable.ReadFunction<SetBitsPerPixelDelegate>(ref fnptr);

            if (addref)
                this.vtable.pAddRef(pInterface);
        }

        #region Methods

        /// <summary>
        /// Native accessors return an HRESULT and pass values back through out parameters, or take
        /// them as in parameters; each property's setter delegate is declared just after the
        /// property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetWidthDelegate([In] IntPtr pInterface, out int Width);
        /// <summary>
        /// Returns the number of columns (width) in the specified image.
        /// </summary>
        public int Width { [System.Security.SecuritySafeCritical]
get {
            int Width;

            // A failing HRESULT throws before the out value is returned, so callers never see the
            // default 0 from a failed read.
            Marshal.ThrowExceptionForHR(pGetWidth(pInterface, out Width));

            return Width;
            }
[System.Security.SecuritySafeCritical]
set {
            // No range check is made here; a zero or negative width reaches native code unchanged,
            // and a rejection can only come back as a failing HRESULT, which throws.
            Marshal.ThrowExceptionForHR(pSetWidth(pInterface, value));
}}
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetWidthDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetHeightDelegate([In] IntPtr pInterface, out int Height);
        /// <summary>
        /// Returns the number of rows (height) in the specified image.
        /// </summary>
        public int Height { [System.Security.SecuritySafeCritical]
get {
            int Height;

            Marshal.ThrowExceptionForHR(pGetHeight(pInterface, out Height));

            return Height;
            }
[System.Security.SecuritySafeCritical]
set {
            Marshal.ThrowExceptionForHR(pSetHeight(pInterface, value));
}}
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetHeightDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDPIXDelegate([In] IntPtr pInterface, out int DPIX);
        /// <summary>
        /// Returns the horizontal resolution (in dots per inch) of the specified
        /// image.
        /// </summary>
        public int DPIX { [System.Security.SecuritySafeCritical]
get {
            int DPIX;

            // DPIX and DPIY are read and written through separate native slots; setting one does
            // nothing to the other on the managed side.
            Marshal.ThrowExceptionForHR(pGetDPIX(pInterface, out DPIX));

            return DPIX;
            }
[System.Security.SecuritySafeCritical]
set {
            Marshal.ThrowExceptionForHR(pSetDPIX(pInterface, value));
}}
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDPIXDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDPIYDelegate([In] IntPtr pInterface, out int DPIY);
        /// <summary>
        /// Returns the vertical resolution (in dots per inch) of the specified image.
        /// </summary>
        public int DPIY { [System.Security.SecuritySafeCritical]
get {
            int DPIY;

            Marshal.ThrowExceptionForHR(pGetDPIY(pInterface, out DPIY));

            return DPIY;
            }
[System.Security.SecuritySafeCritical]
set {
            Marshal.ThrowExceptionForHR(pSetDPIY(pInterface, value));
}}
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDPIYDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetBytesPerLineDelegate([In] IntPtr pInterface, out int BytesPerLine);
        /// <summary>
        /// Returns the number of bytes per line of the specified image.
        /// </summary>
        public int BytesPerLine { [System.Security.SecuritySafeCritical]
get {
            // Read-only here; the value is reported by the native object, not computed from Width
            // and BitsPerPixel on the managed side.
            int BytesPerLine;

            Marshal.ThrowExceptionForHR(pGetBytesPerLine(pInterface, out BytesPerLine));

            return BytesPerLine;
        }}

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetBitsPerPixelDelegate([In] IntPtr pInterface, out int BitsPerPixel);
        /// <summary>
        /// Returns the number of bits per pixel of the specified image.
        /// </summary>
        public int BitsPerPixel { [System.Security.SecuritySafeCritical]
get {
            int BitsPerPixel;

            Marshal.ThrowExceptionForHR(pGetBitsPerPixel(pInterface, out BitsPerPixel));

            return BitsPerPixel;
            }
[System.Security.SecuritySafeCritical]
set {
            // Setting BitsPerPixel only forwards the value; whether BytesPerLine changes with it
            // is up to the native object.
            Marshal.ThrowExceptionForHR(pSetBitsPerPixel(pInterface, value));
}}
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetBitsPerPixelDelegate([In] IntPtr pInterface, [In] int value);
        #endregion Methods


    }
}
