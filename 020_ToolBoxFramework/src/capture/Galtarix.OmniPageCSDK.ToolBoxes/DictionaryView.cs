/*
 * Wraps a COM ActiveX dictionary view control as a Windows Forms control. Each property and method
 * gets the live control object through AxHost.GetOcx, casts it to the matching COM interface and
 * forwards the call, throwing InvalidActiveXStateException when no object is available. Events
 * flow the other way: two nested sink classes receive the control's callbacks through COM
 * connection points and invoke the delegates stored in this class's handler fields. Subscribing to
 * any event calls Advise, which connects a sink once per event interface and counts subscriptions,
 * and Unadvise disconnects it when the last one is removed. Subscriptions made before the control
 * object exists are only counted, and CreateSink connects them later through AdvisePending.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using Galtarix.OmniPageCSDK;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Marked visible at design time and offered in the toolbox. Besides wrapping the control, it
    /// implements the common visual and UI-helper interfaces by forwarding to the same COM object.
    /// </summary>
    [DesignTimeVisible(true), ToolboxItem(true)]
    public class DictionaryView : AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {
        /// <summary>
        /// Connection-point cookie for the IDictionaryViewEvents sink; 0 means the sink is not
        /// connected. The three dictionary events share this cookie.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIDictionaryViewEvents;
        /// <summary>
        /// Number of subscriptions to the three dictionary events. While the cookie is 0, a
        /// positive count records subscriptions still waiting for a connection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIDictionaryViewEventsRefCount;
        /// <summary>
        /// Sink object passed to the connection point, created once in the constructor and reused
        /// for every Advise.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal IDictionaryViewEventsClass pIDictionaryViewEventsClass;
        /// <summary>
        /// Connection-point cookie for the ICmnVisualUIHelperCallback sink, shared by the five
        /// UI-helper events; 0 means not connected.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;
        /// <summary>
        /// Subscription count for the five UI-helper events. It follows the same pending and
        /// connected rules as the dictionary event count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;
        /// <summary>
        /// Multicast delegate fields that back the public events. The sink classes read them
        /// directly when the control fires a callback.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal AddDictionaryHandler pAddDictionaryHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal DictionaryChangedHandler pDictionaryChangedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal DictionaryChangingHandler pDictionaryChangingHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;
        /// <summary>
        /// Passes the control's class ID string to AxHost, which uses it to create the COM object.
        /// </summary>
        public DictionaryView() : base("94C8ED19-7F12-4B72-B531-0231B9AE58D1")
        {
            // Set to true only after every field is initialised. If any step throws, the finally
            // block disposes the half-built control before the exception propagates.
            bool f = false;
            try
            {
                iCookieIDictionaryViewEvents = 0;
                iCookieIDictionaryViewEventsRefCount = 0;
                this.pAddDictionaryHandler = null;
                this.pDictionaryChangedHandler = null;
                this.pDictionaryChangingHandler = null;
                // Both sink objects are created here, before any subscription can happen, so
                // Advise and CreateSink always have a non-null sink to pass.
                this.pIDictionaryViewEventsClass = new IDictionaryViewEventsClass(this);
                this.iCookieICmnVisualUIHelperCallback = 0;
                this.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                this.pSetMessageStringHandler = null;
                this.pSetHelpHandler = null;
                this.pSetToolTipHandler = null;
                this.pEnterModalHandler = null;
                this.pLeaveModalHandler = null;
                this.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
                f = true;
            }
            finally
            {
                if (!f)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Bound to a fixed dispatch ID and hidden from designer serialization, so the value is
        /// read from and written to the live control rather than stored in form code.
        /// </summary>
        [Bindable(BindableSupport.Yes), DispId(-519), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BorderVisible
        {
            // The bool crosses the interop boundary as a single byte, for both the getter's return
            // value and the setter's argument.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // GetOcx returns null when no COM object is available, so the getter and setter
                // both check for null before touching the interface.
                IDictionaryView ocx = (IDictionaryView) base.GetOcx();
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDictionaryView ocx = (IDictionaryView) base.GetOcx();
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderVisible = value;
            }
        }

        /// <summary>
        /// Forwards the argument to the control after passing it through the interface's input
        /// conversion helper.
        /// </summary>
        public void Attach(object VerticalDictionaries)
        {
            IDictionaryView ocx = (IDictionaryView) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Attach(IDictionaryViewConvertInParameter.ObjectToObject(VerticalDictionaries));
        }

        public void Detach()
        {
            IDictionaryView ocx = (IDictionaryView) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Detach();
        }

        /// <summary>
        /// UI-helper variant keyed by a numeric command ID. The out values arrive as Enabled then
        /// Checked, which is the reverse of the enum overload below.
        /// </summary>
        public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GetCommandState(CommandID, ref Enabled, ref Checked);
        }

        /// <summary>
        /// Control-specific variant keyed by the command enum. The interface returns Checked then
        /// Enabled as out values, so whatever the caller passes in is overwritten.
        /// </summary>
        public void GetCommandState(DICTIONARYVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            IDictionaryView ocx = (IDictionaryView) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GetCommandState(Command, out Checked, out Enabled);
        }

        /// <summary>
        /// Numeric command path through the UI-helper interface. The enum overload below goes
        /// through the control's own interface instead.
        /// </summary>
        public virtual void ExecuteCommand(int CommandID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExecuteCommand(CommandID);
        }

        public void ExecuteCommand(DICTIONARYVIEWCOMMAND Command)
        {
            IDictionaryView ocx = (IDictionaryView) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExecuteCommand(Command);
        }

        /// <summary>
        /// Common visual attach. The argument passes through the ICmnVisual input conversion helper
        /// before reaching the control.
        /// </summary>
        public virtual void Int_Attach(object IproObject)
        {
            ICmnVisual ocx = (ICmnVisual) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("Int_Attach", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }

        public virtual void Int_Detach()
        {
            ICmnVisual ocx = (ICmnVisual) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("Int_Detach", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Int_Detach();
        }

        /// <summary>
        /// Returns the raw menu handle produced by the control for the given command ID.
        /// </summary>
        public virtual IntPtr GetMenu(int CommandID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetMenu", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetMenu(CommandID);
        }

        public virtual string GetMenuString(int CommandID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetMenuString", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetMenuString(CommandID);
        }

        public virtual string GetMessageString(int CommandID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetMessageString", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetMessageString(CommandID);
        }

        /// <summary>
        /// Forwards a UI language identifier to the control unchanged.
        /// </summary>
        public virtual void SetUILang(int lID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("SetUILang", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetUILang(lID);
        }

        /// <summary>
        /// Associates a help ID with one command, whereas SetHelpID below sets a single help ID for
        /// the control.
        /// </summary>
        public virtual void SetCommandHelpID(int CommandID, int HelpID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("SetCommandHelpID", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetCommandHelpID(CommandID, HelpID);
        }

        public virtual void SetHelpID(int HelpID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper) base.GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("SetHelpID", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetHelpID(HelpID);
        }

        /// <summary>
        /// Each add joins the handler to the delegate chain and then bumps the shared
        /// dictionary-event subscription count, connecting the sink on the first subscription. Each
        /// remove does the reverse. For example, adding two handlers gives a count of 2. The first
        /// remove drops it to 1, and the second disconnects the sink and leaves the count at 0.
        /// </summary>
        public event AddDictionaryHandler OnAddDictionary
        {
            add
            {
                this.pAddDictionaryHandler = (AddDictionaryHandler) Delegate.Combine(this.pAddDictionaryHandler, value);
                this.Advise(typeof(IDictionaryViewEvents), ref this.iCookieIDictionaryViewEvents, ref this.iCookieIDictionaryViewEventsRefCount, this.pIDictionaryViewEventsClass);
            }
            remove
            {
                this.pAddDictionaryHandler = (AddDictionaryHandler) Delegate.Remove(this.pAddDictionaryHandler, value);
                this.Unadvise(typeof(IDictionaryViewEvents), ref this.iCookieIDictionaryViewEvents, ref this.iCookieIDictionaryViewEventsRefCount);
            }
        }

        /// <summary>
        /// Shares the dictionary-event cookie and count with the other two dictionary events, so
        /// subscriptions to any of the three keep a single sink connection alive.
        /// </summary>
        public event DictionaryChangedHandler OnDictionaryChanged
        {
            add
            {
                this.pDictionaryChangedHandler = (DictionaryChangedHandler) Delegate.Combine(this.pDictionaryChangedHandler, value);
                this.Advise(typeof(IDictionaryViewEvents), ref this.iCookieIDictionaryViewEvents, ref this.iCookieIDictionaryViewEventsRefCount, this.pIDictionaryViewEventsClass);
            }
            remove
            {
                this.pDictionaryChangedHandler = (DictionaryChangedHandler) Delegate.Remove(this.pDictionaryChangedHandler, value);
                this.Unadvise(typeof(IDictionaryViewEvents), ref this.iCookieIDictionaryViewEvents, ref this.iCookieIDictionaryViewEventsRefCount);
            }
        }

        /// <summary>
        /// Handlers receive a Cancel flag by reference through the sink, which lets a subscriber
        /// veto the change.
        /// </summary>
        public event DictionaryChangingHandler OnDictionaryChanging
        {
            add
            {
                this.pDictionaryChangingHandler = (DictionaryChangingHandler) Delegate.Combine(this.pDictionaryChangingHandler, value);
                this.Advise(typeof(IDictionaryViewEvents), ref this.iCookieIDictionaryViewEvents, ref this.iCookieIDictionaryViewEventsRefCount, this.pIDictionaryViewEventsClass);
            }
            remove
            {
                this.pDictionaryChangingHandler = (DictionaryChangingHandler) Delegate.Remove(this.pDictionaryChangingHandler, value);
                this.Unadvise(typeof(IDictionaryViewEvents), ref this.iCookieIDictionaryViewEvents, ref this.iCookieIDictionaryViewEventsRefCount);
            }
        }

        /// <summary>
        /// The five UI-helper events share their own cookie and count, separate from the dictionary
        /// events, and connect the callback sink on the first subscription.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
        {
            add
            {
                this.pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler) Delegate.Combine(this.pSetMessageStringHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler) Delegate.Remove(this.pSetMessageStringHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
        {
            add
            {
                this.pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler) Delegate.Combine(this.pSetHelpHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler) Delegate.Remove(this.pSetHelpHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
        {
            add
            {
                this.pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler) Delegate.Combine(this.pSetToolTipHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler) Delegate.Remove(this.pSetToolTipHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Handlers can set Cancel by reference when the control reports entering a modal state.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
        {
            add
            {
                this.pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler) Delegate.Combine(this.pEnterModalHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler) Delegate.Remove(this.pEnterModalHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
        {
            add
            {
                this.pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler) Delegate.Combine(this.pLeaveModalHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler) Delegate.Remove(this.pLeaveModalHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Holds a lock on this control so concurrent subscriptions cannot both see a zero cookie
        /// and connect twice. It connects the sink only when the cookie is 0, and in every
        /// successful path it increments the count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            Monitor.Enter(this);
            try
            {
                // A nonzero cookie means the sink is already connected, so the else branch only
                // counts the new subscription.
                if (iCookie == 0)
                {
                    IConnectionPoint ppCP = null;
                    IConnectionPointContainer ocx = (IConnectionPointContainer) this.GetOcx();
                    // With no COM object yet, the subscription is counted but not connected.
                    // CreateSink later finds a zero cookie with a positive count and connects it.
                    if (ocx == null)
                    {
                        iRefCount++;
                        return;
                    }
                    // Each event interface type carries its GUID, which identifies the connection
                    // point to look up.
                    Guid gUID = type.GUID;
                    ocx.FindConnectionPoint(ref gUID, out ppCP);
                    ppCP.Advise(pEvents, out iCookie);
                    // Releases the connection point as soon as Advise returns, because only the
                    // cookie is needed to disconnect later.
                    Marshal.ReleaseComObject(ppCP);
                    // If the connection point hands back a zero cookie, the subscription is not
                    // counted and the sink stays disconnected.
                    if (iCookie != 0)
                    {
                        iRefCount++;
                    }
                }
                else
                {
                    iRefCount++;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Disconnects only when a connection exists and this is its last subscription. Otherwise
        /// it just decrements the count. With a zero cookie and a pending count, the decrement
        /// cancels one pending subscription.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                if ((iCookie != 0) && (iRefCount == 1))
                {
                    IConnectionPoint ppCP = null;
                    IConnectionPointContainer ocx = (IConnectionPointContainer) this.GetOcx();
                    Guid gUID = type.GUID;
                    ocx.FindConnectionPoint(ref gUID, out ppCP);
                    ppCP.Unadvise(iCookie);
                    Marshal.ReleaseComObject(ppCP);
                    // Resetting the cookie marks the sink as disconnected, so the next Advise
                    // reconnects instead of just counting.
                    iCookie = 0;
                }
                iRefCount--;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs when AxHost sets up event sinking for the new COM object. Both event interfaces get
        /// their pending subscriptions connected here, after the base sink is created.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            base.CreateSink();
            this.AdvisePending(typeof(IDictionaryViewEvents), ref this.iCookieIDictionaryViewEvents, ref this.iCookieIDictionaryViewEventsRefCount, this.pIDictionaryViewEventsClass);
            this.AdvisePending(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
        }

        /// <summary>
        /// The count is decremented first because Advise increments it again on success. For
        /// example, a pending count of 3 becomes 2, and then Advise connects and brings it back to
        /// 3. Nothing happens if the sink is already connected or nothing is pending.
        /// </summary>
        private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            if ((iCookie == 0) && (iRefCount > 0))
            {
                iRefCount--;
                this.Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }

        /// <summary>
        /// Creates an activation context object before AxHost creates the COM instance. It is
        /// disposed in the finally block if creation throws, and after the block if creation
        /// succeeds, so it is disposed exactly once either way.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(Guid clsid)
        {
            CActivationContext context = default(CActivationContext);
            object obj2;
            CActivationContext context2 = new CActivationContext();
            bool flag = false;
            try
            {
                context = context2;
                obj2 = base.CreateInstanceCore(clsid);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    ((IDisposable) context).Dispose();
                }
            }
            ((IDisposable) context).Dispose();
            return obj2;
        }

        /// <summary>
        /// Messages 0x2c and 0x4e go straight to DefWndProc, bypassing AxHost's own processing. All
        /// other messages take the normal base path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void WndProc(ref Message m)
        {
            if ((m.Msg != 0x2c) && (m.Msg != 0x4e))
            {
                base.WndProc(ref m);
            }
            else
            {
                this.DefWndProc(ref m);
            }
        }

        /// <summary>
        /// Sink registered on the control's dictionary-event connection point. It holds a
        /// back-reference to the wrapper so each callback reads the wrapper's current handler field
        /// at fire time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDictionaryViewEventsClass : CEventClass, IDictionaryViewEvents
        {
            public DictionaryView pParent;

            public IDictionaryViewEventsClass(DictionaryView pparent)
            {
                this.pParent = pparent;
            }

            /// <summary>
            /// Calls each handler from a snapshot of the invocation list, so changes during the
            /// loop do not affect this call. Exceptions from a handler are swallowed, so one
            /// failing handler neither skips the rest nor reaches the COM caller.
            /// </summary>
            public virtual void FireAddDictionary(int Language, int ID, ref string Name, ref bool Cancel)
            {
                if (this.pParent.pAddDictionaryHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pAddDictionaryHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate delegate2 = invocationList[i];
                        if (delegate2 != null)
                        {
                            // Name and Cancel are passed by reference down the chain, so each
                            // handler sees the values left by the one before. If the first handler
                            // sets Cancel to true and the second leaves it alone, true is what the
                            // control receives.
                            try
                            {
                                ((AddDictionaryHandler) delegate2)(Language, ID, ref Name, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Notification only: the arguments are passed by value, so no handler can change what
            /// the control sees.
            /// </summary>
            public virtual void FireDictionaryChanged(int Language, int ID, string Name, [MarshalAs(UnmanagedType.U1)] bool Enabled)
            {
                if (this.pParent.pDictionaryChangedHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pDictionaryChangedHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate delegate2 = invocationList[i];
                        if (delegate2 != null)
                        {
                            try
                            {
                                ((DictionaryChangedHandler) delegate2)(Language, ID, Name, Enabled);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Same snapshot-and-swallow loop as the other callbacks. Cancel is by reference, so
            /// the last handler to write it decides the result returned to the control.
            /// </summary>
            public virtual void FireDictionaryChanging(int Language, int ID, string Name, [MarshalAs(UnmanagedType.U1)] bool Enabled, ref bool Cancel)
            {
                if (this.pParent.pDictionaryChangingHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pDictionaryChangingHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate delegate2 = invocationList[i];
                        if (delegate2 != null)
                        {
                            try
                            {
                                ((DictionaryChangingHandler) delegate2)(Language, ID, Name, Enabled, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sink for the UI-helper callback connection point, with one Fire method per event. Each
        /// method dispatches to the matching handler field on the wrapper.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            public DictionaryView pParent;

            public ICmnVisualUIHelperCallbackClass(DictionaryView pparent)
            {
                this.pParent = pparent;
            }

            /// <summary>
            /// Handlers are called in subscription order, and any exception a handler throws is
            /// discarded.
            /// </summary>
            public virtual void FireSetMessageString(string MessageString)
            {
                if (this.pParent.pSetMessageStringHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pSetMessageStringHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate delegate2 = invocationList[i];
                        if (delegate2 != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler) delegate2)(MessageString);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            public virtual void FireSetHelp(int ID)
            {
                if (this.pParent.pSetHelpHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pSetHelpHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate delegate2 = invocationList[i];
                        if (delegate2 != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler) delegate2)(ID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// ToolTip is passed by reference, so a handler can replace the text, and a later
            /// handler sees and may overwrite that replacement.
            /// </summary>
            public virtual void FireSetToolTip(int ID, ref string ToolTip)
            {
                if (this.pParent.pSetToolTipHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pSetToolTipHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate delegate2 = invocationList[i];
                        if (delegate2 != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler) delegate2)(ID, ref ToolTip);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Handlers share one Cancel flag by reference; the value left after the last handler
            /// is what the control receives.
            /// </summary>
            public virtual void FireEnterModal(ref bool Cancel)
            {
                if (this.pParent.pEnterModalHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pEnterModalHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate delegate2 = invocationList[i];
                        if (delegate2 != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler) delegate2)(ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Runs each handler with no arguments; exceptions are discarded, as in the other
            /// callbacks.
            /// </summary>
            public virtual void FireLeaveModal()
            {
                if (this.pParent.pLeaveModalHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pLeaveModalHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        Delegate delegate2 = invocationList[i];
                        if (delegate2 != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler) delegate2)();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Name and Cancel are by reference, so subscribers can alter the new dictionary's name or
        /// cancel the addition.
        /// </summary>
        public delegate void AddDictionaryHandler(int Language, int ID, ref string Name, ref bool Cancel);

        public delegate void DictionaryChangedHandler(int Language, int ID, string Name, [MarshalAs(UnmanagedType.U1)] bool Enabled);

        /// <summary>
        /// Enabled is marshaled as a single byte, and Cancel is by reference so a subscriber can
        /// block the change.
        /// </summary>
        public delegate void DictionaryChangingHandler(int Language, int ID, string Name, [MarshalAs(UnmanagedType.U1)] bool Enabled, ref bool Cancel);
    }
}
