/*
 * Hosts an ActiveX control with a fixed class id as a Windows Forms control and forwards Attach
 * and Detach to its IDetailView interface. Both calls throw InvalidActiveXStateException when no
 * control instance exists. Instance creation runs inside a CActivationContext.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    [ToolboxItem(true), DesignTimeVisible(true)]
    public class DetailView : System.Windows.Forms.AxHost
    {
        public DetailView() : base("BAADAA6C-446C-4F76-B62D-F2FF76E6A768")
        {
        }

        public void Attach(object Document)
        {
            // GetOcx returns null until the ActiveX instance is created, so the check below throws
            // instead of calling through null.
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

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(Guid clsid)
        {
            // Disposed in finally, so the context is released whether base creation succeeds or
            // throws.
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
                // These two message ids skip AxHost's handling and go straight to default
                // processing.
                case 44:
                case 78:
                    DefWndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
