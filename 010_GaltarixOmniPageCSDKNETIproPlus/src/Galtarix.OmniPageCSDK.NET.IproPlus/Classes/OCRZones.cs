using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Implements the IproPlus OCRZones collection class.
    /// </summary>
    /// <seealso cref="Galtarix.OmniPageCSDK.IproPlus.CoClass" />
    public class OCRZones : CoClass, IEnumerable
    {
        /// <summary>
        /// The dll entry for Get_NewEnum
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;

        /// <summary>
        /// The dll entry for GetItem.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;

        /// <summary>
        /// The dll entry for GetCount.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;

        /// <summary>
        /// The dll entry for GetEngine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;

        /// <summary>
        /// The dll entry for GetDocument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetDocumentDelegate pGetDocument;

        /// <summary>
        /// The dll entry for ItemByUniqueID.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ItemByUniqueIDDelegate pItemByUniqueID;

        /// <summary>
        /// Gets the virtual function table.
        /// </summary>
        /// <value>
        /// The virtual function table.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get { return vtable; }
        }

        /// <summary>
        /// An instance of the VTable structure
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// OCRZones constructor.
        /// </summary>
        [SecuritySafeCritical]
        internal OCRZones(IntPtr ptrinterface, bool addref)
        {
            // This must be set before Initialize, which reads the function table through this
            // pointer.
            pInterface = ptrinterface;
            // The returned address is the first slot after the base entries, and ReadFunction
            // advances it by one slot per call. The six reads below must therefore keep the native
            // interface's order, or delegates get bound to the wrong functions.
            var functionAddress = vtable.Initialize(pInterface, false);

            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref functionAddress);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref functionAddress);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref functionAddress);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref functionAddress);
            pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref functionAddress);
            pItemByUniqueID = vtable.ReadFunction<ItemByUniqueIDDelegate>(ref functionAddress);

            // addref false adopts the caller's existing reference. true adds one, so the caller
            // still owns and releases its own.
            if (addref)
                vtable.pAddRef(pInterface);
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the OCRZones.
        /// </summary>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr Enum;
            // Failure HRESULTs are thrown before Enum is inspected.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out Enum));
            // A null enumerator pointer gives null rather than an empty enumerator, so callers
            // that enumerate directly must handle null.
            return (Enum != IntPtr.Zero) ? new Enumerator<OCRZone>(Enum) : null;
        }

        /// <summary>
        /// Given a specified index value, returns the associated OCRZone.
        /// </summary>
        /// <param name="Index">An integer value containing the index to the OCRZone to be retrieved.
        /// Index values are 0 (zero) based and must be in the range of zero to the number of elements in the collection (the number returned by GetCount) minus one.</param>
        /// <param name="OCRZone">
        /// The OCRZone object to be retrieved.</param>
        [SecuritySafeCritical]
        public void GetItem(int Index, ref OCRZone OCRZone)
        {
            IntPtr retVal;
            // The index range is not checked here. Whatever the native call does with a bad index
            // surfaces only through its HRESULT.
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out retVal));
            // The parameter is ref, so callers must assign their variable before calling, and
            // whatever they pass is always overwritten. The wrapper takes over the returned
            // reference without another AddRef.
            OCRZone = (retVal == IntPtr.Zero) ? null : new OCRZone(retVal, false);
        }

        /// <summary>Gets the Engine.</summary>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out retVal));
            // The returned Engine reference is taken over by the wrapper, not added to.
            Engine = (retVal == IntPtr.Zero) ? null : new Engine(retVal, false);
        }

        /// <summary>Gets the document.</summary>
        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out retVal));
            Document = (retVal == IntPtr.Zero) ? null : new Document(retVal, false);
        }

        /// <summary>
        /// Gets the OCRZone associated with the specified ID.
        /// </summary>
        /// <param name="ID">The unique ID of the OCR zone.</param>
        /// <param name="OCRZone">The OCR zone associated with the ID.</param>
        [SecuritySafeCritical]
        public void ItemByUniqueID(int ID, out OCRZone OCRZone)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pItemByUniqueID(pInterface, ID, out retVal));
            // With addref false the OCRZone owns the reference the native call returned. A
            // successful call with a null pointer gives null, not an exception.
            OCRZone = (retVal == IntPtr.Zero) ? null : new OCRZone(retVal, false);
        }

        /// <summary>
        /// Specifies the number of elements contained within a given collection.
        /// </summary>
        public int Count
        {
            [SecuritySafeCritical]
            get 
            { 
				int Count;
                // The count is queried from the native object on every read and never cached here.
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Count));
                return Count;
            }
        }



        /// <summary>
        /// Internal Delegate for GetCount.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate(
            [In] IntPtr pInterface, out int Count);

        /// <summary>
        /// Internal Delegate for GetDocument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDocumentDelegate(
            [In] IntPtr pInterface, out IntPtr Document);

        /// <summary>
        /// Internal Delegate for GetEngine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate(
            [In] IntPtr pInterface, out IntPtr Engine);

        /// <summary>
        /// Internal Delegate for GetItem.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate(
            [In] IntPtr pInterface, [In] int Index, out IntPtr OCRZone);

        /// <summary>
        /// Internal Delegate for Get_NewEnum.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate(
            [In] IntPtr pInterface, out IntPtr pEnum);

        /// <summary>
        /// Internal Delegate for ItemByUniqueID.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ItemByUniqueIDDelegate(
            [In] IntPtr pInterface, [In] int ID, out IntPtr OCRZone);

    }
}
