/*
 * Wraps a native converter property: a named setting with a Variant value, a type, a category,
 * enabled and visible flags, an optional set of allowed enumeration values and a collection of
 * child properties. The constructor binds thirteen v-table functions to delegates, in slot order.
 * Every member calls one delegate with pInterface and raises an exception on a failing HRESULT.
 * Values cross the boundary as Variant structures that are cleared after use. Returned interface
 * pointers are wrapped without an extra AddRef in ConverterProperty, ConverterEnumValues or
 * Enumerator<ConverterProperty>.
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

    public class ConverterProperty: CoClass, IEnumerable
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
        /// The value is returned as a Variant filled by the native side. The Value getter converts
        /// it to an object and then clears it.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetValueDelegate([In] IntPtr pInterface,
            out Variant Value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetValueDelegate pGetValue = null;

        /// <summary>
        /// The new value is passed in as a Variant that the caller builds and clears.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetValueDelegate([In] IntPtr pInterface,
            [In] Variant value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetValueDelegate pSetValue = null;

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetNameDelegate([In] IntPtr pInterface,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))]
            out System.String Name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetNameDelegate pGetName = null;

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetFullNameDelegate([In] IntPtr pInterface,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))]
            out System.String Name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetFullNameDelegate pGetFullName = null;

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetDisplayNameDelegate([In] IntPtr pInterface,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))]
            out System.String DisplayName);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDisplayNameDelegate pGetDisplayName = null;

        /// <summary>
        /// Type and Category arrive directly as PROPERTYTYPE and PROPERTYCATEGORY values, so
        /// whatever integer the native side writes is taken as that enum with no range check.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetTypeDelegate([In] IntPtr pInterface,
            out PROPERTYTYPE Type);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetTypeDelegate pGetType = null;

        /// <summary>
        /// Hands back a pointer to the collection of allowed values, which GetEnumValues wraps as
        /// ConverterEnumValues.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetEnumValuesDelegate([In] IntPtr pInterface,
            out IntPtr EnumValues);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEnumValuesDelegate pGetEnumValues = null;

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

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetEnabledDelegate([In] IntPtr pInterface,
            out Int16 Enabled);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEnabledDelegate pGetEnabled = null;

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetVisibleDelegate([In] IntPtr pInterface,
            out Int16 Visible);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetVisibleDelegate pGetVisible = null;

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetCategoryDelegate([In] IntPtr pInterface,
            out PROPERTYCATEGORY Category);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCategoryDelegate pGetCategory = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable { get { return vtable; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();
        #endregion

        /// <summary>
        /// With addref true the wrapper takes one extra reference on the interface. GetItem passes
        /// false for the child pointers it receives, since those already carry a reference.
        /// </summary>
        [SecuritySafeCritical]
        internal
        ConverterProperty(
            IntPtr ptrinterface,
            bool addref)
        {
            pInterface = ptrinterface;

            // ptr1 advances one slot per ReadFunction call, so these thirteen lines must stay in
            // the native order, from _NewEnum through Category. Inserting, removing or swapping
            // one shifts every delegate after it onto the wrong function.
            IntPtr ptr1 = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ptr1);
            pGetValue = vtable.ReadFunction<GetValueDelegate>(ref ptr1);
            pSetValue = vtable.ReadFunction<SetValueDelegate>(ref ptr1);
            pGetName = vtable.ReadFunction<GetNameDelegate>(ref ptr1);
            pGetFullName = vtable.ReadFunction<GetFullNameDelegate>(ref ptr1);
            pGetDisplayName = vtable.ReadFunction<GetDisplayNameDelegate>(ref ptr1);
            pGetType = vtable.ReadFunction<GetTypeDelegate>(ref ptr1);
            pGetEnumValues = vtable.ReadFunction<GetEnumValuesDelegate>(ref ptr1);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref ptr1);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref ptr1);
            pGetEnabled = vtable.ReadFunction<GetEnabledDelegate>(ref ptr1);
            pGetVisible = vtable.ReadFunction<GetVisibleDelegate>(ref ptr1);
            pGetCategory = vtable.ReadFunction<GetCategoryDelegate>(ref ptr1);

            if (addref) vtable.pAddRef(pInterface);
        }

        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr ptr1;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out ptr1));
            // Enumerating a property yields its child properties as ConverterProperty objects. A
            // null native enumerator makes this method return null.
            return (ptr1 != IntPtr.Zero) ? new Enumerator<ConverterProperty>(ptr1) : null;
        }

        [SecuritySafeCritical]
        public void GetEnumValues(out ConverterEnumValues EnumValues)
        {
            IntPtr ptr1;
            Marshal.ThrowExceptionForHR(pGetEnumValues(pInterface, out ptr1));
            // EnumValues is null when the native call succeeds but returns no collection pointer.
            // Otherwise the collection is wrapped without AddRef, as the out pointer already holds
            // a reference.
            EnumValues = (ptr1 != IntPtr.Zero) ? new ConverterEnumValues(ptr1, false) : null;
        }

        [SecuritySafeCritical]
        public void GetItem(Object Index, ref ConverterProperty Item)
        {
            // Any object Variant.ToVariant accepts can serve as the index. The Variant is cleared
            // after a successful call.
            Variant ParamIndex = Variant.ToVariant(Index);

            IntPtr ptr1;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, ParamIndex, out ptr1));
            ParamIndex.Clear();
            // Although Item is passed by ref, its incoming value is never read. After a successful
            // call it is replaced by a new wrapper, or by null when the native side returns no
            // pointer.
            Item = (ptr1 != IntPtr.Zero) ? new ConverterProperty(ptr1, false) : null;
        }

        public PROPERTYCATEGORY Category
        {
            [SecuritySafeCritical]
            get
            {
                PROPERTYCATEGORY ParamCategory;
                Marshal.ThrowExceptionForHR(pGetCategory(pInterface, out ParamCategory));
                return ParamCategory;
            }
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

        public System.String DisplayName
        {
            [SecuritySafeCritical]
            get
            {
                System.String ParamDisplayName;
                Marshal.ThrowExceptionForHR(pGetDisplayName(pInterface, out ParamDisplayName));
                return ParamDisplayName;
            }
        }

        public bool Enabled
        {
            [SecuritySafeCritical]
            get
            {
                Int16 ParamEnabled;
                Marshal.ThrowExceptionForHR(pGetEnabled(pInterface, out ParamEnabled));
                // Only -1, the COM true value, counts as enabled. A native 0 or 1 both read as
                // false.
                return (ParamEnabled == -1) ? true : false;
            }
        }

        public System.String FullName
        {
            [SecuritySafeCritical]
            get
            {
                System.String ParamFullName;
                Marshal.ThrowExceptionForHR(pGetFullName(pInterface, out ParamFullName));
                return ParamFullName;
            }
        }
        
        public System.String Name
        {
            [SecuritySafeCritical]
            get
            {
                System.String ParamName;
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out ParamName));
                return ParamName;
            }
        }

        public PROPERTYTYPE Type
        {
            [SecuritySafeCritical]
            get
            {
                PROPERTYTYPE ParamType;
                Marshal.ThrowExceptionForHR(pGetType(pInterface, out ParamType));
                return ParamType;
            }
        }

        public Object Value
        {
            [SecuritySafeCritical]
            set
            {
                // Setting converts the .NET object to a Variant, passes it to the native setter
                // and then clears the Variant. A failing HRESULT throws before the clear.
                Variant ParamValue = Variant.ToVariant(value);
                Marshal.ThrowExceptionForHR(pSetValue(pInterface, ParamValue));
                ParamValue.Clear();
            }

            [SecuritySafeCritical]
            get
            {
                Variant ParamValue;
                Marshal.ThrowExceptionForHR(pGetValue(pInterface, out ParamValue));
                // The object is taken out with ToObject before the Variant is cleared, so the
                // value returned to the caller does not depend on the Variant after Clear.
                Object RetVal = ParamValue.ToObject();
                ParamValue.Clear();
                return RetVal;
            }
        }

        public bool Visible
        {
            [SecuritySafeCritical]
            get
            {
                Int16 ParamVisible;
                Marshal.ThrowExceptionForHR(pGetVisible(pInterface, out ParamVisible));
                // Same convention as Enabled: only -1 reads as visible.
                return (ParamVisible == -1) ? true : false;
            }
        }
    }
}
