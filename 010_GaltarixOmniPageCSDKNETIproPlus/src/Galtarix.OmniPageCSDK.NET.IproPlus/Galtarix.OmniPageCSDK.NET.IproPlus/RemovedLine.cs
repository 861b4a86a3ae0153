/*
 * Presents one native removed-line record as read-only .NET properties: start and end coordinates,
 * width and a vertical flag. The constructor reads six getter slots from the native vtable in a
 * fixed order and stores them as stdcall delegates. Each property get calls its delegate with the
 * stored interface pointer, throws on a failure HRESULT and returns the value. Coordinates and
 * width pass through as raw Int32 values with no conversion; only Vertical is changed, from a
 * 16-bit native flag to Boolean. Nothing is cached, so every read is a native call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class RemovedLine : CoClass
    {
        #pragma warning disable 649
        #region Delegate declarations

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetStartXDelegate(
            [In] IntPtr pInterface,
            [Out] out Int32 StartX);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetStartYDelegate(
            [In] IntPtr pInterface,
            [Out] out Int32 StartY);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetEndXDelegate(
            [In] IntPtr pInterface,
            [Out] out Int32 EndX);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetEndYDelegate(
            [In] IntPtr pInterface,
            [Out] out Int32 EndY);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetWidthDelegate(
            [In] IntPtr pInterface,
            [Out] out Int32 Width);

        /// <summary>
        /// Vertical arrives as an Int16, the width of a VARIANT_BOOL, and the Vertical property
        /// maps it to Boolean.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetVerticalDelegate(
            [In] IntPtr pInterface,
            [Out] out Int16 Vertical);


        #endregion

        #region VTable declaration

        /// <summary>
        /// Holds the vtable reader; the override below exposes this same instance to the CoClass
        /// base.
        /// </summary>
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
        internal GetStartXDelegate pGetStartX = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetStartYDelegate pGetStartY = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEndXDelegate pGetEndX = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEndYDelegate pGetEndY = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWidthDelegate pGetWidth = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetVerticalDelegate pGetVertical = null;
            

        #endregion

        #region Constructor

        /// <summary>
        /// With addref false the wrapper adopts the caller's existing reference; with true it adds
        /// its own through the vtable's AddRef.
        /// </summary>
        [SecuritySafeCritical]
        internal RemovedLine(IntPtr ptrinterface, Boolean addref)
        {
            pInterface = ptrinterface;
            // The cursor returned by Initialize is advanced by each ReadFunction, so the binding
            // order is StartX, StartY, EndX, EndY, Width, Vertical. The properties below are
            // declared in a different order, which does not matter; only the order of these six
            // lines must match the native slots.
            IntPtr lpVtbl = vtable.Initialize(pInterface, false);
            pGetStartX = vtable.ReadFunction<GetStartXDelegate>(ref lpVtbl);
            pGetStartY = vtable.ReadFunction<GetStartYDelegate>(ref lpVtbl);
            pGetEndX = vtable.ReadFunction<GetEndXDelegate>(ref lpVtbl);
            pGetEndY = vtable.ReadFunction<GetEndYDelegate>(ref lpVtbl);
            pGetWidth = vtable.ReadFunction<GetWidthDelegate>(ref lpVtbl);
            pGetVertical = vtable.ReadFunction<GetVerticalDelegate>(ref lpVtbl);
            // AddRef is called only after every slot has been read from the vtable.
            if (addref)
                vtable.pAddRef(pInterface);
        }

        #endregion

        

        
        /// <summary>
        /// Returned as the raw Int32 from the native getter, in whatever unit the native side uses.
        /// </summary>
        public Int32 EndX
        {
            [SecuritySafeCritical]
            get
            {
                Int32 EndX;
                // ThrowExceptionForHR throws only for failure codes, so a success code returns
                // whatever value the native call wrote.
                Marshal.ThrowExceptionForHR(pGetEndX(pInterface, out EndX));
                return EndX;
            }
        }
        

        
        public Int32 EndY
        {
            [SecuritySafeCritical]
            get
            {
                Int32 EndY;
                Marshal.ThrowExceptionForHR(pGetEndY(pInterface, out EndY));
                return EndY;
            }
        }
        

        
        /// <summary>
        /// Like the other coordinate getters, this makes a fresh native call on each read.
        /// </summary>
        public Int32 StartX
        {
            [SecuritySafeCritical]
            get
            {
                Int32 StartX;
                Marshal.ThrowExceptionForHR(pGetStartX(pInterface, out StartX));
                return StartX;
            }
        }
        

        
        public Int32 StartY
        {
            [SecuritySafeCritical]
            get
            {
                Int32 StartY;
                Marshal.ThrowExceptionForHR(pGetStartY(pInterface, out StartY));
                return StartY;
            }
        }
        

        
        public Boolean Vertical
        {
            [SecuritySafeCritical]
            get
            {
                Int16 Vertical;
                Marshal.ThrowExceptionForHR(pGetVertical(pInterface, out Vertical));
                // Only exactly -1, the VARIANT_BOOL true value, maps to true. A native 0 gives
                // false, and so does any other value; for example 1 also returns false.
                if (Vertical == -1)
                {
                    return true;
                }
                return false;
            }
        }
        

        
        /// <summary>
        /// Passed through unchanged; the getter does no range check, so a zero or negative value is
        /// returned as is.
        /// </summary>
        public Int32 Width
        {
            [SecuritySafeCritical]
            get
            {
                Int32 Width;
                Marshal.ThrowExceptionForHR(pGetWidth(pInterface, out Width));
                return Width;
            }
        }
        
    
    }
}
