/*
 * Wraps a native collection of removed lines with Count, indexed access through GetItem and
 * non-generic enumeration. The constructor binds three vtable slots in order: new-enum, item and
 * count. Unlike the Links collection there is no engine slot. Every member calls straight through
 * to the native side, throws on a failure HRESULT and wraps any returned interface pointer in a
 * new RemovedLine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Only the non-generic IEnumerable is implemented, so foreach yields object items unless the
    /// loop variable is declared as RemovedLine.
    /// </summary>
    public class RemovedLines : CoClass, System.Collections.IEnumerable
    {
        #pragma warning disable 649
        #region Delegate declarations

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 Get_NewEnumDelegate(
            [In] IntPtr pInterface,
            [Out] out IntPtr pEnum);

        /// <summary>
        /// Index is passed through unchanged, and the native side decides what indexes are valid.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetItemDelegate(
            [In] IntPtr pInterface,
            [In] Int32 Index,
            [Out] out IntPtr RemovedLine);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetCountDelegate(
            [In] IntPtr pInterface,
            [Out] out Int32 Count);


        #endregion

        #region VTable declaration

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable { get { return vtable; } }

        #endregion

        #region Methods pointers
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount = null;
            

        #endregion

        #region Constructor

        [SecuritySafeCritical]
        internal RemovedLines(IntPtr ptrinterface, Boolean addref)
        {
            pInterface = ptrinterface;
            // Each ReadFunction advances the cursor by ref, so these three lines must keep the
            // native slot order.
            IntPtr lpVtbl = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref lpVtbl);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref lpVtbl);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref lpVtbl);
            if (addref)
                vtable.pAddRef(pInterface);
        }

        #endregion

        #region IEnumerable Implementation

        [SecuritySafeCritical]
        public System.Collections.IEnumerator GetEnumerator()
        {
            IntPtr enumerator; 
            
            // A failure HRESULT throws here, before the enumerator pointer is checked.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out enumerator));
            // When the native side returns a zero pointer with a success code, GetEnumerator
            // returns null rather than an empty enumerator.
            if (enumerator != IntPtr.Zero)
            {
                // The raw pointer is handed to Enumerator<RemovedLine>, which sets the wrapper
                // type of each item it yields.
                return new Enumerator<RemovedLine>(enumerator);
            }
            return null;
        }
        #endregion
        

        [SecuritySafeCritical]
        public void GetItem(
            Int32 Index,
            [Out] out RemovedLine RemovedLine)
        {
            IntPtr ptrRemovedLine = default(IntPtr);
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out ptrRemovedLine));
            // The out pointer already carries a reference, so the wrapper is built with addref
            // false. A zero pointer gives null, and each call creates a new wrapper object.
            RemovedLine = (ptrRemovedLine == IntPtr.Zero ? null : new RemovedLine(ptrRemovedLine, false));
        }

        
        /// <summary>
        /// Read from the native side on every access rather than stored.
        /// </summary>
        public Int32 Count
        {
            [SecuritySafeCritical]
            get
            {
                Int32 Count;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Count));
                return Count;
            }
        }
        
    
    }
}
