/*
 * Wraps an ActiveX control in a Windows Forms AxHost so .NET code can drive a document-list view
 * with thumbnails. Each public method and property gets the live control through GetOcx and casts
 * it to IDocumentView, ICmnVisual or ICmnVisualUIHelper. It throws InvalidActiveXStateException
 * when no control exists, and otherwise forwards the call, converting colors and object arguments
 * on the way. Events flow the other way: subscribing stores a delegate in a handler field and
 * calls Advise, which connects one sink object per COM event interface and counts subscribers,
 * while Unadvise disconnects only when the last one leaves. Subscriptions made before the control
 * exists are only counted, and CreateSink replays them through AdvisePending once the base class
 * builds its sink.
 */
#pragma warning disable 1591

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using System;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Diagnostics;



    /// <summary>
    /// Both attributes let designers offer the wrapper as a toolbox control. The ICmnVisual and
    /// ICmnVisualUIHelper members further down are implemented by forwarding to the same live
    /// control that the IDocumentView members use, each through its own interface cast.
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class DocumentView : AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {


        /// <summary>
        /// Connection cookie returned by IConnectionPoint.Advise for the IDocumentViewEvents sink.
        /// Zero means no live connection; Advise and Unadvise both branch on that, and Unadvise
        /// puts it back to zero after disconnecting.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIDocumentViewEvents;
        /// <summary>
        /// Number of subscribe calls still active across all six document events, which share this
        /// one connection. It can be above zero while the cookie is zero when subscriptions were
        /// made before the control existed; AdvisePending relies on exactly that state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIDocumentViewEventsRefCount;
        /// <summary>
        /// Sink object built once in the constructor and handed to every Advise call for
        /// IDocumentViewEvents, so all document events arrive through the same instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDocumentViewEventsClass pIDocumentViewEventsClass;
        /// <summary>
        /// Cookie for the ICmnVisualUIHelperCallback connection, kept separate from the
        /// document-events cookie so the two interfaces connect and disconnect independently. Zero
        /// again means not connected.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;
        /// <summary>
        /// Subscriber count shared by the five UI-helper callback events, with the same
        /// pending-before-creation meaning as the document-events counter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;
        /// <summary>
        /// Sink for the UI-helper callback interface, created in the constructor and passed to
        /// Advise for that interface only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;
        /// <summary>
        /// Delegate chain for document selection changes. The event accessors combine into it, and
        /// the nested sink reads it at fire time, so handlers added after the connection is made
        /// are still called without reconnecting.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SelectedDocumentChangedHandler pSelectedDocumentChangedHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentTitleChangedHandler pDocumentTitleChangedHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CloseDocumentHandler pCloseDocumentHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RegisterDocumentHandler pRegisterDocumentHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UnregisterDocumentHandler pUnregisterDocumentHandler;
        /// <summary>
        /// Chain for page-removal notifications. Its handlers share one ref Cancel flag, so the
        /// order of subscription decides which handler's answer reaches the control last.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RemovePagesHandler pRemovePagesHandler;
        /// <summary>
        /// The five handler fields from here on belong to the UI-helper callback interface and are
        /// read only by ICmnVisualUIHelperCallbackClass.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;




        /// <summary>
        /// Hands the control's class id string to AxHost. The body only prepares managed state and
        /// never touches the ActiveX control itself, which is why every cookie and counter starts
        /// at zero here.
        /// </summary>
        public DocumentView() : base("27B9E80F-6D1E-4958-87FD-E43BA00B97C9")
        {
            // Set only after every field is ready. If anything in the try throws, the finally
            // block disposes the partly built wrapper before the exception leaves the constructor.
            bool bSuccess = false;
           
            try
            {


                // A zero cookie with a zero count is the state that Advise and AdvisePending read
                // as no connection and no pending subscribers.
                iCookieIDocumentViewEvents = 0;
                iCookieIDocumentViewEventsRefCount = 0;
                pSelectedDocumentChangedHandler = null;
                pDocumentTitleChangedHandler = null;
                pCloseDocumentHandler = null;
                pRegisterDocumentHandler = null;
                pUnregisterDocumentHandler = null;
                pRemovePagesHandler = null;
                // The sink must exist before any event subscription, because the add accessors
                // pass this object straight to Advise.
                pIDocumentViewEventsClass = new IDocumentViewEventsClass(this);
                iCookieICmnVisualUIHelperCallback = 0;
                iCookieICmnVisualUIHelperCallbackRefCount = 0;
                pSetMessageStringHandler = null;
                pSetHelpHandler = null;
                pSetToolTipHandler = null;
                pEnterModalHandler = null;
                pLeaveModalHandler = null;
                // Built last. A failure here still reaches the Dispose path because bSuccess is
                // not yet true.
                pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);

                bSuccess = true;
            }
            finally
            {
                // Dispose(true) is AxHost's disposal, run only when construction failed part way.
                if (!bSuccess)
                {
                    Dispose(true);
                }
            
            }
        }




        /// <summary>
        /// Forwards to the control's Attach after passing the argument through
        /// IDocumentViewConvertInParameter.ObjectToObject. That is the same conversion that Remove,
        /// Select, GetTitle and SetTitle apply to their document arguments.
        /// </summary>
        public void Attach(object IproObject)
        {
            // GetOcx yields null when no ActiveX instance is present. Every member in this class
            // checks for that before using the result.
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                // The exception names the member and the invoke kind, so a call made before the
                // control exists or after it is gone reports which call failed instead of a null
                // reference.
                throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.Attach(IDocumentViewConvertInParameter.ObjectToObject(IproObject));
        }

        /// <summary>
        /// Takes no argument, so nothing is converted on the way to the control.
        /// </summary>
        public void Detach()
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.Detach();
        }

        /// <summary>
        /// Forwarded without arguments or conversion, with the same null guard as the other calls.
        /// </summary>
        public void UpdateCtrl()
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("UpdateCtrl", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.UpdateCtrl();
        }

        /// <summary>
        /// Overload keyed by an integer command id, routed through ICmnVisualUIHelper. It is
        /// virtual, and its parameter order is Enabled then Checked.
        /// </summary>
        public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
        {
            ICmnVisualUIHelper axCtl = (ICmnVisualUIHelper)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.GetCommandState(CommandID, ref Enabled, ref Checked);
        }

        /// <summary>
        /// Enum overload routed through IDocumentView instead. Its order is Checked then Enabled,
        /// the reverse of the integer overload, so swapping the arguments when switching overloads
        /// gives silently wrong states.
        /// </summary>
        public void GetCommandState(THUMBNAILVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            // The caller's ref variables are passed on as out arguments, so whatever values they
            // held before the call are not read.
            axCtl.GetCommandState(Command, out Checked, out Enabled);
        }

        /// <summary>
        /// Integer command ids go to the UI-helper interface. The method is virtual, so a derived
        /// wrapper can intercept it.
        /// </summary>
        public virtual void ExecuteCommand(int CommandID)
        {
            ICmnVisualUIHelper axCtl = (ICmnVisualUIHelper)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.ExecuteCommand(CommandID);
        }

        /// <summary>
        /// Typed thumbnail-view commands go to IDocumentView. This overload is not virtual.
        /// </summary>
        public void ExecuteCommand(THUMBNAILVIEWCOMMAND Command)
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.ExecuteCommand(Command);
        }

        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code.
        /// Reading it always goes to the live control, which does not exist while designer code
        /// runs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(105)]
        public UNITTYPE MeasurementUnits
        {
            // Like every property here, nothing is cached: each read asks the control.
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("MeasurementUnits", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.MeasurementUnits;
            }
            // Setting also needs the live control. A value assigned before the control is created
            // throws instead of being stored for later.
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("MeasurementUnits", ActiveXInvokeKind.PropertySet);
                }
                axCtl.MeasurementUnits = value;
            }
        }


        /// <summary>
        /// Unlike its neighbours it is also hidden from the property grid, though it can still be
        /// set from code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DispId(106)]
        public bool EnableAlphaBlend
        {
            // The getter's and setter's bool crosses the interop boundary as a single byte,
            // matching the other boolean members below.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnableAlphaBlend", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.EnableAlphaBlend;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnableAlphaBlend", ActiveXInvokeKind.PropertySet);
                }
                axCtl.EnableAlphaBlend = value;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(107)]
        public bool EnableTooltips
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnableTooltips", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.EnableTooltips;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnableTooltips", ActiveXInvokeKind.PropertySet);
                }
                axCtl.EnableTooltips = value;
            }
        }


        /// <summary>
        /// Same forwarding pattern, tied to a negative dispatch id unlike the positive ids used by
        /// most properties here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(-519)]
        public bool BorderVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
                }
                axCtl.BorderVisible = value;
            }
        }


        /// <summary>
        /// Converts between System.Drawing.Color and the control's OLE color value in both
        /// directions.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(-501)]
        public Color BackgroundColor
        {
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("BackgroundColor", ActiveXInvokeKind.PropertyGet);
                }
                // AxHost's helper turns the OLE value back into a Color. For example, 0x000000FF
                // comes back as pure red, because OLE colors keep red in the low byte.
                return GetColorFromOleColor(axCtl.BackgroundColor);
            }
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("BackgroundColor", ActiveXInvokeKind.PropertySet);
                }
                // The reverse conversion: Color.Red is sent as 0x000000FF, not as the ARGB value
                // 0xFFFF0000.
                axCtl.BackgroundColor = GetOleColorFromColor(value);
            }
        }


        /// <summary>
        /// Forwarded without conversion, with the same null guard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(108)]
        public bool EnableMulticolumn
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnableMulticolumn", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.EnableMulticolumn;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnableMulticolumn", ActiveXInvokeKind.PropertySet);
                }
                axCtl.EnableMulticolumn = value;
            }
        }


        /// <summary>
        /// Whether pages may be dragged, together with the two drop properties that follow.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(109)]
        public bool EnablePageDrag
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDrag", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.EnablePageDrag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDrag", ActiveXInvokeKind.PropertySet);
                }
                axCtl.EnablePageDrag = value;
            }
        }


        /// <summary>
        /// Drops are split by source; this one covers pages coming from the same document.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(110)]
        public bool EnablePageDropFromSameDocument
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDropFromSameDocument", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.EnablePageDropFromSameDocument;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDropFromSameDocument", ActiveXInvokeKind.PropertySet);
                }
                axCtl.EnablePageDropFromSameDocument = value;
            }
        }


        /// <summary>
        /// Covers drops of pages coming from a different document.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(111)]
        public bool EnablePageDropFromOtherDocument
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDropFromOtherDocument", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.EnablePageDropFromOtherDocument;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDropFromOtherDocument", ActiveXInvokeKind.PropertySet);
                }
                axCtl.EnablePageDropFromOtherDocument = value;
            }
        }


        /// <summary>
        /// Uses the same Color-to-OLE conversion as BackgroundColor, in both accessors.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(112)]
        public Color IconBackgroundColor
        {
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("IconBackgroundColor", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(axCtl.IconBackgroundColor);
            }
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("IconBackgroundColor", ActiveXInvokeKind.PropertySet);
                }
                axCtl.IconBackgroundColor = GetOleColorFromColor(value);
            }
        }


        /// <summary>
        /// Forwarded as a one-byte boolean like the other flags.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(113)]
        public bool OneClickActivate
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("OneClickActivate", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.OneClickActivate;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("OneClickActivate", ActiveXInvokeKind.PropertySet);
                }
                axCtl.OneClickActivate = value;
            }
        }

        /// <summary>
        /// CloseAll is marshalled as a one-byte bool and forwarded unchanged.
        /// </summary>
        public void DetachAll([MarshalAs(UnmanagedType.U1)] bool CloseAll)
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("DetachAll", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.DetachAll(CloseAll);
        }

        /// <summary>
        /// The control's return value goes through IDocumentViewConvertOutParameter.ObjectToObject
        /// before the caller sees it. That is the same out-conversion the event sink applies to
        /// documents it passes to handlers.
        /// </summary>
        public object Add(string Name)
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("Add", ActiveXInvokeKind.MethodInvoke);
            }
            return IDocumentViewConvertOutParameter.ObjectToObject(axCtl.Add(Name));
        }

        /// <summary>
        /// The document is converted on the way in; Close is forwarded as a one-byte bool.
        /// </summary>
        public void Remove(object Document, [MarshalAs(UnmanagedType.U1)] bool Close)
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("Remove", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.Remove(IDocumentViewConvertInParameter.ObjectToObject(Document), Close);
        }

        /// <summary>
        /// Selection is done by the control. Any notification about it comes back through
        /// OnSelectedDocumentChanged, not from this call.
        /// </summary>
        public void Select(object Document)
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("Select", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.Select(IDocumentViewConvertInParameter.ObjectToObject(Document));
        }

        /// <summary>
        /// Only the document argument is converted; the title string comes back as the control
        /// returns it.
        /// </summary>
        public string GetTitle(object Document)
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("GetTitle", ActiveXInvokeKind.MethodInvoke);
            }
            return axCtl.GetTitle(IDocumentViewConvertInParameter.ObjectToObject(Document));
        }

        /// <summary>
        /// Forwards the converted document and the new title unchanged.
        /// </summary>
        public void SetTitle(object Document, string Title)
        {
            IDocumentView axCtl = (IDocumentView)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("SetTitle", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.SetTitle(IDocumentViewConvertInParameter.ObjectToObject(Document), Title);
        }

        /// <summary>
        /// Read-only and hidden from the property grid. The interface object is returned directly,
        /// without the out-conversion used by Add.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DispId(229)]
        public IThumbnailView ThumbnailView
        {
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("ThumbnailView", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.ThumbnailView;
            }
        }


        /// <summary>
        /// Read-only count straight from the control, with no caching.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DispId(232)]
        public int Count
        {
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("Count", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.Count;
            }
        }


        /// <summary>
        /// Read-only integer reported by the control and returned unchanged.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(233)]
        public int Current
        {
            get
            {
                IDocumentView axCtl = (IDocumentView)GetOcx();
                if(axCtl == null)
                {
                    throw new InvalidActiveXStateException("Current", ActiveXInvokeKind.PropertyGet);
                }
                return axCtl.Current;
            }
        }

        /// <summary>
        /// Reaches the control through ICmnVisual and ICmnVisualConvertInParameter, a different
        /// path from the public Attach method above. Virtual so a subclass may replace it.
        /// </summary>
        public virtual void Int_Attach(object IproObject)
        {
            ICmnVisual axCtl = (ICmnVisual)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("Int_Attach", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }

        /// <summary>
        /// Counterpart on the ICmnVisual interface, forwarded without arguments.
        /// </summary>
        public virtual void Int_Detach()
        {
            ICmnVisual axCtl = (ICmnVisual)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("Int_Detach", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.Int_Detach();
        }

        /// <summary>
        /// Returns the control's handle value unchanged as an IntPtr.
        /// </summary>
        public virtual IntPtr GetMenu(int CommandID)
        {
            ICmnVisualUIHelper axCtl = (ICmnVisualUIHelper)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("GetMenu", ActiveXInvokeKind.MethodInvoke);
            }
            return axCtl.GetMenu(CommandID);
        }

        /// <summary>
        /// Each of the integer-keyed UI-helper lookups from here on is a virtual pass-through to
        /// ICmnVisualUIHelper.
        /// </summary>
        public virtual string GetMenuString(int CommandID)
        {
            ICmnVisualUIHelper axCtl = (ICmnVisualUIHelper)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("GetMenuString", ActiveXInvokeKind.MethodInvoke);
            }
            return axCtl.GetMenuString(CommandID);
        }

        public virtual string GetMessageString(int CommandID)
        {
            ICmnVisualUIHelper axCtl = (ICmnVisualUIHelper)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("GetMessageString", ActiveXInvokeKind.MethodInvoke);
            }
            return axCtl.GetMessageString(CommandID);
        }

        /// <summary>
        /// The language id is forwarded as given; no range is checked on this side.
        /// </summary>
        public virtual void SetUILang(int lID)
        {
            ICmnVisualUIHelper axCtl = (ICmnVisualUIHelper)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("SetUILang", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.SetUILang(lID);
        }

        /// <summary>
        /// Both ids are forwarded unchanged to the UI-helper interface.
        /// </summary>
        public virtual void SetCommandHelpID(int CommandID, int HelpID)
        {
            ICmnVisualUIHelper axCtl = (ICmnVisualUIHelper)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("SetCommandHelpID", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.SetCommandHelpID(CommandID, HelpID);
        }

        public virtual void SetHelpID(int HelpID)
        {
            ICmnVisualUIHelper axCtl = (ICmnVisualUIHelper)GetOcx();
            if(axCtl == null)
            {
                throw new InvalidActiveXStateException("SetHelpID", ActiveXInvokeKind.MethodInvoke);
            }
            axCtl.SetHelpID(HelpID);
        }




        /// <summary>
        /// These signatures match the Fire methods of IDocumentViewEventsClass, which invoke them
        /// with the arguments received from the control.
        /// </summary>
        public delegate void SelectedDocumentChangedHandler(int Index, object Document);
        public delegate void DocumentTitleChangedHandler(int Index, object Document, string Title);
        public delegate void CloseDocumentHandler(int Index, object Document);
        public delegate void RegisterDocumentHandler(string WorkingFileName);
        public delegate void UnregisterDocumentHandler(string WorkingFileName);
        /// <summary>
        /// Cancel is by reference and threaded through every subscriber in turn.
        /// </summary>
        public delegate void RemovePagesHandler(object Document, ref bool Cancel);


        /// <summary>
        /// Each add and remove pairs a delegate change with a counter change on the shared
        /// document-events connection. Subscriptions and unsubscriptions therefore need to be
        /// matched one for one: the counter tracks accessor calls, not distinct delegates.
        /// </summary>
        public event SelectedDocumentChangedHandler OnSelectedDocumentChanged
        {

            add
            {
                // Delegate.Combine with a null chain simply returns value, so the first subscriber
                // needs no special case.
                pSelectedDocumentChangedHandler = (SelectedDocumentChangedHandler)Delegate.Combine(pSelectedDocumentChangedHandler, value);
                // Subscribing here and to OnCloseDocument raises the shared count to 2 over a
                // single connection. Removing one of them leaves the connection open until the
                // other is removed too.
                Advise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount, pIDocumentViewEventsClass);
            }
            remove
            {
                // The delegate is removed before Unadvise, so the sink stops calling it even while
                // the connection stays up for other events.
                pSelectedDocumentChangedHandler = (SelectedDocumentChangedHandler)Delegate.Remove(pSelectedDocumentChangedHandler, value);
                Unadvise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount);
            }

        }

        public event DocumentTitleChangedHandler OnDocumentTitleChanged
        {

            add
            {
                // Same pattern as the selection event, on the same cookie and counter.
                pDocumentTitleChangedHandler = (DocumentTitleChangedHandler)Delegate.Combine(pDocumentTitleChangedHandler, value);
                Advise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount, pIDocumentViewEventsClass);
            }
            remove
            {
                pDocumentTitleChangedHandler = (DocumentTitleChangedHandler)Delegate.Remove(pDocumentTitleChangedHandler, value);
                Unadvise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount);
            }

        }

        public event CloseDocumentHandler OnCloseDocument
        {

            add
            {
                pCloseDocumentHandler = (CloseDocumentHandler)Delegate.Combine(pCloseDocumentHandler, value);
                Advise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount, pIDocumentViewEventsClass);
            }
            remove
            {
                pCloseDocumentHandler = (CloseDocumentHandler)Delegate.Remove(pCloseDocumentHandler, value);
                Unadvise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount);
            }

        }

        public event RegisterDocumentHandler OnRegisterDocument
        {

            add
            {
                // Register and unregister notifications carry only a working file name, so their
                // sink methods never touch document references.
                pRegisterDocumentHandler = (RegisterDocumentHandler)Delegate.Combine(pRegisterDocumentHandler, value);
                Advise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount, pIDocumentViewEventsClass);
            }
            remove
            {
                pRegisterDocumentHandler = (RegisterDocumentHandler)Delegate.Remove(pRegisterDocumentHandler, value);
                Unadvise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount);
            }

        }

        public event UnregisterDocumentHandler OnUnregisterDocument
        {

            add
            {
                pUnregisterDocumentHandler = (UnregisterDocumentHandler)Delegate.Combine(pUnregisterDocumentHandler, value);
                Advise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount, pIDocumentViewEventsClass);
            }
            remove
            {
                pUnregisterDocumentHandler = (UnregisterDocumentHandler)Delegate.Remove(pUnregisterDocumentHandler, value);
                Unadvise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount);
            }

        }

        public event RemovePagesHandler OnRemovePages
        {

            add
            {
                // Subscribing here counts toward the same document-events connection as the other
                // five events.
                pRemovePagesHandler = (RemovePagesHandler)Delegate.Combine(pRemovePagesHandler, value);
                Advise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount, pIDocumentViewEventsClass);
            }
            remove
            {
                pRemovePagesHandler = (RemovePagesHandler)Delegate.Remove(pRemovePagesHandler, value);
                Unadvise(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount);
            }

        }

        /// <summary>
        /// The five UI-helper events are virtual and share the second cookie and counter,
        /// independent of the document events.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString 
        {

            add
            {
                pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate.Combine(pSetMessageStringHandler, value);
                // Connects the callback sink on the first subscription, or counts it as pending
                // when the control does not exist yet.
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate.Remove(pSetMessageStringHandler, value);
                // Disconnects only when this was the last subscriber to any of the five UI-helper
                // events.
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }

        }

        public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp 
        {

            add
            {
                pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)Delegate.Combine(pSetHelpHandler, value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)Delegate.Remove(pSetHelpHandler, value);
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }

        }

        public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip 
        {

            add
            {
                pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)Delegate.Combine(pSetToolTipHandler, value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)Delegate.Remove(pSetToolTipHandler, value);
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }

        }

        public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal 
        {

            add
            {
                pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)Delegate.Combine(pEnterModalHandler, value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)Delegate.Remove(pEnterModalHandler, value);
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }

        }

        public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal 
        {

            add
            {
                pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)Delegate.Combine(pLeaveModalHandler, value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)Delegate.Remove(pLeaveModalHandler, value);
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }

        }

        /// <summary>
        /// Locks on the wrapper so that concurrent subscribe and unsubscribe calls cannot both see
        /// a zero cookie and connect twice, or race on the counter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
              
                // Only an unconnected interface needs a connection point lookup; otherwise the
                // call just counts one more subscriber.
                if (iCookie == 0)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    // No control yet: the subscription is counted but not connected, leaving
                    // cookie 0 with a positive count, which CreateSink later picks up.
                    if (pConnectionPointContainer == null)
                    {
                        iRefCount++;
                        return;
                    }
                    // The event interface's own GUID selects which connection point the control
                    // offers.
                    Guid typeGuid = type.GUID;
                    pConnectionPointContainer.FindConnectionPoint(ref typeGuid, out pConnectionPoint);
                    // The sink is registered and the cookie written straight into the caller's
                    // field through the ref parameter.
                    pConnectionPoint.Advise(pEvents, out iCookie);
                    // The connection point wrapper is released at once; the cookie alone is enough
                    // for Unadvise to disconnect later.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pConnectionPoint);
                    // The count rises only when the control returned a nonzero cookie, so a
                    // refused connection leaves both values as they were.
                    if (iCookie != 0)
                    {
                        iRefCount++;
                    }
                }
                else
                {
                    // Already connected: for example, a third subscriber moves the count from 2 to
                    // 3 without any COM call.
                    iRefCount++;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Under the same lock as Advise. Trace: with a cookie and count 2, the first call only
        /// drops the count to 1. The second sees count 1, disconnects, zeroes the cookie and leaves
        /// the count at 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
            
                // Disconnects only when a connection exists and this call removes its last
                // subscriber.
                if (iCookie != 0 && iRefCount == 1)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
                    // The container is looked up again rather than cached, matching Advise.
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    Guid typeGuid = type.GUID;
                    pConnectionPointContainer.FindConnectionPoint(ref typeGuid, out pConnectionPoint);
                    pConnectionPoint.Unadvise(iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pConnectionPoint);
                    // Clearing the cookie lets the next Advise build a fresh connection.
                    iCookie = 0;
                }
                // The count drops on every call, including subscriptions that were only pending
                // because the control never existed.
                iRefCount--;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// AxHost calls this while creating the control's event sink. The base work runs first, so
        /// the control is in place when the pending subscriptions are replayed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            base.CreateSink();
            // Both interfaces are replayed separately because each has its own cookie and counter.
            AdvisePending(typeof(IDocumentViewEvents), ref iCookieIDocumentViewEvents, ref iCookieIDocumentViewEventsRefCount, pIDocumentViewEventsClass);
            AdvisePending(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
        }

        /// <summary>
        /// Trace: two subscriptions made before creation leave cookie 0 and count 2. This drops the
        /// count to 1, and Advise connects and raises it back to 2, so the count is unchanged and
        /// there is exactly one connection. With cookie nonzero or count 0 nothing happens.
        /// </summary>
        private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            if (iCookie == 0 && iRefCount > 0)
            {
                iRefCount--;
                Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }


        /// <summary>
        /// Sink implementing IDocumentViewEvents on top of CEventClass. It keeps a reference to the
        /// wrapper so that it reads the current handler fields at each callback instead of a copy
        /// taken at connection time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDocumentViewEventsClass : CEventClass, IDocumentViewEvents
        {
            public DocumentView pParent;
            public IDocumentViewEventsClass(DocumentView pparent)
            {
                pParent = pparent;
            }
            /// <summary>
            /// Takes the invocation list once, so handlers added or removed by a running handler do
            /// not change this round.
            /// </summary>
            public virtual void FireSelectedDocumentChanged(int Index, object Document)
            {
                if (pParent.pSelectedDocumentChangedHandler != null)
                {
                    Delegate[] delegateList = pParent.pSelectedDocumentChangedHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            // Each handler gets its own try with an empty catch. A throwing
                            // handler neither stops the later ones nor sends the exception back to
                            // the control. The document goes through AddRef and the out-conversion
                            // separately for every handler.
                            try
                            {
                                ((SelectedDocumentChangedHandler)pfunc)(Index, IDocumentViewEventsConvertOutParameter.ObjectToObject(AddRef(Document)));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Release runs after the loop in every case, including when no handler is
                // subscribed.
                CEventClass.Release(Document);
            }
            /// <summary>
            /// Same fan-out pattern; the title string is passed unchanged to each handler.
            /// </summary>
            public virtual void FireDocumentTitleChanged(int Index, object Document, string Title)
            {
                if (pParent.pDocumentTitleChangedHandler != null)
                {
                    Delegate[] delegateList = pParent.pDocumentTitleChangedHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((DocumentTitleChangedHandler)pfunc)(Index, IDocumentViewEventsConvertOutParameter.ObjectToObject(AddRef(Document)), Title);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Matching Release for the document this callback received, outside the handler
                // check.
                CEventClass.Release(Document);
            }
            /// <summary>
            /// Same pattern as selection changes, for document close notifications.
            /// </summary>
            public virtual void FireCloseDocument(int Index, object Document)
            {
                if (pParent.pCloseDocumentHandler != null)
                {
                    Delegate[] delegateList = pParent.pCloseDocumentHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((CloseDocumentHandler)pfunc)(Index, IDocumentViewEventsConvertOutParameter.ObjectToObject(AddRef(Document)));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CEventClass.Release(Document);
            }
            /// <summary>
            /// Only a file name is involved, so there is no AddRef or Release here.
            /// </summary>
            public virtual void FireRegisterDocument(string WorkingFileName)
            {
                if (pParent.pRegisterDocumentHandler != null)
                {
                    Delegate[] delegateList = pParent.pRegisterDocumentHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((RegisterDocumentHandler)pfunc)(WorkingFileName);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Mirrors FireRegisterDocument for unregistration.
            /// </summary>
            public virtual void FireUnregisterDocument(string WorkingFileName)
            {
                if (pParent.pUnregisterDocumentHandler != null)
                {
                    Delegate[] delegateList = pParent.pUnregisterDocumentHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((UnregisterDocumentHandler)pfunc)(WorkingFileName);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Cancel is shared by reference. If the first handler sets it to true, the second sees
            /// true and may reset it to false. Whatever is left after the last handler is what the
            /// control receives.
            /// </summary>
            public virtual void FireRemovePages(object Document, ref bool Cancel)
            {
                if (pParent.pRemovePagesHandler != null)
                {
                    Delegate[] delegateList = pParent.pRemovePagesHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((RemovePagesHandler)pfunc)(IDocumentViewEventsConvertOutParameter.ObjectToObject(AddRef(Document)), ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // The document reference gets one Release after all handlers ran, as in the other
                // document callbacks.
                CEventClass.Release(Document);
            }
        }
        /// <summary>
        /// Sink for ICmnVisualUIHelperCallback with the same parent-reading design. None of its
        /// callbacks carry COM objects, so none of them call AddRef or Release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            public DocumentView pParent;
            public ICmnVisualUIHelperCallbackClass(DocumentView pparent)
            {
                pParent = pparent;
            }
            /// <summary>
            /// Passes the message text to every handler, each guarded separately.
            /// </summary>
            public virtual void FireSetMessageString(string MessageString)
            {
                if (pParent.pSetMessageStringHandler != null)
                {
                    Delegate[] delegateList = pParent.pSetMessageStringHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)pfunc)(MessageString);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Forwards the integer id unchanged to each handler.
            /// </summary>
            public virtual void FireSetHelp(int ID)
            {
                if (pParent.pSetHelpHandler != null)
                {
                    Delegate[] delegateList = pParent.pSetHelpHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)pfunc)(ID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// ToolTip is by reference. Each handler sees the text left by the previous one, and
            /// the final text goes back to the control.
            /// </summary>
            public virtual void FireSetToolTip(int ID, ref string ToolTip)
            {
                if (pParent.pSetToolTipHandler != null)
                {
                    Delegate[] delegateList = pParent.pSetToolTipHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)pfunc)(ID, ref ToolTip);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Same shared-flag rule as page removal: the last handler to write Cancel decides the
            /// result.
            /// </summary>
            public virtual void FireEnterModal(ref bool Cancel)
            {
                if (pParent.pEnterModalHandler != null)
                {
                    Delegate[] delegateList = pParent.pEnterModalHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)pfunc)(ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Takes no arguments; each handler is still isolated by its own try.
            /// </summary>
            public virtual void FireLeaveModal()
            {
                if (pParent.pLeaveModalHandler != null)
                {
                    Delegate[] delegateList = pParent.pLeaveModalHandler.GetInvocationList();
                    for (int iIdx = 0; iIdx < delegateList.Length; ++iIdx)
                    {
                        Delegate pfunc = delegateList[iIdx];
                        if (pfunc != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)pfunc)();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }



        #region CreateInstance Overrider Method
        //builds an instance of the ActiveX control-wrapper.
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Object CreateInstanceCore(Guid clsid)
        {
            // The activation context object is created before the base class instantiates the
            // control and disposed once the attempt finishes.
            CActivationContext pctx = new CActivationContext();
            bool bSuccess = false;
            System.Object pobj;
            try
            {
                
                // AxHost creates the ActiveX instance for the given class id here.
                pobj = base.CreateInstanceCore(clsid);

                bSuccess = true;
            }
            finally
            {
                // On failure the context is disposed before the exception leaves. The dispose
                // after the try only runs on success.
                if(!bSuccess)
                    ((IDisposable)pctx).Dispose();
            }
            ((IDisposable)pctx).Dispose();
            // Returned only after the context has been disposed.
            return pobj;
        }
        #endregion

        #region WndProc Overrider Method
        //overrides WndProc for controls that host dialog boxes.
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void WndProc(ref Message m)
        {
            // Messages are split by code: the two codes listed below skip AxHost's handling.
            switch (m.Msg)
            {
                // These two codes go straight to DefWndProc instead of base.WndProc.
                case 0x4E:
                case 0x2C:
                    {
                        this.DefWndProc(ref m);
                    }
                    break;
                // Every other message keeps the normal AxHost processing.
                default:
                    {
                        base.WndProc(ref m);
                    }
                    break;
            }

        }
        #endregion cWndProc Overrider Method

    }
}

#pragma warning restore 1591
