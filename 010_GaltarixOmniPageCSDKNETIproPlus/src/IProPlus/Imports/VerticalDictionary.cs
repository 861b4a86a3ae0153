/*
 * Wraps a single native vertical dictionary. The constructor binds seven delegates in table order,
 * and each property or method calls one of them with the stored interface pointer, turning a
 * failing status into an exception. Enabled is the only writable member; it converts between a
 * managed bool and a 16-bit value where -1 means true and 0 means false. Name arrives as a native
 * string through NativeBstrMarshaler, Language as a LANGUAGES value and NameID as a plain integer,
 * while GetEngine and GetDocument return new wrappers.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;
using System.Diagnostics;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class VerticalDictionary : CoClass
    {
        /// <summary>
        /// Function table for this instance, handed to the CoClass base through the VTable
        /// override.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionary.GetLanguageDelegate pGetLanguage;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionary.GetNameDelegate pGetName;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionary.SetEnabledDelegate pSetEnabled;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionary.GetEnabledDelegate pGetEnabled;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionary.GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionary.GetDocumentDelegate pGetDocument;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionary.GetNameIDDelegate pGetNameID;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get { return vtable; }
        }

        [SecuritySafeCritical]
        internal VerticalDictionary(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            // Each read advances the shared cursor. The setter slot sits between GetName and
            // GetEnabled, so the reads must keep exactly this order to bind each delegate to its
            // native function.
            IntPtr vTable = vtable.Initialize(pInterface, false);
            pGetLanguage = vtable.ReadFunction<VerticalDictionary.GetLanguageDelegate>(ref vTable);
            pGetName = vtable.ReadFunction<VerticalDictionary.GetNameDelegate>(ref vTable);
            pSetEnabled = vtable.ReadFunction<VerticalDictionary.SetEnabledDelegate>(ref vTable);
            pGetEnabled = vtable.ReadFunction<VerticalDictionary.GetEnabledDelegate>(ref vTable);
            pGetEngine = vtable.ReadFunction<VerticalDictionary.GetEngineDelegate>(ref vTable);
            pGetDocument = vtable.ReadFunction<VerticalDictionary.GetDocumentDelegate>(ref vTable);
            pGetNameID = vtable.ReadFunction<VerticalDictionary.GetNameIDDelegate>(ref vTable);
            // With addref true, the wrapper takes its own reference. The Engine and Document
            // wrappers built below pass false.
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetDocumentDelegate([In] IntPtr pInterface, [Out] out IntPtr Document);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetEnabledDelegate([In] IntPtr pInterface, [Out] out Int16 Enabled);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetEngineDelegate([In] IntPtr pInterface, [Out] out IntPtr Engine);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetLanguageDelegate([In] IntPtr pInterface, [Out] out LANGUAGES Language);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetNameDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetNameIDDelegate([In] IntPtr pInterface, [Out] out Int32 ID);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 SetEnabledDelegate([In] IntPtr pInterface, [In] Int16 value);

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out retVal));
            // A zero pointer gives null. Otherwise the wrapper takes no extra reference because
            // the out pointer already carries one.
            Engine = retVal == IntPtr.Zero ? null : new Engine(retVal, false);
        }

        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out retVal));
            // Same handling for the document pointer: null when zero, otherwise a Document wrapper
            // built with addref false.
            Document = retVal == IntPtr.Zero ? null : new Document(retVal, false);
        }

        public Boolean Enabled
        {
            [SecuritySafeCritical]
            get
            {
                Int16 retVal;
                Marshal.ThrowExceptionForHR(pGetEnabled(pInterface, out retVal));
                // Only -1 reads as true. Zero reads as false, and so does any other value: a
                // native 1, for example, makes this getter return false.
                return retVal == -1;
            }
            [SecuritySafeCritical]
            set
            {
                // true is sent as -1 (all bits set) and false as 0, the same pair the getter
                // decodes, so writing true and reading it back gives -1 and returns true.
                Int16 valuevalue = (Int16)(value ? -1 : 0);
                Marshal.ThrowExceptionForHR(pSetEnabled(pInterface, valuevalue));
            }
        }

        public LANGUAGES Language
        {
            [SecuritySafeCritical]
            get
            {
                LANGUAGES retVal;
                Marshal.ThrowExceptionForHR(pGetLanguage(pInterface, out retVal));
                // The enum is returned as the native side supplies it, with no range check. A
                // number outside the declared LANGUAGES members passes through unchanged.
                return retVal;
            }
        }

        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                string retVal;
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out retVal));
                // The custom marshaler converts the native string into a managed one. Each read is
                // a new native call.
                return retVal;
            }
        }

        public Int32 NameID
        {
            [SecuritySafeCritical]
            get
            {
                Int32 retVal;
                // Read from its own slot, separate from Name, and returned without mapping or
                // checking.
                Marshal.ThrowExceptionForHR(pGetNameID(pInterface, out retVal));
                return retVal;
            }
        }
    }
}
