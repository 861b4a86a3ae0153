/*
 * Exposes a native collection of UI language objects as a non-generic IEnumerable. The constructor
 * binds four delegates in table order. GetEnumerator wraps the native enumerator so that foreach
 * yields UILanguage objects, GetItem fetches one entry by integer index and wraps it, and Count
 * asks the native side on every read. Every call checks the returned status with
 * Marshal.ThrowExceptionForHR, so a native failure surfaces as an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;
using System.Diagnostics;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class UILanguages : CoClass, IEnumerable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UILanguages.Get_NewEnumDelegate pGet_NewEnum;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UILanguages.GetItemDelegate pGetItem;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UILanguages.GetCountDelegate pGetCount;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UILanguages.GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get { return vtable; }
        }

        [SecuritySafeCritical]
        internal UILanguages(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            // The slot order here (enumerator, item, count, engine) must match the native table,
            // since each ReadFunction call advances the shared cursor.
            IntPtr vTable = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<UILanguages.Get_NewEnumDelegate>(ref vTable);
            pGetItem = vtable.ReadFunction<UILanguages.GetItemDelegate>(ref vTable);
            pGetCount = vtable.ReadFunction<UILanguages.GetCountDelegate>(ref vTable);
            pGetEngine = vtable.ReadFunction<UILanguages.GetEngineDelegate>(ref vTable);
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetCountDelegate([In] IntPtr pInterface, [Out] out Int32 Count);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetEngineDelegate([In] IntPtr pInterface, [Out] out IntPtr Engine);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetItemDelegate([In] IntPtr pInterface, [In] Int32 Index, [Out] out IntPtr UILanguage);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 Get_NewEnumDelegate([In] IntPtr pInterface, [Out] out IntPtr pEnum);

        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out retVal));
            // Enumerator<UILanguage> receives the raw pointer. A zero pointer returns null rather
            // than an empty enumerator.
            return (retVal != IntPtr.Zero) ? new Enumerator<UILanguage>(retVal) : null;
        }

        [SecuritySafeCritical]
        public void GetItem(Int32 Index, out UILanguage UILanguage)
        {
            IntPtr retValUILanguage;
            // Index is passed on unchecked, so whatever range the native side accepts applies. A
            // failing status it returns is thrown here before any wrapper is built.
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out retValUILanguage));
            // The entry is wrapped without an extra reference because the out pointer already
            // holds one. A zero pointer gives null.
            UILanguage = retValUILanguage == IntPtr.Zero ? null : new UILanguage(retValUILanguage, false);
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out retVal));
            // Same null and reference handling as GetItem, applied to the engine pointer.
            Engine = retVal == IntPtr.Zero ? null : new Engine(retVal, false);
        }

        public Int32 Count
        {
            [SecuritySafeCritical]
            get
            {
                Int32 retVal;
                // Each read is a native call. When looping by index, read Count once into a local
                // rather than in the loop condition.
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out retVal));
                return retVal;
            }
        }
    }
}
