/*
 * Wraps a COM ActiveX workflow viewer as a Windows Forms control through AxHost. Each method and
 * property fetches the live control with GetOcx and throws InvalidActiveXStateException when there
 * is no instance yet; otherwise it forwards the call, converting colors between
 * System.Drawing.Color and OLE color values. The five .NET events share one connection-point
 * subscription to IWorkflowViewEvents: their accessors store handlers in fields and keep a shared
 * count, Advise connects on the first subscriber, Unadvise disconnects on the last, and CreateSink
 * connects any subscriptions made before the control existed. The nested sink class receives the
 * control's callbacks and runs each stored handler in turn, swallowing handler exceptions.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using System.ComponentModel;
    using Galtarix.OmniPageCSDK.IproPlus;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System;
    
    /// <summary>
    /// These two attributes make the wrapper show up in the designer and the toolbox. The class
    /// also implements ICmnVisual by forwarding Int_Attach and Int_Detach to the same underlying
    /// control. No wrapper keeps state of its own apart from the event bookkeeping fields, so every
    /// property read returns whatever the ActiveX control currently holds.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.ToolboxItemAttribute(true)]
    public class WorkflowView : System.Windows.Forms.AxHost, ICmnVisual
    {
        /// <summary>
        /// Win32 message id for owner-draw item measurement, one of the two messages WndProc routes
        /// to DefWndProc instead of the AxHost handler.
        /// </summary>
        private const int WM_MEASUREITEM = 0x002C;
        
        /// <summary>
        /// Win32 message id for common-control notifications, the second message that WndProc sends
        /// to DefWndProc rather than base.WndProc.
        /// </summary>
        private const int WM_NOTIFY = 0x004E;
        
        /// <summary>
        /// Connection-point cookie for the single IWorkflowViewEvents subscription. Zero means not
        /// connected, and Advise, Unadvise and AdvisePending all test for zero. All five events
        /// share this one cookie, so the control is connected at most once however many handlers
        /// are attached.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int iCookieIWorkflowViewEvents;
        
        /// <summary>
        /// Number of event subscriptions across all five events together. It also counts
        /// subscriptions made while no control instance existed, which AdvisePending later turns
        /// into a real connection. Unadvise disconnects only when this count is exactly 1, so it
        /// must stay in step with the add and remove accessors.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int iCookieIWorkflowViewEventsRefCount;
        
        /// <summary>
        /// Sink object that Advise registers with the control's connection point. It is created
        /// once in the constructor and holds a back-reference to this wrapper so that its Fire
        /// methods can read the handler fields below.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal IWorkflowViewEventsClass pIWorkflowViewEventsClass;
        
        /// <summary>
        /// Multicast delegate built by the OnWorkflowChanged accessors. The sink reads it at the
        /// moment an event fires, so handlers added after the connection was made are still called.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowChangedHandler pWorkflowChangedHandler;
        
        /// <summary>
        /// Handlers for OnStationClicked. The sink reads this field when it fires and may change
        /// the ref flag seen by the control.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal StationClickedHandler pStationClickedHandler;
        
        /// <summary>
        /// Handlers for OnObjectClicked, combined and removed by the event accessors and read by
        /// FireObjectClicked.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ObjectClickedHandler pObjectClickedHandler;
        
        /// <summary>
        /// Handlers for OnKeyPressed, combined and removed by the event accessors and read by
        /// FireKeyPressed.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal KeyPressedHandler pKeyPressedHandler;
        
        /// <summary>
        /// Handlers for OnViewerModeChanged, combined and removed by the event accessors and read
        /// by FireViewerModeChanged.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ViewerModeChangedHandler pViewerModeChangedHandler;
        
        /// <summary>
        /// Passes the control's class id to the AxHost constructor, which uses it when it later
        /// creates the COM instance. No COM object exists when this constructor returns, so
        /// GetOcx-based members throw until the control is created.
        /// </summary>
        public WorkflowView() : 
                base("05E97C5B-2412-4735-A007-6C51ED5C7C06")
        {
            // ENSURES: We will call Dispose if we throw.
            bool bSuccess = false;
            try
            {
                // These assignments restate the CLR defaults. A zero cookie and zero count put the
                // event bookkeeping in its not-connected state.
                this.iCookieIWorkflowViewEvents = 0;
                this.iCookieIWorkflowViewEventsRefCount = 0;
                // No handlers are attached yet; the event add accessors later combine into these
                // fields, starting from null.
                this.pWorkflowChangedHandler = null;
                this.pStationClickedHandler = null;
                this.pObjectClickedHandler = null;
                this.pKeyPressedHandler = null;
                this.pViewerModeChangedHandler = null;
                // The one sink instance is shared by all five events, and it is the object later
                // passed to the connection point in Advise and AdvisePending.
                this.pIWorkflowViewEventsClass = new IWorkflowViewEventsClass(this);
                // Set only after every field is initialised, so the finally block can tell a
                // completed construction from one that threw part-way.
                bSuccess = true;
            }
            finally
            {
                // Reached with bSuccess still false only when a line above threw, in which case
                // the partly built AxHost is disposed before the exception continues outward.
                if (!bSuccess)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Hands a document object to the control after passing it through
        /// IWorkflowViewConvertInParameter.ObjectToObject. No reference to the document is kept in
        /// this wrapper, so pairing it with Detach is left to the caller.
        /// </summary>
        public void Attach(object Document)
        {
            // GetOcx yields the running COM instance. If there is none, the cast gives null and
            // the check below turns that into an InvalidActiveXStateException that names this
            // member and marks it as a method call. Every other wrapper in this class uses the
            // same fetch, check and forward pattern.
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Attach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Attach(IWorkflowViewConvertInParameter.ObjectToObject(Document));
        }
        
        /// <summary>
        /// Forwards Detach to the control. The wrapper keeps no record of whether Attach was
        /// called, so any check of that is up to the control.
        /// </summary>
        public void Detach()
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Detach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Detach();
        }
        
        /// <summary>
        /// Asks the control to refresh itself. Nothing is cached on the managed side that would
        /// need refreshing too.
        /// </summary>
        public void UpdateCtrl()
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpdateCtrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.UpdateCtrl();
        }
        
        /// <summary>
        /// Forwards the reset to the control. Because the color properties below read from the
        /// control on every get, they report the new values straight away.
        /// </summary>
        public void SetDefaultColors()
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultColors", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetDefaultColors();
        }
        
        /// <summary>
        /// Asks the control to scroll station StationIndex into view. Both arguments go through
        /// unchanged; any check on the index range is left to the control.
        /// </summary>
        public void EnsureStationVisible(int StationIndex, [MarshalAs(UnmanagedType.U1)] bool Partial)
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnsureStationVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.EnsureStationVisible(StationIndex, Partial);
        }
        
        /// <summary>
        /// Runs a hit test at the point (x, y) and fills the three ref arguments. They are passed
        /// to the interface as out, so whatever values the caller put in are never read and are
        /// overwritten by the control.
        /// </summary>
        public void HitTest(int x, int y, ref WFVHHITTESTRESULT HitRes, ref uint ItemID, ref uint SubItemID)
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HitTest", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.HitTest(x, y, out HitRes, out ItemID, out SubItemID);
        }
        
        /// <summary>
        /// Returns the control's text for node lID of the kind InfoType selects. The string is
        /// passed back as received, with no handling of null or empty here.
        /// </summary>
        public string QueryNodeInfo(int lID, WFVINFOTYPE InfoType)
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("QueryNodeInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.QueryNodeInfo(lID, InfoType);
        }
        
        /// <summary>
        /// Asks the control to show the tooltip for item lID. As with the other ID-based calls, the
        /// ID is forwarded untouched.
        /// </summary>
        public void PopupToolTip(int lID)
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PopupToolTip", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.PopupToolTip(lID);
        }
        
        /// <summary>
        /// Forwards a toggle of node lID, presumably switching it between expanded and collapsed;
        /// no node state is tracked here.
        /// </summary>
        public void ToggleNode(int lID)
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToggleNode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ToggleNode(lID);
        }
        
        /// <summary>
        /// Collapses every node in one call to the control, instead of looping over IDs on the
        /// managed side.
        /// </summary>
        public void CollapseAllNodes()
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CollapseAllNodes", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.CollapseAllNodes();
        }
        
        /// <summary>
        /// Expands every node; this is the counterpart of CollapseAllNodes and likewise handled
        /// entirely by the control.
        /// </summary>
        public void ExpandAllNodes()
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExpandAllNodes", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExpandAllNodes();
        }
        
        /// <summary>
        /// Forwards Clear to the control. The event subscription and the handler fields are left as
        /// they are.
        /// </summary>
        public void Clear()
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Clear", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Clear();
        }
        
        /// <summary>
        /// Asks the control to reload its content; the wrapper's state does not change.
        /// </summary>
        public void Reload()
        {
            IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Reload", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Reload();
        }
        
        /// <summary>
        /// Get and set forward the enum value directly; no conversion is needed because
        /// WFVVIEWERMODE is the interface's own type.
        /// </summary>
        [DispId(50)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public WFVVIEWERMODE ViewerMode
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    // A property access reports PropertyGet as the invoke kind, so the exception
                    // says which accessor ran before the control existed.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewerMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ViewerMode;
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewerMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The new mode goes straight to the control. Any OnViewerModeChanged notification
                // would come back through the connection point, not from this setter.
                ocx.ViewerMode = value;
            }
        }
        
        /// <summary>
        /// Hidden from designer serialisation and not bindable. The value lives only in the running
        /// control and is read fresh on every get.
        /// </summary>
        [DispId(51)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool ProcessObjectEvents
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProcessObjectEvents", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ProcessObjectEvents;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProcessObjectEvents", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ProcessObjectEvents = value;
            }
        }
        
        /// <summary>
        /// A plain boolean forward. Like the other properties here, it throws if touched before the
        /// control instance exists, which includes designer code that runs too early.
        /// </summary>
        [DispId(-519)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool BorderVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderVisible = value;
            }
        }
        
        /// <summary>
        /// This TabStop forwards to the control's own property instead of using the Control.TabStop
        /// logic in Windows Forms.
        /// </summary>
        [DispId(-516)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool TabStop
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TabStop;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TabStop = value;
            }
        }
        
        /// <summary>
        /// The control stores colors as OLE color values. The getter converts them with
        /// AxHost.GetColorFromOleColor and the setter converts back with GetOleColorFromColor, so a
        /// Color round-trips through the OLE form on every access. The other color properties
        /// follow the same two-way conversion.
        /// </summary>
        [DispId(-501)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color ViewBKClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewBKClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The conversion already returns a Color, so the cast only restates the type.
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.ViewBKClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewBKClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ViewBKClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Grid line color, converted between Color and OLE color the same way as ViewBKClr.
        /// </summary>
        [DispId(60)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color GridLineClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GridLineClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.GridLineClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GridLineClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.GridLineClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Tooltip text color, with the same OLE color conversion; it sits alongside TooltipBKClr.
        /// </summary>
        [DispId(61)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color TooltipTextClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TooltipTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.TooltipTextClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TooltipTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TooltipTextClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Tooltip background color, converted between Color and OLE color like the other color
        /// properties.
        /// </summary>
        [DispId(62)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color TooltipBKClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TooltipBKClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.TooltipBKClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TooltipBKClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TooltipBKClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Color for the pipe drawn for stations, passed through the same Color and OLE color
        /// conversion.
        /// </summary>
        [DispId(63)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color StationPipeClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationPipeClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.StationPipeClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationPipeClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.StationPipeClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Station text color. The setter converts value to an OLE color before it is assigned to
        /// the control.
        /// </summary>
        [DispId(64)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color StationTextClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.StationTextClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.StationTextClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Color of the station progress indicator, converted both ways like every color property
        /// here.
        /// </summary>
        [DispId(65)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color StationProgressClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationProgressClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.StationProgressClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationProgressClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.StationProgressClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Color of the text shown with station progress, paired with StationProgressClr.
        /// </summary>
        [DispId(66)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color StationProgressTextClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationProgressTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.StationProgressTextClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationProgressTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.StationProgressTextClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Color of the object progress indicator, converted between Color and OLE color.
        /// </summary>
        [DispId(67)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color ObjectProgressClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ObjectProgressClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.ObjectProgressClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ObjectProgressClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ObjectProgressClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Color of the object progress text, paired with ObjectProgressClr.
        /// </summary>
        [DispId(68)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color ObjectProgressTextClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ObjectProgressTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.ObjectProgressTextClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ObjectProgressTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ObjectProgressTextClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Text color for objects, with the same get and set conversion as the other colors.
        /// </summary>
        [DispId(-513)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color ObjectTextClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ObjectTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.ObjectTextClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ObjectTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ObjectTextClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Text color for selected objects, set apart from ObjectTextClr and converted the same
        /// way.
        /// </summary>
        [DispId(69)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color SelectedObjectTextClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectedObjectTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.SelectedObjectTextClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectedObjectTextClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SelectedObjectTextClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Arrow color, the last of the color properties, converted like the others.
        /// </summary>
        [DispId(70)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Color ArrowClr
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ArrowClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((Color)(System.Windows.Forms.AxHost.GetColorFromOleColor(ocx.ArrowClr)));
            }
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ArrowClr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ArrowClr = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Read-only: there is no setter, and Browsable(false) keeps it out of the property grid.
        /// The value is computed by the control and read fresh on each access.
        /// </summary>
        [DispId(80)]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public int StationWidth
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.StationWidth;
            }
        }
        
        /// <summary>
        /// Read-only station height from the control, hidden from the property grid like
        /// StationWidth.
        /// </summary>
        [DispId(81)]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public int StationHeight
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.StationHeight;
            }
        }
        
        /// <summary>
        /// Read-only overall workflow width as reported by the control; nothing is cached here.
        /// </summary>
        [DispId(82)]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public int WorkflowWidth
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WorkflowWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.WorkflowWidth;
            }
        }
        
        /// <summary>
        /// Read-only overall workflow height from the control, the counterpart of WorkflowWidth.
        /// </summary>
        [DispId(83)]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public int WorkflowHeight
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WorkflowHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.WorkflowHeight;
            }
        }
        
        /// <summary>
        /// Number of stations currently in the control, read on every get, so it follows changes
        /// such as Clear or Reload.
        /// </summary>
        [DispId(84)]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public int StationCount
        {
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StationCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.StationCount;
            }
        }
        
        /// <summary>
        /// Boolean switch forwarded to the control in both directions; it is bindable, but its
        /// value is not serialised by the designer.
        /// </summary>
        [DispId(85)]
        [BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool ElasticStations
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ElasticStations", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ElasticStations;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IWorkflowView ocx = ((IWorkflowView)(this.GetOcx()));
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ElasticStations", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ElasticStations = value;
            }
        }
        
        /// <summary>
        /// All five events follow one pattern: store or remove the handler, then update the single
        /// shared subscription. For example, adding OnStationClicked and then OnKeyPressed once the
        /// control exists connects on the first add (count 1) and only bumps the count on the
        /// second (count 2). Removing both drops the count to 1 and then disconnects at the final
        /// remove, leaving count 0 and cookie 0.
        /// </summary>
        public event WorkflowChangedHandler OnWorkflowChanged
        {
            add
            {
                // The handler is stored before Advise runs, so an event that fires as soon as the
                // connection is made already finds it. Combining a null value leaves the delegate
                // as it was, but Advise below still raises the shared count.
                this.pWorkflowChangedHandler = ((WorkflowChangedHandler)(System.Delegate.Combine(this.pWorkflowChangedHandler, value)));
                this.Advise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount, this.pIWorkflowViewEventsClass);
            }
            remove
            {
                // Removing a handler that was never added leaves the delegate unchanged, yet
                // Unadvise below still lowers the shared count.
                this.pWorkflowChangedHandler = ((WorkflowChangedHandler)(System.Delegate.Remove(this.pWorkflowChangedHandler, value)));
                this.Unadvise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount);
            }
        }
        
        public event StationClickedHandler OnStationClicked
        {
            add
            {
                // Same bookkeeping as OnWorkflowChanged. The sink reads this field when the
                // control reports a station click.
                this.pStationClickedHandler = ((StationClickedHandler)(System.Delegate.Combine(this.pStationClickedHandler, value)));
                this.Advise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount, this.pIWorkflowViewEventsClass);
            }
            remove
            {
                // The shared count drops on every remove call, whichever of the five events it
                // belongs to.
                this.pStationClickedHandler = ((StationClickedHandler)(System.Delegate.Remove(this.pStationClickedHandler, value)));
                this.Unadvise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount);
            }
        }
        
        public event ObjectClickedHandler OnObjectClicked
        {
            add
            {
                // Stored first, then counted toward the shared IWorkflowViewEvents subscription.
                this.pObjectClickedHandler = ((ObjectClickedHandler)(System.Delegate.Combine(this.pObjectClickedHandler, value)));
                this.Advise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount, this.pIWorkflowViewEventsClass);
            }
            remove
            {
                // Removed first; the connection itself is dropped only when this is the last
                // counted subscription.
                this.pObjectClickedHandler = ((ObjectClickedHandler)(System.Delegate.Remove(this.pObjectClickedHandler, value)));
                this.Unadvise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount);
            }
        }
        
        public event KeyPressedHandler OnKeyPressed
        {
            add
            {
                // Key events join the same single connection; no second connection point is opened
                // for them.
                this.pKeyPressedHandler = ((KeyPressedHandler)(System.Delegate.Combine(this.pKeyPressedHandler, value)));
                this.Advise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount, this.pIWorkflowViewEventsClass);
            }
            remove
            {
                // Counterpart to the add above; the shared count goes down by one.
                this.pKeyPressedHandler = ((KeyPressedHandler)(System.Delegate.Remove(this.pKeyPressedHandler, value)));
                this.Unadvise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount);
            }
        }
        
        public event ViewerModeChangedHandler OnViewerModeChanged
        {
            add
            {
                // Viewer-mode notifications also travel over the one shared subscription.
                this.pViewerModeChangedHandler = ((ViewerModeChangedHandler)(System.Delegate.Combine(this.pViewerModeChangedHandler, value)));
                this.Advise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount, this.pIWorkflowViewEventsClass);
            }
            remove
            {
                // Removes the handler and lowers the shared count; when it reaches the last
                // subscription, the connection is released.
                this.pViewerModeChangedHandler = ((ViewerModeChangedHandler)(System.Delegate.Remove(this.pViewerModeChangedHandler, value)));
                this.Unadvise(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount);
            }
        }
        
        /// <summary>
        /// ICmnVisual entry point; it casts the control to ICmnVisual rather than IWorkflowView and
        /// sends the argument through ICmnVisualConvertInParameter.ObjectToObject. It is virtual,
        /// so a subclass can intercept it.
        /// </summary>
        public virtual void Int_Attach(object IproObject)
        {
            ICmnVisual ocx = ((ICmnVisual)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Int_Attach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }
        
        /// <summary>
        /// Counterpart to Int_Attach; it goes through the same ICmnVisual cast and null check.
        /// </summary>
        public virtual void Int_Detach()
        {
            ICmnVisual ocx = ((ICmnVisual)(this.GetOcx()));
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Int_Detach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Int_Detach();
        }

        // ***********************************************************************************************
        // Methods that forward the event advise -> These methods are required to transparentlly handle all
        // the event Combine ().
        // ***********************************************************************************************
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void Advise(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // The lock is taken on this instance, so concurrent Advise and Unadvise calls from
            // different event accessors cannot interleave their cookie and count updates.
            System.Threading.Monitor.Enter(this);
            try
            {
                // A nonzero cookie means the connection already exists, and only the count needs
                // to grow.
                if ((iCookie == 0))
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPoint = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.GetOcx()));
                    // No control instance exists yet. The subscription is still counted so that
                    // AdvisePending can make the real connection once CreateSink runs.
                    if ((pCPointContainer == null))
                    {
                        iRefCount = (iRefCount + 1);
                        return;
                    }
                    // FindConnectionPoint takes the interface id by ref, and a property cannot be
                    // passed by ref, so the GUID is copied into a local first.
                    System.Guid tmpGuid = type.GUID;
                    pCPointContainer.FindConnectionPoint(ref tmpGuid, out pCPoint);
                    // Registers the sink with the control and receives the cookie that identifies
                    // this connection.
                    pCPoint.Advise(pEvents, out iCookie);
                    // Releases the runtime wrapper for the connection point. The connection stays
                    // alive under the cookie, and Unadvise looks the point up again when it needs
                    // it.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pCPoint);
                    // The count grows only if a nonzero cookie came back, so a failed connection
                    // is not counted as a subscription.
                    if ((iCookie != 0))
                    {
                        iRefCount = (iRefCount + 1);
                    }
                }
                else
                {
                    iRefCount = (iRefCount + 1);
                }
            }
            finally
            {
                // Released in finally so that an exception from FindConnectionPoint or Advise does
                // not leave the instance locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void Unadvise(System.Type type, ref int iCookie, ref int iRefCount)
        {
            // Uses the same lock as Advise, so the check on the count and the disconnect happen as
            // one step.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Disconnects only when connected and this is the last counted subscription; with
                // a count of 2 or more, only the count goes down.
                if (((iCookie != 0) 
                            && (iRefCount == 1)))
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPoint = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.GetOcx()));
                    System.Guid tmpGuid = type.GUID;
                    pCPointContainer.FindConnectionPoint(ref tmpGuid, out pCPoint);
                    pCPoint.Unadvise(iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pCPoint);
                    // Resetting the cookie to zero lets a later Advise start a fresh connection.
                    iCookie = 0;
                }
                // Runs on every call, whether or not a disconnect happened, and even when the
                // cookie is zero because the subscription was still pending.
                iRefCount = (iRefCount - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// AxHost calls CreateSink once the COM instance is available. After the base sink is set
        /// up, this connects any event subscriptions that were only counted while GetOcx had no
        /// instance.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            base.CreateSink();
            this.AdvisePending(typeof(IWorkflowViewEvents), ref this.iCookieIWorkflowViewEvents, ref this.iCookieIWorkflowViewEventsRefCount, this.pIWorkflowViewEventsClass);
        }

        /// <summary>
        /// Replays pending subscriptions. It lowers the count by one and then calls Advise, which
        /// raises it again once it connects or finds no instance, so the net count stays the same.
        /// For example, three handlers added before creation leave count 3 and cookie 0; this makes
        /// the count 2, Advise connects, and the count returns to 3 with one real connection. If
        /// the returned cookie is zero, the count stays at 2.
        /// </summary>
        private void AdvisePending(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Runs only when nothing is connected yet and at least one subscription is waiting;
            // otherwise there is nothing to replay.
            if (((iCookie == 0) && (iRefCount > 0)))
            {
                iRefCount = (iRefCount - 1);
                this.Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }

        /// <summary>
        /// Wraps the base COM instance creation in the lifetime of a CActivationContext. The
        /// context is created before the call and disposed exactly once afterwards, whether
        /// creation succeeds or throws.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(Guid clsid)
        {
            CActivationContext context;
            System.IDisposable disposable = null;
            object antiDeadlock;
            // Created outside the try, so if its constructor throws there is nothing to dispose
            // and the exception simply propagates.
            CActivationContext temp_CActivationContext = new CActivationContext();
            bool success = false;

            try
            {
                context = temp_CActivationContext;
                disposable = context;
                // The created COM object is kept in antiDeadlock and returned only after the
                // context has been disposed.
                antiDeadlock = base.CreateInstanceCore(clsid);
                success = true;
            }
            finally
            {
                // Only on failure: the context is disposed here and the exception continues. The
                // success path skips this block and disposes below, so Dispose never runs twice.
                if (!success)
                {
                    disposable.Dispose();
                }
            }

            // Success path: the context is disposed once creation has finished, before the
            // instance goes back to AxHost.
            disposable.Dispose();
            return antiDeadlock;
        }

        /// <summary>
        /// Sends owner-draw measurement and notification messages to DefWndProc instead of the
        /// AxHost message handling. All other messages follow the normal AxHost path.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // Both message ids share this branch, which skips base.WndProc for them.
                case WM_MEASUREITEM:
                case WM_NOTIFY:
                    this.DefWndProc(ref m);
                    break;
                // Every other message keeps the standard AxHost handling.
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        
        // **************************************************************
        // The cEventClass class is responsible for firing the C# events
        // **************************************************************
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal class IWorkflowViewEventsClass : CEventClass, IWorkflowViewEvents
        {
            /// <summary>
            /// Back-reference to the owning wrapper. This class is the object registered with the
            /// connection point in Advise, and its Fire methods read the wrapper's handler fields
            /// through this reference each time an event arrives, with no lock of their own.
            /// </summary>
            public ToolBoxes.WorkflowView pParent;
            
            /// <summary>
            /// Takes the wrapper being constructed; the WorkflowView constructor passes itself
            /// here.
            /// </summary>
            public IWorkflowViewEventsClass(ToolBoxes.WorkflowView pparent)
            {
                this.pParent = pparent;
            }
            
            /// <summary>
            /// Called on the registered sink to raise OnWorkflowChanged. It takes no arguments and
            /// returns nothing to the control.
            /// </summary>
            public virtual void FireWorkflowChanged()
            {
                // With no subscribers there is nothing to call, so the callback returns at once.
                if ((this.pParent.pWorkflowChangedHandler != null))
                {
                    int iInv;
                    System.Delegate pInv;
                    // The invocation list is a snapshot, so handlers added or removed while the
                    // loop runs do not change which handlers this call invokes.
                    System.Delegate[] m_InvList = this.pParent.pWorkflowChangedHandler.GetInvocationList();
                    
                    // Handlers run in the order they were added, each in its own try block, so an
                    // exception in one does not stop the rest.
                    for (iInv = 0; (iInv < m_InvList.Length); iInv = (iInv + 1))
                    {
                        pInv = m_InvList[iInv];
                        if ((pInv != null))
                        {
                            try
                            {
                                ((WorkflowChangedHandler)(pInv))();
                            }
                            catch
                            {
                                // no exception should be passed to the caller.
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Raises OnStationClicked with the click position, event kind and station id. The ref
            /// flag is threaded through every handler in order: each one sees the value left by the
            /// one before, and the final value goes back to the control through this method's ref
            /// parameter. For example, if the first handler sets it to false and the second leaves
            /// it alone, the control receives false.
            /// </summary>
            public virtual void FireStationClicked(int lPosX, int lPosY, int lClickEvent, int lStationID, ref bool bEnableDefaultProcessing)
            {
                if ((this.pParent.pStationClickedHandler != null))
                {
                    int iInv;
                    System.Delegate pInv;
                    // Snapshot of the handlers at call time; a change during iteration affects
                    // only later events.
                    System.Delegate[] m_InvList = this.pParent.pStationClickedHandler.GetInvocationList();
                    
                    for (iInv = 0; (iInv < m_InvList.Length); iInv = (iInv + 1))
                    {
                        pInv = m_InvList[iInv];
                        if ((pInv != null))
                        {
                            // A handler that assigns the flag and then throws keeps its
                            // assignment, because the flag is passed by reference; only the
                            // exception is discarded.
                            try
                            {
                                ((StationClickedHandler)(pInv))(lPosX, lPosY, lClickEvent, lStationID, ref bEnableDefaultProcessing);
                            }
                            catch
                            {
                                // no exception should be passed to the caller.
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Raises OnObjectClicked, mirroring FireStationClicked with an object id instead of a
            /// station id. The ref flag carries each handler's change on to the next, and the last
            /// value goes back to the control.
            /// </summary>
            public virtual void FireObjectClicked(int lPosX, int lPosY, int lClickEvent, int lObjectID, ref bool bEnableDefaultProcessing)
            {
                if ((this.pParent.pObjectClickedHandler != null))
                {
                    int iInv;
                    System.Delegate pInv;
                    // Snapshot of the handler list taken before any handler runs.
                    System.Delegate[] m_InvList = this.pParent.pObjectClickedHandler.GetInvocationList();
                    
                    for (iInv = 0; (iInv < m_InvList.Length); iInv = (iInv + 1))
                    {
                        pInv = m_InvList[iInv];
                        if ((pInv != null))
                        {
                            // Each handler is isolated, so one that throws cannot keep later
                            // handlers from seeing the click.
                            try
                            {
                                ((ObjectClickedHandler)(pInv))(lPosX, lPosY, lClickEvent, lObjectID, ref bEnableDefaultProcessing);
                            }
                            catch
                            {
                                // no exception should be passed to the caller.
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Raises OnKeyPressed with the virtual-key code, key event kind and item id. The
            /// shared ref flag lets any handler change the value the control receives back.
            /// </summary>
            public virtual void FireKeyPressed(int lVKeyCode, int lKeyEvent, int lItemID, ref bool bEnableDefaultProcessing)
            {
                if ((this.pParent.pKeyPressedHandler != null))
                {
                    int iInv;
                    System.Delegate pInv;
                    // The list is taken once, so the number of calls equals the number of handlers
                    // attached when the key event arrived.
                    System.Delegate[] m_InvList = this.pParent.pKeyPressedHandler.GetInvocationList();
                    
                    for (iInv = 0; (iInv < m_InvList.Length); iInv = (iInv + 1))
                    {
                        pInv = m_InvList[iInv];
                        if ((pInv != null))
                        {
                            // Exceptions are discarded per handler; the flag keeps any value a
                            // handler assigned before it threw.
                            try
                            {
                                ((KeyPressedHandler)(pInv))(lVKeyCode, lKeyEvent, lItemID, ref bEnableDefaultProcessing);
                            }
                            catch
                            {
                                // no exception should be passed to the caller.
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Raises OnViewerModeChanged with the new mode. There is no ref flag here, so handlers
            /// cannot send anything back to the control.
            /// </summary>
            public virtual void FireViewerModeChanged(WFVVIEWERMODE eNewViewerMode)
            {
                if ((this.pParent.pViewerModeChangedHandler != null))
                {
                    int iInv;
                    System.Delegate pInv;
                    // Snapshot of subscribers at the moment the mode change arrives.
                    System.Delegate[] m_InvList = this.pParent.pViewerModeChangedHandler.GetInvocationList();
                    
                    for (iInv = 0; (iInv < m_InvList.Length); iInv = (iInv + 1))
                    {
                        pInv = m_InvList[iInv];
                        if ((pInv != null))
                        {
                            // Each handler is called in its own try block so that a failing
                            // handler cannot affect the others.
                            try
                            {
                                ((ViewerModeChangedHandler)(pInv))(eNewViewerMode);
                            }
                            catch
                            {
                                // no exception should be passed to the caller.
                            }
                        }
                    }
                }
            }
        }
        
// ************************************************************************
// Delegate declarations to establish the signatures of the events.
// ************************************************************************
        
        public delegate void WorkflowChangedHandler();

        /// <summary>
        /// Signature for key notifications. Handlers share one ref flag that returns to the control
        /// after all of them have run.
        /// </summary>
        public delegate void KeyPressedHandler(int lVKeyCode, int lKeyEvent, int lItemID, ref bool bEnableDefaultProcessing);
        
        /// <summary>
        /// Signature for object clicks; it has the same shape as StationClickedHandler, with the
        /// last int naming an object.
        /// </summary>
        public delegate void ObjectClickedHandler(int lPosX, int lPosY, int lClickEvent, int lObjectID, ref bool bEnableDefaultProcessing);
        
        /// <summary>
        /// Signature for station clicks: position, event kind and station id, plus the ref flag
        /// passed along from handler to handler.
        /// </summary>
        public delegate void StationClickedHandler(int lPosX, int lPosY, int lClickEvent, int lStationID, ref bool bEnableDefaultProcessing);
        
        /// <summary>
        /// Signature for viewer-mode changes, carrying only the new WFVVIEWERMODE value.
        /// </summary>
        public delegate void ViewerModeChangedHandler(WFVVIEWERMODE eNewViewerMode);
    }
}
