/*
 * Wraps a native interface pointer that describes one enumeration value of a converter property,
 * exposing its numeric value, name, display name and enabled flag as read-only .NET properties.
 * The constructor reads four function pointers from the interface's v-table into delegates, in a
 * fixed order. Each getter calls its delegate with the stored pInterface. It turns a failing
 * HRESULT into an exception through Marshal.ThrowExceptionForHR and returns the out value. String
 * results are converted by NativeBstrMarshaler.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

    public class ConverterEnumValue : CoClass
    {
        #region v-table
        /// <summary>
        /// Every native call returns an HRESULT as int and hands its result back through an out
        /// parameter, with the interface pointer passed first as the object the function runs on.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetValueDelegate([In] IntPtr pInterface,
            out Int32 Value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetValueDelegate pGetValue = null;

        /// <summary>
        /// The Name argument is marked for NativeBstrMarshaler, which turns the returned BSTR into
        /// a System.String.
        /// </summary>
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
        internal delegate int GetDisplayNameDelegate([In] IntPtr pInterface,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))]
            out System.String DisplayName);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDisplayNameDelegate pGetDisplayName = null;

        /// <summary>
        /// Enabled comes back as a 16-bit COM boolean, not a .NET bool, and the Enabled getter
        /// converts it.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetEnabledDelegate([In] IntPtr pInterface,
            out Int16 Enabled);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEnabledDelegate pGetEnabled = null;

        /// <summary>
        /// Gives the CoClass base this instance's own table rather than a shared one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable { get { return vtable; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();
        #endregion

        /// <summary>
        /// When addref is true the constructor calls AddRef once on the interface. Callers that
        /// already own a reference, such as pointers returned through an out parameter, pass false,
        /// so the count is not raised twice.
        /// </summary>
        [SecuritySafeCritical]
        internal
        ConverterEnumValue(
            IntPtr ptrinterface,
            bool addref)
        {
            pInterface = ptrinterface;

            // ReadFunction takes ptr1 by ref and is called once per slot, so these reads must
            // follow the native interface's method order. Swapping two lines would bind a delegate
            // to the wrong function.
            IntPtr ptr1 = vtable.Initialize(pInterface, false);
            pGetValue = vtable.ReadFunction<GetValueDelegate>(ref ptr1);
            pGetName = vtable.ReadFunction<GetNameDelegate>(ref ptr1);
            pGetDisplayName = vtable.ReadFunction<GetDisplayNameDelegate>(ref ptr1);
            pGetEnabled = vtable.ReadFunction<GetEnabledDelegate>(ref ptr1);

            if (addref) vtable.pAddRef(pInterface);
        }

        public string DisplayName
        {
            [SecuritySafeCritical]
            get
            {
                String ParamDisplayName;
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
                // Only -1 (COM VARIANT_TRUE) maps to true. For example 0 gives false, and 1 also
                // gives false.
                return (ParamEnabled == -1) ? true : false;
            }
        }

        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                String ParamName;
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out ParamName));
                return ParamName;
            }
        }

        public Int32 Value
        {
            [SecuritySafeCritical]
            get
            {
                Int32 ParamValue;
                Marshal.ThrowExceptionForHR(pGetValue(pInterface, out ParamValue));
                return ParamValue;
            }
        }
    }
}
