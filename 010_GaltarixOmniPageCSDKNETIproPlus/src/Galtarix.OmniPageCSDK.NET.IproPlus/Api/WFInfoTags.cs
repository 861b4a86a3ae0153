/*
 * Wraps a native collection of workflow information tags so it can be enumerated with foreach,
 * indexed or counted. The constructor binds three vtable slots in order. GetEnumerator passes the
 * native enumerator to the generic Enumerator over WFInfoTag, GetItem wraps one element, and Count
 * reads the size; each call checks the HRESULT before using its result.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class WFInfoTags: CoClass, IEnumerable
    {
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal Get_NewEnumDelegate pGet_NewEnum = default;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal override VTable VTable => vtable;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal VTable vtable = new VTable();
        [SecuritySafeCritical]
        internal WFInfoTags(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // The binding order is new-enum, item, count, following the native slot layout.
            // pGet_NewEnum is declared at the top of the class but is still read first here.
            var ptr = vtable.Initialize(this.pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ptr);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref ptr);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref ptr);
            if(addref)
            {
                vtable.pAddRef.Invoke(this.pInterface);
            }
        }
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr pEnumVariant;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(this.pInterface, out pEnumVariant));
            // A null native enumerator pointer gives null rather than an enumerator object.
            return pEnumVariant == IntPtr.Zero ? null : new Enumerator<WFInfoTag>(pEnumVariant);
        }
        [SecuritySafeCritical]
        public void GetItem(int Index, out WFInfoTag WFInfoTag)
        {
            IntPtr WFInfoTag_ptr;;
            Marshal.ThrowExceptionForHR(pGetItem(this.pInterface, Index, out WFInfoTag_ptr));
            WFInfoTag = WFInfoTag_ptr == IntPtr.Zero ? null : new WFInfoTag(WFInfoTag_ptr, false);
        }
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                System.Int32 _retVal;
                // Count is read from native code on every access, so a loop that checks it on each
                // step makes one interop call per step.
                Marshal.ThrowExceptionForHR(pGetCount(this.pInterface, out _retVal));
                return _retVal;
            }
        }
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index,
            out IntPtr WFInfoTag);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetItemDelegate pGetItem = default;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetCountDelegate pGetCount = default;
    }
}
