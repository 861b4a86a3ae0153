/*
 * Wraps one native workflow information tag in a managed object. The constructor copies seven
 * function pointers from the native interface's vtable into delegate fields. Each public getter
 * calls one of those delegates with the stored interface pointer, turns a failure HRESULT into an
 * exception through Marshal.ThrowExceptionForHR, and returns the out value. Getters that return
 * objects wrap the returned pointer in a new wrapper, or give null for a null pointer. Equality
 * and hashing both use the native unique ID.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Read-only view of one tag that caches nothing: every member asks the native object again on
    /// each call.
    /// </summary>
    public class WFInfoTag: CoClass
    {
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal override VTable VTable => vtable;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal VTable vtable = new VTable();
        [SecuritySafeCritical]
        internal WFInfoTag(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // Initialize is called with false, and its result is passed by ref to each
            // ReadFunction, so the seven reads below depend on their order. Their sequence must
            // match the slot order of the native interface; swapping or inserting a line would
            // bind a delegate to the wrong native function.
            var ptr = vtable.Initialize(this.pInterface, false);
            pGetInfoText = vtable.ReadFunction<GetInfoTextDelegate>(ref ptr);
            pGetInfoToken = vtable.ReadFunction<GetInfoTokenDelegate>(ref ptr);
            pGetCode = vtable.ReadFunction<GetCodeDelegate>(ref ptr);
            pGetSeverity = vtable.ReadFunction<GetSeverityDelegate>(ref ptr);
            pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref ptr);
            pGetWFObject = vtable.ReadFunction<GetWFObjectDelegate>(ref ptr);
            pGetWFStep = vtable.ReadFunction<GetWFStepDelegate>(ref ptr);
            // With addref true the wrapper takes its own reference on the native object.
            // GetWFObject and GetWFStep pass false, so their wrappers take over the reference the
            // native getter returned.
            if(addref)
            {
                vtable.pAddRef.Invoke(this.pInterface);
            }
        }
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            return (obj as WFInfoTag) is WFInfoTag other && other.UniqueID == this.UniqueID;
        }
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            return this.UniqueID;
        }
        [SecuritySafeCritical]
        public void GetWFObject(ref WFObject WFObject)
        {
            // The out pointer is wrapped with addref false, so the new WFObject holds the
            // reference the native getter handed out rather than adding one. A null pointer sets
            // the ref argument to null instead of throwing.
            IntPtr WFObject_ptr;;
            Marshal.ThrowExceptionForHR(pGetWFObject(this.pInterface, out WFObject_ptr));
            WFObject = WFObject_ptr == IntPtr.Zero ? null : new WFObject(WFObject_ptr, false);
        }
        [SecuritySafeCritical]
        public void GetWFStep(ref WFStep WFStep)
        {
            IntPtr WFStep_ptr;;
            // Same pattern as GetWFObject: a null native pointer gives null, otherwise a wrapper
            // that takes over the returned reference.
            Marshal.ThrowExceptionForHR(pGetWFStep(this.pInterface, out WFStep_ptr));
            WFStep = WFStep_ptr == IntPtr.Zero ? null : new WFStep(WFStep_ptr, false);
        }
        public int Code
        {
            [SecuritySafeCritical]
            get
            {
                System.Int32 _retVal;
                // Each property read is a fresh native call; on a failure HRESULT the exception is
                // thrown before the out value is returned.
                Marshal.ThrowExceptionForHR(pGetCode(this.pInterface, out _retVal));
                return _retVal;
            }
        }
        public string InfoText
        {
            [SecuritySafeCritical]
            get
            {
                System.String _retVal;
                // The string comes back through the NativeBstrMarshaler named on
                // GetInfoTextDelegate, which handles the conversion from the native string.
                Marshal.ThrowExceptionForHR(pGetInfoText(this.pInterface, out _retVal));
                return _retVal;
            }
        }
        public string InfoToken
        {
            [SecuritySafeCritical]
            get
            {
                System.String _retVal;
                Marshal.ThrowExceptionForHR(pGetInfoToken(this.pInterface, out _retVal));
                return _retVal;
            }
        }
        public WFSEVERITY Severity
        {
            [SecuritySafeCritical]
            get
            {
                Galtarix.OmniPageCSDK.IproPlus.WFSEVERITY _retVal;
                Marshal.ThrowExceptionForHR(pGetSeverity(this.pInterface, out _retVal));
                return _retVal;
            }
        }
        public int UniqueID
        {
            [SecuritySafeCritical]
            get
            {
                System.Int32 _retVal;
                Marshal.ThrowExceptionForHR(pGetUniqueID(this.pInterface, out _retVal));
                return _retVal;
            }
        }
        /// <summary>
        /// Each delegate below mirrors one native vtable slot: the first argument is the interface
        /// pointer, the int return is an HRESULT, and results come back through out parameters.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetInfoTextDelegate([In] IntPtr pInterface, 
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            out string Text);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetInfoTextDelegate pGetInfoText = default;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetInfoTokenDelegate([In] IntPtr pInterface, 
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            out string Token);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetInfoTokenDelegate pGetInfoToken = default;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCodeDelegate([In] IntPtr pInterface, out int Code);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetCodeDelegate pGetCode = default;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetSeverityDelegate([In] IntPtr pInterface, out WFSEVERITY Severity);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetSeverityDelegate pGetSeverity = default;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetUniqueIDDelegate([In] IntPtr pInterface, out int ID);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetUniqueIDDelegate pGetUniqueID = default;
        /// <summary>
        /// Slots that return objects hand back raw interface pointers; the public methods above
        /// decide how to wrap them.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetWFObjectDelegate([In] IntPtr pInterface, out IntPtr WFObject);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetWFObjectDelegate pGetWFObject = default;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetWFStepDelegate([In] IntPtr pInterface, out IntPtr WFStep);
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal GetWFStepDelegate pGetWFStep = default;
    }
}
