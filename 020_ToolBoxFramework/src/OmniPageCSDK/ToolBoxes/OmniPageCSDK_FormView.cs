/*
 * Wraps a COM ActiveX form-view control as a Windows Forms control, so .NET code can drive it
 * through typed properties, methods and events. Every property and method asks AxHost for the live
 * control with GetOcx, casts it to the needed COM interface and forwards the call, throwing
 * InvalidActiveXStateException while no control exists. Events are stored in per-event delegate
 * fields; two nested sink classes receive the control's callbacks and fan them out to those
 * delegates. Advise and Unadvise keep one connection-point cookie and one subscriber count per
 * event interface. Subscriptions made before the control exists are counted, and CreateSink
 * connects them once AxHost builds its sinks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    #pragma warning disable CS1591

    /// <summary>
    /// Exposes the form-view control's own interface alongside ICmnVisual and ICmnVisualUIHelper,
    /// and implements the callback-events interface so that its UI-helper events can be subscribed
    /// on this object.
    /// </summary>
    [DesignTimeVisible(true), ToolboxItem(true)]
    public class FormView : AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {
        /// <summary>
        /// Connection-point cookie for IFormViewEvents; zero means no live connection exists, and
        /// Advise and Unadvise test it for that.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIFormViewEvents;

        /// <summary>
        /// Counts the subscriptions across all five IFormViewEvents events, including ones made
        /// before the control existed. Unadvise disconnects only when this count is 1, so that one
        /// connection serves every handler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIFormViewEventsRefCount;

        /// <summary>
        /// Sink object handed to the control's IFormViewEvents connection point; it reads the
        /// delegate fields below through its parent reference.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IFormViewEventsClass pIFormViewEventsClass;

        /// <summary>
        /// Connection-point cookie for ICmnVisualUIHelperCallback; zero means not connected.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;

        /// <summary>
        /// Subscription count shared by the five UI-helper callback events, used in the same way as
        /// the IFormViewEvents count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;

        /// <summary>
        /// Sink object for ICmnVisualUIHelperCallback; it dispatches to the SetMessageString,
        /// SetHelp, SetToolTip, EnterModal and LeaveModal delegate fields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

        /// <summary>
        /// Cancel is passed by reference through every subscriber in turn, so a handler sees the
        /// value left by the ones before it, and the final value goes back to the control.
        /// </summary>
        public delegate void AddingCommandHandler(FORMVIEWCOMMAND Command, ref bool Cancel);

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddingCommandHandler pAddingCommandHandler;

        /// <summary>
        /// UniqueID is an IntPtr as received from the control; it is passed through unchanged to
        /// the handlers.
        /// </summary>
        public delegate void ClosingLibraryHandler(IntPtr UniqueID, ref bool Cancel);

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ClosingLibraryHandler pClosingLibraryHandler;

        /// <summary>
        /// Receives the page's unique id as an int, with a shared by-reference Cancel flag.
        /// </summary>
        public delegate void SettingPageZonesHandler(int PageUniqueID, ref bool Cancel);

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SettingPageZonesHandler pSettingPageZonesHandler;

        /// <summary>
        /// Same shape as SettingPageZonesHandler: a page id plus a Cancel flag that all subscribers
        /// share.
        /// </summary>
        public delegate void ApplyingTemplateHandler(int PageUniqueID, ref bool Cancel);

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ApplyingTemplateHandler pApplyingTemplateHandler;

        /// <summary>
        /// Carries two by-reference flags, SkipDefault and Cancel, both shared across subscribers;
        /// WFHandler reaches handlers only after passing through the sink's out-parameter
        /// conversion.
        /// </summary>
        public delegate void StartingWorkflowHandler(object WFHandler, int[] PageIDs, ref bool SkipDefault, ref bool Cancel);

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StartingWorkflowHandler pStartingWorkflowHandler;

        /// <summary>
        /// The five UI-helper delegate fields use the handler types declared on
        /// ICmnVisualUIHelperCallbackEvents rather than types declared in this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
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
        /// The base constructor receives the control's class id as a string; AxHost uses it when it
        /// creates the COM instance.
        /// </summary>
        public FormView()
            : base("4C9BD1B8-FCAD-459E-B0C0-52945654337A")
        {
            // Flag that tells the finally block whether every field was set up.
            bool succeeded = false;
            try
            {
                iCookieIFormViewEvents = 0;
                iCookieIFormViewEventsRefCount = 0;
                pAddingCommandHandler = null;
                pClosingLibraryHandler = null;
                pSettingPageZonesHandler = null;
                pApplyingTemplateHandler = null;
                pStartingWorkflowHandler = null;
                // Each sink gets a reference to this control, so callbacks arriving later can find
                // the handler fields.
                pIFormViewEventsClass = new IFormViewEventsClass(this);
                iCookieICmnVisualUIHelperCallback = 0;
                iCookieICmnVisualUIHelperCallbackRefCount = 0;
                pSetMessageStringHandler = null;
                pSetHelpHandler = null;
                pSetToolTipHandler = null;
                pEnterModalHandler = null;
                pLeaveModalHandler = null;
                // Both sinks exist from construction on, so Advise can hand them to the control as
                // soon as it has been created.
                pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
                succeeded = true;
            }
            finally
            {
                // If any initialisation step throws, the partly built control is disposed before
                // the exception leaves the constructor; on success nothing is disposed.
                if (!succeeded)
                    Dispose(true);
            }
        }
        #region PROPERTY HANDLING

        #region Property BorderVisible

        /// <summary>
        /// Sets or gets whether to show a border around the toolbox.
        /// </summary>
        [
            DispId(-519),
            Bindable(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public bool BorderVisible
        {
            // The getter's result is marshalled as a one-byte boolean.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // GetOcx returns null until AxHost has created the ActiveX instance; every member
                // below repeats this check.
                IFormView ax = (IFormView)GetOcx();
                if (ax == null)
                    throw new AxHost.InvalidActiveXStateException("BorderVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                // The control's value is cast to bool before it is returned.
                return (bool)(ax.BorderVisible);
            }
            // The setter's value is likewise marshalled as a one-byte boolean.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IFormView ax = (IFormView)GetOcx();
                if (ax == null)
                    throw new AxHost.InvalidActiveXStateException("BorderVisible", AxHost.ActiveXInvokeKind.PropertySet);
                // Assigns straight through to the control; this wrapper keeps no copy of the
                // value.
                ax.BorderVisible = value;
            }
        }

        #endregion Property BorderVisible

        #endregion PROPERTY HANDLING
        #region Interface IFormView
        #region Method Attach
        /// <summary>
        /// Binds a document object to the view. The argument goes through
        /// IFormViewConvertInParameter.ObjectToObject before it reaches the control.
        /// </summary>
        public void Attach(object Document)
        {
           IFormView ax = (IFormView)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("Attach", AxHost.ActiveXInvokeKind.MethodInvoke);
           // The control receives the converted object, not the caller's reference.
           ax.Attach(IFormViewConvertInParameter.ObjectToObject(Document));
        }
#endregion
        #region Method Detach
        /// <summary>
        /// Forwards Detach to the control; like the other wrappers, it throws when no control
        /// instance exists.
        /// </summary>
        public void Detach()
        {
           IFormView ax = (IFormView)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("Detach", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.Detach();
        }
#endregion
        #region Method AttachEngine
        /// <summary>
        /// Binds an engine object to the view, converting it with the same in-parameter converter
        /// that Attach uses.
        /// </summary>
        public void AttachEngine(object Engine)
        {
           IFormView ax = (IFormView)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("AttachEngine", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.AttachEngine(IFormViewConvertInParameter.ObjectToObject(Engine));
        }
#endregion
        #region Method DetachEngine
        /// <summary>
        /// Forwards DetachEngine directly to the control's IFormView interface.
        /// </summary>
        public void DetachEngine()
        {
           IFormView ax = (IFormView)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("DetachEngine", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.DetachEngine();
        }
#endregion
        #region Method GetCommandState
        /// <summary>
        /// Integer command-id form, routed through ICmnVisualUIHelper. Enabled and Checked are read
        /// and written through ref, in that order.
        /// </summary>
        public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
        {
           ICmnVisualUIHelper ax = (ICmnVisualUIHelper)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("GetCommandState", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.GetCommandState(CommandID, ref Enabled, ref Checked);
        }
        /// <summary>
        /// FORMVIEWCOMMAND overload, routed through IFormView. Its by-reference parameters come in
        /// the order Checked then Enabled, the reverse of the int overload.
        /// </summary>
        public void GetCommandState(FORMVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
           IFormView ax = (IFormView)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("GetCommandState", AxHost.ActiveXInvokeKind.MethodInvoke);
           // The control fills both values as out parameters, so whatever the caller passes in is
           // overwritten.
           ax.GetCommandState(Command, out Checked, out Enabled);
        }
#endregion
        #region Method ExecuteCommand
        /// <summary>
        /// Integer command-id form, dispatched through ICmnVisualUIHelper.
        /// </summary>
        public virtual void ExecuteCommand(int CommandID)
        {
           ICmnVisualUIHelper ax = (ICmnVisualUIHelper)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("ExecuteCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.ExecuteCommand(CommandID);
        }
        /// <summary>
        /// Typed-command form, dispatched through IFormView instead.
        /// </summary>
        public void ExecuteCommand(FORMVIEWCOMMAND Command)
        {
           IFormView ax = (IFormView)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("ExecuteCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.ExecuteCommand(Command);
        }
#endregion
        #region Property Selection
        /// <summary>
        /// Selection is hidden from designer serialization, so it is only read or set at run time
        /// while the control exists.
        /// </summary>
        [
            DispId(26),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IntPtr Selection
        {
            get
            {
                // The getter returns the control's value cast to IntPtr; the setter passes the
                // caller's value on as it is.
                IFormView ax = (IFormView)GetOcx();
                if (ax == null) throw new AxHost.InvalidActiveXStateException("Selection", AxHost.ActiveXInvokeKind.PropertyGet);
                return (IntPtr)(ax.Selection);
            }
            set
            {
                IFormView ax = (IFormView)GetOcx();
                if (ax == null) throw new AxHost.InvalidActiveXStateException("Selection", AxHost.ActiveXInvokeKind.PropertySet);
                ax.Selection = value;
            }
        }
        #endregion
        #endregion
        #region Interface ICmnVisual
        #region Method Int_Attach
        /// <summary>
        /// Forwards to ICmnVisual after converting the argument with
        /// ICmnVisualConvertInParameter.ObjectToObject; it is virtual, so subclasses can intercept
        /// it.
        /// </summary>
        public virtual void Int_Attach(Object IproObject)
        {
           ICmnVisual ax = (ICmnVisual)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("Int_Attach", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }
#endregion
        #region Method Int_Detach
        /// <summary>
        /// Forwards Int_Detach to the control through ICmnVisual.
        /// </summary>
        public virtual void Int_Detach()
        {
           ICmnVisual ax = (ICmnVisual)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("Int_Detach", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.Int_Detach();
        }
#endregion
        #endregion
        #region Interface ICmnVisualUIHelper
        #region Method GetMenu
        /// <summary>
        /// Returns the control's result for CommandID cast to IntPtr.
        /// </summary>
        public virtual IntPtr GetMenu(int CommandID)
        {
           ICmnVisualUIHelper ax = (ICmnVisualUIHelper)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("GetMenu", AxHost.ActiveXInvokeKind.MethodInvoke);
           return (IntPtr)(ax.GetMenu(CommandID));
        }
#endregion
        #region Method GetMenuString
        /// <summary>
        /// Returns the control's string for CommandID, cast to string.
        /// </summary>
        public virtual string GetMenuString(int CommandID)
        {
           ICmnVisualUIHelper ax = (ICmnVisualUIHelper)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("GetMenuString", AxHost.ActiveXInvokeKind.MethodInvoke);
           return (string)(ax.GetMenuString(CommandID));
        }
#endregion
        #region Method GetMessageString
        /// <summary>
        /// Same pattern as GetMenuString, but calls the control's GetMessageString.
        /// </summary>
        public virtual string GetMessageString(int CommandID)
        {
           ICmnVisualUIHelper ax = (ICmnVisualUIHelper)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("GetMessageString", AxHost.ActiveXInvokeKind.MethodInvoke);
           return (string)(ax.GetMessageString(CommandID));
        }
#endregion
        #region Method SetUILang
        /// <summary>
        /// Passes the id in lID on to the control without checking it.
        /// </summary>
        public virtual void SetUILang(int lID)
        {
           ICmnVisualUIHelper ax = (ICmnVisualUIHelper)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("SetUILang", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.SetUILang(lID);
        }
#endregion
        #region Method SetCommandHelpID
        /// <summary>
        /// Forwards the CommandID and HelpID pair to the control unchanged.
        /// </summary>
        public virtual void SetCommandHelpID(int CommandID, int HelpID)
        {
           ICmnVisualUIHelper ax = (ICmnVisualUIHelper)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("SetCommandHelpID", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.SetCommandHelpID(CommandID, HelpID);
        }
#endregion
        #region Method SetHelpID
        /// <summary>
        /// Forwards a single help id to the control.
        /// </summary>
        public virtual void SetHelpID(int HelpID)
        {
           ICmnVisualUIHelper ax = (ICmnVisualUIHelper)GetOcx();
           if (ax == null) throw new AxHost.InvalidActiveXStateException("SetHelpID", AxHost.ActiveXInvokeKind.MethodInvoke);
           ax.SetHelpID(HelpID);
        }
#endregion
        #endregion
        #region Events
        /// <summary>
        /// Every add combines the delegate and then calls Advise; every remove removes it and then
        /// calls Unadvise. All five IFormViewEvents events share one cookie and one count. Example:
        /// adding OnAddingCommand and OnClosingLibrary gives one connection with a count of 2;
        /// removing either leaves the count at 1, so the connection stays.
        /// </summary>
        public event AddingCommandHandler OnAddingCommand
        {
            add
            {
                pAddingCommandHandler = (AddingCommandHandler)System.Delegate.Combine(pAddingCommandHandler,value);
                // Advise increments the shared count even when the control doesn't exist yet, so
                // the subscription can be connected later in CreateSink.
                Advise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount, pIFormViewEventsClass);
            }
            remove
            {
                pAddingCommandHandler = (AddingCommandHandler)System.Delegate.Remove(pAddingCommandHandler,value);
                // Unadvise decrements the shared count and drops the connection only when it
                // removes the last subscriber.
                Unadvise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount);
            }
        }
        /// <summary>
        /// Same add and remove pattern, on the IFormViewEvents cookie.
        /// </summary>
        public event ClosingLibraryHandler OnClosingLibrary
        {
            add
            {
                pClosingLibraryHandler = (ClosingLibraryHandler)System.Delegate.Combine(pClosingLibraryHandler,value);
                Advise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount, pIFormViewEventsClass);
            }
            remove
            {
                pClosingLibraryHandler = (ClosingLibraryHandler)System.Delegate.Remove(pClosingLibraryHandler,value);
                Unadvise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount);
            }
        }
        /// <summary>
        /// Same pattern; raised through FireSettingPageZones on the IFormViewEvents sink.
        /// </summary>
        public event SettingPageZonesHandler OnSettingPageZones
        {
            add
            {
                pSettingPageZonesHandler = (SettingPageZonesHandler)System.Delegate.Combine(pSettingPageZonesHandler,value);
                Advise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount, pIFormViewEventsClass);
            }
            remove
            {
                pSettingPageZonesHandler = (SettingPageZonesHandler)System.Delegate.Remove(pSettingPageZonesHandler,value);
                Unadvise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount);
            }
        }
        /// <summary>
        /// Same pattern; raised through FireApplyingTemplate.
        /// </summary>
        public event ApplyingTemplateHandler OnApplyingTemplate
        {
            add
            {
                pApplyingTemplateHandler = (ApplyingTemplateHandler)System.Delegate.Combine(pApplyingTemplateHandler,value);
                Advise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount, pIFormViewEventsClass);
            }
            remove
            {
                pApplyingTemplateHandler = (ApplyingTemplateHandler)System.Delegate.Remove(pApplyingTemplateHandler,value);
                Unadvise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount);
            }
        }
        /// <summary>
        /// Same pattern; raised through FireStartingWorkflow.
        /// </summary>
        public event StartingWorkflowHandler OnStartingWorkflow
        {
            add
            {
                pStartingWorkflowHandler = (StartingWorkflowHandler)System.Delegate.Combine(pStartingWorkflowHandler,value);
                Advise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount, pIFormViewEventsClass);
            }
            remove
            {
                pStartingWorkflowHandler = (StartingWorkflowHandler)System.Delegate.Remove(pStartingWorkflowHandler,value);
                Unadvise(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount);
            }
        }
    
        /// <summary>
        /// The UI-helper events are virtual and use the ICmnVisualUIHelperCallback cookie and
        /// count, separate from the form-view events.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
        {
            add
            {
                pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)System.Delegate.Combine(pSetMessageStringHandler,value);
                // The first subscriber among the five UI-helper events creates the connection;
                // later ones only raise the count.
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)System.Delegate.Remove(pSetMessageStringHandler,value);
                // Drops the UI-helper connection only when the count is 1.
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        /// <summary>
        /// Same pattern, with the UI-helper cookie.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
        {
            add
            {
                pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)System.Delegate.Combine(pSetHelpHandler,value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)System.Delegate.Remove(pSetHelpHandler,value);
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        /// <summary>
        /// Same pattern; raised through FireSetToolTip.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
        {
            add
            {
                pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)System.Delegate.Combine(pSetToolTipHandler,value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)System.Delegate.Remove(pSetToolTipHandler,value);
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        /// <summary>
        /// Same pattern; raised through FireEnterModal.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
        {
            add
            {
                pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)System.Delegate.Combine(pEnterModalHandler,value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)System.Delegate.Remove(pEnterModalHandler,value);
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        /// <summary>
        /// Same pattern; raised through FireLeaveModal.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
        {
            add
            {
                pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)System.Delegate.Combine(pLeaveModalHandler,value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)System.Delegate.Remove(pLeaveModalHandler,value);
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        #endregion
        #region EventClasses
        /// <summary>
        /// Sink registered with the control's IFormViewEvents connection point. Each Fire method
        /// copies the parent's current invocation list and calls the handlers one at a time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IFormViewEventsClass : CEventClass, IFormViewEvents
        {
            /// <summary>
            /// Back-reference used to read the parent's delegate fields at fire time, so handlers
            /// added after the connection was made are still reached.
            /// </summary>
            public FormView pParent;
            public IFormViewEventsClass(FormView pparent)
            {
                pParent = pparent;
            }
            /// <summary>
            /// Each handler is called inside its own try with an empty catch. An exception from one
            /// handler is swallowed, the remaining handlers still run, and the Fire call returns
            /// normally.
            /// </summary>
            public virtual void FireAddingCommand(FORMVIEWCOMMAND Command, ref bool Cancel)
            {
                if (pParent.pAddingCommandHandler != null)
                {
                    // GetInvocationList gives a snapshot array, so subscriptions that change
                    // during the loop don't affect this round.
                    Delegate[] sinks = pParent.pAddingCommandHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            // Cancel is shared by reference: if the first handler sets it true and
                            // the second sets it false, the control receives false.
                            try
                            {
                                ((AddingCommandHandler)sink)(Command, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            public virtual void FireClosingLibrary(IntPtr UniqueID, ref bool Cancel)
            {
                if (pParent.pClosingLibraryHandler != null)
                {
                    Delegate[] sinks = pParent.pClosingLibraryHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            try
                            {
                                ((ClosingLibraryHandler)sink)(UniqueID, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            public virtual void FireSettingPageZones(int PageUniqueID, ref bool Cancel)
            {
                if (pParent.pSettingPageZonesHandler != null)
                {
                    Delegate[] sinks = pParent.pSettingPageZonesHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            try
                            {
                                ((SettingPageZonesHandler)sink)(PageUniqueID, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            public virtual void FireApplyingTemplate(int PageUniqueID, ref bool Cancel)
            {
                if (pParent.pApplyingTemplateHandler != null)
                {
                    Delegate[] sinks = pParent.pApplyingTemplateHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            try
                            {
                                ((ApplyingTemplateHandler)sink)(PageUniqueID, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// For each handler, WFHandler is passed through AddRef and then the out-parameter
            /// converter before the call. After the loop, Release is called on it once, even when
            /// there are no handlers.
            /// </summary>
            public virtual void FireStartingWorkflow(object WFHandler, int[] PageIDs, ref bool SkipDefault, ref bool Cancel)
            {
                if (pParent.pStartingWorkflowHandler != null)
                {
                    Delegate[] sinks = pParent.pStartingWorkflowHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            // SkipDefault and Cancel are threaded through every handler in turn,
                            // like Cancel in the other events.
                            try
                            {
                                ((StartingWorkflowHandler)sink)(IFormViewEventsConvertOutParameter.ObjectToObject(AddRef(WFHandler)), PageIDs, ref SkipDefault, ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
    
                // Runs once per firing, outside the handler loop.
                Release(WFHandler);
            }
        }
        /// <summary>
        /// Sink for ICmnVisualUIHelperCallback, built the same way as the form-view sink: snapshot
        /// the list, call each handler, and swallow each handler's exceptions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            public FormView pParent;
            public ICmnVisualUIHelperCallbackClass(FormView pparent)
            {
                pParent = pparent;
            }
            /// <summary>
            /// MessageString is passed by value, so handlers cannot change what the control sees.
            /// </summary>
            public virtual void FireSetMessageString(string MessageString)
            {
                if (pParent.pSetMessageStringHandler != null)
                {
                    Delegate[] sinks = pParent.pSetMessageStringHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)sink)(MessageString);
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
                if (pParent.pSetHelpHandler != null)
                {
                    Delegate[] sinks = pParent.pSetHelpHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)sink)(ID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// ToolTip is passed by reference through the handlers in turn, so the last handler to
            /// assign it decides the text returned to the control.
            /// </summary>
            public virtual void FireSetToolTip(int ID, ref string ToolTip)
            {
                if (pParent.pSetToolTipHandler != null)
                {
                    Delegate[] sinks = pParent.pSetToolTipHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)sink)(ID, ref ToolTip);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Cancel is shared across handlers, and its final value returns to the control.
            /// </summary>
            public virtual void FireEnterModal(ref bool Cancel)
            {
                if (pParent.pEnterModalHandler != null)
                {
                    Delegate[] sinks = pParent.pEnterModalHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)sink)(ref Cancel);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Takes no arguments; it only invokes each subscribed handler.
            /// </summary>
            public virtual void FireLeaveModal()
            {
                if (pParent.pLeaveModalHandler != null)
                {
                    Delegate[] sinks = pParent.pLeaveModalHandler.GetInvocationList();
                    for (int i = 0; i < sinks.Length; i++)
                    {
                        Delegate sink = sinks[i];
                        if (sink != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)sink)();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region AttachAndDetachEventHandling
        /// <summary>
        /// Shared by every event add accessor and by AdvisePending. It connects the sink when the
        /// interface has no cookie yet and counts one more subscriber.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Locks on this control so that concurrent subscriptions don't race on the cookie and
            // count fields.
            Monitor.Enter(this);
            try
            {
                // Only the first subscriber, or a pending one being replayed, needs a real
                // connection-point connection.
                if (iCookie == 0)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnPoint = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer cpc = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    // No control exists yet: record the subscriber and return without connecting.
                    // CreateSink will connect later.
                    if (cpc == null)
                    {
                        iRefCount++;
                        return;
                    }
                    // The connection point is looked up by the GUID of the event interface type
                    // passed in.
                    Guid eventGuid = type.GUID;
                    cpc.FindConnectionPoint(ref eventGuid, out pConnPoint);
                    // The control returns the connection cookie through the out parameter and
                    // writes it straight into the caller's field.
                    pConnPoint.Advise(pEvents, out iCookie);
                    // The connection-point object is released right away; the cookie alone is kept
                    // for Unadvise.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pConnPoint);
                    // The count rises only when a non-zero cookie came back, so a failed
                    // connection leaves the count unchanged.
                    if (iCookie != 0)
                        iRefCount++;
                }
                else
                    iRefCount++;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Counterpart of Advise. It always decrements the count, and it disconnects only when it
        /// removes the last subscriber of a connected interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                // Example: with a count of 3, removal just lowers it to 2; at a count of 1, the
                // cookie is unadvised and cleared first.
                if ((iCookie != 0) && (iRefCount == 1))
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnPoint = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer cpc = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    Guid eventGuid = type.GUID;
                    cpc.FindConnectionPoint(ref eventGuid, out pConnPoint);
                    pConnPoint.Unadvise(iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pConnPoint);
                    // Resetting the cookie to zero lets the next Advise call open a new
                    // connection.
                    iCookie = 0;
                }
                // Runs whether or not a disconnect happened, including while no connection exists
                // yet.
                iRefCount--;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        /// <summary>
        /// AxHost calls this when it sets up event sinks for the created control. Subscriptions
        /// counted before the control existed are connected here, once for each interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            base.CreateSink();
            // Form-view events first, then UI-helper callbacks; each is handled only if it has
            // pending subscribers.
            AdvisePending(typeof(IFormViewEvents), ref iCookieIFormViewEvents,ref iCookieIFormViewEventsRefCount, pIFormViewEventsClass);
            AdvisePending(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback,ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
        }
        /// <summary>
        /// Replays the pending subscriptions as a single Advise call, without changing the count on
        /// success.
        /// </summary>
        private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Pending means subscribers were counted but no cookie exists, which is the state left
            // by Advise when GetOcx was null.
            if ((iCookie == 0) && (iRefCount > 0))
            {
                // The count is lowered first because Advise adds one back on success. Example: 2
                // pending becomes 1, then Advise connects and the count returns to 2.
                iRefCount--;
                Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }
        #endregion
        /// <summary>
        /// Keeps a CActivationContext alive only while the base class creates the COM instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(Guid clsid)
        {
            // Created before the base creation call so that it covers that call.
            CActivationContext context = new CActivationContext();
            bool succeeded = false;
            object result;
            try
            {
                result = base.CreateInstanceCore(clsid);
                succeeded = true;
            }
            finally
            {
                // If creation throws, the context is disposed here and the exception propagates,
                // so the Dispose after the finally block is skipped.
                if (!succeeded)
                    ((IDisposable)context).Dispose();
            }
            ((IDisposable)context).Dispose();
            // Reached only on success, after the context has been disposed once.
            return result;
        }
        /// <summary>
        /// Routes two window messages to DefWndProc instead of AxHost's WndProc; every other
        /// message goes to the base.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void WndProc(ref Message m)
        {
            // Only the two listed message numbers take the DefWndProc path.
            switch (m.Msg)
            {
                case 0x2C: // WM_MEASUREITEM
                case 0x4E: // WM_NOTIFY
                    // These messages skip AxHost's own handling and go straight to default window
                    // processing.
                    this.DefWndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}

/// <summary>
/// Forwards its argument to GlobalInConverter.ObjectToObject and returns that result.
/// </summary>
internal class IImageViewConvertInParameter
{
    public static object ObjectToObject(object obj) 
    {
        return GlobalInConverter.ObjectToObject(obj);
    }
}
/// <summary>
/// Forwards to GlobalInConverter.ObjectToObject, like the converter above.
/// </summary>
internal class IEditorViewConvertInParameter
{
    public static object ObjectToObject(object obj) 
    {
        return GlobalInConverter.ObjectToObject(obj);
    }
}
/// <summary>
/// Forwards to GlobalInConverter.ObjectToObject too; all three converters here differ only in their
/// class name.
/// </summary>
internal class IScannerParametersDialogConvertInParameter
{
    public static object ObjectToObject(object obj) 
    {
        return GlobalInConverter.ObjectToObject(obj);
    }
}
#pragma warning restore CS1591
