using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    [ToolboxItem(true), DesignTimeVisible(true)]
    public class LanguageView : System.Windows.Forms.AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieILanguageViewEvents;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieILanguageViewEventsRefCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ILanguageViewEventsClass pILanguageViewEventsClass;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddLanguageHandler pAddLanguageHandler;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LanguageChangedHandler pLanguageChangedHandler;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LanguageChangingHandler pLanguageChangingHandler;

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

        public LanguageView() : base("1A36907C-4730-40B2-BD8D-C74FCDCB1F1A")
        {
            bool flag = false;
            try
            {
                LanguageView _LanguageView = this;
                _LanguageView.iCookieILanguageViewEvents = 0;
                _LanguageView.iCookieILanguageViewEventsRefCount = 0;
                _LanguageView.pAddLanguageHandler = null;
                _LanguageView.pLanguageChangedHandler = null;
                _LanguageView.pLanguageChangingHandler = null;
                _LanguageView.pILanguageViewEventsClass = new ILanguageViewEventsClass(this);
                _LanguageView.iCookieICmnVisualUIHelperCallback = 0;
                _LanguageView.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                _LanguageView.pSetMessageStringHandler = null;
                _LanguageView.pSetHelpHandler = null;
                _LanguageView.pSetToolTipHandler = null;
                _LanguageView.pEnterModalHandler = null;
                _LanguageView.pLeaveModalHandler = null;
                _LanguageView.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
                flag = true;
            }
            finally
            {
                if (!flag)
                    base.Dispose(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(-519)]
        public bool BorderVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ILanguageView _ILanguageView = (ILanguageView)GetOcx();
                if (_ILanguageView == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
                }
                return _ILanguageView.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ILanguageView _ILanguageView = (ILanguageView)GetOcx();
                if (_ILanguageView == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
                }
                _ILanguageView.BorderVisible = value;
            }
        }

        public void Attach(object RecognitionLanguages)
        {
            ILanguageView _ILanguageView = (ILanguageView)GetOcx();
            if (_ILanguageView == null)
            {
                throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
            }
            _ILanguageView.Attach(ILanguageViewConvertInParameter.ObjectToObject(RecognitionLanguages));
        }

        public void Detach()
        {
            ILanguageView _ILanguageView = (ILanguageView)GetOcx();
            if (_ILanguageView == null)
            {
                throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
            }
            _ILanguageView.Detach();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(23)]
        public bool ShowRecents
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ILanguageView _ILanguageView = (ILanguageView)GetOcx();
                if (_ILanguageView == null)
                {
                    throw new InvalidActiveXStateException("ShowRecents", ActiveXInvokeKind.PropertyGet);
                }
                return _ILanguageView.ShowRecents;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ILanguageView _ILanguageView = (ILanguageView)GetOcx();
                if (_ILanguageView == null)
                {
                    throw new InvalidActiveXStateException("ShowRecents", ActiveXInvokeKind.PropertySet);
                }
                _ILanguageView.ShowRecents = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(24)]
        public bool HighlightRecents
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ILanguageView _ILanguageView = (ILanguageView)GetOcx();
                if (_ILanguageView == null)
                {
                    throw new InvalidActiveXStateException("HighlightRecents", ActiveXInvokeKind.PropertyGet);
                }
                return _ILanguageView.HighlightRecents;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ILanguageView _ILanguageView = (ILanguageView)GetOcx();
                if (_ILanguageView == null)
                {
                    throw new InvalidActiveXStateException("HighlightRecents", ActiveXInvokeKind.PropertySet);
                }
                _ILanguageView.HighlightRecents = value;
            }
        }

        public void GetLanguageInformation(int Language, out string LanguageName, out System.Runtime.InteropServices.ComTypes.IStream LanguageImage)
        {
            ILanguageView _ILanguageView = (ILanguageView)GetOcx();
            if (_ILanguageView == null)
            {
                throw new InvalidActiveXStateException("GetLanguageInformation", ActiveXInvokeKind.MethodInvoke);
            }
            _ILanguageView.GetLanguageInformation(Language, out LanguageName, out LanguageImage);
        }

        public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
        {
            ICmnVisualUIHelper _IUIHelper = (ICmnVisualUIHelper)GetOcx();
            if (_IUIHelper == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            _IUIHelper.GetCommandState(CommandID, ref Enabled, ref Checked);
        }

        public void GetCommandState(LANGUAGEVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            ILanguageView _ILanguageView = (ILanguageView)GetOcx();
            if (_ILanguageView == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            _ILanguageView.GetCommandState(Command, out Checked, out Enabled);
        }

        public virtual void ExecuteCommand(int CommandID)
        {
            ICmnVisualUIHelper _IUIHelper = (ICmnVisualUIHelper)GetOcx();
            if (_IUIHelper == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            _IUIHelper.ExecuteCommand(CommandID);
        }

        public void ExecuteCommand(LANGUAGEVIEWCOMMAND Command)
        {
            ILanguageView _ILanguageView = (ILanguageView)GetOcx();
            if (_ILanguageView == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            _ILanguageView.ExecuteCommand(Command);
        }

        public virtual void Int_Attach(object IproObject)
        {
            ICmnVisual _ICmnVisual = (ICmnVisual)GetOcx();
            if (_ICmnVisual == null)
            {
                throw new InvalidActiveXStateException("Int_Attach", ActiveXInvokeKind.MethodInvoke);
            }
            _ICmnVisual.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }

        public virtual void Int_Detach()
        {
            ICmnVisual _ICmnVisual = (ICmnVisual)GetOcx();
            if (_ICmnVisual == null)
            {
                throw new InvalidActiveXStateException("Int_Detach", ActiveXInvokeKind.MethodInvoke);
            }
            _ICmnVisual.Int_Detach();
        }

        public virtual IntPtr GetMenu(int CommandID)
        {
            ICmnVisualUIHelper _IUIHelper = (ICmnVisualUIHelper)GetOcx();
            if (_IUIHelper == null)
            {
                throw new InvalidActiveXStateException("GetMenu", ActiveXInvokeKind.MethodInvoke);
            }
            return _IUIHelper.GetMenu(CommandID);
        }

        public virtual string GetMenuString(int CommandID)
        {
            ICmnVisualUIHelper _IUIHelper = (ICmnVisualUIHelper)GetOcx();
            if (_IUIHelper == null)
            {
                throw new InvalidActiveXStateException("GetMenuString", ActiveXInvokeKind.MethodInvoke);
            }
            return _IUIHelper.GetMenuString(CommandID);
        }

        public virtual string GetMessageString(int CommandID)
        {
            ICmnVisualUIHelper _IUIHelper = (ICmnVisualUIHelper)GetOcx();
            if (_IUIHelper == null)
            {
                throw new InvalidActiveXStateException("GetMessageString", ActiveXInvokeKind.MethodInvoke);
            }
            return _IUIHelper.GetMessageString(CommandID);
        }

        public virtual void SetUILang(int lID)
        {
            ICmnVisualUIHelper _IUIHelper = (ICmnVisualUIHelper)GetOcx();
            if (_IUIHelper == null)
            {
                throw new InvalidActiveXStateException("SetUILang", ActiveXInvokeKind.MethodInvoke);
            }
            _IUIHelper.SetUILang(lID);
        }

        public virtual void SetCommandHelpID(int CommandID, int HelpID)
        {
            ICmnVisualUIHelper _IUIHelper = (ICmnVisualUIHelper)GetOcx();
            if (_IUIHelper == null)
            {
                throw new InvalidActiveXStateException("SetCommandHelpID", ActiveXInvokeKind.MethodInvoke);
            }
            _IUIHelper.SetCommandHelpID(CommandID, HelpID);
        }

        public virtual void SetHelpID(int HelpID)
        {
            ICmnVisualUIHelper _IUIHelper = (ICmnVisualUIHelper)GetOcx();
            if (_IUIHelper == null)
            {
                throw new InvalidActiveXStateException("SetHelpID", ActiveXInvokeKind.MethodInvoke);
            }
            _IUIHelper.SetHelpID(HelpID);
        }

        public event AddLanguageHandler OnAddLanguage
        {
            add
            {
                pAddLanguageHandler = (AddLanguageHandler)Delegate.Combine(pAddLanguageHandler, value);
                Advise(typeof(ILanguageViewEvents), ref iCookieILanguageViewEvents, ref iCookieILanguageViewEventsRefCount, pILanguageViewEventsClass);
            }
            remove
            {
                pAddLanguageHandler = (AddLanguageHandler)Delegate.Remove(pAddLanguageHandler, value);
                Unadvise(typeof(ILanguageViewEvents), ref iCookieILanguageViewEvents, ref iCookieILanguageViewEventsRefCount);
            }
        }

        public event LanguageChangedHandler OnLanguageChanged
        {
            add
            {
                pLanguageChangedHandler = (LanguageChangedHandler)Delegate.Combine(pLanguageChangedHandler, value);
                Advise(typeof(ILanguageViewEvents), ref iCookieILanguageViewEvents, ref iCookieILanguageViewEventsRefCount, pILanguageViewEventsClass);
            }
            remove
            {
                pLanguageChangedHandler = (LanguageChangedHandler)Delegate.Remove(pLanguageChangedHandler, value);
                Unadvise(typeof(ILanguageViewEvents), ref iCookieILanguageViewEvents, ref iCookieILanguageViewEventsRefCount);
            }
        }

        public event LanguageChangingHandler OnLanguageChanging
        {
            add
            {
                pLanguageChangingHandler = (LanguageChangingHandler)Delegate.Combine(pLanguageChangingHandler, value);
                Advise(typeof(ILanguageViewEvents), ref iCookieILanguageViewEvents, ref iCookieILanguageViewEventsRefCount, pILanguageViewEventsClass);
            }
            remove
            {
                pLanguageChangingHandler = (LanguageChangingHandler)Delegate.Remove(pLanguageChangingHandler, value);
                Unadvise(typeof(ILanguageViewEvents), ref iCookieILanguageViewEvents, ref iCookieILanguageViewEventsRefCount);
            }
        }

        public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
        {
            add
            {
                pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate.Combine(pSetMessageStringHandler, value);
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate.Remove(pSetMessageStringHandler, value);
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

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    Guid tmpGuid = type.GUID;
                    pConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pConnectionPoint);
                    pConnectionPoint.Advise(pEvents, out iCookie);
                    Marshal.ReleaseComObject(pConnectionPoint);
                    if (iCookie != 0)
                    {
                        iRefCount = iRefCount + 1;
                    }
                }
                else
                {
                    iRefCount = iRefCount + 1;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            Monitor.Enter(this);
            try
            {
                if (iCookie != 0 && iRefCount == 1)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    Guid tmpGuid = type.GUID;
                    pConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pConnectionPoint);
                    pConnectionPoint.Unadvise(iCookie);
                    Marshal.ReleaseComObject(pConnectionPoint);
                    iCookie = 0;
                }
                iRefCount = iRefCount + -1;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ILanguageViewEventsClass : CEventClass, ILanguageViewEvents
        {
            public LanguageView pParent;

            public ILanguageViewEventsClass(LanguageView pparent)
            {
                pParent = pparent;
            }

            public virtual void FireAddLanguage(int Language, ref bool Cancel)
            {
                if ((object)pParent.pAddLanguageHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pAddLanguageHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[2] { Language, Cancel };
                                ((AddLanguageHandler)tmp).Invoke((int)args[0], ref Cancel);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            public virtual void FireLanguageChanged(int Language, [MarshalAs(UnmanagedType.U1)] bool Enabled)
            {
                if ((object)pParent.pLanguageChangedHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pLanguageChangedHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[2] { Language, Enabled };
                                ((LanguageChangedHandler)tmp).Invoke((int)args[0], (bool)args[1]);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            public virtual void FireLanguageChanging(int Language, [MarshalAs(UnmanagedType.U1)] bool Enabled, ref bool Cancel)
            {
                if ((object)pParent.pLanguageChangingHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pLanguageChangingHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[3] { Language, Enabled, Cancel };
                                ((LanguageChangingHandler)tmp).Invoke((int)args[0], (bool)args[1], ref Cancel);
                            }
                            catch
                            { }
                        }
                    }
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            public LanguageView pParent;

            public ICmnVisualUIHelperCallbackClass(LanguageView pparent)
            {
                pParent = pparent;
            }

            public virtual void FireSetMessageString(string MessageString)
            {
                if ((object)pParent.pSetMessageStringHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pSetMessageStringHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[1] { MessageString };
                                ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)tmp).Invoke((string)args[0]);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            public virtual void FireSetHelp(int ID)
            {
                if ((object)pParent.pSetHelpHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pSetHelpHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[1] { ID };
                                ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)tmp).Invoke((int)args[0]);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            public virtual void FireSetToolTip(int ID, ref string ToolTip)
            {
                if ((object)pParent.pSetToolTipHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pSetToolTipHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[2] { ID, ToolTip };
                                ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)tmp).Invoke((int)args[0], ref ToolTip);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            public virtual void FireEnterModal(ref bool Cancel)
            {
                if ((object)pParent.pEnterModalHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pEnterModalHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[1] { Cancel };
                                ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)tmp).Invoke(ref Cancel);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            public virtual void FireLeaveModal()
            {
                if ((object)pParent.pLeaveModalHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pLeaveModalHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)tmp).Invoke();
                            }
                            catch
                            { }
                        }
                    }
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(Guid clsid)
        {
            CActivationContext pContext = new CActivationContext();
            object CreateInstanceCore;
            try
            {
                CreateInstanceCore = base.CreateInstanceCore(clsid);
            }
            finally
            {
                ((IDisposable)pContext).Dispose();
            }
            return CreateInstanceCore;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void WndProc(ref Message m)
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

        public delegate void AddLanguageHandler(int Language, ref bool Cancel);

        public delegate void LanguageChangedHandler(int Language, [MarshalAs(UnmanagedType.U1)] bool Enabled);

        public delegate void LanguageChangingHandler(int Language, [MarshalAs(UnmanagedType.U1)] bool Enabled, ref bool Cancel);
    }
}
