using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Reflection;
using System.Xml.Linq;
// DelegateJobItem.CS

namespace Galtarix.OmniPageCSDK.IproPlus
{
    #region SecurityPermission Attribute
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Assembly,
   AllowMultiple = true, Inherited = false)]
    class PermissionSetAttribute : Attribute
    {
        private SecurityAction m_action;
        public PermissionSetAttribute(SecurityAction action)
        {
        }

        public bool Unrestricted { get; set; }

        public SecurityAction Action
        {
            get
            {
                return m_action;
            }
            set
            {
                m_action = value;
            }
        }
    }
    #endregion SecurityPermission Attribute
    #region Native helpers
    static class Native
    {
        internal static int EnumConnectionPoints([In]IntPtr ptr,[In]System.IntPtr ppEnum) { return new System.NotImplementedException().HResult; }
        internal static System.Delegate delegateEnumConnectionPoints = new EnumConnectionPointsDelegate(EnumConnectionPoints);
        internal static  IntPtr pEnumConnectionPoints = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(delegateEnumConnectionPoints);

        internal static int GetConnectionInterface([In]IntPtr ptr,[In]System.IntPtr pIID) { return new System.NotImplementedException().HResult; }
        internal static System.Delegate delegateGetConnectionInterface = new GetConnectionInterfaceDelegate(GetConnectionInterface);
        internal static  IntPtr pGetConnectionInterface = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(delegateGetConnectionInterface);

        internal static int GetConnectionPointContainer([In]IntPtr ptr,[In]System.IntPtr ppCPC) { return new System.NotImplementedException().HResult; }
        internal static System.Delegate delegateGetConnectionPointContainer = new GetConnectionPointContainerDelegate(GetConnectionPointContainer);
        internal static  IntPtr pGetConnectionPointContainer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(delegateGetConnectionPointContainer);

        internal static int EnumConnections([In]IntPtr ptr,[In]System.IntPtr ppEnum) { return new System.NotImplementedException().HResult; }
        internal static System.Delegate delegateEnumConnections = new EnumConnectionsDelegate(EnumConnections);
        internal static  IntPtr pEnumConnections = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(delegateEnumConnections);

        internal static int GetTypeInfoCount([In]IntPtr ptr,[In]System.IntPtr count) { return new System.NotImplementedException().HResult; }
        internal static System.Delegate delegateGetTypeInfoCount = new GetTypeInfoCountDelegate(GetTypeInfoCount);
        internal static  IntPtr pGetTypeInfoCount = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(delegateGetTypeInfoCount);

        internal static int GetTypeInfo([In]IntPtr ptr,[In]System.UInt32 iTInfo,[In]System.UInt32 lcid,[In]System.IntPtr ppTInfo) { return new System.NotImplementedException().HResult; }
        internal static System.Delegate delegateGetTypeInfo = new GetTypeInfoDelegate(GetTypeInfo);
        internal static  IntPtr pGetTypeInfo = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(delegateGetTypeInfo);

        internal static int GetIDsOfNames([In]IntPtr ptr,[In]ref System.Guid riid,[In]System.String rgszNames,[In]System.UInt32 cNames,[In]System.UInt32 lcid,[In]System.IntPtr rgDispId) { return new System.NotImplementedException().HResult; }
        internal static System.Delegate delegateGetIDsOfNames = new GetIDsOfNamesDelegate(GetIDsOfNames);
        internal static  IntPtr pGetIDsOfNames = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(delegateGetIDsOfNames);

        internal static int Invoke([In]IntPtr ptr,[In]System.UInt32 dispIdMember,[In]ref System.Guid riid,[In]System.UInt32 lcid,[In]System.UInt16 wFlags,[In]System.IntPtr pDispParams,[In]System.IntPtr pVarResult,[In]System.IntPtr pExcepInfo,[In]System.IntPtr uArgErr) { return new System.NotImplementedException().HResult; }
        internal static System.Delegate delegateInvoke = new InvokeDelegate(Invoke);
        internal static  IntPtr pInvoke = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(delegateInvoke);

        /// <summary>
        /// Calls Release on a native interface pointer.
        /// </summary>
        internal static uint Release([In]IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
                return 0;
            return VTable.ReadFunction<AddRefReleaseDelegate>(ptr, 2)(ptr);
        }

        /// <summary>
        /// Calls QueryInterface on a native interface pointer.
        /// </summary>
        internal static int QueryInterface([In]IntPtr ptr, [In]ref System.Guid guid, out IntPtr pvObject)
        {
            pvObject = IntPtr.Zero;
            if (ptr == IntPtr.Zero)
                return new System.NotImplementedException().HResult;
            return VTable.ReadFunction<QueryInterfaceDelegate>(ptr, 0)(ptr, ref guid, out pvObject);
        }

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate System.UInt32 AddRefReleaseDelegate([In]IntPtr ptr);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int AdviseDelegate([In]IntPtr ptr,[In]IntPtr pUnkSink,out UInt32 pdwCookie);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int CleanUpDelegate([In]IntPtr ptr);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int DecryptTextDelegate([In]IntPtr ptr,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] String Text,[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] out System.String Result);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int DocumentDelegate([In]IntPtr ptr,[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DocumentMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.Marshaler")]out Document document);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int DoneDelegate([In]IntPtr ptr);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int EnumConnectionPointsDelegate([In]IntPtr ptr,[In]IntPtr ppEnum);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int EnumConnectionsDelegate([In]IntPtr ptr,[In]IntPtr ppEnum);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int FindConnectionPointDelegate([In]IntPtr ptr,[In]ref System.Guid riid,[Out]out IntPtr ppCP);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int GetConnectionInterfaceDelegate([In]IntPtr ptr,[In]IntPtr pIID);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int GetConnectionPointContainerDelegate([In]IntPtr ptr,[In]IntPtr ppCPC);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int GetIDsOfNamesDelegate([In]IntPtr ptr,[In]ref System.Guid riid,[In]System.String rgszNames,[In]UInt32 cNames,[In]UInt32 lcid,[In]IntPtr rgDispId);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int GetResultDelegate([In]IntPtr ptr,out Int32 Error,[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] out Int32[] HRESULTs, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] out String[,] Errors, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] out String ResponseFile);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int GetTypeInfoCountDelegate([In]IntPtr ptr,[In]IntPtr count);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int GetTypeInfoDelegate([In]IntPtr ptr,[In]UInt32 iTInfo,[In]UInt32 lcid,[In]IntPtr ppTInfo);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int InvokeDelegate([In]IntPtr ptr,[In]UInt32 dispIdMember,[In]ref Guid riid,[In]UInt32 lcid,[In]UInt16 wFlags,[In]IntPtr pDispParams,[In]IntPtr pVarResult,[In]IntPtr pExcepInfo,[In]IntPtr uArgErr);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int NeedDelegateDelegate([In]IntPtr ptr,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] String JobItemCLSID,[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DelegateJobItemMarshaler")] out DelegateJobItem JobItem);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int NeedParentDelegate([In]IntPtr ptr,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] String JobItemID,[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] out String ParentJobItemID);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int NeedProfileDelegate([In]IntPtr ptr,[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] out String Profile);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int NeedResultDelegate([In]IntPtr ptr,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] String JobItemID,[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] out String Result);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int NewObjectDelegate([In]IntPtr ptr);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int PingDelegate([In]IntPtr ptr,[In]Int16 KickIdle,[In]Int32 TimeOutMilSec);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int ProgressDelegate([In]IntPtr ptr);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int QueryInterfaceDelegate([In] System.IntPtr ptr, [In] ref System.Guid guid, [Out]out System.IntPtr pvObject);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int RunDelegate([In]IntPtr ptr,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.EngineMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.Marshaler")] Engine Engine,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DocumentMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.Marshaler")] Document Document);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int SetXMLDelegate([In]IntPtr ptr,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.XElementMarshaler")] XElement XMLNode);

[System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int UnadviseDelegate([In]IntPtr ptr,[In]uint dwCookie);
    }
    #endregion class Native

    #region DelegateJobItem
    /// <summary>
    /// A native job item (IOCRJobItem) that the host hands back through NeedDelegate; Dispose releases it.
    /// </summary>
    public class DelegateJobItem : IDisposable
    {
        private IntPtr pInterface;

        [System.Security.SecuritySafeCritical]
        internal DelegateJobItem(IntPtr ptr)
        {
            pInterface = ptr;
        }

        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            Native.Release(pInterface);
            pInterface = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        ~DelegateJobItem()
        {
            Native.Release(pInterface);
        }
    }
    #endregion DelegateJobItem

}
