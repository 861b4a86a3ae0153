/*
 * Wraps a native COM collection of barcode types that can be enumerated, indexed, counted,
 * switched on or off as a whole, and asked for its owning engine and document. Construction binds
 * seven native methods from the vtable, in slot order, into delegate fields and optionally AddRefs
 * the pointer. Items come back as BarcodeType wrappers: GetItem builds one per index, and
 * GetEnumerator hands an Enumerator<BarcodeType> the native enumerator pointer. Each call turns a
 * failing HRESULT into an exception before it uses any output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Policy;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class BarcodeTypes : CoClass, IEnumerable
    {
        /// <summary>
        /// Delegate fields bound to native methods by the constructor and hidden from IntelliSense
        /// and debugger views.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDocumentDelegate pGetDocument;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal EnableAllDelegate pEnableAll;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DisableAllDelegate pDisableAll;


        /// <summary>
        /// Returns this instance's own table to the base class, which declares the member.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => this.vtable;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal BarcodeTypes(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // The seven ReadFunction calls advance one shared cursor, so this order must follow
            // the native interface's method order exactly. Inserting or moving a line would shift
            // every later binding.
            IntPtr ptr = this.vtable.Initialize(this.pInterface, false);
            this.pGet_NewEnum = this.vtable.ReadFunction<Get_NewEnumDelegate>(ref ptr);
            this.pGetItem = this.vtable.ReadFunction<GetItemDelegate>(ref ptr);
            this.pGetCount = this.vtable.ReadFunction<GetCountDelegate>(ref ptr);
            this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref ptr);
            this.pGetDocument = this.vtable.ReadFunction<GetDocumentDelegate>(ref ptr);
            this.pEnableAll = this.vtable.ReadFunction<EnableAllDelegate>(ref ptr);
            this.pDisableAll = this.vtable.ReadFunction<DisableAllDelegate>(ref ptr);
            // With addref true the wrapper adds a reference. With false it adopts the one the
            // pointer already carries.
            if (addref)
            {
                this.vtable.pAddRef(this.pInterface);
            }
        }
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr pn;
            // The native call returns a new enumerator object. A null pointer produces a null
            // return rather than an enumerator, so a caller must check the result before use.
            Marshal.ThrowExceptionForHR(this.pGet_NewEnum(this.pInterface, out pn));
            if (!(pn == IntPtr.Zero))
            {
                // The Enumerator is handed the raw enumerator pointer and typed to produce
                // BarcodeType items.
                return new Enumerator<BarcodeType>(pn);
            }
            return null;
        }

        [SecuritySafeCritical]
        public void GetItem(int Index, ref BarcodeType BarcodeType)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetItem(this.pInterface, Index, out ptr));
            // addref is false because the out pointer already carries a reference, which the
            // wrapper adopts.
            BarcodeType = ((ptr == IntPtr.Zero) ? null : new BarcodeType(ptr, false));
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptr;
            // The Engine wrapper adopts the returned reference in the same way; a null pointer
            // gives a null Engine.
            Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptr));
            Engine = ((ptr == IntPtr.Zero) ? null : new Engine(ptr, false));
        }

        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetDocument(this.pInterface, out ptr));
            Document = ((ptr == IntPtr.Zero) ? null : new Document(ptr, false));
        }

        [SecuritySafeCritical]
        public void EnableAll()
        {
            Marshal.ThrowExceptionForHR(this.pEnableAll(this.pInterface));
        }

        [SecuritySafeCritical]
        public void DisableAll()
        {
            Marshal.ThrowExceptionForHR(this.pDisableAll(this.pInterface));
        }
        // Properties
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                // Count is read from the native side on every access rather than cached, so it
                // reflects changes made since the last read.
                Marshal.ThrowExceptionForHR(this.pGetCount(this.pInterface, out num));
                return num;
            }
        }

        /// <summary>
        /// Each signature takes the raw interface pointer and returns an HRESULT as int. Calls
        /// through these delegates skip the code access security stack walk.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int DisableAllDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int EnableAllDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        /// <summary>
        /// Index goes in as a plain 32-bit int, and the item pointer comes back as an out IntPtr
        /// for GetItem to wrap.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index, out IntPtr BarcodeType);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
    }
}
