using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    [ToolboxItem(true), DesignTimeVisible(true)]
    public class FontView : System.Windows.Forms.AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIFontViewEvents;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIFontViewEventsRefCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IFontViewEventsClass pIFontViewEventsClass;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddFontHandler pAddFontHandler;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FontChangedHandler pFontChangedHandler;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FontChangingHandler pFontChangingHandler;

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

        public FontView() : base("60875367-3AAD-4327-A959-700D57D6FF03")
        {
            bool flag = false;
            try
            {
                FontView _FontView = this;
                _FontView.iCookieIFontViewEvents = 0;
                _FontView.iCookieIFontViewEventsRefCount = 0;
                _FontView.pAddFontHandler = null;
                _FontView.pFontChangedHandler = null;
                _FontView.pFontChangingHandler = null;
                _FontView.pIFontViewEventsClass = new IFontViewEventsClass(this);
                _FontView.iCookieICmnVisualUIHelperCallback = 0;
                _FontView.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                _FontView.pSetMessageStringHandler = null;
                _FontView.pSetHelpHandler = null;
                _FontView.pSetToolTipHandler = null;
                _FontView.pEnterModalHandler = null;
                _FontView.pLeaveModalHandler = null;
                _FontView.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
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
                IFontView _IFontView = (IFontView)GetOcx();
                if (_IFontView == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
                }
                return _IFontView.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IFontView _IFontView = (IFontView)GetOcx();
                if (_IFontView == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
                }
                _IFontView.BorderVisible = value;
            }
        }

        public void Attach(object SettingManager)
        {
            IFontView _IFontView = (IFontView)GetOcx();
            if (_IFontView == null)
            {
                throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
            }
            _IFontView.Attach(IFontViewConvertInParameter.ObjectToObject(SettingManager));
        }

        public void Detach()
        {
            IFontView _IFontView = (IFontView)GetOcx();
            if (_IFontView == null)
            {
                throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
            }
            _IFontView.Detach();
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

        public void GetCommandState(FONTVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            IFontView _IFontView = (IFontView)GetOcx();
            if (_IFontView == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            _IFontView.GetCommandState(Command, out Checked, out Enabled);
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

        public void ExecuteCommand(FONTVIEWCOMMAND Command)
        {
            IFontView _IFontView = (IFontView)GetOcx();
            if (_IFontView == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            _IFontView.ExecuteCommand(Command);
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

        public event AddFontHandler OnAddFont
        {
            add
            {
                pAddFontHandler = (AddFontHandler)Delegate.Combine(pAddFontHandler, value);
                Advise(typeof(IFontViewEvents), ref iCookieIFontViewEvents, ref iCookieIFontViewEventsRefCount, pIFontViewEventsClass);
            }
            remove
            {
                pAddFontHandler = (AddFontHandler)Delegate.Remove(pAddFontHandler, value);
                Unadvise(typeof(IFontViewEvents), ref iCookieIFontViewEvents, ref iCookieIFontViewEventsRefCount);
            }
        }

        public event FontChangedHandler OnFontChanged
        {
            add
            {
                pFontChangedHandler = (FontChangedHandler)Delegate.Combine(pFontChangedHandler, value);
                Advise(typeof(IFontViewEvents), ref iCookieIFontViewEvents, ref iCookieIFontViewEventsRefCount, pIFontViewEventsClass);
            }
            remove
            {
                pFontChangedHandler = (FontChangedHandler)Delegate.Remove(pFontChangedHandler, value);
                Unadvise(typeof(IFontViewEvents), ref iCookieIFontViewEvents, ref iCookieIFontViewEventsRefCount);
            }
        }

        public event FontChangingHandler OnFontChanging
        {
            add
            {
                pFontChangingHandler = (FontChangingHandler)Delegate.Combine(pFontChangingHandler, value);
                Advise(typeof(IFontViewEvents), ref iCookieIFontViewEvents, ref iCookieIFontViewEventsRefCount, pIFontViewEventsClass);
            }
            remove
            {
                pFontChangingHandler = (FontChangingHandler)Delegate.Remove(pFontChangingHandler, value);
                Unadvise(typeof(IFontViewEvents), ref iCookieIFontViewEvents, ref iCookieIFontViewEventsRefCount);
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
                    if (pConnectionPointContainer == null)
                    {
                        iRefCount = iRefCount + 1;
                        return;
                    }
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
        internal class IFontViewEventsClass : CEventClass, IFontViewEvents
        {
            public FontView pParent;

            public IFontViewEventsClass(FontView pparent)
            {
                pParent = pparent;
            }

            public virtual void FireAddFont(string FontName, ref bool Cancel)
            {
                if ((object)pParent.pAddFontHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pAddFontHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[2] { FontName, Cancel };
                                ((AddFontHandler)tmp).Invoke((string)args[0], ref Cancel);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            public virtual void FireFontChanged(string FontName, [MarshalAs(UnmanagedType.U1)] bool Enabled)
            {
                if ((object)pParent.pFontChangedHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pFontChangedHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[2] { FontName, Enabled };
                                ((FontChangedHandler)tmp).Invoke((string)args[0], (bool)args[1]);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            public virtual void FireFontChanging(string FontName, [MarshalAs(UnmanagedType.U1)] bool Enabled, ref bool Cancel)
            {
                if ((object)pParent.pFontChangingHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pFontChangingHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                object[] args = new object[3] { FontName, Enabled, Cancel };
                                ((FontChangingHandler)tmp).Invoke((string)args[0], (bool)args[1], ref Cancel);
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
            public FontView pParent;

            public ICmnVisualUIHelperCallbackClass(FontView pparent)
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
        protected override void CreateSink()
        {
            base.CreateSink();
            AdvisePending(typeof(IFontViewEvents), ref iCookieIFontViewEvents, ref iCookieIFontViewEventsRefCount, pIFontViewEventsClass);
            AdvisePending(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
        }

        private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            if (iCookie == 0 && iRefCount > 0)
            {
                iRefCount = iRefCount - 1;
                Advise(type, ref iCookie, ref iRefCount, pEvents);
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

        public delegate void AddFontHandler(string FontName, ref bool Cancel);

        public delegate void FontChangedHandler(string FontName, [MarshalAs(UnmanagedType.U1)] bool Enabled);

        public delegate void FontChangingHandler(string FontName, [MarshalAs(UnmanagedType.U1)] bool Enabled, ref bool Cancel);
    }
}
