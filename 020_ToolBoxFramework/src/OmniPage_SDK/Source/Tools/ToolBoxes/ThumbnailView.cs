/*
 * Hosts an ActiveX thumbnail-view control in Windows Forms through AxHost. Each public method and
 * property forwards to the live control object returned by GetOcx, and throws
 * InvalidActiveXStateException when that object does not exist yet. Calls use three COM
 * interfaces: IThumbnailView for view members, ICmnVisual for Int_Attach/Int_Detach, and
 * ICmnVisualUIHelper for command, menu and help members. Events run the other way: subscribing
 * stores the .NET delegate in a field and connects a nested sink object to the control's
 * connection point, and the control then calls the sink's Fire methods, which invoke those
 * delegates. Connections are reference-counted per sink, and subscriptions made before the control
 * exists are connected later, when AxHost calls CreateSink.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    /// <summary>
    /// Appears in the designer toolbox. The base constructor receives the class identifier of the
    /// ActiveX control to create. ICmnVisual and both UI helper interfaces are implemented by
    /// delegating to the same underlying control object as the thumbnail-view members.
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class ThumbnailView :  AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {
        /// <summary>
        /// COM connection cookie for the IThumbnailViewEvents connection point. A value of 0 means
        /// no live connection, and Advise and Unadvise test it to decide whether a real connect or
        /// disconnect is needed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIThumbnailViewEvents;
        
        /// <summary>
        /// Number of OnRemovePages subscriptions counted against that connection. While the control
        /// does not exist yet, it also counts subscriptions still waiting to be connected, which
        /// AdvisePending turns into a real connection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieIThumbnailViewEventsRefCount;
        
        /// <summary>
        /// Sink object handed to the connection point. It holds a back reference to this control
        /// and reads pRemovePagesHandler when the control raises the event.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IThumbnailViewEventsClass pIThumbnailViewEventsClass;
        
        /// <summary>
        /// One cookie shared by all five UI helper events (OnSetMessageString, OnSetHelp,
        /// OnSetToolTip, OnEnterModal, OnLeaveModal), because they all arrive through a single
        /// ICmnVisualUIHelperCallback connection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;
        
        /// <summary>
        /// Subscription count across those five events together. For example, one handler on
        /// OnSetHelp plus one on OnSetToolTip gives 2, and the shared connection is dropped only
        /// when a removal finds the count at 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;
        
        /// <summary>
        /// Sink shared by the five UI helper events; its Fire methods reach the handler fields
        /// below through its parent reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;
        
        /// <summary>
        /// Multicast delegate behind OnRemovePages. It is null when nobody is subscribed, and the
        /// sink checks for that before invoking.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal RemovePagesHandler pRemovePagesHandler;
        
        /// <summary>
        /// Handler lists for the UI helper events, one field per event. Each starts null in the
        /// constructor and is changed by the add and remove accessors of its own event.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;
        
        /// <summary>
        /// Handlers in this list receive Cancel by reference; see FireEnterModal for how the value
        /// passes from one handler to the next.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;

        /// <summary>
        /// Clears every cookie, count and handler field and creates both sinks. The cleanup flag
        /// turns true only after all of that succeeds; if any step throws, the finally block
        /// disposes the base host before the exception leaves the constructor.
        /// </summary>
        public ThumbnailView() : 
                base("C293C203-79B4-45AC-8433-278CEFEC5B74")
        {
            bool cleanup = false;
            try
            {
                this.iCookieIThumbnailViewEvents = 0;
                this.iCookieIThumbnailViewEventsRefCount = 0;
                this.pRemovePagesHandler = null;
                // The sinks must exist before any event accessor runs, because the add accessors
                // pass them straight to Advise.
                this.pIThumbnailViewEventsClass = new IThumbnailViewEventsClass(this);
                this.iCookieICmnVisualUIHelperCallback = 0;
                this.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                this.pSetMessageStringHandler = null;
                this.pSetHelpHandler = null;
                this.pSetToolTipHandler = null;
                this.pEnterModalHandler = null;
                this.pLeaveModalHandler = null;
                this.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
                cleanup = true;
            }
            finally
            {
                // Reached with cleanup false only when an exception is unwinding out of the try
                // block above.
                if ((cleanup == false))
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Passes the object through IThumbnailViewConvertInParameter.ObjectToObject, then to the
        /// control's IThumbnailView.Attach. It throws the state exception when GetOcx yields null,
        /// for example before the control has been created.
        /// </summary>
        public void Attach(object IproObject)
        {
            // An explicit cast of the COM object: if the control does not implement
            // IThumbnailView, this throws InvalidCastException rather than the state exception
            // below.
            IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("Attach", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.Attach(((object)(IThumbnailViewConvertInParameter.ObjectToObject(IproObject))));
        }

        /// <summary>
        /// Forwards to IThumbnailView.Detach, with the same null check as Attach.
        /// </summary>
        public void Detach()
        {
            IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("Detach", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.Detach();
        }

        /// <summary>
        /// Forwards to IThumbnailView.UpdateCtrl; it adds nothing beyond the null check.
        /// </summary>
        public void UpdateCtrl()
        {
            IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("UpdateCtrl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.UpdateCtrl();
        }

        /// <summary>
        /// Integer-command overload, routed through ICmnVisualUIHelper. Both flags go by ref, so
        /// their values are sent to the control and whatever the control writes comes back. The
        /// parameter order is (Enabled, Checked).
        /// </summary>
        public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
        {
            ICmnVisualUIHelper ocxDelegateToInvoke = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCommandState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.GetCommandState(CommandID, ref Enabled, ref Checked);
        }

        /// <summary>
        /// Enum-command overload, routed through IThumbnailView. The parameter order is (Checked,
        /// Enabled), the reverse of the integer overload. The interface takes both as out, so any
        /// value the caller places in them is not passed to the control.
        /// </summary>
        public void GetCommandState(THUMBNAILVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCommandState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.GetCommandState(Command, out Checked, out Enabled);
        }

        /// <summary>
        /// Integer-command overload, routed through ICmnVisualUIHelper; it is virtual so derived
        /// hosts can intercept it.
        /// </summary>
        public virtual void ExecuteCommand(int CommandID)
        {
            ICmnVisualUIHelper ocxDelegateToInvoke = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("ExecuteCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.ExecuteCommand(CommandID);
        }

        /// <summary>
        /// Enum-command overload, routed through IThumbnailView rather than the UI helper
        /// interface.
        /// </summary>
        public void ExecuteCommand(THUMBNAILVIEWCOMMAND Command)
        {
            IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("ExecuteCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.ExecuteCommand(Command);
        }

        /// <summary>
        /// Hidden from designer serialization, so the value is never written into generated form
        /// code and is read from the live control each time. Get and set report PropertyGet and
        /// PropertySet, respectively, in the state exception.
        /// </summary>
        [DispId(105)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public UNITTYPE MeasurementUnits
        {
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MeasurementUnits", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.MeasurementUnits;
            }
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MeasurementUnits", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.MeasurementUnits = value;
            }
        }

        /// <summary>
        /// Unlike its neighbours this property is Browsable(false), so it does not appear in the
        /// property grid. MarshalAs U1 on the getter and setter marshals the bool as a single byte.
        /// </summary>
        [DispId(106)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool EnableAlphaBlend
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableAlphaBlend", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.EnableAlphaBlend;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableAlphaBlend", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.EnableAlphaBlend = value;
            }
        }

        /// <summary>
        /// Read and written live on the control; it is not cached in this wrapper.
        /// </summary>
        [DispId(107)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public bool EnableTooltips
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableTooltips", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.EnableTooltips;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableTooltips", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.EnableTooltips = value;
            }
        }

        /// <summary>
        /// Same pattern as the other bool properties: a one-byte bool forwarded to IThumbnailView.
        /// </summary>
        [DispId(-519)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public bool BorderVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.BorderVisible = value;
            }
        }

        /// <summary>
        /// The control stores an OLE color. GetColorFromOleColor and GetOleColorFromColor convert
        /// to and from System.Drawing.Color on every get and set.
        /// </summary>
        [DispId(-501)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public System.Drawing.Color BackgroundColor
        {
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(ocxDelegateToInvoke.BackgroundColor);
            }
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.BackgroundColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Forwarded bool; the control decides how the layout reacts to it.
        /// </summary>
        [DispId(108)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public bool EnableMulticolumn
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableMulticolumn", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.EnableMulticolumn;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableMulticolumn", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.EnableMulticolumn = value;
            }
        }

        /// <summary>
        /// Forwarded bool read from the control on each access.
        /// </summary>
        [DispId(109)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public bool EnablePageDrag
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnablePageDrag", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.EnablePageDrag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnablePageDrag", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.EnablePageDrag = value;
            }
        }

        /// <summary>
        /// Forwarded bool; it pairs with EnablePageDropFromOtherDocument below, and each is set
        /// independently on the control.
        /// </summary>
        [DispId(110)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public bool EnablePageDropFromSameDocument
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnablePageDropFromSameDocument", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.EnablePageDropFromSameDocument;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnablePageDropFromSameDocument", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.EnablePageDropFromSameDocument = value;
            }
        }

        /// <summary>
        /// Forwarded bool, independent of the same-document setting above.
        /// </summary>
        [DispId(111)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public bool EnablePageDropFromOtherDocument
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnablePageDropFromOtherDocument", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.EnablePageDropFromOtherDocument;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnablePageDropFromOtherDocument", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.EnablePageDropFromOtherDocument = value;
            }
        }

        /// <summary>
        /// Color property using the same OLE color conversion as BackgroundColor, in both
        /// directions.
        /// </summary>
        [DispId(112)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public System.Drawing.Color IconBackgroundColor
        {
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IconBackgroundColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(ocxDelegateToInvoke.IconBackgroundColor);
            }
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IconBackgroundColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.IconBackgroundColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Forwarded bool with the same one-byte marshaling as the other flags.
        /// </summary>
        [DispId(113)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public bool OneClickActivate
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("OneClickActivate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocxDelegateToInvoke.OneClickActivate;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IThumbnailView ocxDelegateToInvoke = ((IThumbnailView)(this.GetOcx()));
                if ((ocxDelegateToInvoke == null))
                {
                    throw new AxHost.InvalidActiveXStateException("OneClickActivate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocxDelegateToInvoke.OneClickActivate = value;
            }
        }

        /// <summary>
        /// Unlike Attach, this uses the ICmnVisual interface and the ICmnVisualConvertInParameter
        /// converter, although both reach the same control object.
        /// </summary>
        public virtual void Int_Attach(object IproObject)
        {
            ICmnVisual ocxDelegateToInvoke = ((ICmnVisual)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("Int_Attach", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.Int_Attach(((object)(ICmnVisualConvertInParameter.ObjectToObject(IproObject))));
        }

        /// <summary>
        /// Forwards to ICmnVisual.Int_Detach, with the same null check.
        /// </summary>
        public virtual void Int_Detach()
        {
            ICmnVisual ocxDelegateToInvoke = ((ICmnVisual)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("Int_Detach", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.Int_Detach();
        }

        /// <summary>
        /// Returns the control's IntPtr unchanged. This wrapper neither keeps nor frees the handle.
        /// </summary>
        public virtual System.IntPtr GetMenu(int CommandID)
        {
            ICmnVisualUIHelper ocxDelegateToInvoke = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetMenu", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocxDelegateToInvoke.GetMenu(CommandID);
        }

        /// <summary>
        /// Returns the control's string as is, including null if the control gives null.
        /// </summary>
        public virtual string GetMenuString(int CommandID)
        {
            ICmnVisualUIHelper ocxDelegateToInvoke = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetMenuString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocxDelegateToInvoke.GetMenuString(CommandID);
        }

        /// <summary>
        /// Forwards straight to ICmnVisualUIHelper.GetMessageString.
        /// </summary>
        public virtual string GetMessageString(int CommandID)
        {
            ICmnVisualUIHelper ocxDelegateToInvoke = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetMessageString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocxDelegateToInvoke.GetMessageString(CommandID);
        }

        /// <summary>
        /// Passes the language identifier through to the control unchanged.
        /// </summary>
        public virtual void SetUILang(int lID)
        {
            ICmnVisualUIHelper ocxDelegateToInvoke = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetUILang", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.SetUILang(lID);
        }

        /// <summary>
        /// Associates a help identifier with a command on the control. The control holds the
        /// mapping; this wrapper stores nothing.
        /// </summary>
        public virtual void SetCommandHelpID(int CommandID, int HelpID)
        {
            ICmnVisualUIHelper ocxDelegateToInvoke = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCommandHelpID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.SetCommandHelpID(CommandID, HelpID);
        }

        /// <summary>
        /// Passes the help identifier through unchanged.
        /// </summary>
        public virtual void SetHelpID(int HelpID)
        {
            ICmnVisualUIHelper ocxDelegateToInvoke = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((ocxDelegateToInvoke == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetHelpID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocxDelegateToInvoke.SetHelpID(HelpID);
        }

        /// <summary>
        /// Cancel is passed by reference through every handler in turn, so the value left by the
        /// last handler is what goes back to the control.
        /// </summary>
        public delegate void RemovePagesHandler(object Document, ref bool Cancel);
        
        /// <summary>
        /// add stores the delegate before calling Advise, so an event raised right after the
        /// connection is made already finds the handler. Each add counts one more subscription and
        /// each remove one fewer; the connection point is touched only on the first connect and the
        /// last disconnect.
        /// </summary>
        public event RemovePagesHandler OnRemovePages
        {
            add
            {
                this.pRemovePagesHandler = ((RemovePagesHandler)(System.Delegate.Combine(this.pRemovePagesHandler, value)));
                this.Advise(typeof(IThumbnailViewEvents), ref this.iCookieIThumbnailViewEvents, ref this.iCookieIThumbnailViewEventsRefCount, this.pIThumbnailViewEventsClass);
            }
            remove
            {
                this.pRemovePagesHandler = ((RemovePagesHandler)(System.Delegate.Remove(this.pRemovePagesHandler, value)));
                this.Unadvise(typeof(IThumbnailViewEvents), ref this.iCookieIThumbnailViewEvents, ref this.iCookieIThumbnailViewEventsRefCount);
            }
        }

        /// <summary>
        /// All five UI helper events share one connection and one count. Adding a handler to any of
        /// them keeps the single callback connection open for all of them.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
        {
            add
            {
                this.pSetMessageStringHandler = ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)(System.Delegate.Combine(this.pSetMessageStringHandler, value)));
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetMessageStringHandler = ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)(System.Delegate.Remove(this.pSetMessageStringHandler, value)));
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same shared-connection pattern as OnSetMessageString, keeping its own handler list.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
        {
            add
            {
                this.pSetHelpHandler = ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)(System.Delegate.Combine(this.pSetHelpHandler, value)));
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetHelpHandler = ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)(System.Delegate.Remove(this.pSetHelpHandler, value)));
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same shared-connection pattern; the tooltip string travels by ref through the handlers.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
        {
            add
            {
                this.pSetToolTipHandler = ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)(System.Delegate.Combine(this.pSetToolTipHandler, value)));
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetToolTipHandler = ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)(System.Delegate.Remove(this.pSetToolTipHandler, value)));
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same shared-connection pattern. Handlers receive Cancel by ref, chained as in
        /// FireEnterModal.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
        {
            add
            {
                this.pEnterModalHandler = ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)(System.Delegate.Combine(this.pEnterModalHandler, value)));
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pEnterModalHandler = ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)(System.Delegate.Remove(this.pEnterModalHandler, value)));
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same shared-connection pattern, with a parameterless handler.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
        {
            add
            {
                this.pLeaveModalHandler = ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)(System.Delegate.Combine(this.pLeaveModalHandler, value)));
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pLeaveModalHandler = ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)(System.Delegate.Remove(this.pLeaveModalHandler, value)));
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        
        /// <summary>
        /// Counts a subscription and opens the connection when none exists. If the control is not
        /// created yet, only the count rises. Example: two handlers added early leave cookie 0 and
        /// count 2; CreateSink later connects them and the count stays 2. If the connection point
        /// hands back cookie 0, the count is not raised.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Locks on the control instance, which serializes this method with Unadvise and with
            // any other code that locks the same instance.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((iCookie == 0))
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnPt = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnPtCont = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.GetOcx()));
                    // No control object yet, so the subscription is only recorded. CreateSink
                    // picks it up through AdvisePending once the control exists.
                    if ((pConnPtCont == null))
                    {
                        iRefCount = (iRefCount + 1);
                        return;
                    }
                    System.Guid pIID = type.GUID;
                    pConnPtCont.FindConnectionPoint(ref pIID, out pConnPt);
                    // The sink object is registered with the control here, and the returned cookie
                    // is written straight into the caller's field through the ref parameter.
                    pConnPt.Advise(pEvents, out iCookie);
                    // The runtime wrapper for the connection point is released right after use.
                    // The registration itself stays alive and is identified by the cookie.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pConnPt);
                    if ((iCookie != 0))
                    {
                        iRefCount = (iRefCount + 1);
                    }
                }
                else
                {
                    // Already connected, so only the count rises and no second registration is
                    // made.
                    iRefCount = (iRefCount + 1);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Decrements the count, and disconnects when the last counted subscription goes. Example:
        /// count 2 with a live cookie becomes 1 and stays connected; the next call finds count 1,
        /// unadvises, zeroes the cookie, and leaves count 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(System.Type type, ref int iCookie, ref int iRefCount)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Disconnects only when a real connection exists and this is the final counted
                // subscription. Pending subscriptions with cookie 0 just lose their count.
                if (((iCookie != 0) 
                            && (iRefCount == 1)))
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnPt = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnPtCont = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.GetOcx()));
                    System.Guid pIID = type.GUID;
                    pConnPtCont.FindConnectionPoint(ref pIID, out pConnPt);
                    pConnPt.Unadvise(iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pConnPt);
                    // Zeroing the cookie lets a later Advise open a fresh connection instead of
                    // only counting.
                    iCookie = 0;
                }
                // Runs whether or not a disconnect happened, so the count always falls by one per
                // call.
                iRefCount = (iRefCount - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// AxHost calls this when the control is created. After the base sink is set up, any
        /// subscriptions made before creation are connected for both event interfaces.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            base.CreateSink();
            this.AdvisePending(typeof(IThumbnailViewEvents), ref this.iCookieIThumbnailViewEvents, ref this.iCookieIThumbnailViewEventsRefCount, this.pIThumbnailViewEventsClass);
            this.AdvisePending(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
        }

        /// <summary>
        /// Acts only when subscriptions were counted but no connection exists. It lowers the count
        /// by one because Advise raises it again on success, so the net count is unchanged; for
        /// example, 3 becomes 2 and then 3 again, with the cookie now set.
        /// </summary>
        private void AdvisePending(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            if (((iCookie == 0) && (iRefCount > 0)))
            {
                iRefCount = (iRefCount - 1);
                this.Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }
        
        /// <summary>
        /// Creates the COM instance while a CActivationContext object is live, and disposes that
        /// object afterwards.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            CActivationContext __ctx;
            object pUnk;
            __ctx = new CActivationContext();
            bool cleanup = false;
            try
            {
                // If creation throws, the finally block disposes the context and the exception
                // propagates, so the dispose after the block is not reached.
                pUnk = base.CreateInstanceCore(clsid);
                cleanup = true;
            }
            finally
            {
                if ((cleanup == false))
                {
                    ((System.IDisposable)(__ctx)).Dispose();
                }
            }
            ((System.IDisposable)(__ctx)).Dispose();
            return pUnk;
        }
        
        /// <summary>
        /// The two messages named below go straight to DefWndProc, skipping the handling in
        /// AxHost.WndProc. Every other message takes the normal AxHost path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 0x2c is WM_MEASUREITEM, 0x4e is WM_NOTIFY
            switch (m.Msg)
            {
                case 0x2c:
                    this.DefWndProc(ref m);
                    break;
                case 0x4e:
                    this.DefWndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        
        /// <summary>
        /// Sink registered for IThumbnailViewEvents. The control calls into it, and it relays to
        /// the parent's OnRemovePages subscribers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IThumbnailViewEventsClass : CEventClass, IThumbnailViewEvents
        {
            
            /// <summary>
            /// Back reference through which the Fire method reads the parent's handler field at the
            /// moment the event is raised.
            /// </summary>
            public ThumbnailView pParent;
            
            public IThumbnailViewEventsClass(ThumbnailView pparent)
            {
                this.pParent = pparent;
                return;
            }

            /// <summary>
            /// Invokes each OnRemovePages handler in order, sharing one Cancel variable. A handler
            /// that throws is skipped silently and the remaining handlers still run.
            /// </summary>
            public virtual void FireRemovePages(object Document, ref bool Cancel)
            {
                if ((this.pParent.pRemovePagesHandler != null))
                {
                    int i;
                    // Taking the invocation list first fixes which handlers run this time, even if
                    // a handler subscribes or unsubscribes during the loop.
                    System.Delegate[] l = this.pParent.pRemovePagesHandler.GetInvocationList();
                    for (i = 0; (i < l.Length); i = (i + 1))
                    {
                        System.Delegate d = l[i];
                        if ((d != null))
                        {
                            try
                            {
                                RemovePagesHandler _h = ((RemovePagesHandler)(d));
                                // CEventClass.AddRef is called on the document once per handler,
                                // and the result goes through the out-parameter converter before
                                // the handler sees it.
                                _h(IThumbnailViewEventsConvertOutParameter.ObjectToObject(CEventClass.AddRef(Document)), ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Runs once after the loop, including when no handlers are attached and the loop
                // never ran.
                CEventClass.Release(Document);
                return;
            }
        }
        
        /// <summary>
        /// Sink for ICmnVisualUIHelperCallback. One instance serves all five UI helper events and
        /// dispatches to the matching handler field on the parent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            
            /// <summary>
            /// Back reference that each Fire method uses to read the current handler field of its
            /// event.
            /// </summary>
            public ThumbnailView pParent;
            
            public ICmnVisualUIHelperCallbackClass(ThumbnailView pparent)
            {
                this.pParent = pparent;
                return;
            }

            /// <summary>
            /// Passes the message string to every subscriber in turn. Exceptions from handlers are
            /// discarded, so one failing handler does not stop the others.
            /// </summary>
            public virtual void FireSetMessageString(string MessageString)
            {
                if ((this.pParent.pSetMessageStringHandler != null))
                {
                    int i;
                    System.Delegate[] l = this.pParent.pSetMessageStringHandler.GetInvocationList();
                    for (i = 0; (i < l.Length); i = (i + 1))
                    {
                        System.Delegate d = l[i];
                        if ((d != null))
                        {
                            try
                            {
                                ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler _h = ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)(d));
                                _h(MessageString);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return;
            }

            /// <summary>
            /// Passes the help identifier to each subscriber in turn, discarding any exception a
            /// handler throws.
            /// </summary>
            public virtual void FireSetHelp(int ID)
            {
                if ((this.pParent.pSetHelpHandler != null))
                {
                    int i;
                    System.Delegate[] l = this.pParent.pSetHelpHandler.GetInvocationList();
                    for (i = 0; (i < l.Length); i = (i + 1))
                    {
                        System.Delegate d = l[i];
                        if ((d != null))
                        {
                            try
                            {
                                ICmnVisualUIHelperCallbackEvents.SetHelpHandler _h = ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)(d));
                                _h(ID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return;
            }

            /// <summary>
            /// ToolTip is passed by ref, so each handler sees the text left by the one before it,
            /// and the final text returns to the control.
            /// </summary>
            public virtual void FireSetToolTip(int ID, ref string ToolTip)
            {
                if ((this.pParent.pSetToolTipHandler != null))
                {
                    int i;
                    System.Delegate[] l = this.pParent.pSetToolTipHandler.GetInvocationList();
                    for (i = 0; (i < l.Length); i = (i + 1))
                    {
                        System.Delegate d = l[i];
                        if ((d != null))
                        {
                            try
                            {
                                ICmnVisualUIHelperCallbackEvents.SetToolTipHandler _h = ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)(d));
                                _h(ID, ref ToolTip);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return;
            }

            /// <summary>
            /// Cancel is chained through the handlers in order. A later handler can overwrite an
            /// earlier one's value, and the last value written is what the control receives.
            /// </summary>
            public virtual void FireEnterModal(ref bool Cancel)
            {
                if ((this.pParent.pEnterModalHandler != null))
                {
                    int i;
                    System.Delegate[] l = this.pParent.pEnterModalHandler.GetInvocationList();
                    for (i = 0; (i < l.Length); i = (i + 1))
                    {
                        System.Delegate d = l[i];
                        if ((d != null))
                        {
                            try
                            {
                                ICmnVisualUIHelperCallbackEvents.EnterModalHandler _h = ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)(d));
                                _h(ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return;
            }

            /// <summary>
            /// Notifies each subscriber in turn with no arguments, discarding any exception a
            /// handler throws.
            /// </summary>
            public virtual void FireLeaveModal()
            {
                if ((this.pParent.pLeaveModalHandler != null))
                {
                    int i;
                    System.Delegate[] l = this.pParent.pLeaveModalHandler.GetInvocationList();
                    for (i = 0; (i < l.Length); i = (i + 1))
                    {
                        System.Delegate d = l[i];
                        if ((d != null))
                        {
                            try
                            {
                                ICmnVisualUIHelperCallbackEvents.LeaveModalHandler _h = ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)(d));
                                _h();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return;
            }
        }
    }
}
