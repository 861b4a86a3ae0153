/*
 * Wraps a native collection of ConverterEnumValue objects, giving a count, indexed lookup and
 * foreach support through IEnumerable. The constructor binds three v-table functions to delegates.
 * Each member calls one of them and throws on a failing HRESULT. Every interface pointer handed
 * back by the native side is wrapped in a new ConverterEnumValue or in an
 * Enumerator<ConverterEnumValue>.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

    public class ConverterEnumValues : CoClass, IEnumerable
    {
        #region v-table
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface,
            out IntPtr pEnum);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum = null;

        /// <summary>
        /// The index travels as a Variant, so GetItem can accept any object that Variant.ToVariant
        /// can convert.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetItemDelegate([In] IntPtr pInterface,
            [In] Variant Index,
            out IntPtr Item);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem = null;

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetCountDelegate([In] IntPtr pInterface,
            out Int32 Count);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable { get { return vtable; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();
        #endregion

        [SecuritySafeCritical]
        internal
        ConverterEnumValues(
            IntPtr ptrinterface,
            bool addref)
        {
            pInterface = ptrinterface;

            // The three reads follow the native slot order of _NewEnum, Item and Count, because
            // ptr1 advances with each call.
            IntPtr ptr1 = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ptr1);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref ptr1);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref ptr1);

            if (addref) vtable.pAddRef(pInterface);
        }

        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr ptr1;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out ptr1));
            // A null native enumerator pointer makes this return null rather than an empty
            // enumerator.
            return (ptr1 != IntPtr.Zero) ? new Enumerator<ConverterEnumValue>(ptr1) : null;
        }

        [SecuritySafeCritical]
        public void GetItem(Object Index, out ConverterEnumValue Item)
        {
            // The index is converted to a Variant for the call and cleared once the native call
            // has returned successfully.
            Variant ParamIndex = Variant.ToVariant(Index);

            IntPtr ptr1;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, ParamIndex, out ptr1));
            ParamIndex.Clear();
            // The returned pointer is wrapped with addref false because, by COM convention, an out
            // interface pointer already carries a reference for the caller. A null pointer yields
            // a null Item.
            Item = (ptr1 != IntPtr.Zero) ? new ConverterEnumValue(ptr1, false) : null;
        }

        public Int32 Count
        {
            [SecuritySafeCritical]
            get
            {
                Int32 ParamCount;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out ParamCount));
                return ParamCount;
            }
        }
    }
}
