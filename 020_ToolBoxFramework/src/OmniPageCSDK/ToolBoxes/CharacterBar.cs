/*
 * Hosts a native ActiveX character bar in a Windows Forms AxHost so managed code can call it and
 * receive its events. Every method and property gets the live control through GetOcx and casts it
 * to the matching COM interface. If no control exists yet, it throws InvalidActiveXStateException;
 * otherwise it forwards the call unchanged. Event handlers are kept in delegate fields, and a
 * nested sink object is connected to the control's connection point when the first handler of its
 * group arrives. A per-group reference count decides when a removal disconnects it, and
 * subscriptions made before the control exists are counted and connected later from CreateSink.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    /// <summary>
    /// Offered in the designer toolbox. Besides its own character bar members, it implements the
    /// shared visual and UI-helper interfaces by forwarding them to the hosted control, so callers
    /// written against either contract can use the same instance.
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class CharacterBar : System.Windows.Forms.AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {
        /// <summary>
        /// Connection cookie for the character bar event sink. Zero means not connected, and
        /// Advise, Unadvise and AdvisePending all branch on that to decide whether a real connect
        /// or disconnect call is needed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieICharacterBarEvents;
        /// <summary>
        /// Counts subscriptions across all seven character bar events together, including ones made
        /// before the control existed. Example: two handlers on OnCharacter plus one on OnAddRange
        /// give 3, and the connection is dropped only at a removal that finds the count at 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieICharacterBarEventsRefCount;
        /// <summary>
        /// Sink object handed to the connection point. It is built once in the constructor and
        /// reused on every reconnect, and it finds handlers through its reference back to this
        /// control.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ICharacterBarEventsClass pICharacterBarEventsClass;
        /// <summary>
        /// Cookie for the UI-helper callback group; it follows the same zero-means-disconnected
        /// rule but is independent of the character bar cookie.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;
        /// <summary>
        /// Subscription count shared by the five UI-helper callback events.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;
        /// <summary>
        /// Sink for the UI-helper callback group, created once in the constructor and passed to
        /// Advise on every connect.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;
        /// <summary>
        /// Multicast handler lists, one per event. Each event's add and remove accessors combine
        /// into or remove from one of these, and the sink's matching Fire method reads it when the
        /// control raises the event; null means the event has no handlers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal SetLineCountHandler pSetLineCountHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal CharacterHandler pCharacterHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal AddRangeHandler pAddRangeHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal RangeChangedHandler pRangeChangedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal RangeChangingHandler pRangeChangingHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal OfflineSupportedCharactersHandler pOfflineSupportedCharactersHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal OfflineEnabledCharactersHandler pOfflineEnabledCharactersHandler;
        /// <summary>
        /// Handler lists for the UI-helper callback group, typed by delegates declared on
        /// ICmnVisualUIHelperCallbackEvents rather than on this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;
        /// <summary>
        /// The string given to the base constructor is the class identifier AxHost uses to create
        /// the control. The body resets every cookie, count and handler list and builds both sink
        /// objects. If any step throws, flag stays false and the finally block disposes the base
        /// host, so the failed instance releases what the base constructor set up.
        /// </summary>
        public CharacterBar() : base("047291F3-5E64-4060-96F5-88045604A4C2")
        {
            bool flag = false;
            try
            {
                this.iCookieICharacterBarEvents = 0;
                this.iCookieICharacterBarEventsRefCount = 0;
                this.pSetLineCountHandler = null;
                this.pCharacterHandler = null;
                this.pAddRangeHandler = null;
                this.pRangeChangedHandler = null;
                this.pRangeChangingHandler = null;
                this.pOfflineSupportedCharactersHandler = null;
                this.pOfflineEnabledCharactersHandler = null;
                this.pICharacterBarEventsClass = new ICharacterBarEventsClass(this);
                this.iCookieICmnVisualUIHelperCallback = 0;
                this.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                this.pSetMessageStringHandler = null;
                this.pSetHelpHandler = null;
                this.pSetToolTipHandler = null;
                this.pEnterModalHandler = null;
                this.pLeaveModalHandler = null;
                this.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Sends the document through ICharacterBarConvertInParameter.ObjectToObject before handing
        /// it to the control. Like every forwarding member here, it throws
        /// InvalidActiveXStateException when GetOcx returns null, which is the case before the
        /// underlying control has been created.
        /// </summary>
        public void Attach(object Document)
        {
            ICharacterBar oCX = (ICharacterBar)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("Attach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.Attach(ICharacterBarConvertInParameter.ObjectToObject(Document));
        }

        /// <summary>
        /// Calls Detach on the control through the same ICharacterBar interface that Attach uses.
        /// </summary>
        public void Detach()
        {
            ICharacterBar oCX = (ICharacterBar)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("Detach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.Detach();
        }

        /// <summary>
        /// Integer-command overload from the ICmnVisualUIHelper contract; the caller's Enabled and
        /// Checked variables are passed by reference in that order. It is virtual, so a subclass
        /// can change how this shared contract is answered.
        /// </summary>
        public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
        {
            ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.GetCommandState(CommandID, ref Enabled, ref Checked);
        }

        /// <summary>
        /// Typed-command overload on ICharacterBar. Its order is Checked then Enabled, the reverse
        /// of the integer overload, and both are forwarded as out arguments, so the caller's
        /// incoming values are not sent and are replaced by what the control writes.
        /// </summary>
        public void GetCommandState(CHARACTERBARCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            ICharacterBar oCX = (ICharacterBar)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.GetCommandState(Command, out Checked, out Enabled);
        }

        /// <summary>
        /// Integer-command form from ICmnVisualUIHelper, forwarded unchanged; the typed overload
        /// below reaches the control through a different interface.
        /// </summary>
        public virtual void ExecuteCommand(int CommandID)
        {
            ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.ExecuteCommand(CommandID);
        }

        /// <summary>
        /// Typed command form on ICharacterBar; picking this or the integer overload changes which
        /// COM interface receives the call.
        /// </summary>
        public void ExecuteCommand(CHARACTERBARCOMMAND Command)
        {
            ICharacterBar oCX = (ICharacterBar)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.ExecuteCommand(Command);
        }

        /// <summary>
        /// Returns the height the control computes for the given line count and alignment; nothing
        /// is checked or cached on the managed side.
        /// </summary>
        public int LineHeight(int LineCount, CHARACTERBARALIGNMENT Alignment)
        {
            ICharacterBar oCX = (ICharacterBar)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("LineHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return oCX.LineHeight(LineCount, Alignment);
        }

        /// <summary>
        /// Like the other control properties, it is excluded from designer serialization, so it is
        /// not written into generated designer code. Each accessor looks up the control separately,
        /// and the bool crosses as a one-byte value in both directions.
        /// </summary>
        [DispId(105), Bindable(BindableSupport.Yes), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Bar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("Bar", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return oCX.Bar;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("Bar", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                oCX.Bar = value;
            }
        }

        /// <summary>
        /// Reads and writes the control's line count directly; no range check happens here, so any
        /// limits are the control's own.
        /// </summary>
        [Bindable(BindableSupport.Yes), DispId(103), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BarLineCount
        {
            get
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("BarLineCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return oCX.BarLineCount;
            }
            set
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("BarLineCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                oCX.BarLineCount = value;
            }
        }

        /// <summary>
        /// Each get and set does its own GetOcx lookup, so a value assigned before the control
        /// exists throws instead of being stored for later.
        /// </summary>
        [Bindable(BindableSupport.Yes), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(106)]
        public CHARACTERBARVISIBILITY Visibility
        {
            get
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("Visibility", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return oCX.Visibility;
            }
            set
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("Visibility", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                oCX.Visibility = value;
            }
        }

        /// <summary>
        /// No local copy is kept; the getter asks the control every time, so it reflects changes
        /// the control makes by itself.
        /// </summary>
        [Bindable(BindableSupport.Yes), DispId(107), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CHARACTERBARLOCK Lock
        {
            get
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("Lock", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return oCX.Lock;
            }
            set
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("Lock", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                oCX.Lock = value;
            }
        }

        /// <summary>
        /// Uses one-byte bool marshaling on both accessors, the same as Bar.
        /// </summary>
        [DispId(112), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes)]
        public bool SupportedCharactersOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("SupportedCharactersOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return oCX.SupportedCharactersOnly;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("SupportedCharactersOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                oCX.SupportedCharactersOnly = value;
            }
        }

        /// <summary>
        /// Width and Height go to the control by reference, so the caller's values are sent in and
        /// whatever the control writes back replaces them. Commit crosses as a one-byte bool.
        /// </summary>
        public void GetBarSize(ref int Width, ref int Height, CHARACTERBARALIGNMENT Alignment, [MarshalAs(UnmanagedType.U1)] bool Commit)
        {
            ICharacterBar oCX = (ICharacterBar)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("GetBarSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.GetBarSize(ref Width, ref Height, Alignment, Commit);
        }

        /// <summary>
        /// The range array is read and assigned as a whole through the control property.
        /// </summary>
        [Bindable(BindableSupport.Yes), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(113)]
        public CHARACTERBARRANGE[] CharacterSets
        {
            get
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("CharacterSets", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return oCX.CharacterSets;
            }
            set
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("CharacterSets", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                oCX.CharacterSets = value;
            }
        }

        /// <summary>
        /// String forwarded as is in both directions.
        /// </summary>
        [Bindable(BindableSupport.Yes), DispId(114), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RecentCharacters
        {
            get
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("RecentCharacters", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return oCX.RecentCharacters;
            }
            set
            {
                ICharacterBar oCX = (ICharacterBar)base.GetOcx();
                if (oCX == null)
                {
                    throw new InvalidActiveXStateException("RecentCharacters", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                oCX.RecentCharacters = value;
            }
        }

        /// <summary>
        /// Parameterless call into the control through ICharacterBar.
        /// </summary>
        public void RefreshCharacters()
        {
            ICharacterBar oCX = (ICharacterBar)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("RefreshCharacters", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.RefreshCharacters();
        }

        /// <summary>
        /// Part of the ICmnVisual contract. The object is converted by
        /// ICmnVisualConvertInParameter.ObjectToObject, which is a different converter from the one
        /// Attach uses.
        /// </summary>
        public virtual void Int_Attach(object IproObject)
        {
            ICmnVisual oCX = (ICmnVisual)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("Int_Attach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }

        /// <summary>
        /// Virtual ICmnVisual counterpart of Int_Attach, forwarded unchanged.
        /// </summary>
        public virtual void Int_Detach()
        {
            ICmnVisual oCX = (ICmnVisual)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("Int_Detach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.Int_Detach();
        }

        /// <summary>
        /// Returns the raw handle value the control gives for the command; IntPtr.Zero or any other
        /// value is passed back without checks.
        /// </summary>
        public virtual IntPtr GetMenu(int CommandID)
        {
            ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("GetMenu", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return oCX.GetMenu(CommandID);
        }

        /// <summary>
        /// Forwards the command ID and returns the control's string as is.
        /// </summary>
        public virtual string GetMenuString(int CommandID)
        {
            ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("GetMenuString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return oCX.GetMenuString(CommandID);
        }

        /// <summary>
        /// Same forwarding as GetMenuString, answered by the control's message-string lookup.
        /// </summary>
        public virtual string GetMessageString(int CommandID)
        {
            ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("GetMessageString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return oCX.GetMessageString(CommandID);
        }

        /// <summary>
        /// Passes the language identifier straight to the control; no validation on this side.
        /// </summary>
        public virtual void SetUILang(int lID)
        {
            ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("SetUILang", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.SetUILang(lID);
        }

        /// <summary>
        /// Forwards the command-to-help-ID pair without storing it locally.
        /// </summary>
        public virtual void SetCommandHelpID(int CommandID, int HelpID)
        {
            ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("SetCommandHelpID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.SetCommandHelpID(CommandID, HelpID);
        }

        /// <summary>
        /// Forwards the help ID for the control as a whole.
        /// </summary>
        public virtual void SetHelpID(int HelpID)
        {
            ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)base.GetOcx();
            if (oCX == null)
            {
                throw new InvalidActiveXStateException("SetHelpID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            oCX.SetHelpID(HelpID);
        }

        /// <summary>
        /// The handler is added to the list before Advise runs, so an event raised right after the
        /// connection is made already reaches it. Every add raises and every remove lowers the
        /// count shared by all seven character bar events, so adds and removes must stay paired for
        /// the last removal to disconnect.
        /// </summary>
        public event SetLineCountHandler OnSetLineCount
        {
            add
            {
                this.pSetLineCountHandler = (SetLineCountHandler)Delegate.Combine(this.pSetLineCountHandler, value);
                this.Advise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount, this.pICharacterBarEventsClass);
            }
            remove
            {
                this.pSetLineCountHandler = (SetLineCountHandler)Delegate.Remove(this.pSetLineCountHandler, value);
                this.Unadvise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount);
            }
        }

        /// <summary>
        /// Same add-then-advise pattern; the character arrives as a ushort code.
        /// </summary>
        public event CharacterHandler OnCharacter
        {
            add
            {
                this.pCharacterHandler = (CharacterHandler)Delegate.Combine(this.pCharacterHandler, value);
                this.Advise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount, this.pICharacterBarEventsClass);
            }
            remove
            {
                this.pCharacterHandler = (CharacterHandler)Delegate.Remove(this.pCharacterHandler, value);
                this.Unadvise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount);
            }
        }

        /// <summary>
        /// Shares the character bar cookie and count, so subscribing here alone is enough to
        /// connect the whole group.
        /// </summary>
        public event AddRangeHandler OnAddRange
        {
            add
            {
                this.pAddRangeHandler = (AddRangeHandler)Delegate.Combine(this.pAddRangeHandler, value);
                this.Advise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount, this.pICharacterBarEventsClass);
            }
            remove
            {
                this.pAddRangeHandler = (AddRangeHandler)Delegate.Remove(this.pAddRangeHandler, value);
                this.Unadvise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern; adding a handler here while another character bar event is subscribed only
        /// raises the count.
        /// </summary>
        public event RangeChangedHandler OnRangeChanged
        {
            add
            {
                this.pRangeChangedHandler = (RangeChangedHandler)Delegate.Combine(this.pRangeChangedHandler, value);
                this.Advise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount, this.pICharacterBarEventsClass);
            }
            remove
            {
                this.pRangeChangedHandler = (RangeChangedHandler)Delegate.Remove(this.pRangeChangedHandler, value);
                this.Unadvise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern; its handlers receive a Cancel flag by reference.
        /// </summary>
        public event RangeChangingHandler OnRangeChanging
        {
            add
            {
                this.pRangeChangingHandler = (RangeChangingHandler)Delegate.Combine(this.pRangeChangingHandler, value);
                this.Advise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount, this.pICharacterBarEventsClass);
            }
            remove
            {
                this.pRangeChangingHandler = (RangeChangingHandler)Delegate.Remove(this.pRangeChangingHandler, value);
                this.Unadvise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern; its handlers receive a character array and a bool array by reference.
        /// </summary>
        public event OfflineSupportedCharactersHandler OnOfflineSupportedCharacters
        {
            add
            {
                this.pOfflineSupportedCharactersHandler = (OfflineSupportedCharactersHandler)Delegate.Combine(this.pOfflineSupportedCharactersHandler, value);
                this.Advise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount, this.pICharacterBarEventsClass);
            }
            remove
            {
                this.pOfflineSupportedCharactersHandler = (OfflineSupportedCharactersHandler)Delegate.Remove(this.pOfflineSupportedCharactersHandler, value);
                this.Unadvise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount);
            }
        }

        /// <summary>
        /// Same pattern as OnOfflineSupportedCharacters, using the enabled-characters handler list.
        /// </summary>
        public event OfflineEnabledCharactersHandler OnOfflineEnabledCharacters
        {
            add
            {
                this.pOfflineEnabledCharactersHandler = (OfflineEnabledCharactersHandler)Delegate.Combine(this.pOfflineEnabledCharactersHandler, value);
                this.Advise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount, this.pICharacterBarEventsClass);
            }
            remove
            {
                this.pOfflineEnabledCharactersHandler = (OfflineEnabledCharactersHandler)Delegate.Remove(this.pOfflineEnabledCharactersHandler, value);
                this.Unadvise(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount);
            }
        }

        /// <summary>
        /// The UI-helper events use their own cookie and count, so connecting or disconnecting this
        /// group never touches the character bar connection. Virtual because it implements the
        /// shared callback-events interface.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
        {
            add
            {
                this.pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate.Combine(this.pSetMessageStringHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate.Remove(this.pSetMessageStringHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same pattern within the UI-helper group.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
        {
            add
            {
                this.pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)Delegate.Combine(this.pSetHelpHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)Delegate.Remove(this.pSetHelpHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same pattern; handlers can rewrite the tooltip string passed by reference.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
        {
            add
            {
                this.pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)Delegate.Combine(this.pSetToolTipHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)Delegate.Remove(this.pSetToolTipHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same pattern; handlers share a Cancel flag passed by reference.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
        {
            add
            {
                this.pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)Delegate.Combine(this.pEnterModalHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)Delegate.Remove(this.pEnterModalHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same pattern within the UI-helper group; parameterless handlers.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
        {
            add
            {
                this.pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)Delegate.Combine(this.pLeaveModalHandler, value);
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)Delegate.Remove(this.pLeaveModalHandler, value);
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Locks on this instance so concurrent adds and removes see a consistent cookie and count.
        /// When not yet connected, it connects the sink to the connection point named by the
        /// interface type's GUID. If the control does not exist yet, it only counts the
        /// subscription and leaves the real connection to CreateSink. When already connected, it
        /// only raises the count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    IConnectionPoint connectionPoint = null;
                    IConnectionPointContainer connectionPointContainer = (IConnectionPointContainer)base.GetOcx();
                    // No control yet: counting now lets AdvisePending see a waiting subscriber and
                    // connect once CreateSink runs.
                    if (connectionPointContainer == null)
                    {
                        iRefCount++;
                        return;
                    }
                    // The event interface type's GUID selects which connection point of the
                    // control receives the sink.
                    Guid guid = type.GUID;
                    connectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
                    connectionPoint.Advise(pEvents, out iCookie);
                    // The connection point proxy is only needed for this call, so its COM
                    // reference is released at once; the cookie alone is kept for disconnecting
                    // later.
                    Marshal.ReleaseComObject(connectionPoint);
                    // The count rises only when the control returned a non-zero cookie, so a
                    // failed connection is not counted as a subscriber.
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
        /// Also locked on this instance. The real disconnect happens only when connected and this
        /// is the last subscription; the count drops in every case. Example: counts 2 then 1 — the
        /// first removal just lowers the count to 1, the second unadvises, zeroes the cookie and
        /// ends at 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                // With a zero cookie nothing is connected, and with a count above 1 other handlers
                // of the group still need the connection.
                if (iCookie != 0 && iRefCount == 1)
                {
                    IConnectionPoint connectionPoint = null;
                    IConnectionPointContainer connectionPointContainer = (IConnectionPointContainer)base.GetOcx();
                    Guid guid = type.GUID;
                    connectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
                    connectionPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(connectionPoint);
                    // Resetting the cookie lets the next Advise reconnect instead of only
                    // counting.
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
        /// Runs when AxHost sets up event sinking for the control. After the base work, it connects
        /// each event group that gained subscribers while the control did not yet exist, using the
        /// counts Advise recorded for them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            base.CreateSink();
            this.AdvisePending(typeof(ICharacterBarEvents), ref this.iCookieICharacterBarEvents, ref this.iCookieICharacterBarEventsRefCount, this.pICharacterBarEventsClass);
            this.AdvisePending(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
        }

        /// <summary>
        /// Lowers the count by one before calling Advise because Advise raises it again on a
        /// successful connection. Example: one early subscriber leaves cookie 0 and count 1; here
        /// the count drops to 0, Advise connects and restores it to 1. Does nothing when already
        /// connected or when nobody subscribed.
        /// </summary>
        private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            if (iCookie == 0 && iRefCount > 0)
            {
                iRefCount--;
                this.Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }

        /// <summary>
        /// Creates the control inside a CActivationContext that is disposed as soon as base
        /// creation returns; the created object is returned after the using block ends.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(Guid clsid)
        {
            object obj;
            using (CActivationContext cActivationContext = new CActivationContext())
            {
                obj = base.CreateInstanceCore(clsid);
            }
            return obj;
        }

        /// <summary>
        /// Window messages 44 and 78 go straight to DefWndProc, skipping AxHost's own handling of
        /// them; every other message takes the normal base path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case 44:
                case 78:
                    DefWndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Handler signatures for the character bar events. Parameters passed by ref are shared
        /// along the invocation list, so later handlers see and may overwrite what earlier ones
        /// set.
        /// </summary>
        public delegate void SetLineCountHandler(int Count);
        public delegate void CharacterHandler(ushort Character);
        public delegate void AddRangeHandler(CHARACTERBARRANGE Range, ref bool Cancel);
        public delegate void RangeChangedHandler(CHARACTERBARRANGE Range, [MarshalAs(UnmanagedType.U1)] bool Enabled);
        public delegate void RangeChangingHandler(CHARACTERBARRANGE Range, [MarshalAs(UnmanagedType.U1)] bool Enabled, ref bool Cancel);
        /// <summary>
        /// Handlers can fill or replace the bool array. Because it is passed by ref, a replacement
        /// array assigned by one handler is what the next handler and the control receive.
        /// </summary>
        public delegate void OfflineSupportedCharactersHandler(ushort[] Characters, ref bool[] Supported);
        public delegate void OfflineEnabledCharactersHandler(ushort[] Characters, ref bool[] Enabled);

        /// <summary>
        /// Sink given to the control's connection point; the control calls its Fire methods. Each
        /// Fire method reads the parent's current handler list at call time, so handlers added
        /// after the connection exists are picked up without reconnecting.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICharacterBarEventsClass : CEventClass, ICharacterBarEvents
        {
            /// <summary>
            /// Back reference to the owning control, set once in the constructor; every Fire method
            /// reaches the handler fields through it.
            /// </summary>
            public CharacterBar pParent;
            public ICharacterBarEventsClass(CharacterBar pparent)
            {
                this.pParent = pparent;
            }

            /// <summary>
            /// Takes the invocation list as an array and calls each handler separately. An
            /// exception from one handler is swallowed so the rest still run and nothing is thrown
            /// back into the control. A handler added or removed during the loop does not change
            /// the array already taken.
            /// </summary>
            public virtual void FireSetLineCount(int Count)
            {
                if (this.pParent.pSetLineCountHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pSetLineCountHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((SetLineCountHandler)@delegate)(Count);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Same per-handler loop with swallowed exceptions, passing the character code to each
            /// handler.
            /// </summary>
            public virtual void FireCharacter(ushort Character)
            {
                if (this.pParent.pCharacterHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pCharacterHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((CharacterHandler)@delegate)(Character);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Cancel goes by reference to each handler in turn, so the final value is whatever the
            /// last handler left. Example: handler A sets Cancel to true and handler B sets it to
            /// false; the control receives false.
            /// </summary>
            public virtual void FireAddRange(CHARACTERBARRANGE Range, ref bool Cancel)
            {
                if (this.pParent.pAddRangeHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pAddRangeHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((AddRangeHandler)@delegate)(Range, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Same loop; Range and Enabled are passed by value, so handlers cannot change what the
            /// next one sees.
            /// </summary>
            public virtual void FireRangeChanged(CHARACTERBARRANGE Range, [MarshalAs(UnmanagedType.U1)] bool Enabled)
            {
                if (this.pParent.pRangeChangedHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pRangeChangedHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((RangeChangedHandler)@delegate)(Range, Enabled);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Same loop as FireAddRange: Cancel is shared by reference, and the last handler to
            /// write it decides the result.
            /// </summary>
            public virtual void FireRangeChanging(CHARACTERBARRANGE Range, [MarshalAs(UnmanagedType.U1)] bool Enabled, ref bool Cancel)
            {
                if (this.pParent.pRangeChangingHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pRangeChangingHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((RangeChangingHandler)@delegate)(Range, Enabled, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The Supported array reference is passed by ref to each handler, so one handler may
            /// replace it and the next receives the replacement; the array left at the end is
            /// returned to the control.
            /// </summary>
            public virtual void FireOfflineSupportedCharacters(ushort[] Characters, ref bool[] Supported)
            {
                if (this.pParent.pOfflineSupportedCharactersHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pOfflineSupportedCharactersHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((OfflineSupportedCharactersHandler)@delegate)(Characters, ref Supported);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Same handling as FireOfflineSupportedCharacters, applied to the Enabled array.
            /// </summary>
            public virtual void FireOfflineEnabledCharacters(ushort[] Characters, ref bool[] Enabled)
            {
                if (this.pParent.pOfflineEnabledCharactersHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pOfflineEnabledCharactersHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((OfflineEnabledCharactersHandler)@delegate)(Characters, ref Enabled);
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
        /// Sink for the UI-helper callback group, connected separately from the character bar sink.
        /// Its Fire methods also read the parent's handler lists at call time and swallow each
        /// handler's exceptions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            /// <summary>
            /// Back reference to the owning control, set once in the constructor and used to reach
            /// the UI-helper handler fields.
            /// </summary>
            public CharacterBar pParent;
            public ICmnVisualUIHelperCallbackClass(CharacterBar pparent)
            {
                this.pParent = pparent;
            }

            /// <summary>
            /// Passes the message string to each handler in turn; a throwing handler does not stop
            /// the others.
            /// </summary>
            public virtual void FireSetMessageString(string MessageString)
            {
                if (this.pParent.pSetMessageStringHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pSetMessageStringHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)@delegate)(MessageString);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Same loop, passing the help ID to each handler.
            /// </summary>
            public virtual void FireSetHelp(int ID)
            {
                if (this.pParent.pSetHelpHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pSetHelpHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)@delegate)(ID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// ToolTip is passed by reference along the list, so each handler sees the text left by
            /// the previous one and the last assignment is what the control gets back.
            /// </summary>
            public virtual void FireSetToolTip(int ID, ref string ToolTip)
            {
                if (this.pParent.pSetToolTipHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pSetToolTipHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)@delegate)(ID, ref ToolTip);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Cancel is shared by reference along the list; the value left by the last handler is
            /// what the control receives.
            /// </summary>
            public virtual void FireEnterModal(ref bool Cancel)
            {
                if (this.pParent.pEnterModalHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pEnterModalHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)@delegate)(ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Calls each parameterless handler in turn, swallowing exceptions so every handler
            /// gets the notification.
            /// </summary>
            public virtual void FireLeaveModal()
            {
                if (this.pParent.pLeaveModalHandler != null)
                {
                    Delegate[] invocationList = this.pParent.pLeaveModalHandler.GetInvocationList();
                    for (int index = 0; index < invocationList.Length; index++)
                    {
                        Delegate @delegate = invocationList[index];
                        if (@delegate != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)@delegate)();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }
    }
}
