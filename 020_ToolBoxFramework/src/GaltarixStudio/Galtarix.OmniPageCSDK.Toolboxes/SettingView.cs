/*
 * Hosts a COM settings-view control as a Windows Forms control and exposes its properties, methods
 * and two event interfaces to .NET code. Each property and method fetches the live control with
 * GetOcx, casts it to the needed interface and forwards the call, or throws
 * InvalidActiveXStateException while no control exists yet. Public events store .NET delegates in
 * private fields. Their accessors call Advise and Unadvise, which share one cookie and one
 * reference count per COM event interface, so the connection point is joined on first use and left
 * when the count drops. Two nested sink classes receive the COM callbacks and replay them to the
 * stored delegates. Subscriptions made before the control exists are only counted, and CreateSink
 * connects them once it does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.ToolBoxes;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	[DesignTimeVisible(true)]
	[ToolboxItem(true)]
	public class SettingView : AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
	{
		/// <summary>
		/// Signature of the node-added callback; DisplayName and Cancel are by reference, so a
		/// handler can rename the node or veto it and the value travels back to the COM caller.
		/// </summary>
		public delegate void AddNodeHandler(object SettingNode, string NodeName, ref string DisplayName, ref bool Cancel);
		/// <summary>
		/// Signature of the callback raised with the text that failed input checking for the given
		/// node.
		/// </summary>
		public delegate void InputErrorHandler(object SettingNode, string NodeName, string FailedInput);
		/// <summary>
		/// Signature of the value-translation callback; ValueNames is by reference so a handler can
		/// replace the names shown for Values.
		/// </summary>
		public delegate void TranslateValuesHandler(object SettingNode, string NodeName, object Values, ref object ValueNames);


		/// <summary>
		/// Connection cookie for the ISettingViewEvents connection point; zero means not connected,
		/// and Advise and Unadvise treat it that way.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int iCookieISettingViewEvents = 0;

		/// <summary>
		/// Number of live subscriptions across all three ISettingViewEvents events; it may be
		/// positive while the cookie is still zero when handlers were added before the control
		/// existed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int iCookieISettingViewEventsRefCount = 0;

		/// <summary>
		/// Sink object handed to the connection point for ISettingViewEvents; the constructor
		/// creates it once and reuses it for every Advise.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ISettingViewEventsClass pISettingViewEventsClass = null;

		/// <summary>
		/// Cookie for the ICmnVisualUIHelperCallback connection point, zero while not connected.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int iCookieICmnVisualUIHelperCallback = 0;

		/// <summary>
		/// Shared subscription count for the five UI-helper callback events, kept the same way as
		/// the settings-view count.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int iCookieICmnVisualUIHelperCallbackRefCount = 0;

		/// <summary>
		/// Sink object for ICmnVisualUIHelperCallback, created in the constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass = null;


		/// <summary>
		/// Delegate chains behind the public events; the sink classes read these fields through
		/// their parent reference when a callback arrives.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AddNodeHandler pAddNodeHandler = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal TranslateValuesHandler pTranslateValuesHandler = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal InputErrorHandler pInputErrorHandler = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler = null;


		/// <summary>
		/// The three settings-view events all share one cookie and count, so adding handlers to
		/// OnAddNode and OnInputError leaves a count of two behind a single connection.
		/// </summary>
		public event AddNodeHandler OnAddNode
		{
			add
			{
				this.pAddNodeHandler = (AddNodeHandler) Delegate.Combine(this.pAddNodeHandler, value);
				// Joins the connection point on the first subscription and only raises the count
				// after that; if the control is not created yet the count is raised and CreateSink
				// finishes the join later.
				Advise(typeof (ISettingViewEvents), ref this.iCookieISettingViewEvents, ref this.iCookieISettingViewEventsRefCount, this.pISettingViewEventsClass);
			}

			remove
			{
				this.pAddNodeHandler = (AddNodeHandler) Delegate.Remove(this.pAddNodeHandler, value);
				// Lowers the shared count; the COM connection is dropped only when this was the
				// last subscription.
				Unadvise(typeof (ISettingViewEvents), ref this.iCookieISettingViewEvents, ref this.iCookieISettingViewEventsRefCount);
			}
		}

		public event TranslateValuesHandler OnTranslateValues
		{
			add
			{
				this.pTranslateValuesHandler = (TranslateValuesHandler) Delegate.Combine(this.pTranslateValuesHandler, value);
				Advise(typeof (ISettingViewEvents), ref this.iCookieISettingViewEvents, ref this.iCookieISettingViewEventsRefCount, this.pISettingViewEventsClass);
			}

			remove
			{
				this.pTranslateValuesHandler = (TranslateValuesHandler) Delegate.Remove(this.pTranslateValuesHandler, value);
				Unadvise(typeof (ISettingViewEvents), ref this.iCookieISettingViewEvents, ref this.iCookieISettingViewEventsRefCount);
			}
		}

		public event InputErrorHandler OnInputError
		{
			add
			{
				this.pInputErrorHandler = (InputErrorHandler) Delegate.Combine(this.pInputErrorHandler, value);
				Advise(typeof (ISettingViewEvents), ref this.iCookieISettingViewEvents, ref this.iCookieISettingViewEventsRefCount, this.pISettingViewEventsClass);
			}

			remove
			{
				this.pInputErrorHandler = (InputErrorHandler) Delegate.Remove(this.pInputErrorHandler, value);
				Unadvise(typeof (ISettingViewEvents), ref this.iCookieISettingViewEvents, ref this.iCookieISettingViewEventsRefCount);
			}
		}

		/// <summary>
		/// The five UI-helper events share the ICmnVisualUIHelperCallback cookie and count in the
		/// same way the settings-view events share theirs.
		/// </summary>
		public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
		{
			add
			{
				this.pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate.Combine(this.pSetMessageStringHandler, value);
				Advise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
			}

			remove
			{
				this.pSetMessageStringHandler = (ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate.Remove(this.pSetMessageStringHandler, value);
				Unadvise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
		{
			add
			{
				this.pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)Delegate.Combine(this.pSetHelpHandler, value);
				Advise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
			}

			remove
			{
				this.pSetHelpHandler = (ICmnVisualUIHelperCallbackEvents.SetHelpHandler)Delegate.Remove(this.pSetHelpHandler, value);
				Unadvise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
		{
			add
			{
				this.pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)Delegate.Combine(this.pSetToolTipHandler, value);
				Advise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
			}

			remove
			{
				this.pSetToolTipHandler = (ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)Delegate.Remove(this.pSetToolTipHandler, value);
				Unadvise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
		{
			add
			{
				this.pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)Delegate.Combine(this.pEnterModalHandler, value);
				Advise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
			}

			remove
			{
				this.pEnterModalHandler = (ICmnVisualUIHelperCallbackEvents.EnterModalHandler)Delegate.Remove(this.pEnterModalHandler, value);
				Unadvise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}

		public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
		{
			add
			{
				this.pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)Delegate.Combine(this.pLeaveModalHandler, value);
				Advise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
			}

			remove
			{
				this.pLeaveModalHandler = (ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)Delegate.Remove(this.pLeaveModalHandler, value);
				Unadvise(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}


		/// <summary>
		/// COM sink for ISettingViewEvents; each Fire method runs the parent's matching delegate
		/// chain one handler at a time.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class ISettingViewEventsClass : CEventClass, ISettingViewEvents
		{
			public SettingView pParent;

			public ISettingViewEventsClass(SettingView pparent)
			{
				this.pParent = pparent;
			}

			/// <summary>
			/// Called by the COM control when a node is added; because DisplayName and Cancel are
			/// passed by reference through every handler in order, a later handler sees what an
			/// earlier one set, and the final values go back to the control.
			/// </summary>
			public virtual void FireAddNode(object SettingNode, string NodeName, ref string DisplayName, ref bool Cancel)
			{
				if (this.pParent.pAddNodeHandler != null)
				{
					// Takes a snapshot of the chain, so each handler is invoked on its own and can
					// be guarded separately.
					Delegate[] handlerInvocationList = pParent.pAddNodeHandler.GetInvocationList();
					for (int i = 0; i < handlerInvocationList.Length; ++i)
					{
						Delegate fn = handlerInvocationList[i];
						if (fn != null)
						{
							// Each handler has its own try with an empty catch, so an exception in
							// one handler is dropped and the remaining handlers still run.
							try
							{
								((AddNodeHandler) fn)(ISettingViewEventsConvertOutParameter.ObjectToObject(CEventClass.AddRef(SettingNode)), NodeName, ref DisplayName, ref Cancel);
							}
							catch
							{
							}
						}
					}
				}
				// SettingNode is passed to CEventClass.Release after the loop, whether or not any
				// handler was attached.
				CEventClass.Release(SettingNode);
			}

			/// <summary>
			/// Same sequence as FireAddNode; the node goes through AddRef and ObjectToObject for
			/// each handler, and ValueNames carries each handler's result to the next one.
			/// </summary>
			public virtual void FireTranslateValues(object SettingNode, string NodeName, object Values, ref object ValueNames)
			{
				if (this.pParent.pTranslateValuesHandler != null)
				{
					Delegate[] handlerInvocationList = pParent.pTranslateValuesHandler.GetInvocationList();
					for (int i = 0; i < handlerInvocationList.Length; ++i)
					{
						Delegate fn = handlerInvocationList[i];
						if (fn != null)
						{
							try
							{
								((TranslateValuesHandler) fn)(ISettingViewEventsConvertOutParameter.ObjectToObject(CEventClass.AddRef(SettingNode)), NodeName, Values, ref ValueNames);
							}
							catch
							{
							}
						}
					}
				}
				CEventClass.Release(SettingNode);
			}

			/// <summary>
			/// The node is given to handlers as received, without the AddRef and conversion the
			/// other two Fire methods apply, and is released once afterwards.
			/// </summary>
			public virtual void FireInputError(object SettingNode, string NodeName, string FailedInput)
			{
				if (this.pParent.pInputErrorHandler != null)
				{
					Delegate[] handlerInvocationList = pParent.pInputErrorHandler.GetInvocationList();
					for (int i = 0; i < handlerInvocationList.Length; ++i)
					{
						Delegate fn = handlerInvocationList[i];
						if (fn != null)
						{
							try
							{
								((InputErrorHandler) fn)(SettingNode, NodeName, FailedInput);
							}
							catch
							{
							}
						}
					}
				}
				CEventClass.Release(SettingNode);
			}
		}


		/// <summary>
		/// COM sink for ICmnVisualUIHelperCallback; its Fire methods take only value, string or
		/// reference parameters, so none of them releases anything.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
		{
			public SettingView pParent;

			public ICmnVisualUIHelperCallbackClass(SettingView pparent)
			{
				this.pParent = pparent;
			}

			/// <summary>
			/// Forwards the message text to each SetMessageString handler, dropping any exception a
			/// handler throws.
			/// </summary>
			public virtual void FireSetMessageString(string MessageString)
			{
				if (this.pParent.pSetMessageStringHandler != null)
				{
					Delegate[] handlerInvocationList = pParent.pSetMessageStringHandler.GetInvocationList();
					for (int i = 0; i < handlerInvocationList.Length; ++i)
					{
						Delegate fn = handlerInvocationList[i];
						if (fn != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler) fn)(MessageString);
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
				if (this.pParent.pSetHelpHandler != null)
				{
					Delegate[] handlerInvocationList = pParent.pSetHelpHandler.GetInvocationList();
					for (int i = 0; i < handlerInvocationList.Length; ++i)
					{
						Delegate fn = handlerInvocationList[i];
						if (fn != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetHelpHandler) fn)(ID);
							}
							catch
							{
							}
						}
					}
				}
			}

			/// <summary>
			/// ToolTip is by reference, so with several handlers the last one to assign it decides
			/// the text returned to the control.
			/// </summary>
			public virtual void FireSetToolTip(int ID, ref string ToolTip)
			{
				if (this.pParent.pSetToolTipHandler != null)
				{
					Delegate[] handlerInvocationList = pParent.pSetToolTipHandler.GetInvocationList();
					for (int i = 0; i < handlerInvocationList.Length; ++i)
					{
						Delegate fn = handlerInvocationList[i];
						if (fn != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler) fn)(ID, ref ToolTip);
							}
							catch
							{
							}
						}
					}
				}
			}

			/// <summary>
			/// Cancel is shared through the chain: any handler may set it, and a later handler can
			/// set it back.
			/// </summary>
			public virtual void FireEnterModal(ref bool Cancel)
			{
				if (this.pParent.pEnterModalHandler != null)
				{
					Delegate[] handlerInvocationList = pParent.pEnterModalHandler.GetInvocationList();
					for (int i = 0; i < handlerInvocationList.Length; ++i)
					{
						Delegate fn = handlerInvocationList[i];
						if (fn != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.EnterModalHandler) fn)(ref Cancel);
							}
							catch
							{
							}
						}
					}
				}
			}

			/// <summary>
			/// Raises the leave-modal callback on each handler with no data.
			/// </summary>
			public virtual void FireLeaveModal()
			{
				if (this.pParent.pLeaveModalHandler != null)
				{
					Delegate[] handlerInvocationList = pParent.pLeaveModalHandler.GetInvocationList();
					for (int i = 0; i < handlerInvocationList.Length; ++i)
					{
						Delegate fn = handlerInvocationList[i];
						if (fn != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler) fn)();
							}
							catch
							{
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The GUID string is the class id AxHost uses to create the COM control; the body resets
		/// all subscription state and builds both sink objects before any event can be added.
		/// </summary>
		public SettingView() : base("E442DA83-C234-43CC-93AA-30470A73957D")
		{
			bool failed = false;
			try
			{
				iCookieISettingViewEvents = 0;
				iCookieISettingViewEventsRefCount = 0;
				pAddNodeHandler = null;
				pTranslateValuesHandler = null;
				pInputErrorHandler = null;
				pISettingViewEventsClass = new ISettingViewEventsClass(this);
				iCookieICmnVisualUIHelperCallback = 0;
				iCookieICmnVisualUIHelperCallbackRefCount = 0;
				pSetMessageStringHandler = null;
				pSetHelpHandler = null;
				pSetToolTipHandler = null;
				pEnterModalHandler = null;
				pLeaveModalHandler = null;
				pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
				// The flag is set only after every step above succeeded, so the finally block
				// calls Dispose(true) only when one of those steps threw.
				failed = true;
			}
			finally
			{
				if (!failed)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Joins the connection point for the given interface or counts a pending subscription;
		/// iCookie and iRefCount are passed by reference so the same routine serves both
		/// interfaces.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			// Locks on the control itself so concurrent subscribe and unsubscribe calls cannot
			// interleave their cookie and count updates.
			Monitor.Enter(this);
			try
			{
				// Only the first subscriber opens the connection; later ones just raise the count.
				if (iCookie == 0)
				{
					IConnectionPoint point = null;
					IConnectionPointContainer pt = (IConnectionPointContainer) GetOcx();
					// No control yet: the subscription is recorded as pending by raising the count
					// with the cookie left at zero, and AdvisePending picks it up in CreateSink.
					if (pt == null)
					{
						iRefCount = iRefCount + 1;
						return;
					}
					// The connection point is looked up by the GUID of the event interface type.
					Guid ptguid = type.GUID;
					pt.FindConnectionPoint(ref ptguid, out point);
					point.Advise(pEvents, out iCookie);
					Marshal.ReleaseComObject(point);
					// The count is raised only when the connection point returned a nonzero
					// cookie.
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

		/// <summary>
		/// Leaves the connection point when the last subscription goes and always lowers the count;
		/// with a count of three, one removal leaves two and stays connected.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
		{
			Monitor.Enter(this);
			try
			{
				// Disconnects only when a cookie exists and this is the final subscription, then
				// clears the cookie so a later Advise reconnects.
				if ((iCookie != 0) && (iRefCount == 1))
				{
					IConnectionPoint point = null;
					IConnectionPointContainer ct = (IConnectionPointContainer) GetOcx();
					Guid ctguid = type.GUID;
					ct.FindConnectionPoint(ref ctguid, out point);
					point.Unadvise(iCookie);
					Marshal.ReleaseComObject(point);
					iCookie = 0;
				}
				iRefCount = iRefCount - 1;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Runs when AxHost sets up its own event sink for the new control; both interfaces then
		/// get any subscriptions made before the control existed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void CreateSink()
		{
			base.CreateSink();
			AdvisePending(typeof (ISettingViewEvents), ref this.iCookieISettingViewEvents, ref this.iCookieISettingViewEventsRefCount, this.pISettingViewEventsClass);
			AdvisePending(typeof (ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
		}

		/// <summary>
		/// Turns counted but unconnected subscriptions into a real connection. Example: two
		/// handlers added early leave a count of 2 and a cookie of 0; this lowers the count to 1,
		/// and Advise connects and raises it back to 2.
		/// </summary>
		private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			if ((iCookie == 0) && (iRefCount > 0))
			{
				// The decrement balances the increment Advise makes on success, so the count still
				// equals the number of subscribers.
				iRefCount = iRefCount - 1;
				Advise(type, ref iCookie, ref iRefCount, pEvents);
			}
		}

		/// <summary>
		/// Creates the COM instance inside a CActivationContext so the control is activated under
		/// that context, and disposes the context afterwards.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override Object CreateInstanceCore(Guid clsid)
		{
			CActivationContext act = default(CActivationContext);
			object obj;
			CActivationContext ctx = new CActivationContext();
			bool failed = false;
			try
			{
				act = ctx;
				obj = base.CreateInstanceCore(clsid);
				failed = true;
			}
			finally
			{
				// If base.CreateInstanceCore throws, the flag is still false, so the context is
				// disposed here before the exception propagates; on success it is disposed after
				// the try block instead.
				if (!failed)
				{
					((IDisposable) act).Dispose();
				}
			}
			((IDisposable) act).Dispose();
			return obj;
		}

		/// <summary>
		/// Window messages 44 and 78 go straight to DefWndProc instead of AxHost.WndProc; all other
		/// messages take the normal AxHost path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch (m.Msg)
			{
				case 44:
				case 78:
					DefWndProc(ref m);
					return;
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Every wrapped property follows this pattern: fetch the control on each access, throw
		/// InvalidActiveXStateException naming the property and the get or set kind if it is
		/// missing, otherwise forward the value as a one-byte boolean.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-519)]
		[Bindable(BindableSupport.Yes)]
		public bool BorderVisible
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderVisible", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return f.BorderVisible;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderVisible", AxHost.ActiveXInvokeKind.PropertySet);
				}
				f.BorderVisible = value;
			}
		}

		/// <summary>
		/// Forwards to the control's ICmnVisual interface after passing the argument through
		/// ICmnVisualConvertInParameter.ObjectToObject.
		/// </summary>
		public virtual void Int_Attach(object IproObject)
		{
			ICmnVisual f = (ICmnVisual) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("Int_Attach", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
		}

		public virtual void Int_Detach()
		{
			ICmnVisual f = (ICmnVisual) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("Int_Detach", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.Int_Detach();
		}

		/// <summary>
		/// The ICmnVisualUIHelper methods from here on all cast the same control object to that
		/// interface and forward their arguments unchanged.
		/// </summary>
		public virtual IntPtr GetMenu(int CommandID)
		{
			ICmnVisualUIHelper f = (ICmnVisualUIHelper) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetMenu", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return f.GetMenu(CommandID);
		}

		public virtual string GetMenuString(int CommandID)
		{
			ICmnVisualUIHelper f = (ICmnVisualUIHelper) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetMenuString", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return f.GetMenuString(CommandID);
		}

		public virtual string GetMessageString(int CommandID)
		{
			ICmnVisualUIHelper f = (ICmnVisualUIHelper) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetMessageString", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return f.GetMessageString(CommandID);
		}

		public virtual void SetUILang(int lID)
		{
			ICmnVisualUIHelper f = (ICmnVisualUIHelper) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUILang", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.SetUILang(lID);
		}

		public virtual void SetCommandHelpID(int CommandID, int HelpID)
		{
			ICmnVisualUIHelper f = (ICmnVisualUIHelper) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCommandHelpID", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.SetCommandHelpID(CommandID, HelpID);
		}

		public virtual void SetHelpID(int HelpID)
		{
			ICmnVisualUIHelper f = (ICmnVisualUIHelper) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetHelpID", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.SetHelpID(HelpID);
		}

		/// <summary>
		/// Enabled and Checked are by reference and are filled in by the control; note the order is
		/// Enabled then Checked, unlike the SETTINGVIEWCOMMAND overload below.
		/// </summary>
		public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
		{
			ICmnVisualUIHelper f = (ICmnVisualUIHelper) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetCommandState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.GetCommandState(CommandID, ref Enabled, ref Checked);
		}

		public virtual void ExecuteCommand(int CommandID)
		{
			ICmnVisualUIHelper f = (ICmnVisualUIHelper) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("ExecuteCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.ExecuteCommand(CommandID);
		}

		/// <summary>
		/// Binds the view to a settings object, converted through
		/// ISettingViewConvertInParameter.ObjectToObject before it reaches the control.
		/// </summary>
		public void Attach(object SettingManager)
		{
			ISettingView f = (ISettingView) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("Attach", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.Attach(ISettingViewConvertInParameter.ObjectToObject(SettingManager));
		}

		/// <summary>
		/// Forwards to ISettingView.Detach; like every other wrapper it throws while no control
		/// exists.
		/// </summary>
		public void Detach()
		{
			ISettingView f = (ISettingView) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("Detach", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.Detach();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(24)]
		[Bindable(BindableSupport.Yes)]
		public bool Hexadecimal
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("Hexadecimal", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return f.Hexadecimal;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("Hexadecimal", AxHost.ActiveXInvokeKind.PropertySet);
				}
				f.Hexadecimal = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(25)]
		[Bindable(BindableSupport.Yes)]
		public bool ShowHiddens
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowHiddens", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return f.ShowHiddens;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowHiddens", AxHost.ActiveXInvokeKind.PropertySet);
				}
				f.ShowHiddens = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(26)]
		[Bindable(BindableSupport.Yes)]
		public bool UserShowHiddens
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("UserShowHiddens", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return f.UserShowHiddens;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("UserShowHiddens", AxHost.ActiveXInvokeKind.PropertySet);
				}
				f.UserShowHiddens = value;
			}
		}

		/// <summary>
		/// A string property forwarded without boolean marshaling attributes; the same exception
		/// rule applies on get and set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(27)]
		[Bindable(BindableSupport.Yes)]
		public string Root
		{
			get
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("Root", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return f.Root;
			}
			set
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("Root", AxHost.ActiveXInvokeKind.PropertySet);
				}
				f.Root = value;
			}
		}

		/// <summary>
		/// This overload takes Checked before Enabled and hands the caller's variables to the
		/// control as out arguments, so whatever they held before is overwritten.
		/// </summary>
		public void GetCommandState(SETTINGVIEWCOMMAND Command, ref bool Checked, ref bool Enabled)
		{
			ISettingView f = (ISettingView) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetCommandState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.GetCommandState(Command, out Checked, out Enabled);
		}

		/// <summary>
		/// Chosen over the int overload when the argument is typed as SETTINGVIEWCOMMAND, and
		/// forwarded to ISettingView instead of ICmnVisualUIHelper.
		/// </summary>
		public void ExecuteCommand(SETTINGVIEWCOMMAND Command)
		{
			ISettingView f = (ISettingView) GetOcx();
			if (f == null)
			{
				throw new AxHost.InvalidActiveXStateException("ExecuteCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			f.ExecuteCommand(Command);
		}

		/// <summary>
		/// Forwarded the same way as the other boolean properties, with a one-byte boolean in both
		/// directions.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(28)]
		[Bindable(BindableSupport.Yes)]
		public bool ShowNumericEnums
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowNumericEnums", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return f.ShowNumericEnums;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				ISettingView f = (ISettingView) GetOcx();
				if (f == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowNumericEnums", AxHost.ActiveXInvokeKind.PropertySet);
				}
				f.ShowNumericEnums = value;
			}
		}
	}
}
