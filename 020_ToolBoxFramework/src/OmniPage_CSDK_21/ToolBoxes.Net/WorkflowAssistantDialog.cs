/*
 * Hosts an ActiveX control in Windows Forms by deriving from AxHost, which creates the control
 * from the CLSID given to the base constructor. Every public method and property follows one path:
 * fetch the control with GetOcx, throw InvalidActiveXStateException if there is none, then forward
 * the call through a COM interface cast. Events run the other way: add accessors store the
 * delegate in a field on this instance and call Advise, which connects a nested sink object to the
 * control's connection point for ICmnVisualUIHelperCallback or IResourceProvider, and the sink's
 * Fire methods later invoke the stored delegates. Each of the two interfaces has one cookie and
 * one subscription count, shared by all of its events and guarded by a lock on the instance.
 * Subscriptions made before the control exists are only counted, and CreateSink connects them once
 * AxHost has created the control.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    /// <summary>
    /// ToolboxItem(true) and DesignTimeVisible(true) let the Windows Forms designer list the
    /// control in the toolbox and show it on a design surface. The class holds all event state:
    /// handler fields, connection cookies and subscription counts. The nested sink classes reach
    /// that state through their pParent reference.
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class WorkflowAssistantDialog : AxHost, ICmnVisual, IResourceProviderEvents
    {
        /// <summary>
        /// AxHost uses the string passed to the base constructor as the CLSID of the control it
        /// creates, and it creates the control later, so GetOcx returns null until then. The body
        /// resets every cookie, count and handler field and builds the two sink objects. The sinks
        /// must exist before any event subscription, because every add accessor passes them to
        /// Advise. If any step throws, constructed stays false and the finally block calls
        /// Dispose(true), so a half-built host is torn down before the exception leaves the
        /// constructor.
        /// </summary>
        public WorkflowAssistantDialog()
            : base("E0A9DBA8-B0BE-4E48-9549-04CDBEEDB249")
        {
            bool constructed = false;
            try { iCookieICmnVisualUIHelperCallback = 0;
            iCookieICmnVisualUIHelperCallbackRefCount = 0;
            pSetMessageStringHandler = null;
            pSetHelpHandler = null;
            pSetToolTipHandler = null;
            pEnterModalHandler = null;
            pLeaveModalHandler = null;
            // The sink is handed this so that its Fire methods can read the handler fields of this
            // instance when an event arrives, not when the subscription was made.
            pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
            iCookieIResourceProvider = 0;
            iCookieIResourceProviderRefCount = 0;
            pGetResourcesHandler = null;
            pResourceCreatedHandler = null;
            pResourceChangedHandler = null;
            pResourceSelectionChangedHandler = null;
            pIResourceProviderClass = new IResourceProviderClass(this);
            // This is set only after every assignment above has completed, and it is the only
            // thing the finally block checks to tell success from a failure part-way through.
            constructed = true; }
            finally { if (!constructed) Dispose(true); }
        }
        /// <summary>
        /// Passes Engine through IWorkflowAssistantDialogConvertInParameter.ObjectToObject before
        /// handing it to the control. Every method and property accessor below has the same fetch,
        /// check, forward shape. Nothing is cached: GetOcx is asked on each call, so a call made
        /// when no control exists throws InvalidActiveXStateException, naming the member and the
        /// kind of access, instead of failing with a null reference.
        /// </summary>
        public void Attach(object Engine)
        {
            // The explicit cast of a null reference yields null, so a missing control passes
            // through the cast and is caught by the check below.
            IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

            if (ocx == null)
                throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);

            // Only Engine goes through a converter; the string and integer arguments of the other
            // methods are passed as they are.
            ocx.Attach(IWorkflowAssistantDialogConvertInParameter.ObjectToObject(Engine));
        }

        /// <summary>
        /// Counterpart of Attach. It takes no arguments, and this wrapper keeps no record of the
        /// attached object, so identifying what to detach is left to the control.
        /// </summary>
        public void Detach()
        {
            IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

            if (ocx == null)
                throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);

            ocx.Detach();
        }

        /// <summary>
        /// WFFile goes to the control unchanged. No null, empty or path check happens here, so any
        /// rule on its value is applied only by the control, and any error the control raises comes
        /// back through this call.
        /// </summary>
        public void CreateWorkflow(string WFFile)
        {
            IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

            if (ocx == null)
                throw new InvalidActiveXStateException("CreateWorkflow", ActiveXInvokeKind.MethodInvoke);

            ocx.CreateWorkflow(WFFile);
        }

        /// <summary>
        /// Same path as CreateWorkflow, ending in the control's ModifyWorkflow with WFFile
        /// unchanged.
        /// </summary>
        public void ModifyWorkflow(string WFFile)
        {
            IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

            if (ocx == null)
                throw new InvalidActiveXStateException("ModifyWorkflow", ActiveXInvokeKind.MethodInvoke);

            ocx.ModifyWorkflow(WFFile);
        }

        /// <summary>
        /// lFirstStepIndex is forwarded as is. This wrapper checks no range, so negative or
        /// out-of-range indexes reach the control.
        /// </summary>
        public void ModifyWorkflowEx(string WFFile, int lFirstStepIndex)
        {
            IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

            if (ocx == null)
                throw new InvalidActiveXStateException("ModifyWorkflowEx", ActiveXInvokeKind.MethodInvoke);

            ocx.ModifyWorkflowEx(WFFile, lFirstStepIndex);
        }

        /// <summary>
        /// DispId carries the member's dispatch identifier. The Boolean properties below use ids
        /// between 61 and 90, not all of them used, and they are declared out of numeric order;
        /// declaration order in the class has no bearing on the ids. Browsable(false) keeps this
        /// property off the property grid, and Hidden keeps the designer from writing its value
        /// into generated code.
        /// </summary>
        [DispId(60)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]public IntPtr ParentWindowHandle
        {
            // The property has only a setter, so the handle cannot be read back through this
            // wrapper. The IntPtr goes to the control as it is, with no check here that it refers
            // to a live window.
            set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ParentWindowHandle", ActiveXInvokeKind.PropertySet);

                ocx.ParentWindowHandle = value;
            }
        }

        /// <summary>
        /// Bindable(true) marks the property for data binding. Because of Hidden serialization, the
        /// designer does not write its value into generated code, so any value must be set in code
        /// while the control exists.
        /// </summary>
        [DispId(61)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public Boolean ShowLoadFiles
        {
            // MarshalAs(UnmanagedType.U1) passes the Boolean as a one-byte value across the
            // interop boundary. The getter's return value carries the same attribute, so both
            // directions use the one-byte form, and every Boolean property here does the same.
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFiles", ActiveXInvokeKind.PropertySet);

                ocx.ShowLoadFiles = value;
            }

            // Reads from the control on each call. The wrapper keeps no copy, so the result is
            // whatever the control currently holds.
            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFiles", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowLoadFiles;
            }
        }

        /// <summary>
        /// DispId 62 follows 61 of ShowLoadFiles; the set and get paths are the same.
        /// </summary>
        [DispId(62)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public Boolean ShowScanImages
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowScanImages", ActiveXInvokeKind.PropertySet);

                ocx.ShowScanImages = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowScanImages", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowScanImages;
            }
        }

        /// <summary>
        /// The attributes are listed in a different order than on ShowScanImages. Attribute order
        /// has no effect, and the accessors behave as above.
        /// </summary>
        [DispId(63)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowLoadFromSharePoint
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromSharePoint", ActiveXInvokeKind.PropertySet);

                ocx.ShowLoadFromSharePoint = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromSharePoint", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowLoadFromSharePoint;
            }
        }

        [DispId(64)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowLoadFromFTP
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromFTP", ActiveXInvokeKind.PropertySet);

                ocx.ShowLoadFromFTP = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromFTP", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowLoadFromFTP;
            }
        }

        /// <summary>
        /// DispId 77 interrupts the run 61 to 64 above, and 78 follows on the next property. The
        /// numbers, not the position in the class, tie each property to its id.
        /// </summary>
        [DispId(77)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowLoadFromODMA
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromODMA", ActiveXInvokeKind.PropertySet);

                ocx.ShowLoadFromODMA = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromODMA", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowLoadFromODMA;
            }
        }

        [DispId(78)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowLoadFromLotusNotes
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromLotusNotes", ActiveXInvokeKind.PropertySet);

                ocx.ShowLoadFromLotusNotes = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromLotusNotes", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowLoadFromLotusNotes;
            }
        }

        /// <summary>
        /// DispId 65 resumes the sequence after the two higher ids declared just above.
        /// </summary>
        [DispId(65)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowOpenOPD
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowOpenOPD", ActiveXInvokeKind.PropertySet);

                ocx.ShowOpenOPD = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowOpenOPD", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowOpenOPD;
            }
        }

        [DispId(66)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowEnhanceImages
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowEnhanceImages", ActiveXInvokeKind.PropertySet);

                ocx.ShowEnhanceImages = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowEnhanceImages", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowEnhanceImages;
            }
        }

        [DispId(67)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowZoneImages
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowZoneImages", ActiveXInvokeKind.PropertySet);

                ocx.ShowZoneImages = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowZoneImages", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowZoneImages;
            }
        }

        [DispId(68)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowRecognize
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowRecognize", ActiveXInvokeKind.PropertySet);

                ocx.ShowRecognize = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowRecognize", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowRecognize;
            }
        }

        [DispId(69)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowCorrectResult
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowCorrectResult", ActiveXInvokeKind.PropertySet);

                ocx.ShowCorrectResult = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowCorrectResult", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowCorrectResult;
            }
        }

        [DispId(70)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSaveToSharePoint
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToSharePoint", ActiveXInvokeKind.PropertySet);

                ocx.ShowSaveToSharePoint = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToSharePoint", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSaveToSharePoint;
            }
        }

        [DispId(71)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSendInMail
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSendInMail", ActiveXInvokeKind.PropertySet);

                ocx.ShowSendInMail = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSendInMail", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSendInMail;
            }
        }

        [DispId(72)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSaveToFTP
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToFTP", ActiveXInvokeKind.PropertySet);

                ocx.ShowSaveToFTP = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToFTP", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSaveToFTP;
            }
        }

        /// <summary>
        /// DispId 73 ends the ascending run 65 to 73 that started at ShowOpenOPD.
        /// </summary>
        [DispId(73)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSave
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSave", ActiveXInvokeKind.PropertySet);

                ocx.ShowSave = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSave", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSave;
            }
        }

        /// <summary>
        /// The ids of this property and the next two run downwards, 76, 75 and 74. Each pair of
        /// accessors is independent, so reordering the declarations changes nothing.
        /// </summary>
        [DispId(76)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSaveToODMA
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToODMA", ActiveXInvokeKind.PropertySet);

                ocx.ShowSaveToODMA = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToODMA", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSaveToODMA;
            }
        }

        [DispId(75)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSaveToClipboard
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToClipboard", ActiveXInvokeKind.PropertySet);

                ocx.ShowSaveToClipboard = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToClipboard", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSaveToClipboard;
            }
        }

        [DispId(74)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSaveAsOPD
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveAsOPD", ActiveXInvokeKind.PropertySet);

                ocx.ShowSaveAsOPD = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveAsOPD", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSaveAsOPD;
            }
        }

        /// <summary>
        /// DispId 80 is followed by 85 on the next property; no member here uses 81 to 84.
        /// </summary>
        [DispId(80)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowLoadDigitalCameraFiles
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadDigitalCameraFiles", ActiveXInvokeKind.PropertySet);

                ocx.ShowLoadDigitalCameraFiles = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadDigitalCameraFiles", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowLoadDigitalCameraFiles;
            }
        }

        [DispId(85)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowMarkText
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowMarkText", ActiveXInvokeKind.PropertySet);

                ocx.ShowMarkText = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowMarkText", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowMarkText;
            }
        }

        [DispId(86)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowExtractFormData
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowExtractFormData", ActiveXInvokeKind.PropertySet);

                ocx.ShowExtractFormData = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowExtractFormData", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowExtractFormData;
            }
        }

        /// <summary>
        /// EditMode is the only Int32 property in this group, so it carries no MarshalAs attribute.
        /// The value passes through without a range or enum check, so what each number means is
        /// decided entirely by the control.
        /// </summary>
        [DispId(79)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Int32 EditMode
        {
            set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("EditMode", ActiveXInvokeKind.PropertySet);

                ocx.EditMode = value;
            }

            get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("EditMode", ActiveXInvokeKind.PropertyGet);

                return ocx.EditMode;
            }
        }

        /// <summary>
        /// Ids 88 and 87 are declared save-before-load, and 90 and 89 below follow the same
        /// pattern; the ids still identify each member.
        /// </summary>
        [DispId(88)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSaveToDropbox
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToDropbox", ActiveXInvokeKind.PropertySet);

                ocx.ShowSaveToDropbox = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToDropbox", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSaveToDropbox;
            }
        }

        [DispId(87)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowLoadFromDropbox
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromDropbox", ActiveXInvokeKind.PropertySet);

                ocx.ShowLoadFromDropbox = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromDropbox", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowLoadFromDropbox;
            }
        }

        /// <summary>
        /// DispId 90 is the highest id used by any member of the class.
        /// </summary>
        [DispId(90)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowSaveToEvernote
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToEvernote", ActiveXInvokeKind.PropertySet);

                ocx.ShowSaveToEvernote = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowSaveToEvernote", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowSaveToEvernote;
            }
        }

        [DispId(89)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]public Boolean ShowLoadFromEvernote
        {
            [param: MarshalAsAttribute(UnmanagedType.U1)]set {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromEvernote", ActiveXInvokeKind.PropertySet);

                ocx.ShowLoadFromEvernote = value;
            }

            [return: MarshalAsAttribute(UnmanagedType.U1)]get {
                IWorkflowAssistantDialog ocx = (IWorkflowAssistantDialog)GetOcx();

                if (ocx == null)
                    throw new InvalidActiveXStateException("ShowLoadFromEvernote", ActiveXInvokeKind.PropertyGet);

                return ocx.ShowLoadFromEvernote;
            }
        }

        /// <summary>
        /// Int_Attach and Int_Detach belong to ICmnVisual, not IWorkflowAssistantDialog, so they
        /// cast the same control object to that interface. Unlike Attach and Detach above, they are
        /// virtual, so a derived class can override them.
        /// </summary>
        public virtual void Int_Attach(object IproObject)
        {
            ICmnVisual ocx = (ICmnVisual)GetOcx();

            if (ocx == null)
                throw new InvalidActiveXStateException("Int_Attach", ActiveXInvokeKind.MethodInvoke);

            // IproObject goes through ICmnVisualConvertInParameter.ObjectToObject, the converter
            // paired with this interface, not the one Attach uses.
            ocx.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }

        public virtual void Int_Detach()
        {
            ICmnVisual ocx = (ICmnVisual)GetOcx();

            if (ocx == null)
                throw new InvalidActiveXStateException("Int_Detach", ActiveXInvokeKind.MethodInvoke);

            ocx.Int_Detach();
        }

        /// <summary>
        /// These five delegate types give the signatures of the ICmnVisualUIHelperCallback events.
        /// SetToolTipHandler and EnterModalHandler take ref parameters, so a handler can change
        /// ToolTip or Cancel, and the change flows back to the caller of the matching Fire method.
        /// </summary>
        public delegate void SetMessageStringHandler(string MessageString);
        public delegate void SetHelpHandler(Int32 ID);
        public delegate void SetToolTipHandler(Int32 ID, ref string ToolTip);
        public delegate void EnterModalHandler(ref Boolean Cancel);
        public delegate void LeaveModalHandler();
        /// <summary>
        /// Connection cookie for the ICmnVisualUIHelperCallback connection point. A value of 0
        /// means no connection is open; a nonzero value is what Unadvise hands back to close it.
        /// All five UI helper events share this one cookie.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;
        /// <summary>
        /// Counts subscriptions to all five UI helper events, including those made before the
        /// control existed. The connection opens on the first counted subscription, or in
        /// CreateSink, and closes when the count falls from 1.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;
        /// <summary>
        /// The single sink object registered with this connection point. It is created once in the
        /// constructor and passed to every Advise call for this interface.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

        /// <summary>
        /// Multicast delegate holding every OnSetMessageString subscriber. The sink reads this
        /// field directly when the event is raised, so the subscriber list must live on this
        /// instance.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SetMessageStringHandler pSetMessageStringHandler;
        /// <summary>
        /// Like pSetMessageStringHandler, this field and the three after it each hold the combined
        /// subscribers of one event, read by the matching Fire method.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SetHelpHandler pSetHelpHandler;
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SetToolTipHandler pSetToolTipHandler;
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal EnterModalHandler pEnterModalHandler;
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal LeaveModalHandler pLeaveModalHandler;

        /// <summary>
        /// Sink for the ICmnVisualUIHelperCallback connection point. It stores no handlers of its
        /// own: each Fire method looks up the matching field on pParent when it is called, so
        /// subscribers added or removed after the connection opened are seen without advising
        /// again.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass :
                     CEventClass,
                     ICmnVisualUIHelperCallback
        {
            /// <summary>
            /// Back-reference to the owning host, set once from the constructor argument.
            /// </summary>
            public WorkflowAssistantDialog pParent;
            public ICmnVisualUIHelperCallbackClass(WorkflowAssistantDialog pparent)
            {
                pParent = pparent;
            }

            /// <summary>
            /// Invokes the OnSetMessageString subscribers in subscription order. The null check
            /// matters because the cookie is shared: the connection can be open for another of the
            /// five events while this one has no subscribers.
            /// </summary>
            public virtual void FireSetMessageString(string MessageString)
            {
                if (pParent.pSetMessageStringHandler != null)
                {
                    {
                        // GetInvocationList takes a snapshot, so a handler that subscribes or
                        // unsubscribes during the loop does not change which handlers run in this
                        // pass.
                        Delegate[] delegates = pParent.pSetMessageStringHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                // Each handler runs in its own try with an empty catch, so an
                                // exception from one subscriber is discarded, never reaches the
                                // caller, and does not stop the rest. Example: with handlers A and
                                // B, if A throws, B is still called and the method returns
                                // normally.
                                try
                                {
                                    ((SetMessageStringHandler)d)(MessageString);
                                }
                                catch { }
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Same dispatch as FireSetMessageString, with ID passed unchanged to each subscriber.
            /// </summary>
            public virtual void FireSetHelp(Int32 ID)
            {
                if (pParent.pSetHelpHandler != null)
                {
                    {
                        Delegate[] delegates = pParent.pSetHelpHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                try
                                {
                                    ((SetHelpHandler)d)(ID);
                                }
                                catch { }
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// ToolTip is passed by ref through every handler in turn, so each one sees the text
            /// left by the one before it, and the last writer wins. Example: if A sets it to "x"
            /// and B appends "y", the caller receives "xy". If A assigns and then throws, its
            /// assignment still stands, because the ref points at the caller's variable.
            /// </summary>
            public virtual void FireSetToolTip(Int32 ID, ref string ToolTip)
            {
                if (pParent.pSetToolTipHandler != null)
                {
                    {
                        Delegate[] delegates = pParent.pSetToolTipHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                try
                                {
                                    ((SetToolTipHandler)d)(ID, ref ToolTip);
                                }
                                catch { }
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Cancel is shared by ref in the same way, so a later handler can undo an earlier one:
            /// if A sets Cancel to true and B sets it to false, the caller receives false. A
            /// handler that throws leaves Cancel at whatever it assigned before throwing.
            /// </summary>
            public virtual void FireEnterModal(ref Boolean Cancel)
            {
                if (pParent.pEnterModalHandler != null)
                {
                    {
                        Delegate[] delegates = pParent.pEnterModalHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                try
                                {
                                    ((EnterModalHandler)d)(ref Cancel);
                                }
                                catch { }
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Dispatch with no parameters; nothing flows back to the caller.
            /// </summary>
            public virtual void FireLeaveModal()
            {
                if (pParent.pLeaveModalHandler != null)
                {
                    {
                        Delegate[] delegates = pParent.pLeaveModalHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                try
                                {
                                    ((LeaveModalHandler)d)();
                                }
                                catch { }
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Each add accessor puts the delegate into its field before calling Advise, so the handler
        /// is already in place when the connection opens and the sink first reads the field. The
        /// remove accessor drops the delegate first and then calls Unadvise, which closes the
        /// connection only when this was the last subscription counted for the interface.
        /// </summary>
        public event SetMessageStringHandler OnSetMessageString
        {
            add
            {
                pSetMessageStringHandler += value;
                // All five UI helper events pass the same cookie and count by ref. Example: one
                // subscription each to OnSetMessageString and OnSetHelp leaves the count at 2 over
                // a single connection.
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetMessageStringHandler -= value;
                // Unadvise lowers the shared count no matter which of the five events is being
                // removed.
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public event SetHelpHandler OnSetHelp
        {
            add
            {
                pSetHelpHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetHelpHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same add/remove pattern; the ref parameter in the delegate type has no effect on
        /// subscription.
        /// </summary>
        public event SetToolTipHandler OnSetToolTip
        {
            add
            {
                pSetToolTipHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetToolTipHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public event EnterModalHandler OnEnterModal
        {
            add
            {
                pEnterModalHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pEnterModalHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public event LeaveModalHandler OnLeaveModal
        {
            add
            {
                pLeaveModalHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pLeaveModalHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        /// <summary>
        /// Cookie for the IResourceProvider connection point. It is separate from the UI helper
        /// cookie, so the two connections open and close independently. The four resource events
        /// share this cookie.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal int iCookieIResourceProvider;
        /// <summary>
        /// Subscription count for the four resource events, with the same meaning as the UI helper
        /// count.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal int iCookieIResourceProviderRefCount;
        /// <summary>
        /// Sink registered with the IResourceProvider connection point; built once in the
        /// constructor.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IResourceProviderClass pIResourceProviderClass;

        /// <summary>
        /// These fields use delegate types nested in IResourceProviderEvents, the interface whose
        /// events this class exposes further down.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IResourceProviderEvents.GetResourcesHandler pGetResourcesHandler;
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IResourceProviderEvents.ResourceCreatedHandler pResourceCreatedHandler;
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IResourceProviderEvents.ResourceChangedHandler pResourceChangedHandler;
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IResourceProviderEvents.ResourceSelectionChangedHandler pResourceSelectionChangedHandler;

        /// <summary>
        /// Sink for IResourceProvider, built like the UI helper sink: each Fire method reads the
        /// matching handler field on pParent when it is called.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal class IResourceProviderClass :
                     CEventClass, IResourceProvider
        {
            public WorkflowAssistantDialog pParent;
            public IResourceProviderClass(WorkflowAssistantDialog pparent)
            {

                pParent = pparent;
            }

            /// <summary>
            /// Resources is passed by ref through the subscribers in order, so a handler can supply
            /// or replace the object and the next handler sees the result. The caller receives the
            /// last value assigned, or its own value unchanged when no one is subscribed.
            /// </summary>
            public virtual void FireGetResources(RESOURCE_TYPE Type, ref object Resources)
            {
                if (pParent.pGetResourcesHandler != null)
                {
                    {
                        Delegate[] delegates = pParent.pGetResourcesHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                try
                                {
                                    ((IResourceProviderEvents.GetResourcesHandler)d)(Type, ref Resources);
                                }
                                catch { }
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Resource is passed by value here: handlers are notified, but nothing they assign to
            /// the parameter reaches the caller.
            /// </summary>
            public virtual void FireResourceCreated(RESOURCE_TYPE Type, object Resource)
            {
                if (pParent.pResourceCreatedHandler != null)
                {
                    {
                        Delegate[] delegates = pParent.pResourceCreatedHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                try
                                {
                                    ((IResourceProviderEvents.ResourceCreatedHandler)d)(Type, Resource);
                                }
                                catch { }
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Same by-value notification as FireResourceCreated, reading pResourceChangedHandler.
            /// </summary>
            public virtual void FireResourceChanged(RESOURCE_TYPE Type, object Resource)
            {
                if (pParent.pResourceChangedHandler != null)
                {
                    {
                        Delegate[] delegates = pParent.pResourceChangedHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                try
                                {
                                    ((IResourceProviderEvents.ResourceChangedHandler)d)(Type, Resource);
                                }
                                catch { }
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Same by-value notification, reading pResourceSelectionChangedHandler; exceptions
            /// from handlers are discarded as in the other Fire methods.
            /// </summary>
            public virtual void FireResourceSelectionChanged(RESOURCE_TYPE Type, object Resource)
            {
                if (pParent.pResourceSelectionChangedHandler != null)
                {
                    {
                        Delegate[] delegates = pParent.pResourceSelectionChangedHandler.GetInvocationList();
                        for (int index = 0; index < delegates.Length; index++)
                        {
                            Delegate d = delegates[index];
                            if (d != null)
                            {
                                try
                                {
                                    ((IResourceProviderEvents.ResourceSelectionChangedHandler)d)(Type, Resource);
                                }
                                catch { }
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Unlike the UI helper events, these four events are virtual, so a derived class can
        /// override their accessors. The base accessors keep the same order: field first, then
        /// Advise.
        /// </summary>
        public virtual event IResourceProviderEvents.GetResourcesHandler OnGetResources
        {
            add
            {
                pGetResourcesHandler += value;
                // Uses the IResourceProvider cookie and count, so it never opens or closes the UI
                // helper connection.
                Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            }
            remove
            {
                pGetResourcesHandler -= value;
                Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
            }
        }

        public virtual event IResourceProviderEvents.ResourceCreatedHandler OnResourceCreated
        {
            add
            {
                pResourceCreatedHandler += value;
                Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            }
            remove
            {
                pResourceCreatedHandler -= value;
                Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
            }
        }

        public virtual event IResourceProviderEvents.ResourceChangedHandler OnResourceChanged
        {
            add
            {
                pResourceChangedHandler += value;
                Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            }
            remove
            {
                pResourceChangedHandler -= value;
                Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
            }
        }

        public virtual event IResourceProviderEvents.ResourceSelectionChangedHandler OnResourceSelectionChanged
        {
            add
            {
                pResourceSelectionChangedHandler += value;
                Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            }
            remove
            {
                pResourceSelectionChangedHandler -= value;
                Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
            }
        }

        #region Advise/Unadvise support
        /// <summary>
        /// Opens the connection for an event interface on first use and otherwise only counts. The
        /// lock on this is held for the whole body, so two threads subscribing at once cannot both
        /// see cookie 0 and each open a connection. When the control does not exist yet, the
        /// subscription is recorded as pending and CreateSink connects it later.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal void Advise(Type type, ref int iCookie, ref int iRefCount, Object pEvents)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A cookie of 0 means not connected; a nonzero cookie means the connection is
                // already open, so only the count is raised.
                if (iCookie == 0)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPC =
                           (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    // No control yet: the subscription is counted and the cookie stays 0, which is
                    // exactly the state AdvisePending looks for.
                    if (pCPC == null)
                    {
                        iRefCount++;
                        return;
                    }
                    // The connection point is found by the GUID of the event interface type, so
                    // callers must pass the interface type itself, as every call here does.
                    Guid g = type.GUID;
                    pCPC.FindConnectionPoint(ref g, out pCP);
                    pCP.Advise(pEvents, out iCookie);
                    // The connection point object is needed only to obtain the cookie.
                    // ReleaseComObject lowers the reference count of its runtime wrapper right
                    // away, while the connection itself stays open under iCookie.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pCP);
                    // The count is raised only when a nonzero cookie came back.
                    if (iCookie != 0) iRefCount++;
                }
                else
                    iRefCount++;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Closes the connection only when the last counted subscription goes away. Example: with
        /// the count at 2, the first call only lowers it to 1; the second sees a nonzero cookie and
        /// a count of 1, unadvises, resets the cookie to 0 and lowers the count to 0.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // While the cookie is 0, as for a subscription still pending, nothing is unadvised
                // and only the count drops, which cancels one pending subscription.
                if (iCookie != 0 && iRefCount == 1)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPC =
                           (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    Guid g = type.GUID;
                    pCPC.FindConnectionPoint(ref g, out pCP);
                    pCP.Unadvise(iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pCP);
                    // Resetting to 0 lets a later Advise open a fresh connection.
                    iCookie = 0;
                }
                iRefCount--;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// AxHost calls CreateSink after it has created the control instance. Once the base work is
        /// done, subscriptions counted while GetOcx returned null are connected here, for each of
        /// the two interfaces.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            base.CreateSink();
            AdvisePending(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            AdvisePending(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
        }

        /// <summary>
        /// Acts only when the cookie is 0 and at least one subscription was counted. The count is
        /// lowered first because Advise raises it again on success, leaving the total unchanged.
        /// Example: three early subscriptions leave count 3 and cookie 0; this lowers the count to
        /// 2, and Advise connects and brings it back to 3.
        /// </summary>
        private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, Object pEvents)
        {
            if (iCookie == 0 && iRefCount > 0)
            {
                iRefCount--;
                Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }
        #endregion

        /// <summary>
        /// The CActivationContext object is created before the base call and disposed when the
        /// using block ends, whether creation returns or throws, so its lifetime covers exactly the
        /// call that creates the control from its CLSID.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(Guid clsid)
        {
            using (CActivationContext c = new CActivationContext())
                return base.CreateInstanceCore(clsid);
        }
        /// <summary>
        /// Messages 44 and 78 go straight to DefWndProc and skip AxHost's own WndProc handling;
        /// every other message goes through base.WndProc as usual.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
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
    }
}
