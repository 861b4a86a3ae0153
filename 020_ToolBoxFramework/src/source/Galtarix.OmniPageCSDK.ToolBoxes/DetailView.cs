using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    [ToolboxItem(true), DesignTimeVisible(true)]
    public class DetailView : System.Windows.Forms.AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
    {

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIDetailViewEvents;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIDetailViewEventsRefCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDetailViewEventsClass pIDetailViewEventsClass;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RemovePagesHandler pRemovePagesHandler;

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

        public DetailView() : base("BAADAA6C-446C-4F76-B62D-F2FF76E6A768")
        {
            bool flag = false;
            try
            {
                DetailView _DetailView = this;
                _DetailView.iCookieIDetailViewEvents = 0;
                _DetailView.iCookieIDetailViewEventsRefCount = 0;
                _DetailView.pRemovePagesHandler = null;
                _DetailView.pIDetailViewEventsClass = new IDetailViewEventsClass(this);
                _DetailView.iCookieICmnVisualUIHelperCallback = 0;
                _DetailView.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                _DetailView.pSetMessageStringHandler = null;
                _DetailView.pSetHelpHandler = null;
                _DetailView.pSetToolTipHandler = null;
                _DetailView.pEnterModalHandler = null;
                _DetailView.pLeaveModalHandler = null;
                _DetailView.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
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
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
                }
                return _IDetailView.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
                }
                _IDetailView.BorderVisible = value;
            }
        }

        public void Attach(object Document)
        {
            IDetailView _IDetailView = (IDetailView)GetOcx();
            if (_IDetailView == null)
            {
                throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
            }
            _IDetailView.Attach(IDetailViewConvertInParameter.ObjectToObject(Document));
        }

        public void Detach()
        {
            IDetailView _IDetailView = (IDetailView)GetOcx();
            if (_IDetailView == null)
            {
                throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
            }
            _IDetailView.Detach();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(102)]
        public DETAILVIEWCOLUMNORDER Columns
        {
            get
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("Columns", ActiveXInvokeKind.PropertyGet);
                }
                return _IDetailView.Columns;
            }
            set
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("Columns", ActiveXInvokeKind.PropertySet);
                }
                _IDetailView.Columns = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(105)]
        public bool EnablePageDrag
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDrag", ActiveXInvokeKind.PropertyGet);
                }
                return _IDetailView.EnablePageDrag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDrag", ActiveXInvokeKind.PropertySet);
                }
                _IDetailView.EnablePageDrag = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(106)]
        public bool EnablePageDropSameDoc
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDropSameDoc", ActiveXInvokeKind.PropertyGet);
                }
                return _IDetailView.EnablePageDropSameDoc;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDropSameDoc", ActiveXInvokeKind.PropertySet);
                }
                _IDetailView.EnablePageDropSameDoc = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(107)]
        public bool EnablePageDropOtherDoc
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDropOtherDoc", ActiveXInvokeKind.PropertyGet);
                }
                return _IDetailView.EnablePageDropOtherDoc;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("EnablePageDropOtherDoc", ActiveXInvokeKind.PropertySet);
                }
                _IDetailView.EnablePageDropOtherDoc = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(108)]
        public bool EnableTooltips
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("EnableTooltips", ActiveXInvokeKind.PropertyGet);
                }
                return _IDetailView.EnableTooltips;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("EnableTooltips", ActiveXInvokeKind.PropertySet);
                }
                _IDetailView.EnableTooltips = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(-501)]
        public System.Drawing.Color BackgroundColor
        {
            get
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("BackgroundColor", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(_IDetailView.BackColor);
            }
            set
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("BackgroundColor", ActiveXInvokeKind.PropertySet);
                }
                _IDetailView.BackColor = GetOleColorFromColor(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(-513)]
        public System.Drawing.Color TextColor
        {
            get
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("TextColor", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(_IDetailView.TextColor);
            }
            set
            {
                IDetailView _IDetailView = (IDetailView)GetOcx();
                if (_IDetailView == null)
                {
                    throw new InvalidActiveXStateException("TextColor", ActiveXInvokeKind.PropertySet);
                }
                _IDetailView.TextColor = GetOleColorFromColor(value);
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

        public void GetCommandState(DETAILVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            IDetailView _IDetailView = (IDetailView)GetOcx();
            if (_IDetailView == null)
            {
                throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
            }
            _IDetailView.GetCommandState(Command, out Checked, out Enabled);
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

        public void ExecuteCommand(DETAILVIEWCOMMAND Command)
        {
            IDetailView _IDetailView = (IDetailView)GetOcx();
            if (_IDetailView == null)
            {
                throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
            }
            _IDetailView.ExecuteCommand(Command);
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

        public event RemovePagesHandler OnRemovePages
        {
            add
            {
                pRemovePagesHandler = (RemovePagesHandler)Delegate.Combine(pRemovePagesHandler, value);
                Advise(typeof(IDetailViewEvents), ref iCookieIDetailViewEvents, ref iCookieIDetailViewEventsRefCount, pIDetailViewEventsClass);
            }
            remove
            {
                pRemovePagesHandler = (RemovePagesHandler)Delegate.Remove(pRemovePagesHandler, value);
                Unadvise(typeof(IDetailViewEvents), ref iCookieIDetailViewEvents, ref iCookieIDetailViewEventsRefCount);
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
        internal class IDetailViewEventsClass : CEventClass, IDetailViewEvents
        {
            public DetailView pParent;

            public IDetailViewEventsClass(DetailView pparent)
            {
                pParent = pparent;
            }

            public virtual void FireRemovePages(object Document, ref bool Cancel)
            {
                if ((object)pParent.pRemovePagesHandler != (object)null)
                {
                    foreach (Delegate tmp in (Delegate[])((MulticastDelegate)((object)pParent.pRemovePagesHandler)).GetInvocationList())
                    {
                        if (tmp != null)
                        {
                            try
                            {
                                ((RemovePagesHandler)tmp).Invoke(IDetailViewEventsConvertOutParameter.ObjectToObject(CEventClass.AddRef(Document)), ref Cancel);
                            }
                            catch
                            { }
                        }
                    }
                }
                CEventClass.Release(Document);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            public DetailView pParent;

            public ICmnVisualUIHelperCallbackClass(DetailView pparent)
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

        public delegate void RemovePagesHandler(object Document, ref bool Cancel);
    }
}
