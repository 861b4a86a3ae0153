/*
 * Wraps a native COM interface pointer for one barcode type and exposes its identifier, name,
 * enabled flag, owning engine and owning document as .NET members. The constructor stores the
 * pointer, reads six function pointers in a fixed order from the interface's vtable into delegate
 * fields, and optionally adds a reference. Each public member then calls one of those delegates
 * with the stored pointer. A failing HRESULT becomes an exception through
 * Marshal.ThrowExceptionForHR, and the native result is converted into a .NET value or a new
 * wrapper object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Policy;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class BarcodeType : CoClass
    {
        /// <summary>
        /// Delegate fields bound to native methods by the constructor. They are hidden from
        /// IntelliSense and debugger views because only the public members below are meant to call
        /// them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetIDDelegate pGetID;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetNameDelegate pGetName;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEnabledDelegate pGetEnabled;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetEnabledDelegate pSetEnabled;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDocumentDelegate pGetDocument;


        /// <summary>
        /// Overrides the base class's VTable member so it returns this instance's own table, which
        /// the constructor fills in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => this.vtable;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal BarcodeType(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // The six ReadFunction calls share one cursor, ptr, passed by ref, so the order of
            // these lines must match the method order of the native interface. Swapping two lines
            // would bind a delegate to the wrong native method.
            IntPtr ptr = this.vtable.Initialize(this.pInterface, false);
            this.pGetID = this.vtable.ReadFunction<GetIDDelegate>(ref ptr);
            this.pGetName = this.vtable.ReadFunction<GetNameDelegate>(ref ptr);
            this.pGetEnabled = this.vtable.ReadFunction<GetEnabledDelegate>(ref ptr);
            this.pSetEnabled = this.vtable.ReadFunction<SetEnabledDelegate>(ref ptr);
            this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref ptr);
            this.pGetDocument = this.vtable.ReadFunction<GetDocumentDelegate>(ref ptr);
            // When addref is true the wrapper takes its own reference on the interface. When false
            // it takes over a reference the pointer already carries, as the methods below do for
            // out pointers.
            if (addref)
            {
                this.vtable.pAddRef(this.pInterface);
            }
        }


        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptr;
            // A COM out interface pointer comes back already AddRef'd by the callee, so the Engine
            // wrapper is built with addref false to adopt that reference rather than add a second
            // one. A null pointer yields null instead of a wrapper.
            Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptr));
            Engine = ((ptr == IntPtr.Zero) ? null : new Engine(ptr, false));
        }

        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr ptr;
            // The Document wrapper adopts the returned reference in the same way; a null pointer
            // gives a null Document.
            Marshal.ThrowExceptionForHR(this.pGetDocument(this.pInterface, out ptr));
            Document = ((ptr == IntPtr.Zero) ? null : new Document(ptr, false));
        }

        // Properties
        public bool Enabled
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetEnabled(this.pInterface, out num));
                // The native flag is a COM VARIANT_BOOL, where -1 means true and 0 means false.
                // Only exactly -1 maps to true, so any other value, such as 1, reads as false.
                if (num != -1)
                {
                    return false;
                }
                return true;
            }
            [SecuritySafeCritical]
            set
            {
                // Writes -1 for true and 0 for false, the VARIANT_BOOL encoding the getter tests
                // for.
                Marshal.ThrowExceptionForHR(this.pSetEnabled(this.pInterface, value ? ((short)-1) : ((short)0)));
            }
        }
        public BAR_TYPE ID
        {
            [SecuritySafeCritical]
            get
            {
                BAR_TYPE bar_TYPE;
                // A failing HRESULT is thrown as an exception before bar_TYPE is returned, while
                // success codes pass through silently. The enum value is returned exactly as the
                // native side wrote it.
                Marshal.ThrowExceptionForHR(this.pGetID(this.pInterface, out bar_TYPE));
                return bar_TYPE;
            }
        }
        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                string str;
                // The string arrives through the custom marshaler named on GetNameDelegate, which
                // converts the native BSTR into a managed string.
                Marshal.ThrowExceptionForHR(this.pGetName(this.pInterface, out str));
                return str;
            }
        }

        /// <summary>
        /// Each native signature takes the raw interface pointer first and returns an HRESULT as
        /// int. SuppressUnmanagedCodeSecurity skips the code access security stack walk on every
        /// call through these delegates.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEnabledDelegate([In] IntPtr pInterface, out short Enabled);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetIDDelegate([In] IntPtr pInterface, out BAR_TYPE ID);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out string Name);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int SetEnabledDelegate([In] IntPtr pInterface, [In] short value);
    }

}
