/*
 * Wraps an ActiveX info-view control as a Windows Forms control. Each property and method gets the
 * live control with GetOcx, casts it to the COM interface it needs, and forwards the call,
 * throwing InvalidActiveXStateException while no control exists. Events flow the other way: the
 * control calls Fire methods on two nested sink objects, which replay the call to the delegates
 * held in the outer class's handler fields. Subscribing calls Advise, which connects a sink to the
 * control's connection point once and counts later subscribers against a shared cookie and count;
 * unsubscribing calls Unadvise. Subscriptions made before the control exists stay pending until
 * CreateSink connects them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	/// <summary>
	/// These two attributes make the wrapper show up in the toolbox and on the design surface like
	/// an ordinary control.
	/// </summary>
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	public class WFInfoView : AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
	{
		/// <summary>
		/// Sink for the info-view event interface. Advise hands one instance of it to the control's
		/// connection point, and the control then calls its Fire methods.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IWFInfoViewEventsClass : CEventClass, IWFInfoViewEvents
		{
			/// <summary>
			/// Back-reference to the wrapper, so the Fire methods read the wrapper's current
			/// handler fields at call time rather than a copy taken when the sink was built.
			/// </summary>
			public WFInfoView pParent;

			public IWFInfoViewEventsClass(WFInfoView pparent)
			{
				pParent = pparent;
			}

			public virtual void FireSetSeverity(WFINFOVIEWSEVERITY Severity)
			{
				// If nobody has subscribed, the field is null and the event is dropped without any
				// work.
				if ((object)pParent.pSetSeverityHandler != null)
				{
					// The invocation list is taken once, so adding or removing a handler inside a
					// callback does not change which handlers this call reaches.
					Delegate[] invocationList = pParent.pSetSeverityHandler.GetInvocationList();
					for (int i = 0; i < invocationList.Length; i++)
					{
						Delegate @delegate = invocationList[i];
						if (@delegate == null)
						{
							continue;
						}
						// Any exception from a handler is swallowed. A failing handler neither
						// stops the handlers after it nor propagates out of this Fire method.
						try
						{
							((SetSeverityHandler)@delegate)(Severity);
						}
						catch
						{
						}
					}
				}
			}

			/// <summary>
			/// Text is passed by ref through the whole list. Each handler sees the value the
			/// previous one left, and the last value written is what the caller gets back.
			/// </summary>
			public virtual void FireDisplayString(int Code, ref string Text)
			{
				if ((object)pParent.pDisplayStringHandler != null)
				{
					Delegate[] invocationList = pParent.pDisplayStringHandler.GetInvocationList();
					for (int i = 0; i < invocationList.Length; i++)
					{
						Delegate @delegate = invocationList[i];
						if (@delegate == null)
						{
							continue;
						}
						try
						{
							((DisplayStringHandler)@delegate)(Code, ref Text);
						}
						catch
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Sink for the shared UI-helper callback interface. It works the same way as the info-view
		/// sink but reads the five UI-helper handler fields.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
		{
			public WFInfoView pParent;

			public ICmnVisualUIHelperCallbackClass(WFInfoView pparent)
			{
				pParent = pparent;
			}

			public virtual void FireSetMessageString(string MessageString)
			{
				if ((object)pParent.pSetMessageStringHandler != null)
				{
					Delegate[] invocationList = pParent.pSetMessageStringHandler.GetInvocationList();
					for (int i = 0; i < invocationList.Length; i++)
					{
						Delegate @delegate = invocationList[i];
						if (@delegate == null)
						{
							continue;
						}
						try
						{
							((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)@delegate)(MessageString);
						}
						catch
						{
						}
					}
				}
			}

			public virtual void FireSetHelp(int ID)
			{
				if ((object)pParent.pSetHelpHandler != null)
				{
					Delegate[] invocationList = pParent.pSetHelpHandler.GetInvocationList();
					for (int i = 0; i < invocationList.Length; i++)
					{
						Delegate @delegate = invocationList[i];
						if (@delegate == null)
						{
							continue;
						}
						try
						{
							((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)@delegate)(ID);
						}
						catch
						{
						}
					}
				}
			}

			/// <summary>
			/// ToolTip is chained by ref across handlers in list order, just as Text is in
			/// FireDisplayString.
			/// </summary>
			public virtual void FireSetToolTip(int ID, ref string ToolTip)
			{
				if ((object)pParent.pSetToolTipHandler != null)
				{
					Delegate[] invocationList = pParent.pSetToolTipHandler.GetInvocationList();
					for (int i = 0; i < invocationList.Length; i++)
					{
						Delegate @delegate = invocationList[i];
						if (@delegate == null)
						{
							continue;
						}
						try
						{
							((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)@delegate)(ID, ref ToolTip);
						}
						catch
						{
						}
					}
				}
			}

			/// <summary>
			/// Cancel is shared by ref, so a later handler can overwrite a value set by an earlier
			/// one. The caller sees only the final value.
			/// </summary>
			public virtual void FireEnterModal(ref bool Cancel)
			{
				if ((object)pParent.pEnterModalHandler != null)
				{
					Delegate[] invocationList = pParent.pEnterModalHandler.GetInvocationList();
					for (int i = 0; i < invocationList.Length; i++)
					{
						Delegate @delegate = invocationList[i];
						if (@delegate == null)
						{
							continue;
						}
						try
						{
							((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)@delegate)(ref Cancel);
						}
						catch
						{
						}
					}
				}
			}

			public virtual void FireLeaveModal()
			{
				if ((object)pParent.pLeaveModalHandler != null)
				{
					Delegate[] invocationList = pParent.pLeaveModalHandler.GetInvocationList();
					for (int i = 0; i < invocationList.Length; i++)
					{
						Delegate @delegate = invocationList[i];
						if (@delegate == null)
						{
							continue;
						}
						try
						{
							((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)@delegate)();
						}
						catch
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Delegate types for the two info-view events. Text is by ref so a handler can replace the
		/// string.
		/// </summary>
		public delegate void DisplayStringHandler(int Code, ref string Text);

		public delegate void SetSeverityHandler(WFINFOVIEWSEVERITY Severity);

		/// <summary>
		/// Connection cookie for the info-view sink; zero means it is not connected. OnSetSeverity
		/// and OnDisplayString share this cookie and the count below.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWFInfoViewEvents;

		/// <summary>
		/// Number of live subscriptions to either info-view event, including ones made before the
		/// control existed that are still waiting for CreateSink.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int iCookieIWFInfoViewEventsRefCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IWFInfoViewEventsClass pIWFInfoViewEventsClass;

		/// <summary>
		/// Cookie and count for the UI-helper sink. All five UI-helper events share them, so that
		/// sink is connected at most once however many handlers are added.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieICmnVisualUIHelperCallback;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieICmnVisualUIHelperCallbackRefCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

		/// <summary>
		/// Multicast delegates built up by the event accessors. The nested sinks read them each
		/// time they fire.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SetSeverityHandler pSetSeverityHandler;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DisplayStringHandler pDisplayStringHandler;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;

		/// <summary>
		/// The designer does not serialize this or the similar properties below, so their values
		/// must be set in code once the control has been created.
		/// </summary>
		[DispId(-519)]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BorderVisible
		{
			// The getter's bool is marshalled as a one-byte value, and the setter's parameter
			// below is treated the same way.
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				// GetOcx returns null until the underlying control has been created, and this
				// pattern of a null check followed by a throw repeats in every forwarding member.
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
				}
				return oCX.BorderVisible;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
				}
				oCX.BorderVisible = value;
			}
		}

		/// <summary>
		/// The string passed to the base constructor is the class identifier that AxHost uses to
		/// create the underlying control.
		/// </summary>
		public WFInfoView()
			: base("C0A33861-CDBF-4843-8D51-E2A802A3F889")
		{
			bool flag = false;
			// Both sink objects are built here so that Advise always has a non-null sink to pass,
			// even for subscriptions made before the control exists.
			try
			{
				iCookieIWFInfoViewEvents = 0;
				iCookieIWFInfoViewEventsRefCount = 0;
				pSetSeverityHandler = null;
				pDisplayStringHandler = null;
				pIWFInfoViewEventsClass = new IWFInfoViewEventsClass(this);
				iCookieICmnVisualUIHelperCallback = 0;
				iCookieICmnVisualUIHelperCallbackRefCount = 0;
				pSetMessageStringHandler = null;
				pSetHelpHandler = null;
				pSetToolTipHandler = null;
				pEnterModalHandler = null;
				pLeaveModalHandler = null;
				pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
				flag = true;
			}
			finally
			{
				// If any step above throws, flag is still false, so the wrapper is disposed before
				// the exception leaves the constructor.
				if (!(flag))
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Forwards the given object to the control's Attach. The value first goes through
		/// IWFInfoViewConvertInParameter.ObjectToObject.
		/// </summary>
		public void Attach(object Document)
		{
			IWFInfoView oCX = (IWFInfoView)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.Attach(IWFInfoViewConvertInParameter.ObjectToObject(Document));
		}

		public void Detach()
		{
			IWFInfoView oCX = (IWFInfoView)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.Detach();
		}

		/// <summary>
		/// Hidden from the property grid as well as from designer serialization. Reads and writes
		/// go straight to the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DispId(22)]
		public WFINFOVIEWCOLUMNORDER Columns
		{
			get
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Columns", ActiveXInvokeKind.PropertyGet);
				}
				return oCX.Columns;
			}
			set
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Columns", ActiveXInvokeKind.PropertySet);
				}
				oCX.Columns = value;
			}
		}

		/// <summary>
		/// The next four bool properties forward to the control's flags of the same name, with a
		/// distinct dispatch id for each.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[DispId(23)]
		public bool Errors
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Errors", ActiveXInvokeKind.PropertyGet);
				}
				return oCX.Errors;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Errors", ActiveXInvokeKind.PropertySet);
				}
				oCX.Errors = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[DispId(24)]
		public bool Warnings
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Warnings", ActiveXInvokeKind.PropertyGet);
				}
				return oCX.Warnings;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Warnings", ActiveXInvokeKind.PropertySet);
				}
				oCX.Warnings = value;
			}
		}

		[Bindable(true)]
		[DispId(25)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Info
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Info", ActiveXInvokeKind.PropertyGet);
				}
				return oCX.Info;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Info", ActiveXInvokeKind.PropertySet);
				}
				oCX.Info = value;
			}
		}

		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(26)]
		public bool Buttons
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Buttons", ActiveXInvokeKind.PropertyGet);
				}
				return oCX.Buttons;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Buttons", ActiveXInvokeKind.PropertySet);
				}
				oCX.Buttons = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[DispId(29)]
		public bool Progress
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Progress", ActiveXInvokeKind.PropertyGet);
				}
				return oCX.Progress;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Progress", ActiveXInvokeKind.PropertySet);
				}
				oCX.Progress = value;
			}
		}

		/// <summary>
		/// Read-only. The value comes from the control on every read and is not cached here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DispId(30)]
		public WFINFOVIEWSEVERITY Severity
		{
			get
			{
				IWFInfoView oCX = (IWFInfoView)GetOcx();
				if (oCX == null)
				{
					throw new InvalidActiveXStateException("Severity", ActiveXInvokeKind.PropertyGet);
				}
				return oCX.Severity;
			}
		}

		/// <summary>
		/// UI-helper form, keyed by an int command id, with the argument order Enabled then
		/// Checked.
		/// </summary>
		public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
		{
			ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.GetCommandState(CommandID, ref Enabled, ref Checked);
		}

		/// <summary>
		/// Typed overload with the argument order reversed to Checked then Enabled. Callers
		/// switching between the overloads must swap the arguments.
		/// </summary>
		public void GetCommandState(WFINFOVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
		{
			IWFInfoView oCX = (IWFInfoView)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
			}
			// The refs are passed on as out parameters, so any values the caller put in are not
			// read by the control and are overwritten.
			oCX.GetCommandState(Command, out Checked, out Enabled);
		}

		/// <summary>
		/// The int overload goes through ICmnVisualUIHelper. The enum overload below goes through
		/// IWFInfoView.
		/// </summary>
		public virtual void ExecuteCommand(int CommandID)
		{
			ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.ExecuteCommand(CommandID);
		}

		public void ExecuteCommand(WFINFOVIEWCOMMAND Command)
		{
			IWFInfoView oCX = (IWFInfoView)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.ExecuteCommand(Command);
		}

		/// <summary>
		/// Forwards through ICmnVisual. The argument first goes through
		/// ICmnVisualConvertInParameter.ObjectToObject.
		/// </summary>
		public virtual void Int_Attach(object IproObject)
		{
			ICmnVisual oCX = (ICmnVisual)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("Int_Attach", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
		}

		public virtual void Int_Detach()
		{
			ICmnVisual oCX = (ICmnVisual)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("Int_Detach", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.Int_Detach();
		}

		/// <summary>
		/// Returns the control's menu handle as an IntPtr without wrapping it.
		/// </summary>
		public virtual IntPtr GetMenu(int CommandID)
		{
			ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("GetMenu", ActiveXInvokeKind.MethodInvoke);
			}
			return oCX.GetMenu(CommandID);
		}

		public virtual string GetMenuString(int CommandID)
		{
			ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("GetMenuString", ActiveXInvokeKind.MethodInvoke);
			}
			return oCX.GetMenuString(CommandID);
		}

		public virtual string GetMessageString(int CommandID)
		{
			ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("GetMessageString", ActiveXInvokeKind.MethodInvoke);
			}
			return oCX.GetMessageString(CommandID);
		}

		/// <summary>
		/// Forwards the language id unchanged. Any other UI-helper call that needs the control has
		/// the same null-control rule.
		/// </summary>
		public virtual void SetUILang(int lID)
		{
			ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("SetUILang", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.SetUILang(lID);
		}

		public virtual void SetCommandHelpID(int CommandID, int HelpID)
		{
			ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("SetCommandHelpID", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.SetCommandHelpID(CommandID, HelpID);
		}

		public virtual void SetHelpID(int HelpID)
		{
			ICmnVisualUIHelper oCX = (ICmnVisualUIHelper)GetOcx();
			if (oCX == null)
			{
				throw new InvalidActiveXStateException("SetHelpID", ActiveXInvokeKind.MethodInvoke);
			}
			oCX.SetHelpID(HelpID);
		}

		/// <summary>
		/// Each add both stores the delegate and bumps the shared info-view count. Adding
		/// OnSetSeverity and then OnDisplayString leaves the count at 2 over one connection.
		/// </summary>
		public event SetSeverityHandler OnSetSeverity
		{
			add
			{
				pSetSeverityHandler = (SetSeverityHandler)System.Delegate.Combine(pSetSeverityHandler, value);
				// Called after the delegate is stored, so a callback that arrives as soon as the
				// sink connects already finds the handler.
				Advise(typeof(IWFInfoViewEvents), ref iCookieIWFInfoViewEvents, ref iCookieIWFInfoViewEventsRefCount, (object)pIWFInfoViewEventsClass);
			}
			remove
			{
				// Every remove calls Unadvise and lowers the shared count, whether or not the
				// delegate was actually in the list.
				pSetSeverityHandler = (SetSeverityHandler)System.Delegate.Remove(pSetSeverityHandler, value);
				Unadvise(typeof(IWFInfoViewEvents), ref iCookieIWFInfoViewEvents, ref iCookieIWFInfoViewEventsRefCount);
			}
		}

		public event DisplayStringHandler OnDisplayString
		{
			add
			{
				pDisplayStringHandler = (DisplayStringHandler)System.Delegate.Combine(pDisplayStringHandler, value);
				Advise(typeof(IWFInfoViewEvents), ref iCookieIWFInfoViewEvents, ref iCookieIWFInfoViewEventsRefCount, (object)pIWFInfoViewEventsClass);
			}
			remove
			{
				pDisplayStringHandler = (DisplayStringHandler)System.Delegate.Remove(pDisplayStringHandler, value);
				Unadvise(typeof(IWFInfoViewEvents), ref iCookieIWFInfoViewEvents, ref iCookieIWFInfoViewEventsRefCount);
			}
		}

		/// <summary>
		/// The five UI-helper events differ only in which handler field they change. All of them
		/// advise and unadvise the single UI-helper sink.
		/// </summary>
		public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
		{
			add
			{
				pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)System.Delegate.Combine(pSetMessageStringHandler, value);
				Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, (object)pICmnVisualUIHelperCallbackClass);
			}
			remove
			{
				pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)System.Delegate.Remove(pSetMessageStringHandler, value);
				Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
		{
			add
			{
				pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)System.Delegate.Combine(pSetHelpHandler, value);
				Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, (object)pICmnVisualUIHelperCallbackClass);
			}
			remove
			{
				pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)System.Delegate.Remove(pSetHelpHandler, value);
				Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
		{
			add
			{
				pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)System.Delegate.Combine(pSetToolTipHandler, value);
				Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, (object)pICmnVisualUIHelperCallbackClass);
			}
			remove
			{
				pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)System.Delegate.Remove(pSetToolTipHandler, value);
				Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
		{
			add
			{
				pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)System.Delegate.Combine(pEnterModalHandler, value);
				Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, (object)pICmnVisualUIHelperCallbackClass);
			}
			remove
			{
				pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)System.Delegate.Remove(pEnterModalHandler, value);
				Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
		{
			add
			{
				pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)System.Delegate.Combine(pLeaveModalHandler, value);
				Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, (object)pICmnVisualUIHelperCallbackClass);
			}
			remove
			{
				pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)System.Delegate.Remove(pLeaveModalHandler, value);
				Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		/// <summary>
		/// Reference-counted connect. Only the first subscriber opens a connection; later ones just
		/// raise the count.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			// Locking the wrapper keeps the read, connect and increment from interleaving between
			// threads that subscribe at the same time.
			Monitor.Enter(this);
			try
			{
				if (iCookie == 0)
				{
					System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp = null;
					System.Runtime.InteropServices.ComTypes.IConnectionPointContainer iConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
					// With no control yet there is nothing to connect to. The subscription is only
					// counted, leaving the cookie at zero so AdvisePending can connect it later.
					if (iConnectionPointContainer == null)
					{
						iRefCount++;
						return;
					}
					Guid gUID = type.GUID;
					// The event interface's GUID picks the connection point. The sink then
					// registers with it, and the connection point object is released straight
					// away.
					iConnectionPointContainer.FindConnectionPoint(ref gUID, out pcp);
					pcp.Advise(pEvents, out iCookie);
					Marshal.ReleaseComObject(pcp);
					// The count rises only when a nonzero cookie came back. A failed registration
					// therefore does not leave a count that Unadvise would later try to
					// disconnect.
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
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Reference-counted disconnect. It lowers the count on every call and disconnects only for
		/// the last subscriber.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
		{
			Monitor.Enter(this);
			try
			{
				// With a count of 2 the first remove just brings it to 1. The next remove finds 1,
				// disconnects, clears the cookie and ends at 0.
				if (iCookie != 0 && iRefCount == 1)
				{
					System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp = null;
					System.Runtime.InteropServices.ComTypes.IConnectionPointContainer iConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
					Guid gUID = type.GUID;
					iConnectionPointContainer.FindConnectionPoint(ref gUID, out pcp);
					pcp.Unadvise(iCookie);
					Marshal.ReleaseComObject(pcp);
					// Resetting the cookie lets the next Advise see zero and open a fresh
					// connection.
					iCookie = 0;
				}
				iRefCount--;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// AxHost calls this once the control exists. Here the pending subscriptions of both sinks
		/// are connected for real.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void CreateSink()
		{
			base.CreateSink();
			AdvisePending(typeof(IWFInfoViewEvents), ref iCookieIWFInfoViewEvents, ref iCookieIWFInfoViewEventsRefCount, (object)pIWFInfoViewEventsClass);
			AdvisePending(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, (object)pICmnVisualUIHelperCallbackClass);
		}

		/// <summary>
		/// Connects the subscriptions that Advise could only count while there was no control.
		/// </summary>
		private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			if (iCookie == 0 && iRefCount > 0)
			{
				// The decrement cancels the increment Advise is about to make. Two pending
				// handlers give 2, then 1 here, then 2 again once Advise connects.
				iRefCount--;
				Advise(type, ref iCookie, ref iRefCount, pEvents);
			}
		}

		/// <summary>
		/// Creates the control while an activation context object is held, and disposes that object
		/// whether or not creation succeeds.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override object CreateInstanceCore(Guid clsid)
		{
			CActivationContext cActivationContext = default;
			object result;
			CActivationContext newContext = new CActivationContext();
			bool created = false;
			try
			{
				cActivationContext = newContext;
				result = base.CreateInstanceCore(clsid);
				created = true;
			}
			finally
			{
				// On failure the context is disposed here and the exception propagates. On success
				// it is disposed after the try block instead.
				if (!created)
				{
					((IDisposable)cActivationContext).Dispose();
				}
			}
			((IDisposable)cActivationContext).Dispose();
			return result;
		}

		/// <summary>
		/// Two message codes go straight to the default window procedure, skipping AxHost's own
		/// handling; all others go through the base class.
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
	}
}
