/*
 * Wraps a native user-interface language object. The constructor binds four delegates from the
 * object's function table in slot order, and each property or method calls one of them with the
 * stored interface pointer, throwing on a failing status code. The two name properties receive
 * native strings through NativeBstrMarshaler and return managed strings. GetEngine wraps the
 * returned engine pointer, and ID returns a LANGUAGES value. Nothing is cached, so every read goes
 * to the native object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;
using System.Diagnostics;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class UILanguage : CoClass
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UILanguage.GetIDDelegate pGetID;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UILanguage.GetNameDelegate pGetName;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UILanguage.GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UILanguage.GetName_639_2BDelegate pGetName_639_2B;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get { return vtable; }
        }

        [SecuritySafeCritical]
        internal UILanguage(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            IntPtr vTable = vtable.Initialize(pInterface, false);
            // Each read advances the shared cursor, so the order ID, Name, Engine, Name_639_2B
            // must match the native table exactly; swapping two lines binds a delegate to the
            // wrong function.
            pGetID = vtable.ReadFunction<UILanguage.GetIDDelegate>(ref vTable);
            pGetName = vtable.ReadFunction<UILanguage.GetNameDelegate>(ref vTable);
            pGetEngine = vtable.ReadFunction<UILanguage.GetEngineDelegate>(ref vTable);
            pGetName_639_2B = vtable.ReadFunction<UILanguage.GetName_639_2BDelegate>(ref vTable);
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

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetNameDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetName_639_2BDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out retVal));
            // A zero engine pointer yields null rather than an exception, and addref is false
            // because the out pointer already carries a reference.
            Engine = retVal == IntPtr.Zero ? null : new Engine(retVal, false);
        }

        public LANGUAGES ID
        {
            [SecuritySafeCritical]
            get
            {
                LANGUAGES retVal;
                // ThrowExceptionForHR throws for a failing status, so retVal is returned only
                // after a successful call.
                Marshal.ThrowExceptionForHR(pGetID(pInterface, out retVal));
                return retVal;
            }
        }

        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                string retVal;
                // Each read makes a fresh native call and allocates a new managed string.
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out retVal));
                return retVal;
            }
        }

        public string Name_639_2B
        {
            [SecuritySafeCritical]
            get
            {
                string retVal;
                // Same path as Name, but through its own table slot, so the text is whatever that
                // separate native function supplies.
                Marshal.ThrowExceptionForHR(pGetName_639_2B(pInterface, out retVal));
                return retVal;
            }
        }
    }
}
