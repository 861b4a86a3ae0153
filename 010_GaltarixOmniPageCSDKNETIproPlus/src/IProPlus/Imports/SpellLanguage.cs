/*
 * Wraps a native spell-language object in a managed class. The constructor reads the object's
 * function table into typed delegates, and each public member calls one delegate with the stored
 * interface pointer. A failing status code becomes an exception through
 * Marshal.ThrowExceptionForHR, and the out value is then converted: the ID is returned as a
 * LANGUAGES value and the engine as a new Engine wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;
using System.Diagnostics;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class SpellLanguage : CoClass
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpellLanguage.GetIDDelegate pGetID;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpellLanguage.GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get { return vtable; }
        }

        [SecuritySafeCritical]
        internal SpellLanguage(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            IntPtr vTable = vtable.Initialize(pInterface, false);
            // The same cursor is passed by ref to each read, with no index, so the order of these
            // lines decides which native slot each delegate binds to and must follow the native
            // table layout.
            pGetID = vtable.ReadFunction<SpellLanguage.GetIDDelegate>(ref vTable);
            pGetEngine = vtable.ReadFunction<SpellLanguage.GetEngineDelegate>(ref vTable);
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetEngineDelegate([In] IntPtr pInterface, [Out] out IntPtr Engine);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetIDDelegate([In] IntPtr pInterface, [Out] out LANGUAGES ID);

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out retVal));
            // A zero pointer gives null instead of an exception. The wrapper is built with addref
            // false because, under the COM convention this code follows, an out interface pointer
            // already carries the caller's reference.
            Engine = retVal == IntPtr.Zero ? null : new Engine(retVal, false);
        }

        public LANGUAGES ID
        {
            [SecuritySafeCritical]
            get
            {
                LANGUAGES retVal;
                Marshal.ThrowExceptionForHR(pGetID(pInterface, out retVal));
                return retVal;
            }
        }
    }
}
