/*
 * Wraps a native COM-style interface pointer so callers can ask the workflow engine whether pages
 * or steps are busy, which step is processing a page, whether a UI step is active, and what the
 * overall execution state is. The constructor reads nine function pointers from the interface's
 * vtable, in slot order, into the delegate fields. Each public member calls its delegate with the
 * stored interface pointer and passes the returned HRESULT to Marshal.ThrowExceptionForHR, so a
 * failure surfaces as an exception. Only after that does it convert the native output into a
 * managed value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
#pragma warning disable 0169
namespace Galtarix.OmniPageCSDK.IproPlus 
{
    /// <summary>
    /// Returns information about the WF engine and the WF steps
    /// </summary>
    public class WFProcInfo : CoClass
    {
        /// <summary>
        /// Each delegate field is bound once in the constructor and then invoked directly by the
        /// matching public member, so the field must hold the delegate type whose signature matches
        /// that vtable slot.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageBusyDelegate pPageBusy;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WFStepBusyDelegate pWFStepBusy;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageProcTypeDelegate pPageProcType;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ActiveUIStepDelegate pActiveUIStep;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWFExecStateDelegate pGetWFExecState;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IsWFStepBusyExDelegate pIsWFStepBusyEx;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QueryNewDocPageDelegate pQueryNewDocPage;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageBusyByIDDelegate pPageBusyByID;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageProcTypeByIDDelegate pPageProcTypeByID;
        
        /// <summary>
        /// Hands CoClass this wrapper's own vtable instance, which also supplies pAddRef in the
        /// constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable { get { return this.vtable;} }
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();
        
        [SecuritySafeCritical]
        internal WFProcInfo(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // currpvtbl is a cursor that each ReadFunction call advances by ref. The reads below
            // must therefore follow the native interface's method order exactly; reordering or
            // removing one would bind every later delegate to the wrong slot.
            IntPtr currpvtbl = this.vtable.Initialize(this.pInterface, false);
            this.pPageBusy  = vtable.ReadFunction<PageBusyDelegate>(ref currpvtbl);
            this.pWFStepBusy  = vtable.ReadFunction<WFStepBusyDelegate>(ref currpvtbl);
            this.pPageProcType  = vtable.ReadFunction<PageProcTypeDelegate>(ref currpvtbl);
            this.pActiveUIStep  = vtable.ReadFunction<ActiveUIStepDelegate>(ref currpvtbl);
            this.pGetWFExecState  = vtable.ReadFunction<GetWFExecStateDelegate>(ref currpvtbl);
            this.pIsWFStepBusyEx  = vtable.ReadFunction<IsWFStepBusyExDelegate>(ref currpvtbl);
            this.pQueryNewDocPage  = vtable.ReadFunction<QueryNewDocPageDelegate>(ref currpvtbl);
            this.pPageBusyByID  = vtable.ReadFunction<PageBusyByIDDelegate>(ref currpvtbl);
            this.pPageProcTypeByID  = vtable.ReadFunction<PageProcTypeByIDDelegate>(ref currpvtbl);            
            // AddRef runs only when addref is true and only after all slots are read; with false
            // the wrapper takes no reference of its own on the pointer.
            if (addref)
                this.vtable.pAddRef(pInterface);
        }
        [SecuritySafeCritical]
        public Boolean PageBusy(Int32 PageIndex)
        {
            Int16 Busy;
            // A failing HRESULT throws here before Busy is read, so the comparison below only sees
            // values from a successful call.
            Marshal.ThrowExceptionForHR(this.pPageBusy(this.pInterface, PageIndex, out Busy));
            // The native flag follows the COM VARIANT_BOOL convention: -1 maps to true, while 0,
            // or any other value such as 1, maps to false.
            return (Busy == -1 ? true : false);
        }
        [SecuritySafeCritical]
        public Boolean WFStepBusy(Int32 StepIndex)
        {
            Int16 Busy;
            Marshal.ThrowExceptionForHR(this.pWFStepBusy(this.pInterface, StepIndex, out Busy));
            return (Busy == -1 ? true : false);
        }
        [SecuritySafeCritical]
        public Int32 PageProcType(Int32 PageIndex, out object StepType)
        {
            Variant StepType_;
            Int32 StepIndex;
            // Besides the step index, the native call fills a Variant with the step type, which
            // has to be turned into a managed object.
            Marshal.ThrowExceptionForHR(this.pPageProcType(this.pInterface, PageIndex, out StepType_, out StepIndex));
            StepType = StepType_.ToObject();
            // Clear runs only after ToObject has produced the managed value, so StepType already
            // holds the converted result when the Variant is cleared.
            StepType_.Clear();
            // The return value is the step index from the native call, and the step type comes
            // back through the out parameter.
            return StepIndex;
        }
        [SecuritySafeCritical]
        public Boolean ActiveUIStep(Int32 StepIndex)
        {
            Int16 Active;
            Marshal.ThrowExceptionForHR(this.pActiveUIStep(this.pInterface, StepIndex, out Active));
            return (Active == -1 ? true : false);
        }
        [SecuritySafeCritical]
        public Boolean IsWFStepBusyEx(string clsid, string IID, WFSTEP_TYPE StepType)
        {
            Int16 Busy;
            // Both strings are passed as BSTRs through the custom marshaler declared on
            // IsWFStepBusyExDelegate, and the step is chosen by these identifiers plus the step
            // type rather than by an index.
            Marshal.ThrowExceptionForHR(this.pIsWFStepBusyEx(this.pInterface, clsid, IID, StepType, out Busy));
            return (Busy == -1 ? true : false);
        }
        [SecuritySafeCritical]
        public Int32 QueryNewDocPage(Int32 Position)
        {
            Int32 Index;
            // The native call maps Position to a page index, and that index is returned unchanged.
            Marshal.ThrowExceptionForHR(this.pQueryNewDocPage(this.pInterface, Position, out Index));
            return Index;
        }
        [SecuritySafeCritical]
        public Boolean PageBusyByID(Int32 UniqueID)
        {
            Int16 Busy;
            // Works like PageBusy but selects the page by its unique ID instead of its index, with
            // the same -1 rule for true.
            Marshal.ThrowExceptionForHR(this.pPageBusyByID(this.pInterface, UniqueID, out Busy));
            return (Busy == -1 ? true : false);
        }
        [SecuritySafeCritical]
        public Int32 PageProcTypeByID(Int32 UniqueID, out object StepType)
        {
            Variant StepType_;
            Int32 StepIndex;
            // Same Variant handling as PageProcType, but the page is chosen by unique ID.
            Marshal.ThrowExceptionForHR(this.pPageProcTypeByID(this.pInterface, UniqueID, out StepType_, out StepIndex));
            StepType = StepType_.ToObject();
            StepType_.Clear();
            return StepIndex;
        }
        public WFEXEC_STATE WFExecState
        {
            [SecuritySafeCritical]
            get
            {
                WFEXEC_STATE fctng_WFExecState__retval;
                // Each read of the property makes a fresh native call, so consecutive reads may
                // return different states while the workflow runs.
                Marshal.ThrowExceptionForHR(this.pGetWFExecState(this.pInterface, out fctng_WFExecState__retval));
                return fctng_WFExecState__retval;
            }
        }
        /// <summary>
        /// Every delegate takes the raw interface pointer as its first argument in place of an
        /// implicit this, and returns the HRESULT as Int32 for ThrowExceptionForHR.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 PageBusyDelegate([In]IntPtr pInterface, [In]Int32 PageIndex, out Int16 Busy);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 WFStepBusyDelegate([In]IntPtr pInterface, [In]Int32 StepIndex, out Int16 Busy);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 PageProcTypeDelegate([In]IntPtr pInterface, [In]Int32 PageIndex, out Variant StepType, out Int32 StepIndex);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 ActiveUIStepDelegate([In]IntPtr pInterface, [In]Int32 StepIndex, out Int16 Active);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 GetWFExecStateDelegate([In]IntPtr pInterface, out WFEXEC_STATE Stare);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 IsWFStepBusyExDelegate([In]IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]string clsid, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]string IID, [In]WFSTEP_TYPE StepType, out Int16 Busy);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 QueryNewDocPageDelegate([In]IntPtr pInterface, [In]Int32 Position, out Int32 Index);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 PageBusyByIDDelegate([In]IntPtr pInterface, [In]Int32 UniqueID, out Int16 Busy);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal unsafe delegate Int32 PageProcTypeByIDDelegate([In]IntPtr pInterface, [In]Int32 UniqueID, out Variant StepType, out Int32 StepIndex);
    }
}
