/*
 * Exposes a native COM link object to .NET through its name, identifier string, capability value,
 * description, engine and image. The constructor reads six stdcall function pointers from the
 * object's vtable in slot order and stores them as delegates. Every public member then calls one
 * delegate with the stored interface pointer and turns a failure HRESULT into an exception. It
 * then converts the out value into a managed result. Nothing is cached, so each property read
 * makes a fresh native call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System.Drawing;
using System.IO;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class Link : CoClass
    {
        #pragma warning disable 649
        #region Delegate declarations

        /// <summary>
        /// The string out parameter is converted by the custom BSTR marshaler named in the
        /// attribute. The Int32 return is the HRESULT that each caller passes to
        /// Marshal.ThrowExceptionForHR.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetNameDelegate(
            [In] IntPtr pInterface,
            [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String DisplayName);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetIIDDelegate(
            [In] IntPtr pInterface,
            [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String LinkIID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetCapaDelegate(
            [In] IntPtr pInterface,
            [Out] out Int32 Caps);

        /// <summary>
        /// The engine comes back as a raw interface pointer; GetEngine wraps it in an Engine
        /// object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetEngineDelegate(
            [In] IntPtr pInterface,
            [Out] out IntPtr Engine);

        /// <summary>
        /// Large crosses as a 16-bit value, and Image sends -1 for true and 0 for false. The image
        /// comes back as a .NET Stream produced by the custom IStream marshaler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ImageDelegate(
            [In] IntPtr pInterface,
            [In] Int16 Large,
            [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeIStreamMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out Stream StreamedImage);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetDescriptionDelegate(
            [In] IntPtr pInterface,
            [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String Description);


        #endregion

        #region VTable declaration

        /// <summary>
        /// Holds the vtable reader for this object; the override below hands the same instance to
        /// the CoClass base.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable { get { return vtable; } }

        #endregion

        #region Methods pointers
        /// <summary>
        /// Bound once by the constructor and never reassigned, so every call goes through the slot
        /// read at construction time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetNameDelegate pGetName = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetIIDDelegate pGetIID = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCapaDelegate pGetCapa = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ImageDelegate pImage = null;
            
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDescriptionDelegate pGetDescription = null;
            

        #endregion

        #region Constructor

        /// <summary>
        /// With addref false the wrapper takes over the reference the caller already holds. With
        /// true it adds one more reference through the vtable's AddRef, for callers that keep their
        /// own.
        /// </summary>
        [SecuritySafeCritical]
        internal Link(IntPtr ptrinterface, Boolean addref)
        {
            pInterface = ptrinterface;
            // Initialize returns a cursor into the vtable. Each ReadFunction reads the pointer at
            // the cursor and moves the cursor on by ref, so the order of the six lines below fixes
            // which native method each delegate calls. Reordering them would bind delegates to the
            // wrong slots.
            IntPtr lpVtbl = vtable.Initialize(pInterface, false);
            pGetName = vtable.ReadFunction<GetNameDelegate>(ref lpVtbl);
            pGetIID = vtable.ReadFunction<GetIIDDelegate>(ref lpVtbl);
            pGetCapa = vtable.ReadFunction<GetCapaDelegate>(ref lpVtbl);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref lpVtbl);
            pImage = vtable.ReadFunction<ImageDelegate>(ref lpVtbl);
            pGetDescription = vtable.ReadFunction<GetDescriptionDelegate>(ref lpVtbl);
            // AddRef runs only after all slots are bound, so the reference is added through the
            // same vtable that was just read.
            if (addref)
                vtable.pAddRef(pInterface);
        }

        #endregion

        
        [SecuritySafeCritical]
        public void GetEngine(
            [Out] out Engine Engine)
        {
            IntPtr ptrEngine = default(IntPtr);
            // ThrowExceptionForHR throws only for failure codes; success codes, including S_FALSE,
            // fall through and the out value is used as returned.
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptrEngine));
            // Under COM rules an out interface pointer arrives already referenced, so the Engine
            // wrapper is built with addref false. A zero pointer gives null rather than a wrapper.
            Engine = (ptrEngine == IntPtr.Zero ? null : new Engine(ptrEngine, false));
        }


        [SecuritySafeCritical]
        public System.IO.Stream Image(
            Boolean Large)
        {
            System.IO.Stream StreamedImage = default(System.IO.Stream);
            // The Boolean becomes a VARIANT_BOOL here: true is sent as -1 and false as 0. The
            // returned Stream is handed back to the caller exactly as the marshaler produced it.
            Marshal.ThrowExceptionForHR(pImage(pInterface, (Int16)(Large ? -1 : 0), out StreamedImage));
            return StreamedImage;
        }

        
        /// <summary>
        /// Returned as the raw Int32 from the native getter; no bits are split out or mapped.
        /// </summary>
        public Int32 Capa
        {
            [SecuritySafeCritical]
            get
            {
                Int32 Caps;
                Marshal.ThrowExceptionForHR(pGetCapa(pInterface, out Caps));
                return Caps;
            }
        }
        

        
        public String Description
        {
            [SecuritySafeCritical]
            get
            {
                String Description;
                Marshal.ThrowExceptionForHR(pGetDescription(pInterface, out Description));
                return Description;
            }
        }
        

        
        /// <summary>
        /// The identifier is returned as the string the marshaler produces, not parsed into a Guid.
        /// </summary>
        public String IID
        {
            [SecuritySafeCritical]
            get
            {
                String LinkIID;
                Marshal.ThrowExceptionForHR(pGetIID(pInterface, out LinkIID));
                return LinkIID;
            }
        }
        

        
        /// <summary>
        /// Reads the display name through the same BSTR marshaler as IID and Description.
        /// </summary>
        public String Name
        {
            [SecuritySafeCritical]
            get
            {
                String DisplayName;
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out DisplayName));
                return DisplayName;
            }
        }
        
    
    }
}
