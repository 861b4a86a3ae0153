using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    [ToolboxItem(true), DesignTimeVisible(true)]
    public class ConvertersView : System.Windows.Forms.AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIConvertersViewEvents;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIConvertersViewEventsRefCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IConvertersViewEventsClass pIConvertersViewEventsClass;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SelectionChangedHandler pSelectionChangedHandler;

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

        public ConvertersView() : base("B4725CD8-9CA6-45A4-99C2-EBEC81D6AF64")
        {
            bool flag = false;
            try
            {
                ConvertersView _ConvertersView = this;
                _ConvertersView.iCookieIConvertersViewEvents = 0;
                _ConvertersView.iCookieIConvertersViewEventsRefCount = 0;
                _ConvertersView.pSelectionChangedHandler = null;
                _ConvertersView.pIConvertersViewEventsClass = new IConvertersViewEventsClass(this);
                _ConvertersView.iCookieICmnVisualUIHelperCallback = 0;
                _ConvertersView.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                _ConvertersView.pSetMessageStringHandler = null;
                _ConvertersView.pSetHelpHandler = null;
                _ConvertersView.pSetToolTipHandler = null;
                _ConvertersView.pEnterModalHandler = null;
                _ConvertersView.pLeaveModalHandler = null;
                _ConvertersView.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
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
                IConvertersView _IConvertersView = (IConvertersView)GetOcx();
                if (_IConvertersView == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
                }
                return _IConvertersView.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IConvertersView _IConvertersView = (IConvertersView)GetOcx();
                if (_IConvertersView == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
                }
                _IConvertersView.BorderVisible = value;
            }
        }

        public void Attach(object Converters)
        {
            IConvertersView _IConvertersView = (IConvertersView)GetOcx();
            if (_IConvertersView == null)
            {
                throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
            }
            _IConvertersView.Attach(IConvertersViewConvertInParameter.ObjectToObject(Converters));
        }

        public void Detach()
        {
            IConvertersView _IConvertersView = (IConvertersView)GetOcx();
            if (_IConvertersView == null)
            {
                throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
            }
            _IConvertersView.Detach();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(23)]
        public string Selected
        {
            get
            {
                IConvertersView _IConvertersView = (IConvertersView)GetOcx();
                if (_IConvertersView == null)
                {
                    throw new InvalidActiveXStateException("Selected", ActiveXInvokeKind.PropertyGet);
                }
                return _IConvertersView.Selected;
            }
            set
            {
                IConvertersView _IConvertersView = (IConvertersView)GetOcx();
                if (_IConvertersView == null)
                {
                    throw new InvalidActiveXStateException("Selected", ActiveXInvokeKind.PropertySet);
                }
                _IConvertersView.Selected = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(24)]
        public object SelectedConverter
        {
            get
            {
                IConvertersView _IConvertersView = (IConvertersView)GetOcx();
                if (_IConvertersView == null)
                {
                    throw new InvalidActiveXStateException("SelectedConverter", ActiveXInvokeKind.PropertyGet);
                }
                return IConvertersViewConvertOutParameter.ObjectToObject(_IConvertersView.SelectedConverter);
            }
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

        public void GetCommandState(CONVERTERSVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            IConvertersView _IConvertersView = (IConvertersView)GetOcx();
            if (_IConvertersView == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            _IConvertersView.GetCommandState(Command, out Checked, out Enabled);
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

        public void ExecuteCommand(CONVERTERSVIEWCOMMAND Command)
        {
            IConvertersView _IConvertersView = (IConvertersView)GetOcx();
            if (_IConvertersView == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            _IConvertersView.ExecuteCommand(Command);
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

        public event SelectionChangedHandler OnSelectionChanged
        {
            add
            {
                pSelectionChangedHandler = (SelectionChangedHandler)Delegate.Combine(pSelectionChangedHandler, value);
                Advise(typeof(IConvertersViewEvents), ref iCookieIConvertersViewEvents, ref iCookieIConvertersViewEventsRefCount, pIConvertersViewEventsClass);
            }
            remove
            {
                pSelectionChangedHandler = (SelectionChangedHandler)Delegate.Remove(pSelectionChangedHandler, value);
                Unadvise(typeof(IConvertersViewEvents), ref iCookieIConvertersViewEvents, ref iCookieIConvertersViewEventsRefCount);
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
        internal class IConvertersViewEventsClass : CEventClass, IConvertersViewEvents
        {
            public ConvertersView pParent;

            public IConvertersViewEventsClass(ConvertersView pparent)
            {
                pParent = pparent;
            }

            public virtual void FireSelectionChanged(object Converter)
            {
                if ((object)pParent.pSelectionChangedHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pSelectionChangedHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                ((SelectionChangedHandler)tmp).Invoke(IConvertersViewEventsConvertOutParameter.ObjectToObject(CEventClass.AddRef(Converter)));
                            }
                            catch
                            { }
                        }
                    }
                }
                CEventClass.Release(Converter);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            public ConvertersView pParent;

            public ICmnVisualUIHelperCallbackClass(ConvertersView pparent)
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

        public delegate void SelectionChangedHandler(object Converter);
    }
}
