/*
 * Wraps an ActiveX control so Windows Forms code can host it as a component. Every property and
 * method fetches the live control through AxHost.GetOcx, casts it to the matching COM interface
 * and forwards the call. Each one throws InvalidActiveXStateException when no control instance
 * exists yet. The bool and UNITTYPE properties pass values to same-named members of the control,
 * while Attach, Detach and ShowCtrl hand it a scanner object and a parent window handle. Advise
 * and Unadvise keep a caller-owned cookie and reference count, so several event subscribers share
 * one connection point link.
 */
using AxGaltarix.OmniPageCSDK.ToolBoxes;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	/// <summary>
	/// ToolboxItem and DesignTimeVisible let the designer offer this wrapper. Because it also
	/// implements ICmnVisual, Int_Attach and Int_Detach reach the same OCX through a second
	/// interface cast.
	/// </summary>
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	public class ScannerParametersDialog : AxHost, ICmnVisual
	{
		/// <summary>
		/// Hidden serialization stops the designer from writing this value into generated code, so
		/// any value has to be assigned in code at run time. DispId 40 binds the property to that
		/// dispatch member of the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(BindableSupport.Yes)]
		[DispId(40)]
		public bool MultiPageInterface
		{
			// U1 marshals the bool as a single byte across the COM call.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// GetOcx returns null when no control instance is present, and casting null yields
				// null, so the check below reports that state instead of failing later with a null
				// reference.
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					// PropertyGet records which kind of access failed; the setter reports
					// PropertySet for the same name.
					throw new InvalidActiveXStateException("MultiPageInterface", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.MultiPageInterface;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("MultiPageInterface", ActiveXInvokeKind.PropertySet);
				}
				// The value goes straight to the control with no local copy, so a later read
				// returns whatever the control reports.
				scannerParametersDialog.MultiPageInterface = value;
			}
		}

		/// <summary>
		/// Same pattern as MultiPageInterface: each accessor fetches the OCX again, so the wrapper
		/// holds no state for these flags.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(42)]
		[Bindable(BindableSupport.Yes)]
		public bool ShowBrightness
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowBrightness", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowBrightness;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowBrightness", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowBrightness = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(43)]
		public bool ShowAutoBrightness
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowAutoBrightness", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowAutoBrightness;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowAutoBrightness", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowAutoBrightness = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(44)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowContrast
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowContrast", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowContrast;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowContrast", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowContrast = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(BindableSupport.Yes)]
		[DispId(45)]
		public bool ShowPaperSource
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowPaperSource", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowPaperSource;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowPaperSource", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowPaperSource = value;
			}
		}

		[DispId(46)]
		[Bindable(BindableSupport.Yes)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowPaperSize
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowPaperSize", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowPaperSize;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowPaperSize", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowPaperSize = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(47)]
		[Bindable(BindableSupport.Yes)]
		public bool ShowResolution
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowResolution", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowResolution;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowResolution", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowResolution = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(48)]
		[Bindable(BindableSupport.Yes)]
		public bool ShowOrientation
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowOrientation", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowOrientation;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowOrientation", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowOrientation = value;
			}
		}

		[DispId(49)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(BindableSupport.Yes)]
		public bool ShowADF
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowADF", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowADF;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowADF", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowADF = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(50)]
		public bool ShowDuplexMode
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowDuplexMode", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowDuplexMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowDuplexMode", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowDuplexMode = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(BindableSupport.Yes)]
		[DispId(51)]
		public bool ShowUIMode
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowUIMode", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowUIMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowUIMode", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowUIMode = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(BindableSupport.Yes)]
		[DispId(52)]
		public bool ShowColorMode
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowColorMode", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowColorMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowColorMode", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowColorMode = value;
			}
		}

		[DispId(53)]
		[Bindable(BindableSupport.Yes)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowDropoutColor
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowDropoutColor", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowDropoutColor;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowDropoutColor", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowDropoutColor = value;
			}
		}

		/// <summary>
		/// Last of the bool pass-through properties; like the others it throws rather than
		/// returning a default when no control is present.
		/// </summary>
		[Bindable(BindableSupport.Yes)]
		[DispId(54)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowScanArea
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowScanArea", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.ShowScanArea;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("ShowScanArea", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.ShowScanArea = value;
			}
		}

		/// <summary>
		/// Unlike the bool properties this enum carries no MarshalAs attribute, and the wrapper
		/// forwards any UNITTYPE value without a range check.
		/// </summary>
		[DispId(60)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(BindableSupport.Yes)]
		public UNITTYPE MeasurementUnits
		{
			get
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("MeasurementUnits", ActiveXInvokeKind.PropertyGet);
				}
				return scannerParametersDialog.MeasurementUnits;
			}
			set
			{
				IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
				if (scannerParametersDialog == null)
				{
					throw new InvalidActiveXStateException("MeasurementUnits", ActiveXInvokeKind.PropertySet);
				}
				scannerParametersDialog.MeasurementUnits = value;
			}
		}

		/// <summary>
		/// Passes the control's class ID string to AxHost, which creates the ActiveX instance only
		/// when the control is created. No COM object exists before then, which is why every member
		/// checks GetOcx.
		/// </summary>
		public ScannerParametersDialog()
			: base("F5013A5C-E1D0-4254-9CDB-0A37C6F808BC")
		{
		}

		/// <summary>
		/// The control receives the result of
		/// IScannerParametersDialogConvertInParameter.ObjectToObject, not the caller's Scanner
		/// object directly.
		/// </summary>
		public void Attach(object Scanner)
		{
			IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
			if (scannerParametersDialog == null)
			{
				// MethodInvoke marks this as a failed method call rather than a property access.
				throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
			}
			scannerParametersDialog.Attach(IScannerParametersDialogConvertInParameter.ObjectToObject(Scanner));
		}

		/// <summary>
		/// The wrapper tracks no attach state, so it does not enforce any order between Attach and
		/// Detach.
		/// </summary>
		public void Detach()
		{
			IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
			if (scannerParametersDialog == null)
			{
				throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
			}
			scannerParametersDialog.Detach();
		}

		/// <summary>
		/// hParentHWND is a native window handle passed as nint without validation; a zero handle
		/// reaches the control unchanged.
		/// </summary>
		public void ShowCtrl(nint hParentHWND)
		{
			IScannerParametersDialog scannerParametersDialog = (IScannerParametersDialog)base.GetOcx();
			if (scannerParametersDialog == null)
			{
				throw new InvalidActiveXStateException("ShowCtrl", ActiveXInvokeKind.MethodInvoke);
			}
			scannerParametersDialog.ShowCtrl(hParentHWND);
		}

		/// <summary>
		/// Creates the COM instance while a CActivationContext object is in scope. The using
		/// declaration disposes it when the method returns, after base.CreateInstanceCore has
		/// produced the instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override object CreateInstanceCore(System.Guid clsid)
		{
			using CActivationContext cActivationContext = new CActivationContext();
			return base.CreateInstanceCore(clsid);
		}

		/// <summary>
		/// Messages 44 and 78 skip AxHost's own processing and go to DefWndProc. Every other
		/// message follows the normal AxHost path through base.WndProc.
		/// </summary>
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

		/// <summary>
		/// Virtual, and reached through the ICmnVisual cast of the same OCX rather than
		/// IScannerParametersDialog. The argument goes through ICmnVisualConvertInParameter before
		/// the call.
		/// </summary>
		public virtual void Int_Attach(object IproObject)
		{
			ICmnVisual cmnVisual = (ICmnVisual)base.GetOcx();
			if (cmnVisual == null)
			{
				throw new InvalidActiveXStateException("Int_Attach", ActiveXInvokeKind.MethodInvoke);
			}
			cmnVisual.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
		}

		/// <summary>
		/// Counterpart of Int_Attach on the ICmnVisual interface; like it, it throws when no
		/// control instance is present.
		/// </summary>
		public virtual void Int_Detach()
		{
			ICmnVisual cmnVisual = (ICmnVisual)base.GetOcx();
			if (cmnVisual == null)
			{
				throw new InvalidActiveXStateException("Int_Detach", ActiveXInvokeKind.MethodInvoke);
			}
			cmnVisual.Int_Detach();
		}

		/// <summary>
		/// Connects an event sink once and counts later subscribers. Callers own iCookie and
		/// iRefCount and must pass the same variables to Unadvise. Example: with iCookie 0 and
		/// iRefCount 0, the first call connects, stores the cookie and sets iRefCount to 1. A
		/// second call sees a nonzero cookie and only raises iRefCount to 2.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Advise(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			// Locks on the control instance so two concurrent callers cannot both see a zero
			// cookie and connect twice.
			System.Threading.Monitor.Enter(this);
			try
			{
				if (iCookie == 0)
				{
					global::System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
					// The event interface's GUID selects which connection point to look up.
					System.Guid riid = type.GUID;
					((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx()).FindConnectionPoint(ref riid, out ppCP);
					ppCP.Advise(pEvents, out iCookie);
					// Releases the runtime callable wrapper for the connection point right away.
					// Only the cookie is kept, and Unadvise looks the point up again.
					Marshal.ReleaseComObject(ppCP);
					// If Advise left the cookie at zero, the count stays unchanged, so the next
					// call tries to connect again.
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
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Decrements the shared count on every call and disconnects only when the count is exactly
		/// 1 and a cookie exists. Example: with iRefCount 2, a call just lowers it to 1 and keeps
		/// the link. The next call unadvises, resets iCookie to 0 and leaves iRefCount at 0, so a
		/// later Advise reconnects.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Unadvise(System.Type type, ref int iCookie, ref int iRefCount)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// Both conditions must hold: a zero cookie means nothing is connected, and a count
				// above 1 means other subscribers still rely on the link.
				if (iCookie != 0 && iRefCount == 1)
				{
					global::System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
					System.Guid riid = type.GUID;
					((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx()).FindConnectionPoint(ref riid, out ppCP);
					ppCP.Unadvise(iCookie);
					Marshal.ReleaseComObject(ppCP);
					// Zeroing the cookie is what lets Advise treat the next subscription as a
					// fresh connection.
					iCookie = 0;
				}
				// Runs even when no disconnect happened, so each Unadvise call must match one
				// earlier Advise call to keep the count in step.
				iRefCount--;
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
