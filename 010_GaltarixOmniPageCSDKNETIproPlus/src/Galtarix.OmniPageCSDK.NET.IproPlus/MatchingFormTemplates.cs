/*
 * Wraps a native collection of matching form templates. The constructor reads eight function
 * pointers from the interface's vtable in native slot order into delegate fields, and adds a
 * reference if asked to. Lookups by index, by unique ID and for the best match each call one
 * delegate and throw on a failing HRESULT. Each wraps a non-null returned pointer in a new
 * MatchingFormTemplate, which then compares equal to any other wrapper with the same UniqueID.
 * Enumeration goes through the native enumerator from the first slot, wrapped in
 * Enumerator<MatchingFormTemplate>.
 */
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Implements only the non-generic IEnumerable, so iteration yields items typed as object, and
    /// callers must cast them.
    /// </summary>
    public class MatchingFormTemplates : CoClass, IEnumerable
    {
        /// <summary>
        /// The constructor fills each delegate field once. The first slot supplies the native
        /// enumerator that GetEnumerator wraps.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetLibraryDelegate pGetLibrary;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetInfoDelegate pGetInfo;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetBestMatchDelegate pGetBestMatch;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ItemByUniqueIDDelegate pItemByUniqueID;
        /// <summary>
        /// Overrides the base property so that base-class code reaches the same VTable instance the
        /// constructor reads from.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal override VTable VTable => vtable;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetBestMatchDelegate([In] IntPtr pInterface, out IntPtr FormTemplate);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out Int32 Count);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        /// <summary>
        /// The Info string is converted by NativeBstrMarshaler instead of by default string
        /// marshaling.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetInfoDelegate([In] IntPtr pInterface, 
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))]
            out String Info);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] Int32 Index, out IntPtr FormTemplate);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetLibraryDelegate([In] IntPtr pInterface, out IntPtr Library);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        /// <summary>
        /// ID is the raw pointer-sized value that MatchingFormTemplate.UniqueID returns, passed by
        /// value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ItemByUniqueIDDelegate([In] IntPtr pInterface, [In] IntPtr ID, out IntPtr FormTemplate);

        /// <summary>
        /// Pass addref true when the caller keeps its own reference to the pointer. The template
        /// and engine wrappers created below pass false, because a COM out interface pointer
        /// already carries a reference for the receiver.
        /// </summary>
        [SecuritySafeCritical]
        internal MatchingFormTemplates(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            // Each ReadFunction call advances the shared assignedPointer. The eight reads must
            // therefore follow the native method order, or each delegate binds to the wrong
            // function.
            IntPtr assignedPointer = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref assignedPointer);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref assignedPointer);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref assignedPointer);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref assignedPointer);
            pGetLibrary = vtable.ReadFunction<GetLibraryDelegate>(ref assignedPointer);
            pGetInfo = vtable.ReadFunction<GetInfoDelegate>(ref assignedPointer);
            pGetBestMatch = vtable.ReadFunction<GetBestMatchDelegate>(ref assignedPointer);
            pItemByUniqueID = vtable.ReadFunction<ItemByUniqueIDDelegate>(ref assignedPointer);
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }

        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr value;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out value));
            // A successful call that returns a null enumerator pointer makes this method return
            // null instead of an empty enumerator. Callers that iterate by hand must check the
            // result.
            if (value != IntPtr.Zero)
            {
                return new Enumerator<MatchingFormTemplate>(value);
            }
            return null;
        }

        [SecuritySafeCritical]
        public void GetItem(Int32 Index, out MatchingFormTemplate FormTemplate)
        {
            IntPtr value;
            // Index is not range-checked here. Its validity is left to the native call, whose
            // failing HRESULT becomes an exception, and a null result gives a null template.
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out value));
            FormTemplate = value == IntPtr.Zero ? null : new MatchingFormTemplate(value, false);
        }
        
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr value;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out value));
            Engine = value == IntPtr.Zero ? null : new Engine(value, false);
        }
        
        [SecuritySafeCritical]
        public void GetLibrary(out FormTemplateLibrary Library)
        {
            IntPtr value;
            Marshal.ThrowExceptionForHR(pGetLibrary(pInterface, out value));
            Library = value == IntPtr.Zero ? null : new FormTemplateLibrary(value, false);
        }
        
        [SecuritySafeCritical]
        public void GetBestMatch(out MatchingFormTemplate FormTemplate)
        {
            IntPtr value;
            Marshal.ThrowExceptionForHR(pGetBestMatch(pInterface, out value));
            // When the native call succeeds but returns no template, the out value is null, so
            // callers must test it before use.
            FormTemplate = value == IntPtr.Zero ? null : new MatchingFormTemplate(value, false);
        }
        
        [SecuritySafeCritical]
        public void ItemByUniqueID(IntPtr ID, out MatchingFormTemplate FormTemplate)
        {
            IntPtr value;
            // The returned wrapper compares equal to any other wrapper with the same UniqueID. A
            // failing HRESULT throws, and a null result gives a null template.
            Marshal.ThrowExceptionForHR(pItemByUniqueID(pInterface, ID, out value));
            FormTemplate = value == IntPtr.Zero ? null : new MatchingFormTemplate(value, false);
        }
        
        public Int32 Count
        {
            [SecuritySafeCritical]
            get
            {
                Int32 value;
                // Count is fetched from native code on every read, so a loop that checks Count on
                // each pass calls the native side once per check.
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out value));
                return value;
            }
        }
        
        public String Info
        {
            [SecuritySafeCritical]
            get
            {
                String value;
                // Like Count, Info is not cached, and each read makes a native call that can
                // throw.
                Marshal.ThrowExceptionForHR(pGetInfo(pInterface, out value));
                return value;
            }
        }
        
    }
}
