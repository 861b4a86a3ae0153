/*
 * Wraps a native COM workflow-handler interface in a managed class. The constructor reads the
 * object's vtable slots into delegates. Each public method marshals its arguments (strings through
 * a custom BSTR marshaler, booleans as -1 or 0, objects as Variants), calls the matching delegate
 * with the stored interface pointer and turns a failing HRESULT into an exception. Returned
 * interface pointers come back as WFDescInfo, WFProcInfo or WFProgress wrappers, or as null.
 * Events flow the other way: the nested IWFHandlerEvents sink builds a native table of callbacks,
 * holds the WFHandler only weakly, and passes each notification to the subscribers stored in the
 * outer class's delegate fields. Adding or removing a subscriber calls Advise or Unadvise on the
 * sink, and Dispose and the finalizer call UnadviseAll.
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
    /// Holds one native interface pointer, set in the constructor, and one delegate per native
    /// function. Every public member goes through those delegates, so each relies on the
    /// constructor having filled them.
    /// </summary>
    public class WFHandler : CoClass
    {
        /// <summary>
        /// Delegates bound to native function pointers. Each takes the raw interface pointer as its
        /// first argument and returns an HRESULT, which the public wrappers pass to
        /// Marshal.ThrowExceptionForHR. They are assigned once in the constructor and not
        /// reassigned anywhere in this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetRunningDelegate pGetRunning;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWFDescInfoDelegate pGetWFDescInfo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWFProcInfoDelegate pGetWFProcInfo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetWFHOptionDelegate pSetWFHOption;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWFHOptionDelegate pGetWFHOption;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetTempParamDelegate pSetTempParam;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetTempParamDelegate pGetTempParam;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ClearTempParamsDelegate pClearTempParams;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetWFParamDelegate pSetWFParam;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWFParamDelegate pGetWFParam;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CreateWFDelegate pCreateWF;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FinalizeWFDelegate pFinalizeWF;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LoadWFDelegate pLoadWF;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SaveWFDelegate pSaveWF;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StartWorkflowDelegate pStartWorkflow;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StopWorkflowDelegate pStopWorkflow;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PauseWorkflowDelegate pPauseWorkflow;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UIStepInterventionDelegate pUIStepIntervention;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddPagesByStateDelegate pAddPagesByState;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddPageByIndexDelegate pAddPageByIndex;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddWFInputDelegate pAddWFInput;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddWFOutputDelegate pAddWFOutput;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QueryStepSupportDelegate pQueryStepSupport;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RemoveAllWFObjectsDelegate pRemoveAllWFObjects;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWFProgressDelegate pGetWFProgress;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetWindowHandleDelegate pSetWindowHandle;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWindowHandleDelegate pGetWindowHandle;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CreateNewWFDelegate pCreateNewWF;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;

        /// <summary>
        /// Managed subscriber lists for the seven events. The event accessors below combine
        /// handlers into these fields and remove them again, and the sink's callback methods read
        /// them through the parent reference to call each subscriber.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowBeginHandler pWorkflowBegin;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowEndHandler pWorkflowEnd;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowInfoHandler pWorkflowInfo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal EnterInteractiveModeHandler pEnterInteractiveMode;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LeaveInteractiveModeHandler pLeaveInteractiveMode;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal NewWorkflowObjectHandler pNewWorkflowObject;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowStateChangedHandler pWorkflowStateChanged;

        /// <summary>
        /// One callback sink serves all seven events. It is set to null once Dispose or the
        /// finalizer has run. The event accessors use it directly, so subscribing and unsubscribing
        /// must happen before disposal.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IWFHandlerEvents pIWFHandlerEvents;

        /// <summary>
        /// Hands this instance's vtable reader to the base class through the override.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => vtable;
        /// <summary>
        /// Reader for the native vtable. Initialize returns the address where the interface's own
        /// functions start. Each ReadFunction call turns the pointer at that address into a
        /// delegate and moves the address on, which is why it is passed by ref.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        // A workflow handler that the ToolBoxes controls hand over as a COM object
        [SecuritySafeCritical]
        internal WFHandler(object obj) : this(Marshal.GetIUnknownForObject(obj), false) { }

        /// <summary>
        /// Wraps a raw interface pointer. Pass addref true when the caller keeps its own reference,
        /// as the event callbacks do, so that this wrapper holds a separate one. Pass false to take
        /// over a reference already counted for this wrapper. The object constructor does that with
        /// the pointer from Marshal.GetIUnknownForObject, which already carries an added reference.
        /// </summary>
        [SecuritySafeCritical]
        internal WFHandler(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;

            // The reads below must follow the native vtable's slot order exactly, not the order of
            // the public members. For example, SetWFHOption comes before GetWFHOption and
            // SetWindowHandle before GetWindowHandle. Swapping two lines would bind a delegate to
            // the wrong native function, whose signature would not match.
            var ptr = vtable.Initialize(pInterface, false);

            pGetRunning = vtable.ReadFunction<GetRunningDelegate>(ref ptr);
            pGetWFDescInfo = vtable.ReadFunction<GetWFDescInfoDelegate>(ref ptr);
            pGetWFProcInfo = vtable.ReadFunction<GetWFProcInfoDelegate>(ref ptr);
            pSetWFHOption = vtable.ReadFunction<SetWFHOptionDelegate>(ref ptr);
            pGetWFHOption = vtable.ReadFunction<GetWFHOptionDelegate>(ref ptr);
            pSetTempParam = vtable.ReadFunction<SetTempParamDelegate>(ref ptr);
            pGetTempParam = vtable.ReadFunction<GetTempParamDelegate>(ref ptr);
            pClearTempParams = vtable.ReadFunction<ClearTempParamsDelegate>(ref ptr);
            pSetWFParam = vtable.ReadFunction<SetWFParamDelegate>(ref ptr);
            pGetWFParam = vtable.ReadFunction<GetWFParamDelegate>(ref ptr);
            pCreateWF = vtable.ReadFunction<CreateWFDelegate>(ref ptr);
            pFinalizeWF = vtable.ReadFunction<FinalizeWFDelegate>(ref ptr);
            pLoadWF = vtable.ReadFunction<LoadWFDelegate>(ref ptr);
            pSaveWF = vtable.ReadFunction<SaveWFDelegate>(ref ptr);
            pStartWorkflow = vtable.ReadFunction<StartWorkflowDelegate>(ref ptr);
            pStopWorkflow = vtable.ReadFunction<StopWorkflowDelegate>(ref ptr);
            pPauseWorkflow = vtable.ReadFunction<PauseWorkflowDelegate>(ref ptr);
            pUIStepIntervention = vtable.ReadFunction<UIStepInterventionDelegate>(ref ptr);
            pAddPagesByState = vtable.ReadFunction<AddPagesByStateDelegate>(ref ptr);
            pAddPageByIndex = vtable.ReadFunction<AddPageByIndexDelegate>(ref ptr);
            pAddWFInput = vtable.ReadFunction<AddWFInputDelegate>(ref ptr);
            pAddWFOutput = vtable.ReadFunction<AddWFOutputDelegate>(ref ptr);
            pQueryStepSupport = vtable.ReadFunction<QueryStepSupportDelegate>(ref ptr);
            pRemoveAllWFObjects = vtable.ReadFunction<RemoveAllWFObjectsDelegate>(ref ptr);
            pGetWFProgress = vtable.ReadFunction<GetWFProgressDelegate>(ref ptr);
            pSetWindowHandle = vtable.ReadFunction<SetWindowHandleDelegate>(ref ptr);
            pGetWindowHandle = vtable.ReadFunction<GetWindowHandleDelegate>(ref ptr);
            pCreateNewWF = vtable.ReadFunction<CreateNewWFDelegate>(ref ptr);
            // This is the last of the 29 slots read, so no native function after it is bound to a
            // delegate.
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ptr);

            // AddRef runs only after every slot has been read, and only when the caller asked for
            // it. With addref false the reference count is left as it was.
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }

            // A sink is built for every wrapper, including the short-lived ones created inside
            // event callbacks, but it refers back to this wrapper only weakly.
            pIWFHandlerEvents = new IWFHandlerEvents(this);
        }

        /// <summary>
        /// Receives an interface pointer through the out parameter and wraps it with addref false,
        /// taking over the reference that the COM out-parameter convention gives the caller. A zero
        /// pointer returned with a success code gives a null WFDescInfo instead of an exception.
        /// </summary>
        [SecuritySafeCritical]
        public void GetWFDescInfo(
            out WFDescInfo WFDescInfo)
        {
            IntPtr WFDescInfo_ = default;
            Marshal.ThrowExceptionForHR(pGetWFDescInfo(pInterface, out WFDescInfo_));
            WFDescInfo = WFDescInfo_ != IntPtr.Zero ? new WFDescInfo(WFDescInfo_, false) : null;
        }

        /// <summary>
        /// Same pattern as GetWFDescInfo, producing a WFProcInfo wrapper or null.
        /// </summary>
        [SecuritySafeCritical]
        public void GetWFProcInfo(
            out WFProcInfo WFProcInfo)
        {
            IntPtr WFProcInfo_ = default;
            Marshal.ThrowExceptionForHR(pGetWFProcInfo(pInterface, out WFProcInfo_));
            WFProcInfo = WFProcInfo_ != IntPtr.Zero ? new WFProcInfo(WFProcInfo_, false) : null;
        }

        /// <summary>
        /// Converts Value to a Variant and passes ForceUse as a VARIANT_BOOL: true becomes -1 and
        /// false becomes 0. Afterwards it clears the Variant so that whatever it held is released.
        /// Callers that omit ForceUse send 0.
        /// </summary>
        [SecuritySafeCritical]
        public void SetTempParam(string Name, object Value, [Optional, DefaultParameterValue(false)] bool ForceUse)
        {
            Variant Value_ = Variant.ToVariant(Value);
            Marshal.ThrowExceptionForHR(pSetTempParam(pInterface, Name, Value_, ForceUse ? (short)-1 : (short)0));
            Value_.Clear();
        }

        /// <summary>
        /// Converts the Variant the native call filled into a managed object first and clears it
        /// only afterwards. Clearing first would release the contents before ToObject could read
        /// them.
        /// </summary>
        [SecuritySafeCritical]
        public object GetTempParam(string Name)
        {
            Variant Value_ = default;
            Marshal.ThrowExceptionForHR(pGetTempParam(pInterface, Name, out Value_));
            object Value = Value_.ToObject();
            Value_.Clear();
            return Value;
        }

        /// <summary>
        /// Forwards straight to the native function; a failing HRESULT becomes an exception and a
        /// success code returns normally.
        /// </summary>
        [SecuritySafeCritical]
        public void ClearTempParams()
        {
            Marshal.ThrowExceptionForHR(pClearTempParams(pInterface));
        }

        /// <summary>
        /// Same Variant handling as SetTempParam, without the ForceUse flag and through the
        /// separate SetWFParam slot.
        /// </summary>
        [SecuritySafeCritical]
        public void SetWFParam(string Name, object Value)
        {
            Variant Value_ = Variant.ToVariant(Value);
            Marshal.ThrowExceptionForHR(pSetWFParam(pInterface, Name, Value_));
            Value_.Clear();
        }

        /// <summary>
        /// Same order as GetTempParam: the value is copied out with ToObject before Clear releases
        /// the Variant.
        /// </summary>
        [SecuritySafeCritical]
        public object GetWFParam(string Name)
        {
            Variant pValue_ = default;
            Marshal.ThrowExceptionForHR(pGetWFParam(pInterface, Name, out pValue_));
            object pValue = pValue_.ToObject();
            pValue_.Clear();
            return pValue;
        }

        /// <summary>
        /// WFType goes through as a plain int. The two IID strings default to null and are
        /// marshaled by NativeBstrMarshaler, like every other string parameter in this class.
        /// </summary>
        [SecuritySafeCritical]
        public void CreateWF(
            int WFType,
            [Optional, DefaultParameterValue(null)] string InLinkTypeIID,
            [Optional, DefaultParameterValue(null)] string OutLinkTypeIID)
        {
            Marshal.ThrowExceptionForHR(pCreateWF(pInterface, WFType, InLinkTypeIID, OutLinkTypeIID));
        }

        /// <summary>
        /// ApplyTempParams is sent as -1 or 0. The returned description pointer is wrapped as in
        /// GetWFDescInfo, or becomes null when it is zero.
        /// </summary>
        [SecuritySafeCritical]
        public void FinalizeWF(
            bool ApplyTempParams,
            out WFDescInfo WFDescInfo)
        {
            IntPtr WFDescInfo_ = default;
            Marshal.ThrowExceptionForHR(pFinalizeWF(pInterface, ApplyTempParams ? (short)-1 : (short)0, out WFDescInfo_));
            WFDescInfo = WFDescInfo_ != IntPtr.Zero ? new WFDescInfo(WFDescInfo_, false) : null;
        }

        /// <summary>
        /// FileName is marshaled as a BSTR. WFDescInfo is null when the native call succeeds but
        /// returns no pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void LoadWF(
            string FileName,
            out WFDescInfo WFDescInfo)
        {
            IntPtr WFDescInfo_ = default;
            Marshal.ThrowExceptionForHR(pLoadWF(pInterface, FileName, out WFDescInfo_));
            WFDescInfo = WFDescInfo_ != IntPtr.Zero ? new WFDescInfo(WFDescInfo_, false) : null;
        }

        /// <summary>
        /// Only the file name crosses to native code; nothing is returned beyond the HRESULT check.
        /// </summary>
        [SecuritySafeCritical]
        public void SaveWF(
            string FileName)
        {
            Marshal.ThrowExceptionForHR(pSaveWF(pInterface, FileName));
        }

        /// <summary>
        /// The value the caller passes in WFProcInfo is never read: the native out pointer always
        /// replaces it. After a successful call it holds a new wrapper or null. SyncMode is sent as
        /// -1 or 0, and procMode as its enum value.
        /// </summary>
        [SecuritySafeCritical]
        public void StartWorkflow(
            bool SyncMode,
            WFPROCMODE procMode,
            ref WFProcInfo WFProcInfo)
        {
            IntPtr WFProcInfo_ = default;
            Marshal.ThrowExceptionForHR(pStartWorkflow(pInterface, SyncMode ? (short)-1 : (short)0, procMode, out WFProcInfo_));
            WFProcInfo = WFProcInfo_ != IntPtr.Zero ? new WFProcInfo(WFProcInfo_, false) : null;
        }

        /// <summary>
        /// No arguments besides the interface pointer; any failure surfaces as an exception from
        /// ThrowExceptionForHR.
        /// </summary>
        [SecuritySafeCritical]
        public void StopWorkflow()
        {
            Marshal.ThrowExceptionForHR(pStopWorkflow(pInterface));
        }

        /// <summary>
        /// SyncMode is sent as -1 for true and 0 for false, matching the encoding StartWorkflow
        /// uses.
        /// </summary>
        [SecuritySafeCritical]
        public void PauseWorkflow(
            bool SyncMode)
        {
            Marshal.ThrowExceptionForHR(pPauseWorkflow(pInterface, SyncMode ? (short)-1 : (short)0));
        }

        /// <summary>
        /// StepIndex and Mode are forwarded unchanged. No range check is made on the managed side,
        /// so an out-of-range index shows up only through the returned HRESULT.
        /// </summary>
        [SecuritySafeCritical]
        public void UIStepIntervention(
            int StepIndex,
            UISTEP_IVMODE Mode)
        {
            Marshal.ThrowExceptionForHR(pUIStepIntervention(pInterface, StepIndex, Mode));
        }

        /// <summary>
        /// Both flag sets are passed as raw ints; the managed side neither combines nor validates
        /// them.
        /// </summary>
        [SecuritySafeCritical]
        public void AddPagesByState(
            int PageStateFlagSet,
            int PageStateFlagNotSet)
        {
            Marshal.ThrowExceptionForHR(pAddPagesByState(pInterface, PageStateFlagSet, PageStateFlagNotSet));
        }

        /// <summary>
        /// PageIndex is forwarded as given, with no managed bounds check.
        /// </summary>
        [SecuritySafeCritical]
        public void AddPageByIndex(
            int PageIndex)
        {
            Marshal.ThrowExceptionForHR(pAddPageByIndex(pInterface, PageIndex));
        }

        /// <summary>
        /// Both arguments are converted to Variants and both are cleared after the call, in the
        /// same order they were created.
        /// </summary>
        [SecuritySafeCritical]
        public void AddWFInput(
            object InputObj,
            [Optional]object ImgPageList)
        {
            Variant InputObj_ = Variant.ToVariant(InputObj);
            Variant ImgPageList_ = Variant.ToVariant(ImgPageList);
            Marshal.ThrowExceptionForHR(pAddWFInput(pInterface, InputObj_, ImgPageList_));
            InputObj_.Clear();
            ImgPageList_.Clear();
        }

        /// <summary>
        /// Both strings are marshaled as BSTRs through NativeBstrMarshaler and passed in the order
        /// the native signature declares.
        /// </summary>
        [SecuritySafeCritical]
        public void AddWFOutput(
            string FileName,
            string ConverterName)
        {
            Marshal.ThrowExceptionForHR(pAddWFOutput(pInterface, FileName, ConverterName));
        }

        /// <summary>
        /// Only -1 counts as supported. A native result of 0 returns false, and so would any other
        /// value, for example 1, because the test is an exact comparison with -1.
        /// </summary>
        [SecuritySafeCritical]
        public bool QueryStepSupport(
            string clsid,
            string IID)
        {
            short Supported_ = default;
            Marshal.ThrowExceptionForHR(pQueryStepSupport(pInterface, clsid, IID, out Supported_));
            return (Supported_ == -1 ? true : false);
        }

        /// <summary>
        /// Forwards straight to the native function with no arguments besides the interface
        /// pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void RemoveAllWFObjects()
        {
            Marshal.ThrowExceptionForHR(pRemoveAllWFObjects(pInterface));
        }

        /// <summary>
        /// Same out-pointer pattern as GetWFDescInfo, giving a WFProgress wrapper or null.
        /// </summary>
        [SecuritySafeCritical]
        public void GetWFProgress(
            out WFProgress WFProgress)
        {
            IntPtr WFProgress_ = default;
            Marshal.ThrowExceptionForHR(pGetWFProgress(pInterface, out WFProgress_));
            WFProgress = WFProgress_ != IntPtr.Zero ? new WFProgress(WFProgress_, false) : null;
        }

        /// <summary>
        /// Same as GetWFDescInfo, but through the CreateNewWF slot.
        /// </summary>
        [SecuritySafeCritical]
        public void CreateNewWF(
            out WFDescInfo WFDescInfo)
        {
            IntPtr WFDescInfo_ = default;
            Marshal.ThrowExceptionForHR(pCreateNewWF(pInterface, out WFDescInfo_));
            WFDescInfo = WFDescInfo_ != IntPtr.Zero ? new WFDescInfo(WFDescInfo_, false) : null;
        }

        // User defined properties

        public bool Running
        {
            // Each read makes a native call. As in QueryStepSupport, only -1 maps to true.
            [SecuritySafeCritical]
            get
            {
                short Running_ = default;
                Marshal.ThrowExceptionForHR(pGetRunning(pInterface, out Running_));
                return (Running_ == -1 ? true : false);
            }
        }

        public int WFHOption
        {
            // Returns the raw int option with no managed interpretation. The setter sends value
            // unchanged through the separate SetWFHOption slot.
            [SecuritySafeCritical]
            get
            {
                int Option_ = default;
                Marshal.ThrowExceptionForHR(pGetWFHOption(pInterface, out Option_));
                return Option_;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(pSetWFHOption(pInterface, value));
            }
        }

        public IntPtr WindowHandle
        {
            // The handle travels as a raw IntPtr in both directions; this class neither checks it
            // nor closes it.
            [SecuritySafeCritical]
            get
            {
                IntPtr Handle_ = default;
                Marshal.ThrowExceptionForHR(pGetWindowHandle(pInterface, out Handle_));
                return Handle_;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(pSetWindowHandle(pInterface, value));
            }
        }

        // Events

        public delegate void WorkflowBeginHandler(
            WFHandler Handler);

        /// <summary>
        /// Each add first combines the handler into pWorkflowBegin and then calls Advise; each
        /// remove subtracts the handler and then calls Unadvise. Matching every add with one remove
        /// keeps the Advise and Unadvise calls balanced. A remove still calls Unadvise when the
        /// handler was not in the list.
        /// </summary>
        public event WorkflowBeginHandler OnWorkflowBegin
        {
            add
            {
                pWorkflowBegin += value;
                pIWFHandlerEvents.Advise(this);
            }
            remove
            {
                pWorkflowBegin -= value;
                pIWFHandlerEvents.Unadvise(this);
            }
        }

        public delegate void WorkflowEndHandler(
            WFHandler Handler);

        /// <summary>
        /// Same add and remove pairing as OnWorkflowBegin, using pWorkflowEnd.
        /// </summary>
        public event WorkflowEndHandler OnWorkflowEnd
        {
            add
            {
                pWorkflowEnd += value;
                pIWFHandlerEvents.Advise(this);
            }
            remove
            {
                pWorkflowEnd -= value;
                pIWFHandlerEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Subscribers get a fresh WFHandler wrapper, the severity exactly as native code sent it,
        /// and a WFInfoTag wrapper, or null when the info pointer is zero.
        /// </summary>
        public delegate void WorkflowInfoHandler(
            WFHandler Handler,
            WFSEVERITY Severity,
            WFInfoTag Info);

        /// <summary>
        /// Same add and remove pairing as OnWorkflowBegin, using pWorkflowInfo.
        /// </summary>
        public event WorkflowInfoHandler OnWorkflowInfo
        {
            add
            {
                pWorkflowInfo += value;
                pIWFHandlerEvents.Advise(this);
            }
            remove
            {
                pWorkflowInfo -= value;
                pIWFHandlerEvents.Unadvise(this);
            }
        }

        public delegate void EnterInteractiveModeHandler(
            WFHandler Handler,
            int StepIndex);

        /// <summary>
        /// Same add and remove pairing as OnWorkflowBegin; subscribers also receive the step index
        /// unchanged.
        /// </summary>
        public event EnterInteractiveModeHandler OnEnterInteractiveMode
        {
            add
            {
                pEnterInteractiveMode += value;
                pIWFHandlerEvents.Advise(this);
            }
            remove
            {
                pEnterInteractiveMode -= value;
                pIWFHandlerEvents.Unadvise(this);
            }
        }

        public delegate void LeaveInteractiveModeHandler(
            WFHandler Handler,
            int StepIndex);

        /// <summary>
        /// Same add and remove pairing as OnWorkflowBegin, using pLeaveInteractiveMode.
        /// </summary>
        public event LeaveInteractiveModeHandler OnLeaveInteractiveMode
        {
            add
            {
                pLeaveInteractiveMode += value;
                pIWFHandlerEvents.Advise(this);
            }
            remove
            {
                pLeaveInteractiveMode -= value;
                pIWFHandlerEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Subscribers receive the new object wrapped as a WFObject, or null when its pointer is
        /// zero, together with the step index.
        /// </summary>
        public delegate void NewWorkflowObjectHandler(
            WFHandler Handler,
            WFObject Object,
            int StepIndex);

        /// <summary>
        /// Same add and remove pairing as OnWorkflowBegin, using pNewWorkflowObject.
        /// </summary>
        public event NewWorkflowObjectHandler OnNewWorkflowObject
        {
            add
            {
                pNewWorkflowObject += value;
                pIWFHandlerEvents.Advise(this);
            }
            remove
            {
                pNewWorkflowObject -= value;
                pIWFHandlerEvents.Unadvise(this);
            }
        }

        public delegate void WorkflowStateChangedHandler(
            WFHandler Handler,
            WFEXEC_STATE State);

        /// <summary>
        /// Same add and remove pairing as OnWorkflowBegin; subscribers receive the execution state
        /// as native code sent it.
        /// </summary>
        public event WorkflowStateChangedHandler OnWorkflowStateChanged
        {
            add
            {
                pWorkflowStateChanged += value;
                pIWFHandlerEvents.Advise(this);
            }
            remove
            {
                pWorkflowStateChanged -= value;
                pIWFHandlerEvents.Unadvise(this);
            }
        }


        // Disposal

        [SecuritySafeCritical]
        public override void Dispose()
        {
            // UnadviseAll runs before base.Dispose. Setting the field to null makes a second
            // Dispose, or the finalizer, skip the step.
            if (pIWFHandlerEvents != null)
            {
                pIWFHandlerEvents.UnadviseAll(this);
                pIWFHandlerEvents = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Only detaches the sink when it is still set; unlike Dispose, it does not call
        /// base.Dispose.
        /// </summary>
        [SecuritySafeCritical]
        ~WFHandler()
        {
            if (pIWFHandlerEvents != null)
            {
                pIWFHandlerEvents.UnadviseAll(this);
                pIWFHandlerEvents = null;
            }
        }

        // IWFHandlerEvents

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Guid("9c9816d9-4520-4912-9ad3-2c24932c851b")]
        internal class IWFHandlerEvents : Callback
        {
            // Delegate references

            internal WorkflowBeginDelegate pWorkflowBegin;

            /// <summary>
            /// This field and its neighbours keep the callback delegates reachable for as long as
            /// the sink lives. A function pointer made by Marshal.GetFunctionPointerForDelegate
            /// does not keep its delegate alive, so without these fields native calls could reach
            /// collected delegates.
            /// </summary>
            internal WorkflowEndDelegate pWorkflowEnd;

            internal WorkflowInfoDelegate pWorkflowInfo;

            internal EnterInteractiveModeDelegate pEnterInteractiveMode;

            internal LeaveInteractiveModeDelegate pLeaveInteractiveMode;

            internal NewWorkflowObjectDelegate pNewWorkflowObject;

            internal WorkflowStateChangedDelegate pWorkflowStateChanged;

            /// <summary>
            /// The reference is weak so that the sink, which native code can reach, does not keep
            /// the WFHandler from being collected. Every callback therefore checks whether the
            /// target still exists.
            /// </summary>
            internal WeakReference<WFHandler> pParent;



            // Event methods

            internal int WorkflowBegin(
                [In]IntPtr pInterface,
                [In]IntPtr Handler)
            {
                // If the WFHandler has been collected, or has no subscribers for this event, no
                // subscriber is called and the callback still returns 0.
                WFHandler parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pWorkflowBegin != null)
                {
                    // Walking GetInvocationList gives each subscriber its own try block. An
                    // exception from one subscriber is swallowed, the rest still run, and nothing
                    // propagates back into native code.
                    foreach (WorkflowBeginHandler handler in parent.pWorkflowBegin.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // A new wrapper with its own AddRef is built for each subscriber.
                                // With three subscribers, the native handler gains three
                                // references, one per wrapper. A zero pointer gives null instead.
                                handler(
                                    Handler != IntPtr.Zero ? new WFHandler(Handler, true) : null
                                );
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // The return is 0 (S_OK) whatever the subscribers did, including when one of them
                // threw.
                return 0;
            }

            internal int WorkflowEnd(
                [In]IntPtr pInterface,
                [In]IntPtr Handler)
            {
                // Same steps as WorkflowBegin: resolve the weak parent, walk pWorkflowEnd's
                // invocation list, and build one wrapper per subscriber.
                WFHandler parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pWorkflowEnd != null)
                {
                    foreach (WorkflowEndHandler handler in parent.pWorkflowEnd.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler(
                                    Handler != IntPtr.Zero ? new WFHandler(Handler, true) : null
                                );
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            internal int WorkflowInfo(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]WFSEVERITY Severity,
                [In]IntPtr Info)
            {
                // Severity passes through unchanged. Info is wrapped in a WFInfoTag with addref
                // true, one per subscriber, just like the handler wrapper.
                WFHandler parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pWorkflowInfo != null)
                {
                    foreach (WorkflowInfoHandler handler in parent.pWorkflowInfo.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler(
                                    Handler != IntPtr.Zero ? new WFHandler(Handler, true) : null,
                                    Severity,
                                    Info != IntPtr.Zero ? new WFInfoTag(Info, true) : null
                                );
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            internal int EnterInteractiveMode(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]int StepIndex)
            {
                // Same dispatch as WorkflowBegin, with StepIndex passed on as native code gave it.
                WFHandler parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pEnterInteractiveMode != null)
                {
                    foreach (EnterInteractiveModeHandler handler in parent.pEnterInteractiveMode.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler(
                                    Handler != IntPtr.Zero ? new WFHandler(Handler, true) : null,
                                    StepIndex
                                );
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            internal int LeaveInteractiveMode(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]int StepIndex)
            {
                // Same dispatch as EnterInteractiveMode, but reading the pLeaveInteractiveMode
                // subscriber list.
                WFHandler parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pLeaveInteractiveMode != null)
                {
                    foreach (LeaveInteractiveModeHandler handler in parent.pLeaveInteractiveMode.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler(
                                    Handler != IntPtr.Zero ? new WFHandler(Handler, true) : null,
                                    StepIndex
                                );
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            internal int NewWorkflowObject(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]IntPtr Object,
                [In]int StepIndex)
            {
                // Both the handler pointer and the object pointer are wrapped per subscriber with
                // addref true; each becomes null when its pointer is zero.
                WFHandler parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pNewWorkflowObject != null)
                {
                    foreach (NewWorkflowObjectHandler handler in parent.pNewWorkflowObject.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler(
                                    Handler != IntPtr.Zero ? new WFHandler(Handler, true) : null,
                                    Object != IntPtr.Zero ? new WFObject(Object, true) : null,
                                    StepIndex
                                );
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            internal int WorkflowStateChanged(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]WFEXEC_STATE State)
            {
                // Same dispatch as WorkflowBegin, with the execution state value passed on
                // unchanged.
                WFHandler parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pWorkflowStateChanged != null)
                {
                    foreach (WorkflowStateChangedHandler handler in parent.pWorkflowStateChanged.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler(
                                    Handler != IntPtr.Zero ? new WFHandler(Handler, true) : null,
                                    State
                                );
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Stores only a weak reference to the parent. The callback table is built later, in
            /// CreateInterface, not here.
            /// </summary>
            [SecuritySafeCritical]
            internal IWFHandlerEvents(WFHandler parent)
            {
                pParent = new WeakReference<WFHandler>(parent);
            }

            // Functions

            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                // Each callback is stored in a field as a delegate before its function pointer is
                // taken, so the pointer stays valid while the sink lives. The seven pointers fill
                // the event slots of a VTABLE, and CreateInterface<VTABLE> receives the finished
                // table.
                VTABLE vtable = new VTABLE();

                pWorkflowBegin = new WorkflowBeginDelegate(WorkflowBegin);
                vtable.pWorkflowBegin = Marshal.GetFunctionPointerForDelegate(pWorkflowBegin);

                pWorkflowEnd = new WorkflowEndDelegate(WorkflowEnd);
                vtable.pWorkflowEnd = Marshal.GetFunctionPointerForDelegate(pWorkflowEnd);

                pWorkflowInfo = new WorkflowInfoDelegate(WorkflowInfo);
                vtable.pWorkflowInfo = Marshal.GetFunctionPointerForDelegate(pWorkflowInfo);

                pEnterInteractiveMode = new EnterInteractiveModeDelegate(EnterInteractiveMode);
                vtable.pEnterInteractiveMode = Marshal.GetFunctionPointerForDelegate(pEnterInteractiveMode);

                pLeaveInteractiveMode = new LeaveInteractiveModeDelegate(LeaveInteractiveMode);
                vtable.pLeaveInteractiveMode = Marshal.GetFunctionPointerForDelegate(pLeaveInteractiveMode);

                pNewWorkflowObject = new NewWorkflowObjectDelegate(NewWorkflowObject);
                vtable.pNewWorkflowObject = Marshal.GetFunctionPointerForDelegate(pNewWorkflowObject);

                pWorkflowStateChanged = new WorkflowStateChangedDelegate(WorkflowStateChanged);
                vtable.pWorkflowStateChanged = Marshal.GetFunctionPointerForDelegate(pWorkflowStateChanged);

                CreateInterface<VTABLE>(vtable);
            }

            /// <summary>
            /// Field order is the native layout: the three IUnknown entries first, then the seven
            /// event slots in the interface's order. Reordering these fields would change which
            /// callback native code reaches through each slot.
            /// </summary>
            internal struct VTABLE : IVTable
            {
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                public IntPtr pWorkflowBegin;
                public IntPtr pWorkflowEnd;
                public IntPtr pWorkflowInfo;
                public IntPtr pEnterInteractiveMode;
                public IntPtr pLeaveInteractiveMode;
                public IntPtr pNewWorkflowObject;
                public IntPtr pWorkflowStateChanged;

                /// <summary>
                /// The three setters let code that sees the struct only through IVTable fill in the
                /// IUnknown entries.
                /// </summary>
                public void SetQueryInterface(IntPtr ptr)
                {
                    pQueryInterface = ptr;
                }

                public void SetAddRef(IntPtr ptr)
                {
                    pAddRef = ptr;
                }

                public void SetRelease(IntPtr ptr)
                {
                    pRelease = ptr;
                }
            }

            /// <summary>
            /// Callback signatures as native code invokes them: the sink's own interface pointer
            /// first, then the event arguments as raw values, with an int HRESULT returned.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int WorkflowBeginDelegate(
                [In]IntPtr pInterface,
                [In]IntPtr Handler);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int WorkflowEndDelegate(
                [In]IntPtr pInterface,
                [In]IntPtr Handler);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int WorkflowInfoDelegate(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]WFSEVERITY Severity,
                [In]IntPtr Info);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int EnterInteractiveModeDelegate(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]int StepIndex);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int LeaveInteractiveModeDelegate(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]int StepIndex);

            /// <summary>
            /// Handler and object arrive as raw interface pointers; they are wrapped only inside
            /// NewWorkflowObject.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int NewWorkflowObjectDelegate(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]IntPtr Object,
                [In]int StepIndex);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int WorkflowStateChangedDelegate(
                [In]IntPtr pInterface,
                [In]IntPtr Handler,
                [In]WFEXEC_STATE State);
        }

        // Native function delegates

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int AddPageByIndexDelegate(
            [In]IntPtr pInterface,
            [In]int PageIndex);

        /// <summary>
        /// These native signatures are listed alphabetically rather than in slot order. Binding
        /// happens by type at each ReadFunction call, so reordering these declarations is harmless,
        /// while reordering the constructor's reads is not.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int AddPagesByStateDelegate(
            [In]IntPtr pInterface,
            [In]int PageStateFlagSet,
            [In]int PageStateFlagNotSet);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int AddWFInputDelegate(
            [In]IntPtr pInterface,
            [In]Variant InputObj,
            [In]Variant ImgPageList);

        /// <summary>
        /// String parameters use NativeBstrMarshaler, named by an assembly-qualified type string
        /// that must resolve at run time for the call to be marshaled.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int AddWFOutputDelegate(
            [In]IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string FileName,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string ConverterName);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ClearTempParamsDelegate(
            [In]IntPtr pInterface);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CreateNewWFDelegate(
            [In]IntPtr pInterface,
            out IntPtr WFDescInfo);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CreateWFDelegate(
            [In]IntPtr pInterface,
            [In]int WFType,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string InLinkTypeIID,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string OutLinkTypeIID);

        /// <summary>
        /// ApplyTempParams is a 16-bit VARIANT_BOOL, which FinalizeWF fills with -1 or 0.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int FinalizeWFDelegate(
            [In]IntPtr pInterface,
            [In]short ApplyTempParams,
            out IntPtr WFDescInfo);

        /// <summary>
        /// Running arrives as a 16-bit VARIANT_BOOL; the property maps only -1 to true.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetRunningDelegate(
            [In]IntPtr pInterface,
            out short Running);

        /// <summary>
        /// The out Variant is owned by the caller, which is why GetTempParam clears it after
        /// reading.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetTempParamDelegate(
            [In]IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string Name,
            out Variant Value);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetWFDescInfoDelegate(
            [In]IntPtr pInterface,
            out IntPtr WFDescInfo);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetWFHOptionDelegate(
            [In]IntPtr pInterface,
            out int Option);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetWFParamDelegate(
            [In]IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string Name,
            out Variant pValue);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetWFProcInfoDelegate(
            [In]IntPtr pInterface,
            out IntPtr WFProcInfo);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetWFProgressDelegate(
            [In]IntPtr pInterface,
            out IntPtr WFProgress);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetWindowHandleDelegate(
            [In]IntPtr pInterface,
            out IntPtr Handle);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int Get_NewEnumDelegate(
            [In]IntPtr pInterface,
            out IntPtr pEnum);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int LoadWFDelegate(
            [In]IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string FileName,
            out IntPtr WFDescInfo);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int PauseWorkflowDelegate(
            [In]IntPtr pInterface,
            [In]short SyncMode);

        /// <summary>
        /// Supported comes back as a 16-bit value that QueryStepSupport compares with -1.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int QueryStepSupportDelegate(
            [In]IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string clsid,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string IID,
            out short Supported);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int RemoveAllWFObjectsDelegate(
            [In]IntPtr pInterface);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SaveWFDelegate(
            [In]IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string FileName);

        /// <summary>
        /// Value is passed by value as a Variant; SetTempParam clears its own copy after the call.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetTempParamDelegate(
            [In]IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string Name,
            [In]Variant Value,
            [In]short ForceUse);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetWFHOptionDelegate(
            [In]IntPtr pInterface,
            [In]int value);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetWFParamDelegate(
            [In]IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
            string Name,
            [In]Variant Value);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetWindowHandleDelegate(
            [In]IntPtr pInterface,
            [In]IntPtr value);

        /// <summary>
        /// SyncMode is a 16-bit VARIANT_BOOL and procMode is passed as its enum value; the out
        /// pointer carries the process information.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int StartWorkflowDelegate(
            [In]IntPtr pInterface,
            [In]short SyncMode,
            [In]WFPROCMODE procMode,
            out IntPtr WFProcInfo);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int StopWorkflowDelegate(
            [In]IntPtr pInterface);

        /// <summary>
        /// Both arguments are forwarded as values: the step index as an int, the mode as its enum
        /// value.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int UIStepInterventionDelegate(
            [In]IntPtr pInterface,
            [In]int StepIndex,
            [In]UISTEP_IVMODE Mode);
    }
}
