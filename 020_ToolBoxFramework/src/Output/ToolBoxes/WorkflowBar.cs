/*
 * Wraps an ActiveX workflow bar control in a Windows Forms AxHost so managed code can call it, set
 * its properties and receive its callbacks as ordinary .NET events. Each method and property
 * fetches the live control through GetOcx, casts it to the matching COM interface and forwards the
 * call, throwing InvalidActiveXStateException while GetOcx returns null. Callbacks arrive on
 * nested sink classes, one per connection point, and each sink fans the call out to the delegates
 * stored on the parent WorkflowBar. Adding an event handler counts a reference on that event's
 * connection point through Advise, which connects on the first add or, if the control does not
 * exist yet, leaves the add pending until CreateSink connects it; Unadvise disconnects when the
 * last counted handler is removed. All Advise and Unadvise bookkeeping runs under a lock on the
 * WorkflowBar instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	/// <summary>
	/// Hosts the control whose CLSID is handed to the AxHost base constructor. The two attributes
	/// make the class appear on the designer surface and in the toolbox. The public virtual members
	/// further down forward to the ICmnVisual, ICmnVisualUIHelper and IResourceUser interfaces of
	/// the hosted control. The virtual events are raised by the sink classes at the end of the
	/// class.
	/// </summary>
	[DesignTimeVisible(true)]
	[ToolboxItem(true)]
	public class WorkflowBar : AxHost, ICmnVisual, ICmnVisualUIHelper, IResourceUser, IWorkflowCreatorEvents, IWorkflowImporterEvents, IWorkflowModifierEvents, IDocumentCreatorEvents, IScannerCreatorEvents, IDocumentCloserEvents, IApplicationCloserEvents, IMachineCloserEvents, IResourceProviderEvents, ICmnVisualUIHelperCallbackEvents
	{
		#region "Delegates"

		/// <summary>
		/// Width and height reach subscribers unchanged from FireAdviseSize.
		/// </summary>
		public delegate void AdviseSizeHandler(int Width, int Height);
		/// <summary>
		/// Cancel is passed by reference. With several subscribers, each sees the value left by the
		/// one before it, and FireAddingCommand returns the final value.
		/// </summary>
		public delegate void AddingCommandHandler(WORKFLOWBARCOMMAND Command, ref bool Cancel);
		/// <summary>
		/// Subscribers get the command value exactly as the control passed it to
		/// FireCommandSelected.
		/// </summary>
		public delegate void CommandSelectedHandler(WORKFLOWBARCOMMAND Command);
		/// <summary>
		/// Continued is marshaled as a one-byte boolean. SkipDefault and Cancel are by-reference
		/// flags that every subscriber sees in turn. WFHandler reaches handlers only after the
		/// conversion done in FireStartingWorkflow.
		/// </summary>
		public delegate void StartingWorkflowHandler(object WFHandler, WORKFLOWBARMODE Mode, object Type, [MarshalAs(UnmanagedType.U1)] bool Continued, ref bool SkipDefault, ref bool Cancel);
		#endregion

		#region "Events"

		/// <summary>
		/// This event and the next three share one connection point, IWorkflowBarEvents, and one
		/// reference count, so the sink stays connected while any of the four has more adds than
		/// removes. Example: adding OnAdviseSize and OnCommandSelected gives a count of 2, and
		/// removing OnAdviseSize leaves 1 with the connection still open.
		/// </summary>
		public event AdviseSizeHandler OnAdviseSize
		{
			add
			{
				// The delegate is combined before Advise connects, so a callback that arrives as
				// soon as the connection is made already finds this handler.
				pAdviseSizeHandler += value;
				// Advise counts this call even when value is null or the control is not created
				// yet. Every add must therefore be matched by exactly one remove to keep the
				// shared count right.
				Advise(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount, pIWorkflowBarEventsClass);
			}
			remove
			{
				pAdviseSizeHandler -= value;
				// Unadvise closes the connection only when this removal takes the count from 1 to
				// 0. Otherwise it only decrements the count.
				Unadvise(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount);
			}
		}
		/// <summary>
		/// Shares the IWorkflowBarEvents cookie and count with the other three workflow bar events.
		/// Handlers may set Cancel, and the last value written is what FireAddingCommand hands
		/// back.
		/// </summary>
		public event AddingCommandHandler OnAddingCommand
		{
			add
			{
				pAddingCommandHandler += value;
				Advise(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount, pIWorkflowBarEventsClass);
			}
			remove
			{
				pAddingCommandHandler -= value;
				Unadvise(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount);
			}
		}
		/// <summary>
		/// Shares the IWorkflowBarEvents connection. Handlers only receive the command and return
		/// nothing to the control.
		/// </summary>
		public event CommandSelectedHandler OnCommandSelected
		{
			add
			{
				pCommandSelectedHandler += value;
				Advise(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount, pIWorkflowBarEventsClass);
			}
			remove
			{
				pCommandSelectedHandler -= value;
				Unadvise(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount);
			}
		}
		/// <summary>
		/// Shares the IWorkflowBarEvents connection. Handlers can set SkipDefault and Cancel, and
		/// FireStartingWorkflow returns those values to its caller after every subscriber has run.
		/// </summary>
		public event StartingWorkflowHandler OnStartingWorkflow
		{
			add
			{
				pStartingWorkflowHandler += value;
				Advise(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount, pIWorkflowBarEventsClass);
			}
			remove
			{
				pStartingWorkflowHandler -= value;
				Unadvise(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount);
			}
		}
		/// <summary>
		/// Virtual, so derived classes can override it. It connects through the IWorkflowCreator
		/// connection point with its own cookie and count, separate from the workflow bar events
		/// above.
		/// </summary>
		public virtual event IWorkflowCreatorEvents.CreateWorkflowHandler OnCreateWorkflow
		{
			add
			{
				pCreateWorkflowHandler += value;
				Advise(typeof(IWorkflowCreator), ref iCookieIWorkflowCreator, ref iCookieIWorkflowCreatorRefCount, pIWorkflowCreatorClass);
			}
			remove
			{
				pCreateWorkflowHandler -= value;
				Unadvise(typeof(IWorkflowCreator), ref iCookieIWorkflowCreator, ref iCookieIWorkflowCreatorRefCount);
			}
		}
		/// <summary>
		/// Uses the IWorkflowImporter connection point with its own cookie and count. This event is
		/// the only subscriber of that point in this class.
		/// </summary>
		public virtual event IWorkflowImporterEvents.ImportWorkflowHandler OnImportWorkflow
		{
			add
			{
				pImportWorkflowHandler += value;
				Advise(typeof(IWorkflowImporter), ref iCookieIWorkflowImporter, ref iCookieIWorkflowImporterRefCount, pIWorkflowImporterClass);
			}
			remove
			{
				pImportWorkflowHandler -= value;
				Unadvise(typeof(IWorkflowImporter), ref iCookieIWorkflowImporter, ref iCookieIWorkflowImporterRefCount);
			}
		}
		/// <summary>
		/// Uses the IWorkflowModifier connection point. Handlers receive a step index and a
		/// read-only flag from FireModifyWorkflow.
		/// </summary>
		public virtual event IWorkflowModifierEvents.ModifyWorkflowHandler OnModifyWorkflow
		{
			add
			{
				pModifyWorkflowHandler += value;
				Advise(typeof(IWorkflowModifier), ref iCookieIWorkflowModifier, ref iCookieIWorkflowModifierRefCount, pIWorkflowModifierClass);
			}
			remove
			{
				pModifyWorkflowHandler -= value;
				Unadvise(typeof(IWorkflowModifier), ref iCookieIWorkflowModifier, ref iCookieIWorkflowModifierRefCount);
			}
		}
		/// <summary>
		/// Uses the IDocumentCreator connection point with its own cookie and count.
		/// </summary>
		public virtual event IDocumentCreatorEvents.CreateDocumentHandler OnCreateDocument
		{
			add
			{
				pCreateDocumentHandler += value;
				Advise(typeof(IDocumentCreator), ref iCookieIDocumentCreator, ref iCookieIDocumentCreatorRefCount, pIDocumentCreatorClass);
			}
			remove
			{
				pCreateDocumentHandler -= value;
				Unadvise(typeof(IDocumentCreator), ref iCookieIDocumentCreator, ref iCookieIDocumentCreatorRefCount);
			}
		}
		/// <summary>
		/// Uses the IScannerCreator connection point with its own cookie and count.
		/// </summary>
		public virtual event IScannerCreatorEvents.CreateScannerHandler OnCreateScanner
		{
			add
			{
				pCreateScannerHandler += value;
				Advise(typeof(IScannerCreator), ref iCookieIScannerCreator, ref iCookieIScannerCreatorRefCount, pIScannerCreatorClass);
			}
			remove
			{
				pCreateScannerHandler -= value;
				Unadvise(typeof(IScannerCreator), ref iCookieIScannerCreator, ref iCookieIScannerCreatorRefCount);
			}
		}
		/// <summary>
		/// Uses the IDocumentCloser connection point with its own cookie and count.
		/// </summary>
		public virtual event IDocumentCloserEvents.CloseDocumentHandler OnCloseDocument
		{
			add
			{
				pCloseDocumentHandler += value;
				Advise(typeof(IDocumentCloser), ref iCookieIDocumentCloser, ref iCookieIDocumentCloserRefCount, pIDocumentCloserClass);
			}
			remove
			{
				pCloseDocumentHandler -= value;
				Unadvise(typeof(IDocumentCloser), ref iCookieIDocumentCloser, ref iCookieIDocumentCloserRefCount);
			}
		}
		/// <summary>
		/// Uses the IApplicationCloser connection point with its own cookie and count.
		/// </summary>
		public virtual event IApplicationCloserEvents.CloseApplicationHandler OnCloseApplication
		{
			add
			{
				pCloseApplicationHandler += value;
				Advise(typeof(IApplicationCloser), ref iCookieIApplicationCloser, ref iCookieIApplicationCloserRefCount, pIApplicationCloserClass);
			}
			remove
			{
				pCloseApplicationHandler -= value;
				Unadvise(typeof(IApplicationCloser), ref iCookieIApplicationCloser, ref iCookieIApplicationCloserRefCount);
			}
		}
		/// <summary>
		/// Uses the IMachineCloser connection point with its own cookie and count.
		/// </summary>
		public virtual event IMachineCloserEvents.CloseMachineHandler OnCloseMachine
		{
			add
			{
				pCloseMachineHandler += value;
				Advise(typeof(IMachineCloser), ref iCookieIMachineCloser, ref iCookieIMachineCloserRefCount, pIMachineCloserClass);
			}
			remove
			{
				pCloseMachineHandler -= value;
				Unadvise(typeof(IMachineCloser), ref iCookieIMachineCloser, ref iCookieIMachineCloserRefCount);
			}
		}
		/// <summary>
		/// This event and the three after it share the IResourceProvider connection point and one
		/// count, so removing one of them disconnects only when none of the four is left counted.
		/// </summary>
		public virtual event IResourceProviderEvents.GetResourcesHandler OnGetResources
		{
			add
			{
				pGetResourcesHandler += value;
				Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
			}
			remove
			{
				pGetResourcesHandler -= value;
				Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
			}
		}
		/// <summary>
		/// Shares the IResourceProvider connection. Handlers receive the resource type and object
		/// without any conversion.
		/// </summary>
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
		/// <summary>
		/// Shares the IResourceProvider connection. Its delegate is kept separate from the created
		/// and selection-changed handlers.
		/// </summary>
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
		/// <summary>
		/// Shares the IResourceProvider connection. It is the last of the four that keep that count
		/// above zero.
		/// </summary>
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
		/// <summary>
		/// The five UI helper callback events, starting here, share the ICmnVisualUIHelperCallback
		/// connection point and a single reference count.
		/// </summary>
		public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
		{
			add
			{
				pSetMessageStringHandler += value;
				Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
			}
			remove
			{
				pSetMessageStringHandler -= value;
				Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
			}
		}
		/// <summary>
		/// Shares the ICmnVisualUIHelperCallback connection. Handlers receive only a numeric ID.
		/// </summary>
		public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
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
		/// Shares the ICmnVisualUIHelperCallback connection. The tooltip string is by reference, so
		/// handlers can replace it.
		/// </summary>
		public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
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
		/// <summary>
		/// Shares the ICmnVisualUIHelperCallback connection. Cancel is by reference and is shared
		/// across handlers.
		/// </summary>
		public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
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
		/// <summary>
		/// Shares the ICmnVisualUIHelperCallback connection. It carries no arguments.
		/// </summary>
		public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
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
		#endregion

		#region "Component-based services"

		/// <summary>
		/// Connection cookie for IWorkflowBarEvents. A value of 0 means no live connection; any
		/// other value is what IConnectionPoint.Advise returned, and Unadvise needs it to
		/// disconnect.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWorkflowBarEvents;
		/// <summary>
		/// Number of counted adds across the four workflow bar events. It can be positive while the
		/// cookie is 0, which marks subscriptions waiting for CreateSink to connect them.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWorkflowBarEventsRefCount;
		/// <summary>
		/// Sink object passed to the control's connection point. It is created once in the
		/// constructor and reused for every Advise.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IWorkflowBarEventsClass pIWorkflowBarEventsClass;

		/// <summary>
		/// Cookie for the IWorkflowCreator connection point; 0 means not connected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWorkflowCreator;
		/// <summary>
		/// Count of adds to OnCreateWorkflow, including pending ones made before the control
		/// existed.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWorkflowCreatorRefCount;
		/// <summary>
		/// Sink passed to Advise for IWorkflowCreator.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IWorkflowCreatorClass pIWorkflowCreatorClass;
		/// <summary>
		/// Cookie for the IWorkflowImporter connection point; 0 means not connected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWorkflowImporter;
		/// <summary>
		/// Count of adds to OnImportWorkflow, including pending ones.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWorkflowImporterRefCount;
		/// <summary>
		/// Sink passed to Advise for IWorkflowImporter.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IWorkflowImporterClass pIWorkflowImporterClass;
		/// <summary>
		/// Cookie for the IWorkflowModifier connection point; 0 means not connected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWorkflowModifier;
		/// <summary>
		/// Count of adds to OnModifyWorkflow, including pending ones.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIWorkflowModifierRefCount;
		/// <summary>
		/// Sink passed to Advise for IWorkflowModifier.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IWorkflowModifierClass pIWorkflowModifierClass;
		/// <summary>
		/// Cookie for the IDocumentCreator connection point; 0 means not connected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIDocumentCreator;
		/// <summary>
		/// Count of adds to OnCreateDocument, including pending ones.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIDocumentCreatorRefCount;
		/// <summary>
		/// Sink passed to Advise for IDocumentCreator.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IDocumentCreatorClass pIDocumentCreatorClass;
		/// <summary>
		/// Cookie for the IScannerCreator connection point; 0 means not connected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIScannerCreator;
		/// <summary>
		/// Count of adds to OnCreateScanner, including pending ones.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIScannerCreatorRefCount;
		/// <summary>
		/// Sink passed to Advise for IScannerCreator.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IScannerCreatorClass pIScannerCreatorClass;
		/// <summary>
		/// Cookie for the IDocumentCloser connection point; 0 means not connected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIDocumentCloser;
		/// <summary>
		/// Count of adds to OnCloseDocument, including pending ones.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIDocumentCloserRefCount;
		/// <summary>
		/// Sink passed to Advise for IDocumentCloser.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IDocumentCloserClass pIDocumentCloserClass;
		/// <summary>
		/// Cookie for the IApplicationCloser connection point; 0 means not connected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIApplicationCloser;
		/// <summary>
		/// Count of adds to OnCloseApplication, including pending ones.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIApplicationCloserRefCount;
		/// <summary>
		/// Sink passed to Advise for IApplicationCloser.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IApplicationCloserClass pIApplicationCloserClass;
		/// <summary>
		/// Cookie for the IMachineCloser connection point; 0 means not connected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIMachineCloser;
		/// <summary>
		/// Count of adds to OnCloseMachine, including pending ones.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIMachineCloserRefCount;
		/// <summary>
		/// Sink passed to Advise for IMachineCloser.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IMachineCloserClass pIMachineCloserClass;
		/// <summary>
		/// Cookie for the IResourceProvider connection point, shared by the four resource events.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIResourceProvider;
		/// <summary>
		/// Combined count of adds across the four resource events.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieIResourceProviderRefCount;
		/// <summary>
		/// One sink serves all four resource events. Each of its Fire methods reads a different
		/// delegate field.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IResourceProviderClass pIResourceProviderClass;

		/// <summary>
		/// Cookie for the ICmnVisualUIHelperCallback connection point, shared by the five UI helper
		/// events.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieICmnVisualUIHelperCallback;
		/// <summary>
		/// Combined count of adds across the five UI helper events.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int iCookieICmnVisualUIHelperCallbackRefCount;
		/// <summary>
		/// Sink that receives all five UI helper callbacks from the control.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

		/// <summary>
		/// Backing delegate for OnAdviseSize. The sinks read these delegate fields through pParent
		/// at fire time, so a handler added after connecting is seen on the next callback without
		/// reconnecting.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal AdviseSizeHandler pAdviseSizeHandler;
		/// <summary>
		/// Backing delegate for OnAddingCommand, read by FireAddingCommand.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal AddingCommandHandler pAddingCommandHandler;
		/// <summary>
		/// Backing delegate for OnCommandSelected, read by FireCommandSelected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal CommandSelectedHandler pCommandSelectedHandler;
		/// <summary>
		/// Backing delegate for OnStartingWorkflow, read by FireStartingWorkflow.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal StartingWorkflowHandler pStartingWorkflowHandler;
		/// <summary>
		/// Backing delegate for OnCreateWorkflow; null when no handler is attached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IWorkflowCreatorEvents.CreateWorkflowHandler pCreateWorkflowHandler;
		/// <summary>
		/// Backing delegate for OnImportWorkflow; null when no handler is attached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IWorkflowImporterEvents.ImportWorkflowHandler pImportWorkflowHandler;
		/// <summary>
		/// Backing delegate for OnModifyWorkflow; null when no handler is attached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IWorkflowModifierEvents.ModifyWorkflowHandler pModifyWorkflowHandler;
		/// <summary>
		/// Backing delegate for OnCreateDocument; null when no handler is attached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IDocumentCreatorEvents.CreateDocumentHandler pCreateDocumentHandler;
		/// <summary>
		/// Backing delegate for OnCreateScanner; null when no handler is attached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IScannerCreatorEvents.CreateScannerHandler pCreateScannerHandler;
		/// <summary>
		/// Backing delegate for OnCloseDocument; null when no handler is attached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IDocumentCloserEvents.CloseDocumentHandler pCloseDocumentHandler;
		/// <summary>
		/// Backing delegate for OnCloseApplication; null when no handler is attached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IApplicationCloserEvents.CloseApplicationHandler pCloseApplicationHandler;
		/// <summary>
		/// Backing delegate for OnCloseMachine; null when no handler is attached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IMachineCloserEvents.CloseMachineHandler pCloseMachineHandler;
		/// <summary>
		/// Backing delegate for OnGetResources, read by FireGetResources.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IResourceProviderEvents.GetResourcesHandler pGetResourcesHandler;
		/// <summary>
		/// Backing delegate for OnResourceCreated, read by FireResourceCreated.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IResourceProviderEvents.ResourceCreatedHandler pResourceCreatedHandler;
		/// <summary>
		/// Backing delegate for OnResourceChanged, read by FireResourceChanged.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IResourceProviderEvents.ResourceChangedHandler pResourceChangedHandler;
		/// <summary>
		/// Backing delegate for OnResourceSelectionChanged, read by FireResourceSelectionChanged.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IResourceProviderEvents.ResourceSelectionChangedHandler pResourceSelectionChangedHandler;

		/// <summary>
		/// Backing delegate for OnSetMessageString, read by FireSetMessageString.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;
		/// <summary>
		/// Backing delegate for OnSetHelp, read by FireSetHelp.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;
		/// <summary>
		/// Backing delegate for OnSetToolTip, read by FireSetToolTip.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;
		/// <summary>
		/// Backing delegate for OnEnterModal, read by FireEnterModal.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;
		/// <summary>
		/// Backing delegate for OnLeaveModal, read by FireLeaveModal.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;
		#endregion

		#region "Constructor and destructor"

		/// <summary>
		/// Passes the control's CLSID to AxHost and sets up only managed state. Every cookie and
		/// count starts at 0 and every sink is built here, so any event add made afterwards finds
		/// its sink ready for Advise.
		/// </summary>
		public WorkflowBar() : base("034684AC-E4D3-4DBC-8B41-2758C57285AD")
		{
			// constructed becomes true only after every field is set. If any step throws, the
			// finally block disposes the half-built control before the exception leaves the
			// constructor.
			bool constructed = false;
			try
			{
				iCookieIWorkflowBarEvents = 0;
				iCookieIWorkflowBarEventsRefCount = 0;
				pAdviseSizeHandler = null;
				pAddingCommandHandler = null;
				pCommandSelectedHandler = null;
				pStartingWorkflowHandler = null;
				// Each sink gets a back reference to this instance so its Fire methods can reach
				// the handler fields.
				pIWorkflowBarEventsClass = new IWorkflowBarEventsClass(this);
				iCookieIWorkflowCreator = 0;
				iCookieIWorkflowCreatorRefCount = 0;
				pCreateWorkflowHandler = null;
				pIWorkflowCreatorClass = new IWorkflowCreatorClass(this);

				iCookieIWorkflowImporter = 0;
				iCookieIWorkflowImporterRefCount = 0;
				pImportWorkflowHandler = null;
				pIWorkflowImporterClass = new IWorkflowImporterClass(this);

				iCookieIWorkflowModifier = 0;
				iCookieIWorkflowModifierRefCount = 0;
				pModifyWorkflowHandler = null;
				pIWorkflowModifierClass = new IWorkflowModifierClass(this);

				iCookieIDocumentCreator = 0;
				iCookieIDocumentCreatorRefCount = 0;
				pCreateDocumentHandler = null;
				pIDocumentCreatorClass = new IDocumentCreatorClass(this);

				iCookieIScannerCreator = 0;
				iCookieIScannerCreatorRefCount = 0;
				pCreateScannerHandler = null;
				pIScannerCreatorClass = new IScannerCreatorClass(this);

				iCookieIDocumentCloser = 0;
				iCookieIDocumentCloserRefCount = 0;
				pCloseDocumentHandler = null;
				pIDocumentCloserClass = new IDocumentCloserClass(this);

				iCookieIApplicationCloser = 0;
				iCookieIApplicationCloserRefCount = 0;
				pCloseApplicationHandler = null;
				pIApplicationCloserClass = new IApplicationCloserClass(this);

				iCookieIMachineCloser = 0;
				iCookieIMachineCloserRefCount = 0;
				pCloseMachineHandler = null;
				pIMachineCloserClass = new IMachineCloserClass(this);

				iCookieIResourceProvider = 0;
				iCookieIResourceProviderRefCount = 0;
				pGetResourcesHandler = null;
				pResourceCreatedHandler = null;
				pResourceChangedHandler = null;
				pResourceSelectionChangedHandler = null;
				// This single sink is built after all four resource delegate fields are cleared,
				// since it serves all of them.
				pIResourceProviderClass = new IResourceProviderClass(this);

				iCookieICmnVisualUIHelperCallback = 0;
				iCookieICmnVisualUIHelperCallbackRefCount = 0;
				pSetMessageStringHandler = null;
				pSetHelpHandler = null;
				pSetToolTipHandler = null;
				pEnterModalHandler = null;
				pLeaveModalHandler = null;
				// Last step before constructed is set. A throw from any sink constructor up to
				// here still reaches the Dispose in finally.
				pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
				constructed = true;
			}
			finally
			{
				// Dispose(true) runs only on the failure path. A successful construction leaves
				// disposal to the owner.
				if (!constructed)
					Dispose(true);
			}
		}
		#endregion

		#region "Methods and properties"

		/// <summary>
		/// Passes Document through IWorkflowBarConvertInParameter.ObjectToObject before forwarding
		/// it. Like every wrapper here, it throws InvalidActiveXStateException, naming the member
		/// and the kind of call, when GetOcx returns null.
		/// </summary>
		public void Attach(object Document)
		{
			// A null from GetOcx casts to null and is caught by the check below. A non-null object
			// that lacks IWorkflowBar makes this cast throw InvalidCastException instead.
			IWorkflowBar ocx = (IWorkflowBar)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Attach", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Attach(IWorkflowBarConvertInParameter.ObjectToObject(Document));
		}
		/// <summary>
		/// Forwards without arguments. The same null check applies, so it cannot be called before
		/// the control instance exists.
		/// </summary>
		public void Detach()
		{
			IWorkflowBar ocx = (IWorkflowBar)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Detach", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Detach();
		}
		/// <summary>
		/// Converts Engine with the same IWorkflowBarConvertInParameter helper that Attach uses,
		/// then forwards it.
		/// </summary>
		public void AttachEngine(object Engine)
		{
			IWorkflowBar ocx = (IWorkflowBar)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("AttachEngine", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AttachEngine(IWorkflowBarConvertInParameter.ObjectToObject(Engine));
		}
		/// <summary>
		/// Counterpart of AttachEngine. It forwards without arguments.
		/// </summary>
		public void DetachEngine()
		{
			IWorkflowBar ocx = (IWorkflowBar)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("DetachEngine", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.DetachEngine();
		}
		/// <summary>
		/// The ref parameters are handed to the control as out parameters, so their incoming values
		/// are ignored and both are overwritten when the call returns.
		/// </summary>
		public void GetIdealSize(ref int Width, ref int Height)
		{
			IWorkflowBar ocx = (IWorkflowBar)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetIdealSize", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.GetIdealSize(out Width, out Height);
		}
		/// <summary>
		/// Forwards the given size as is; this wrapper does no range or sign check.
		/// </summary>
		public void AdviseSize(int Width, int Height)
		{
			IWorkflowBar ocx = (IWorkflowBar)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("AdviseSize", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AdviseSize(Width, Height);
		}
		/// <summary>
		/// Hidden from designer serialization, so the value is not written into designer code. Both
		/// accessors throw while the control does not exist, so set it at run time after creation.
		/// </summary>
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(28)]
		public WORKFLOWBARMODE Mode
		{
			get
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("Mode", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Mode;
			}
			set
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("Mode", ActiveXInvokeKind.PropertySet);
				}
				ocx.Mode = value;
			}
		}
		/// <summary>
		/// MarshalAs U1 on the getter's return and on the setter's parameter makes the boolean
		/// cross to the control as a single byte.
		/// </summary>
		[DispId(37)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		public bool Compact
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("Compact", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Compact;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("Compact", ActiveXInvokeKind.PropertySet);
				}
				ocx.Compact = value;
			}
		}
		/// <summary>
		/// The value goes to the control as is; any limits are left to the control.
		/// </summary>
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(36)]
		public int ButtonWidth
		{
			get
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("ButtonWidth", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ButtonWidth;
			}
			set
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("ButtonWidth", ActiveXInvokeKind.PropertySet);
				}
				ocx.ButtonWidth = value;
			}
		}
		/// <summary>
		/// Works on numeric command IDs through ICmnVisualUIHelper and takes Enabled before
		/// Checked. Both are passed by reference, so the control sees their incoming values and can
		/// change them.
		/// </summary>
		public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.GetCommandState(CommandID, ref Enabled, ref Checked);
		}
		/// <summary>
		/// This overload takes Checked before Enabled, the reverse of the numeric overload. It
		/// passes them as out, so their incoming values are not sent to the control.
		/// </summary>
		public void GetCommandState(WORKFLOWBARCOMMAND Command, ref bool Checked, ref bool Enabled)
		{
			IWorkflowBar ocx = (IWorkflowBar)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetCommandState", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.GetCommandState(Command, out Checked, out Enabled);
		}
		/// <summary>
		/// Numeric-ID form, routed through ICmnVisualUIHelper rather than IWorkflowBar.
		/// </summary>
		public virtual void ExecuteCommand(int CommandID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ExecuteCommand(CommandID);
		}
		/// <summary>
		/// Enum form, routed through IWorkflowBar.
		/// </summary>
		public void ExecuteCommand(WORKFLOWBARCOMMAND Command)
		{
			IWorkflowBar ocx = (IWorkflowBar)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ExecuteCommand", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ExecuteCommand(Command);
		}
		/// <summary>
		/// Read-only and hidden from the property grid. It returns whatever string the control
		/// returns, with no caching.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(38)]
		[Browsable(false)]
		public string Workflow
		{
			get
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("Workflow", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Workflow;
			}
		}
		/// <summary>
		/// Boolean marshaled as one byte in both directions, like Compact.
		/// </summary>
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(39)]
		public bool CompactButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("CompactButton", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CompactButton;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				IWorkflowBar ocx = (IWorkflowBar)GetOcx();
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("CompactButton", ActiveXInvokeKind.PropertySet);
				}
				ocx.CompactButton = value;
			}
		}
		/// <summary>
		/// Converts IproObject with ICmnVisualConvertInParameter.ObjectToObject, a different helper
		/// from the one Attach uses, and forwards through ICmnVisual.
		/// </summary>
		public virtual void Int_Attach(object IproObject)
		{
			ICmnVisual ocx = (ICmnVisual)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Int_Attach", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
		}
		/// <summary>
		/// Forwards through ICmnVisual without arguments.
		/// </summary>
		public virtual void Int_Detach()
		{
			ICmnVisual ocx = (ICmnVisual)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Int_Detach", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Int_Detach();
		}
		/// <summary>
		/// Returns the control's IntPtr unchanged. This wrapper does not free it.
		/// </summary>
		public virtual IntPtr GetMenu(int CommandID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetMenu", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetMenu(CommandID);
		}
		/// <summary>
		/// Returns the control's string for the given command ID unchanged.
		/// </summary>
		public virtual string GetMenuString(int CommandID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetMenuString", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetMenuString(CommandID);
		}
		/// <summary>
		/// Returns the control's message string for the given command ID unchanged.
		/// </summary>
		public virtual string GetMessageString(int CommandID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetMessageString", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetMessageString(CommandID);
		}
		/// <summary>
		/// Forwards the language ID unchanged.
		/// </summary>
		public virtual void SetUILang(int lID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetUILang", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetUILang(lID);
		}
		/// <summary>
		/// Forwards both IDs unchanged, in the same order.
		/// </summary>
		public virtual void SetCommandHelpID(int CommandID, int HelpID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetCommandHelpID", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetCommandHelpID(CommandID, HelpID);
		}
		/// <summary>
		/// Forwards the help ID unchanged.
		/// </summary>
		public virtual void SetHelpID(int HelpID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetHelpID", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetHelpID(HelpID);
		}
		/// <summary>
		/// The Resource methods forward to IResourceUser and pass Resource as is, with no
		/// conversion helper, unlike Attach.
		/// </summary>
		public virtual void ResourceAdded(RESOURCE_TYPE Type, object Resource)
		{
			IResourceUser ocx = (IResourceUser)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ResourceAdded", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ResourceAdded(Type, Resource);
		}
		/// <summary>
		/// Same forwarding pattern as ResourceAdded.
		/// </summary>
		public virtual void ResourceChanged(RESOURCE_TYPE Type, object Resource)
		{
			IResourceUser ocx = (IResourceUser)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ResourceChanged", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ResourceChanged(Type, Resource);
		}
		/// <summary>
		/// Same forwarding pattern as ResourceAdded.
		/// </summary>
		public virtual void ResourceDeleted(RESOURCE_TYPE Type, object Resource)
		{
			IResourceUser ocx = (IResourceUser)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ResourceDeleted", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ResourceDeleted(Type, Resource);
		}
		/// <summary>
		/// The only Resource method that takes no resource object; only the type is forwarded.
		/// </summary>
		public virtual void ResourceInvalidated(RESOURCE_TYPE Type)
		{
			IResourceUser ocx = (IResourceUser)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ResourceInvalidated", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ResourceInvalidated(Type);
		}
		/// <summary>
		/// Same forwarding pattern as ResourceAdded.
		/// </summary>
		public virtual void ResourceSelectionChanged(RESOURCE_TYPE Type, object Resource)
		{
			IResourceUser ocx = (IResourceUser)GetOcx();
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ResourceSelectionChanged", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ResourceSelectionChanged(Type, Resource);
		}
		#endregion

		#region "Other"

		/// <summary>
		/// Counts one subscription on the connection point named by type. It connects pEvents only
		/// when no cookie is held yet. When the control is not created, it still counts the
		/// subscription so that CreateSink can connect it later.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			// Locks on this instance, so concurrent adds and removes on any connection point
			// cannot interleave their cookie and count updates.
			Monitor.Enter(this);
			try
			{
				// Only the first subscription that finds a live control connects. Later ones just
				// add to the count.
				if (iCookie == 0)
				{
					System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
					System.Runtime.InteropServices.ComTypes.IConnectionPointContainer connectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
					// No control yet: the subscription is recorded in the count while the cookie
					// stays 0. That pairing is exactly what AdvisePending looks for.
					if (connectionPointContainer == null)
					{
						iRefCount++;
						return;
					}
					// The GUID of the interface type passed by the caller selects which of the
					// control's connection points is used.
					Guid guid = type.GUID;
					// If this call or Advise below throws, the count is left unchanged and the
					// finally block still releases the lock.
					connectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
					connectionPoint.Advise(pEvents, out iCookie);
					// The connection point reference is released right after use. Only the cookie
					// is kept for Unadvise.
					Marshal.ReleaseComObject(connectionPoint);
					// A 0 cookie is not counted, so the point stays unconnected and the next
					// Advise tries again.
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
		/// Reverses one Advise. The count always drops by one, and the connection is closed only
		/// when a live cookie exists and this is the last counted subscription. Example: count 3
		/// becomes 2 and the connection is kept; count 1 with a nonzero cookie disconnects, and
		/// both values end at 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
		{
			Monitor.Enter(this);
			try
			{
				// A count above 1 means other subscribers on the same connection point still need
				// the sink.
				if (iCookie != 0 && iRefCount == 1)
				{
					System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
					// Reached only with a nonzero cookie, which exists only after Advise succeeded
					// against the control.
					System.Runtime.InteropServices.ComTypes.IConnectionPointContainer connectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
					Guid guid = type.GUID;
					connectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
					connectionPoint.Unadvise(iCookie);
					Marshal.ReleaseComObject(connectionPoint);
					// Resetting the cookie lets the next add reconnect through Advise.
					iCookie = 0;
				}
				// Also applies to pending subscriptions made before the control existed, which
				// only ever lived in the count.
				iRefCount += -1;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// After the base sink setup, every connection point that collected subscriptions while the
		/// control did not exist is connected. Points with no pending subscriptions are skipped by
		/// AdvisePending.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void CreateSink()
		{
			base.CreateSink();
			// Each call works on its own cookie and count pair, so their order does not matter.
			AdvisePending(typeof(IWorkflowBarEvents), ref iCookieIWorkflowBarEvents, ref iCookieIWorkflowBarEventsRefCount, pIWorkflowBarEventsClass);
			AdvisePending(typeof(IWorkflowCreator), ref iCookieIWorkflowCreator, ref iCookieIWorkflowCreatorRefCount, pIWorkflowCreatorClass);
			AdvisePending(typeof(IWorkflowImporter), ref iCookieIWorkflowImporter, ref iCookieIWorkflowImporterRefCount, pIWorkflowImporterClass);
			AdvisePending(typeof(IWorkflowModifier), ref iCookieIWorkflowModifier, ref iCookieIWorkflowModifierRefCount, pIWorkflowModifierClass);
			AdvisePending(typeof(IDocumentCreator), ref iCookieIDocumentCreator, ref iCookieIDocumentCreatorRefCount, pIDocumentCreatorClass);
			AdvisePending(typeof(IScannerCreator), ref iCookieIScannerCreator, ref iCookieIScannerCreatorRefCount, pIScannerCreatorClass);
			AdvisePending(typeof(IDocumentCloser), ref iCookieIDocumentCloser, ref iCookieIDocumentCloserRefCount, pIDocumentCloserClass);
			AdvisePending(typeof(IApplicationCloser), ref iCookieIApplicationCloser, ref iCookieIApplicationCloserRefCount, pIApplicationCloserClass);
			AdvisePending(typeof(IMachineCloser), ref iCookieIMachineCloser, ref iCookieIMachineCloserRefCount, pIMachineCloserClass);
			AdvisePending(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
			AdvisePending(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
		}
		/// <summary>
		/// Takes one count back before calling Advise, because Advise adds one when it connects,
		/// leaving the count where it was. Example: two early adds give count 2 and cookie 0; this
		/// step makes it 1, and Advise connects and restores 2. If GetOcx is still null, Advise
		/// adds the count back without connecting, so the subscriptions stay pending.
		/// </summary>
		private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			if (iCookie == 0 && iRefCount > 0)
			{
				iRefCount += -1;
				Advise(type, ref iCookie, ref iRefCount, pEvents);
			}
		}

		/// <summary>
		/// Creates the control instance while a CActivationContext object is alive. The using block
		/// disposes that object once base.CreateInstanceCore returns or throws.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override object CreateInstanceCore(Guid clsid)
		{
			using (new CActivationContext())
			{
				return base.CreateInstanceCore(clsid);
			}
		}

		/// <summary>
		/// Messages 78 and 44 go straight to DefWndProc and skip AxHost's own handling of them.
		/// Every other message takes the normal AxHost path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case 78:
				case 44:
					DefWndProc(ref m);
					break;
				default:
					{
						base.WndProc(ref m);
						break;
					}
			}
		}

		#endregion

		#region "Internal implementation"

		/// <summary>
		/// Sink the control calls for the four workflow bar callbacks. It holds no handlers itself
		/// and reads them from pParent on every call, so it needs no update when handlers change.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IWorkflowBarEventsClass : CEventClass, IWorkflowBarEvents
		{
			/// <summary>
			/// Back reference set once by the constructor and used on every fire.
			/// </summary>
			public WorkflowBar pParent;
			public IWorkflowBarEventsClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Copies the invocation list first, so handlers added or removed during the loop only
			/// affect later calls. Each handler runs in its own try block with an empty catch, so
			/// an exception from one handler neither stops the rest nor reaches the control.
			/// </summary>
			public virtual void FireAdviseSize(int Width, int Height)
			{
				if ((MulticastDelegate)pParent.pAdviseSizeHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pAdviseSizeHandler.GetInvocationList();
					int pScan;
					// Running from 0 to Length - 1 inclusive visits each entry once. The null
					// check above means the list always has at least one entry.
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((AdviseSizeHandler)Delegate).Invoke(Width, Height);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Cancel is one variable threaded through all handlers in order, so the last handler
			/// that writes it decides the value returned. Example: handler A sets true and handler
			/// B sets false, so the control gets false. A write made before a handler throws is
			/// kept, because the ref points at the caller's variable.
			/// </summary>
			public virtual void FireAddingCommand(WORKFLOWBARCOMMAND Command, ref bool Cancel)
			{
				if ((MulticastDelegate)pParent.pAddingCommandHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pAddingCommandHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((AddingCommandHandler)Delegate).Invoke(Command, ref Cancel);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Plain fan-out with no value flowing back. Exceptions from handlers are dropped as in
			/// the other Fire methods.
			/// </summary>
			public virtual void FireCommandSelected(WORKFLOWBARCOMMAND Command)
			{
				if ((MulticastDelegate)pParent.pCommandSelectedHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pCommandSelectedHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((CommandSelectedHandler)Delegate).Invoke(Command);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Each handler gets WFHandler after AddRef and
			/// IWorkflowBarEventsConvertOutParameter.ObjectToObject, so AddRef runs once per
			/// handler invocation. SkipDefault and Cancel are shared by reference across handlers
			/// in the same way as Cancel in FireAddingCommand.
			/// </summary>
			public virtual void FireStartingWorkflow(object WFHandler, WORKFLOWBARMODE Mode, object Type, [MarshalAs(UnmanagedType.U1)]bool Continued, ref bool SkipDefault, ref bool Cancel)
			{
				if ((MulticastDelegate)pParent.pStartingWorkflowHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pStartingWorkflowHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((StartingWorkflowHandler)Delegate).Invoke(IWorkflowBarEventsConvertOutParameter.ObjectToObject(AddRef(WFHandler)), Mode, Type, Continued, ref SkipDefault, ref Cancel);
							}
							catch
							{
							}
						}
					}
				}
				// Sits outside the null check, so Release runs exactly once on every call,
				// including when no handler is attached.
				Release(WFHandler);
			}
		}

		/// <summary>
		/// Sink for the IWorkflowCreator connection point. It has a single argument-free fire
		/// method that raises OnCreateWorkflow.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IWorkflowCreatorClass : CEventClass, IWorkflowCreator
		{
			/// <summary>
			/// Back reference through which the handler field is read.
			/// </summary>
			public WorkflowBar pParent;
			public IWorkflowCreatorClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Same fan-out as the workflow bar sink: snapshot the list, run each handler in its
			/// own try block, drop exceptions. Nothing flows back to the control.
			/// </summary>
			public virtual void FireCreateWorkflow()
			{
				if ((MulticastDelegate)pParent.pCreateWorkflowHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pCreateWorkflowHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IWorkflowCreatorEvents.CreateWorkflowHandler)Delegate).Invoke();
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
		/// Sink for the IWorkflowImporter connection point, raising OnImportWorkflow.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IWorkflowImporterClass : CEventClass, IWorkflowImporter
		{
			/// <summary>
			/// Back reference through which the handler field is read.
			/// </summary>
			public WorkflowBar pParent;
			public IWorkflowImporterClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Argument-free fan-out. Exceptions from handlers are discarded.
			/// </summary>
			public virtual void FireImportWorkflow()
			{
				if ((MulticastDelegate)pParent.pImportWorkflowHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pImportWorkflowHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IWorkflowImporterEvents.ImportWorkflowHandler)Delegate).Invoke();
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
		/// Sink for the IWorkflowModifier connection point, raising OnModifyWorkflow.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IWorkflowModifierClass : CEventClass, IWorkflowModifier
		{
			/// <summary>
			/// Back reference through which the handler field is read.
			/// </summary>
			public WorkflowBar pParent;
			public IWorkflowModifierClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// StepIndex and ReadOnly pass to each handler unchanged. ReadOnly is marshaled as a
			/// one-byte boolean, and neither value can be altered by handlers.
			/// </summary>
			public virtual void FireModifyWorkflow(int StepIndex, [MarshalAs(UnmanagedType.U1)]bool ReadOnly)
			{
				if ((MulticastDelegate)pParent.pModifyWorkflowHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pModifyWorkflowHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IWorkflowModifierEvents.ModifyWorkflowHandler)Delegate).Invoke(StepIndex, ReadOnly);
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
		/// Sink for the IDocumentCreator connection point, raising OnCreateDocument.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IDocumentCreatorClass : CEventClass, IDocumentCreator
		{
			/// <summary>
			/// Back reference through which the handler field is read.
			/// </summary>
			public WorkflowBar pParent;
			public IDocumentCreatorClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Argument-free fan-out. Exceptions from handlers are discarded.
			/// </summary>
			public virtual void FireCreateDocument()
			{
				if ((MulticastDelegate)pParent.pCreateDocumentHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pCreateDocumentHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IDocumentCreatorEvents.CreateDocumentHandler)Delegate).Invoke();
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
		/// Sink for the IScannerCreator connection point, raising OnCreateScanner.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IScannerCreatorClass : CEventClass, IScannerCreator
		{
			/// <summary>
			/// Back reference through which the handler field is read.
			/// </summary>
			public WorkflowBar pParent;
			public IScannerCreatorClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Argument-free fan-out. Exceptions from handlers are discarded.
			/// </summary>
			public virtual void FireCreateScanner()
			{
				if ((MulticastDelegate)pParent.pCreateScannerHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pCreateScannerHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IScannerCreatorEvents.CreateScannerHandler)Delegate).Invoke();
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
		/// Sink for the IDocumentCloser connection point, raising OnCloseDocument.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IDocumentCloserClass : CEventClass, IDocumentCloser
		{
			/// <summary>
			/// Back reference through which the handler field is read.
			/// </summary>
			public WorkflowBar pParent;
			public IDocumentCloserClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Argument-free fan-out. Exceptions from handlers are discarded.
			/// </summary>
			public virtual void FireCloseDocument()
			{
				if ((MulticastDelegate)pParent.pCloseDocumentHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pCloseDocumentHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IDocumentCloserEvents.CloseDocumentHandler)Delegate).Invoke();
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
		/// Sink for the IApplicationCloser connection point, raising OnCloseApplication.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IApplicationCloserClass : CEventClass, IApplicationCloser
		{
			/// <summary>
			/// Back reference through which the handler field is read.
			/// </summary>
			public WorkflowBar pParent;
			public IApplicationCloserClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Argument-free fan-out. Exceptions from handlers are discarded.
			/// </summary>
			public virtual void FireCloseApplication()
			{
				if ((MulticastDelegate)pParent.pCloseApplicationHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pCloseApplicationHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IApplicationCloserEvents.CloseApplicationHandler)Delegate).Invoke();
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
		/// Sink for the IMachineCloser connection point, raising OnCloseMachine.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IMachineCloserClass : CEventClass, IMachineCloser
		{
			/// <summary>
			/// Back reference through which the handler field is read.
			/// </summary>
			public WorkflowBar pParent;
			public IMachineCloserClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Argument-free fan-out. Exceptions from handlers are discarded.
			/// </summary>
			public virtual void FireCloseMachine()
			{
				if ((MulticastDelegate)pParent.pCloseMachineHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pCloseMachineHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IMachineCloserEvents.CloseMachineHandler)Delegate).Invoke();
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
		/// One sink serves the four resource callbacks. Each Fire method reads its own delegate
		/// field on the parent, so an empty field silences only that callback.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IResourceProviderClass : CEventClass, IResourceProvider
		{
			/// <summary>
			/// Back reference through which the four resource handler fields are read.
			/// </summary>
			public WorkflowBar pParent;
			public IResourceProviderClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Resources is by reference and shared across handlers, so each handler can replace
			/// what an earlier one stored. The object left after the last handler is what the
			/// caller gets back. With no subscribers it comes back unchanged.
			/// </summary>
			public virtual void FireGetResources(RESOURCE_TYPE Type, ref object Resources)
			{
				if ((MulticastDelegate)pParent.pGetResourcesHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pGetResourcesHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IResourceProviderEvents.GetResourcesHandler)Delegate).Invoke(Type, ref Resources);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Type and Resource pass unchanged to each handler, with no conversion helper.
			/// </summary>
			public virtual void FireResourceCreated(RESOURCE_TYPE Type, object Resource)
			{
				if ((MulticastDelegate)pParent.pResourceCreatedHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pResourceCreatedHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IResourceProviderEvents.ResourceCreatedHandler)Delegate).Invoke(Type, Resource);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Same fan-out as FireResourceCreated, reading the changed-handler field.
			/// </summary>
			public virtual void FireResourceChanged(RESOURCE_TYPE Type, object Resource)
			{
				if ((MulticastDelegate)pParent.pResourceChangedHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pResourceChangedHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IResourceProviderEvents.ResourceChangedHandler)Delegate).Invoke(Type, Resource);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Same fan-out as FireResourceCreated, reading the selection-changed handler field.
			/// </summary>
			public virtual void FireResourceSelectionChanged(RESOURCE_TYPE Type, object Resource)
			{
				if ((MulticastDelegate)pParent.pResourceSelectionChangedHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pResourceSelectionChangedHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((IResourceProviderEvents.ResourceSelectionChangedHandler)Delegate).Invoke(Type, Resource);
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
		/// Sink for the five UI helper callbacks, all served through the ICmnVisualUIHelperCallback
		/// connection point.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
		{
			/// <summary>
			/// Back reference through which the five handler fields are read.
			/// </summary>
			public WorkflowBar pParent;
			public ICmnVisualUIHelperCallbackClass(WorkflowBar pparent)
			{
				pParent = pparent;
			}
			/// <summary>
			/// Passes the message string to each handler. Handlers cannot change what the control
			/// sent.
			/// </summary>
			public virtual void FireSetMessageString(string MessageString)
			{
				if ((MulticastDelegate)pParent.pSetMessageStringHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pSetMessageStringHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)Delegate).Invoke(MessageString);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Passes the numeric ID to each handler unchanged.
			/// </summary>
			public virtual void FireSetHelp(int ID)
			{
				if ((MulticastDelegate)pParent.pSetHelpHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pSetHelpHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)Delegate).Invoke(ID);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// ToolTip is by reference, so each handler sees and may replace the text left by the
			/// previous one. Example: the control sends "A", handler 1 sets "B", handler 2 leaves
			/// it alone, and "B" is returned.
			/// </summary>
			public virtual void FireSetToolTip(int ID, ref string ToolTip)
			{
				if ((MulticastDelegate)pParent.pSetToolTipHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pSetToolTipHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)Delegate).Invoke(ID, ref ToolTip);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Cancel is shared by reference across handlers. The value after the last handler is
			/// returned, and a write made before a handler throws is kept.
			/// </summary>
			public virtual void FireEnterModal(ref bool Cancel)
			{
				if ((MulticastDelegate)pParent.pEnterModalHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pEnterModalHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)Delegate).Invoke(ref Cancel);
							}
							catch
							{
							}
						}
					}
				}
			}
			/// <summary>
			/// Argument-free fan-out. Exceptions from handlers are discarded like in every other
			/// Fire method.
			/// </summary>
			public virtual void FireLeaveModal()
			{
				if ((MulticastDelegate)pParent.pLeaveModalHandler != null)
				{
					Delegate Delegate;
					var omsInvocationDelegates = pParent.pLeaveModalHandler.GetInvocationList();
					int pScan;
					for (pScan = 0; pScan <= omsInvocationDelegates.Length - 1; pScan++)
					{
						Delegate = omsInvocationDelegates[pScan];
						if (Delegate != null)
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)Delegate).Invoke();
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

	}

}
