using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Implements the BackgroundZones class.
    /// </summary>
    /// <seealso cref="Galtarix.OmniPageCSDK.IproPlus.CoClass" />
    public class BackgroundZones : CoClass, IEnumerable
    {
        /// <summary>
        /// The dll entry for function Get_NewEnum
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;

        /// <summary>
        /// The dll entry for function GetItem.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;

        /// <summary>
        /// The dll entry for function GetCount;
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;

        /// <summary>
        /// The dll entry for function GetEngine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;

        /// <summary>
        /// The dll entry for function GetDocument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetDocumentDelegate pGetDocument;

        /// <summary>
        /// The dll entry for function ItemByUniqueID.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ItemByUniqueIDDelegate pItemByUniqueID;

        #region VTable
        /// <summary>
        /// Gets The virutal function table.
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
        /// An instance of an VTable structure
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();
        #endregion

        /// <summary>
        /// BackgroundZones constructor.
        /// </summary>
        /// <param name="ptrinterface">Points to the native interface.</param>
        /// <param name="addref">AddRef if true; otherwise false.</param>
        [System.Security.SecuritySafeCritical]
        internal BackgroundZones(IntPtr ptrinterface, bool addref)
        {
            // The interface pointer is stored first because the table read below and every later
            // call go through it.
            pInterface = ptrinterface;

            // Initialize returns the address of the first slot after the entries the table itself
            // handles. Each ReadFunction call takes one slot and advances that address, so these
            // six reads must stay in the native interface's slot order. Swapping two lines would
            // bind a delegate to the wrong native function.
            var functionAddress = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref functionAddress);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref functionAddress);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref functionAddress);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref functionAddress);
            pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref functionAddress);
            pItemByUniqueID = vtable.ReadFunction<ItemByUniqueIDDelegate>(ref functionAddress);

            // With addref false this wrapper takes over a reference the caller already holds. With
            // true it adds its own, and the caller keeps and releases its reference separately.
            if (addref)
                vtable.pAddRef(pInterface);
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the BackgroundZones.
        /// </summary>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr Enum;
            // A failing HRESULT becomes a managed exception here, so Enum is only read after a
            // successful call.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out Enum));
            // A null enumerator pointer yields null rather than an empty enumerator, so a direct
            // foreach over this collection would then throw a NullReferenceException.
            return (Enum != IntPtr.Zero) ? new Enumerator<BackgroundZone>(Enum) : null;
        }

        /// <summary>
        /// Given a specified index value, returns the associated BackgroundZone.
        /// </summary>
        /// <param name="Index">An integer value containing the index to the BackgroundZone to be retrieved. Index values are 0 (zero) based and must be in the range of zero to the number of elements in the collection (the number returned by GetCount) minus one.</param>
        /// <param name="BackgroundZone">The BackgroundZone object to be retrieved.</param>
        [SecuritySafeCritical]
        public void GetItem(int Index, out BackgroundZone BackgroundZone)
        {
            IntPtr retVal;
            // Nothing checks Index here. An out-of-range value is left to the native call, and any
            // failing HRESULT it returns is thrown.
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out retVal));
            // The wrapper is built with addref false, so the new BackgroundZone takes over the
            // reference returned by the native call instead of adding another. A successful call
            // that returns a null pointer gives null, not an exception.
            BackgroundZone = (retVal == IntPtr.Zero) ? null : new BackgroundZone(retVal, false);
        }

        /// <summary>Gets the Engine.</summary>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out retVal));
            // Like the items, the Engine wrapper takes over the returned reference without an
            // extra AddRef.
            Engine = (retVal == IntPtr.Zero) ? null : new Engine(retVal, false);
        }

        /// <summary>Gets the document.</summary>
        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr retVal;
            Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out retVal));
            // The Document wrapper also takes over the returned reference. A null pointer from a
            // successful call gives null.
            Document = (retVal == IntPtr.Zero) ? null : new Document(retVal, false);
        }

        /// <summary>
        /// Given a specified ID value, returns the associated BackgroundZone.
        /// </summary>
        /// <param name="ID">An integer value containing the ID to the BackgroundZone to be retrieved. This value can be obtained from the UniqueID property.</param>
        /// <param name="BackgroundZone">A pointer to an BackgroundZone object containing the BackgroundZone component to be retrieved.</param>
        [SecuritySafeCritical]
        public void ItemByUniqueID(int ID, out BackgroundZone BackgroundZone)
        {
            IntPtr retVal;
            // An ID with no match shows up in one of two ways: as a failing HRESULT, which is
            // thrown here, or as a null pointer, which gives null below.
            Marshal.ThrowExceptionForHR(pItemByUniqueID(pInterface, ID, out retVal));
            BackgroundZone = (retVal == IntPtr.Zero) ? null : new BackgroundZone(retVal, false);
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
                // Every read calls into the native object. The count is not cached, so it must not
                // be assumed stable across separate reads.
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Count));
                return Count;
            }
        }


        #region SupportingDefinitions
        #region GetCountDelegate
        /// <summary>
        /// Internal Delegate for GetCount.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate(
            [In] IntPtr pInterface, out int Count);
        #endregion GetCountDelegate

        #region GetDocumentDelegate
        /// <summary>
        /// GetDocumentDelegate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDocumentDelegate(
            [In] IntPtr pInterface, out IntPtr Document);
        #endregion GetDocumentDelegate

        #region GetEngineDelegate
        /// <summary>
        /// Internal Delegate for GetEngine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate(
            [In] IntPtr pInterface, out IntPtr Engine);
        #endregion GetEngineDelegate

        #region GetItemDelegate
        /// <summary>
        /// Internal Delegate for GetItem.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate(
            [In] IntPtr pInterface, [In] int Index, out IntPtr BackgroundZone);
        #endregion GetItemDelegate

        #region Get_NewEnumDelegate
        /// <summary>
        /// Internal Delegate for Get_NewEnum.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate(
            [In] IntPtr pInterface, out IntPtr pEnum);
        #endregion Get_NewEnumDelegate

        #region ItemByUniqueIDDelegate
        /// <summary>
        /// Internal Delegate for ItemByUniqueID.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ItemByUniqueIDDelegate(
            [In] IntPtr pInterface, [In] int ID, out IntPtr BackgroundZone);
        #endregion ItemByUniqueIDDelegate
        #endregion SupportingDefinitions
    }
}
