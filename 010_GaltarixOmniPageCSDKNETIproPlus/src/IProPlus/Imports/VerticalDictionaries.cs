/*
 * Wraps a native collection of vertical dictionaries and exposes it as IEnumerable. The
 * constructor binds seven delegates in table order. Enumeration, indexed lookup and Count read the
 * entries. GetEngine and GetDocument return wrappers for the related Engine and Document, and
 * EnableAll and DisableAll act on the whole collection in a single native call each. Every member
 * passes the stored interface pointer, and a failing status code becomes an exception through
 * Marshal.ThrowExceptionForHR.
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
    public class VerticalDictionaries : CoClass, IEnumerable
    {
        /// <summary>
        /// Function table for this instance. The VTable override exposes it to the CoClass base.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionaries.Get_NewEnumDelegate pGet_NewEnum;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionaries.GetItemDelegate pGetItem;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionaries.GetCountDelegate pGetCount;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionaries.GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionaries.GetDocumentDelegate pGetDocument;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionaries.EnableAllDelegate pEnableAll;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VerticalDictionaries.DisableAllDelegate pDisableAll;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get { return vtable; }
        }

        [SecuritySafeCritical]
        internal VerticalDictionaries(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            // The seven reads share one cursor passed by ref, so their order (enumerator, item,
            // count, engine, document, enable all, disable all) must match the native table slot
            // for slot.
            IntPtr vTable = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<VerticalDictionaries.Get_NewEnumDelegate>(ref vTable);
            pGetItem = vtable.ReadFunction<VerticalDictionaries.GetItemDelegate>(ref vTable);
            pGetCount = vtable.ReadFunction<VerticalDictionaries.GetCountDelegate>(ref vTable);
            pGetEngine = vtable.ReadFunction<VerticalDictionaries.GetEngineDelegate>(ref vTable);
            pGetDocument = vtable.ReadFunction<VerticalDictionaries.GetDocumentDelegate>(ref vTable);
            pEnableAll = vtable.ReadFunction<VerticalDictionaries.EnableAllDelegate>(ref vTable);
            pDisableAll = vtable.ReadFunction<VerticalDictionaries.DisableAllDelegate>(ref vTable);
            // With addref true, the wrapper takes its own reference on the interface. Wrappers
            // created from out pointers in this code pass false.
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 DisableAllDelegate([In] IntPtr pInterface);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 EnableAllDelegate([In] IntPtr pInterface);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetCountDelegate([In] IntPtr pInterface, [Out] out Int32 Count);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetDocumentDelegate([In] IntPtr pInterface, [Out] out IntPtr Document);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetEngineDelegate([In] IntPtr pInterface, [Out] out IntPtr Engine);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetItemDelegate([In] IntPtr pInterface, [In] Variant Index, [Out] out IntPtr VerticalDictionary);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 Get_NewEnumDelegate([In] IntPtr pInterface, [Out] out IntPtr pEnum);

        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out retVal));
            // A zero enumerator pointer returns null rather than an empty enumerator. Otherwise
            // Enumerator<VerticalDictionary> takes the raw pointer.
            return (retVal != IntPtr.Zero) ? new Enumerator<VerticalDictionary>(retVal) : null;
        }

        [SecuritySafeCritical]
        public void GetItem(Object Index, out VerticalDictionary VerticalDictionary)
        {
            // Index may be any object that Variant.ToVariant accepts, and the native side decides
            // which kinds of key it understands. A key it rejects comes back as a failing status
            // and is thrown on the next line.
            Variant variantIndex = Variant.ToVariant(Index);
            IntPtr retValVerticalDictionary;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, variantIndex, out retValVerticalDictionary));
            // The converted index is only needed for the native call, so it is cleared before the
            // result is wrapped.
            variantIndex.Clear();
            // A zero pointer gives null. addref is false because the out pointer already carries
            // the caller's reference.
            VerticalDictionary = retValVerticalDictionary == IntPtr.Zero ? null : new VerticalDictionary(retValVerticalDictionary, false);
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out retVal));
            // Same null and reference handling as GetItem, applied to the engine pointer.
            Engine = retVal == IntPtr.Zero ? null : new Engine(retVal, false);
        }

        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out retVal));
            // Same pattern for the document: null on a zero pointer, otherwise a Document wrapper
            // that takes no extra reference.
            Document = retVal == IntPtr.Zero ? null : new Document(retVal, false);
        }

        [SecuritySafeCritical]
        public void EnableAll()
        {
            // One native call changes every entry. VerticalDictionary.Enabled reads from the
            // native side each time, so existing wrappers see the new state on their next read.
            Marshal.ThrowExceptionForHR(pEnableAll(pInterface));
        }

        [SecuritySafeCritical]
        public void DisableAll()
        {
            // Counterpart of EnableAll, with the same one-call, whole-collection behaviour.
            Marshal.ThrowExceptionForHR(pDisableAll(pInterface));
        }

        public Int32 Count
        {
            [SecuritySafeCritical]
            get
            {
                Int32 retVal;
                // Not cached: each read asks the native collection, so it reflects any change made
                // since the last read.
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out retVal));
                return retVal;
            }
        }
    }
}
