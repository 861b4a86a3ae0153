/*
 * Wraps a native COM interface describing one recognition module and reports its identifier,
 * initialization status, version number and owning engine. The constructor binds four native
 * methods from the vtable in slot order and optionally AddRefs the pointer. Each property then
 * calls its delegate, throws on a failing HRESULT, and returns the value unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Policy;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class ModuleInfo : CoClass
    {
        /// <summary>
        /// Delegate fields bound to native methods by the constructor and hidden from IntelliSense
        /// and debugger views.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetIDDelegate pGetID;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetInitCodeDelegate pGetInitCode;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetVersionDelegate pGetVersion;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;


        /// <summary>
        /// Hands the base class this instance's own table.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => this.vtable;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal ModuleInfo(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // The four ReadFunction calls share one cursor, ptr, so their order must match the
            // native method order. Moving a line would bind the wrong native method.
            IntPtr ptr = this.vtable.Initialize(this.pInterface, false);
            this.pGetID = this.vtable.ReadFunction<GetIDDelegate>(ref ptr);
            this.pGetInitCode = this.vtable.ReadFunction<GetInitCodeDelegate>(ref ptr);
            this.pGetVersion = this.vtable.ReadFunction<GetVersionDelegate>(ref ptr);
            this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref ptr);
            // With addref false the wrapper adopts a reference the pointer already carries instead
            // of adding one.
            if (addref)
            {
                this.vtable.pAddRef(this.pInterface);
            }
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptr;
            // The returned pointer is already AddRef'd, so the Engine wrapper adopts it with
            // addref false. A null pointer yields null.
            Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptr));
            Engine = ((ptr == IntPtr.Zero) ? null : new Engine(ptr, false));
        }

        // Properties
        public KRECMODULES ID
        {
            [SecuritySafeCritical]
            get
            {
                KRECMODULES kRECMODULES;
                // The identifier is read fresh on each access. The enum value is returned as the
                // native side wrote it, with no range check, so a number outside the declared
                // KRECMODULES members passes through unchanged.
                Marshal.ThrowExceptionForHR(this.pGetID(this.pInterface, out kRECMODULES));
                return kRECMODULES;
            }
        }
        public MODULESTATUS InitCode
        {
            [SecuritySafeCritical]
            get
            {
                MODULESTATUS mODULESTATUS;
                // The status is returned with no check against the declared MODULESTATUS members,
                // just like ID.
                Marshal.ThrowExceptionForHR(this.pGetInitCode(this.pInterface, out mODULESTATUS));
                return mODULESTATUS;
            }
        }
        public int Version
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                // The version comes back as the raw int, with no decoding or formatting.
                Marshal.ThrowExceptionForHR(this.pGetVersion(this.pInterface, out num));
                return num;
            }
        }

        /// <summary>
        /// Each signature returns an HRESULT as int. The enum out parameters are marshaled as their
        /// underlying integer type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetIDDelegate([In] IntPtr pInterface, out KRECMODULES ID);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetInitCodeDelegate([In] IntPtr pInterface, out MODULESTATUS InitCode);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetVersionDelegate([In] IntPtr pInterface, out int Version);
    }

}
