/*
 * Declares managed views of native COM interfaces for a workflow bar and a workflow view, along
 * with the callback interfaces that go with them. Each [ComImport] interface is bound to its
 * native counterpart by its Guid. Its members have no managed body: the runtime supplies a stub
 * that calls through the interface's vtable. Dual interfaces can also be reached late-bound
 * through their DispIds, while IUnknown-only interfaces are used purely by vtable slot.
 * Marshalling is spelled out per parameter: VARIANT_BOOL for flags, BSTR for strings, IUnknown for
 * object handles and VARIANT for untyped values. Three public, non-COM interfaces pair a nested
 * delegate type with an event for managed subscribers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	/// <summary>
	/// Dual, non-extensible and dispatchable. The CLR lays out the IDispatch methods first and then
	/// these members in declaration order. Moving, adding or removing a member therefore shifts
	/// every later slot, and calls would land on a different native method. Late-bound callers find
	/// members by DispId instead, so those numbers must match the native type library.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("d00f0432-3527-4535-8fbf-0ffa4b78600a")]
	internal interface IWorkflowBar
	{
		/// <summary>
		/// Document is passed as a raw IUnknown pointer rather than a typed interface. The
		/// marshaller accepts any object here: a COM object's own pointer, or a COM-callable
		/// wrapper for a managed object. No type check happens on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(20)]
		void Attach([In][MarshalAs(UnmanagedType.IUnknown)] object Document);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(21)]
		void Detach();

		/// <summary>
		/// Its DispIds, 34 and 35, are out of sequence with the neighbouring members. This does not
		/// affect vtable calls, because slot order comes from declaration order, not from DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(34)]
		void AttachEngine([In][MarshalAs(UnmanagedType.IUnknown)] object Engine);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(35)]
		void DetachEngine();

		/// <summary>
		/// Both sizes come back through out parameters, which the marshaller copies from the native
		/// int pointers after the call, so the caller does not need to initialise them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(22)]
		void GetIdealSize(out int Width, out int Height);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(23)]
		void AdviseSize([In] int Width, [In] int Height);

		/// <summary>
		/// Each accessor becomes its own vtable entry, getter first as declared. The property and
		/// both accessors carry DispId 28, so IDispatch get and put calls reach the same member.
		/// </summary>
		[DispId(28)]
		WORKFLOWBARMODE Mode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(28)] [param: In] set; }

		/// <summary>
		/// VariantBool makes the 16-bit VARIANT_BOOL layout explicit: true travels as -1 and false
		/// as 0.
		/// </summary>
		[DispId(37)]
		bool Compact { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(37)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(37)] [param: In] [param: MarshalAs(UnmanagedType.VariantBool)] set; }

		[DispId(36)]
		int ButtonWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(36)] [param: In] set; }

		/// <summary>
		/// Reads two flags for one command in a single call. Both come back as VARIANT_BOOL out
		/// values, where 0 reads as false and any other value as true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(60)]
		void GetCommandState([In] WORKFLOWBARCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(61)]
		void ExecuteCommand([In] WORKFLOWBARCOMMAND Command);

		/// <summary>
		/// Only a getter is declared, so this property takes one slot. The returned BSTR is
		/// converted to a managed string and then freed by the marshaller.
		/// </summary>
		[DispId(38)]
		string Workflow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(38)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// As the last declared member, it is the only place where a new member could go without
		/// moving existing slots, and that works only if the native interface has the new member in
		/// the same position.
		/// </summary>
		[DispId(39)]
		bool CompactButton { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(39)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(39)] [param: In] [param: MarshalAs(UnmanagedType.VariantBool)] set; }
	}

	/// <summary>
	/// IUnknown-based with the automation flag. Calls are routed purely by vtable position in
	/// declaration order; the DispIds are kept in the metadata but play no part in routing.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("c803dc3b-4fa7-4d70-a78f-f56e281d4675")]
	internal interface IWorkflowBarEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(23)]
		void FireAdviseSize([In] int Width, [In] int Height);

		/// <summary>
		/// Cancel is passed by reference in both directions. Its current value goes in, and
		/// whatever is written during the call is copied back into the caller's variable as a
		/// VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(80)]
		void FireAddingCommand([In] WORKFLOWBARCOMMAND Command, [In][Out][MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(81)]
		void FireCommandSelected([In] WORKFLOWBARCOMMAND Command);

		/// <summary>
		/// Type is marshalled as a VARIANT because UnmanagedType.Struct is applied to an object.
		/// The managed type of the value picks the variant type: a boxed int becomes VT_I4 and a
		/// string becomes VT_BSTR. SkipDefault and Cancel are both in/out VARIANT_BOOL flags, read
		/// back after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(82)]
		void FireStartingWorkflow([In][MarshalAs(UnmanagedType.IUnknown)] object WFHandler, [In] WORKFLOWBARMODE Mode, [In][MarshalAs(UnmanagedType.Struct)] object Type, [In][MarshalAs(UnmanagedType.VariantBool)] bool Continued, [In][Out][MarshalAs(UnmanagedType.VariantBool)] ref bool SkipDefault, [In][Out][MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
	}

	/// <summary>
	/// A one-method IUnknown interface. Its single member sits in the fourth vtable slot, right
	/// after QueryInterface, AddRef and Release.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("6956a109-05b9-4404-bdd1-60cf537fc35c")]
	internal interface IWorkflowCreator
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(20)]
		void FireCreateWorkflow();
	}

	/// <summary>
	/// A plain managed interface, not a COM import: it has no Guid and no marshalling attributes.
	/// The delegate type is nested inside the interface, which needs C# 8 or later. Outside code
	/// names it as IWorkflowCreatorEvents.CreateWorkflowHandler.
	/// </summary>
	public interface IWorkflowCreatorEvents
	{
		event CreateWorkflowHandler OnCreateWorkflow;

		public delegate void CreateWorkflowHandler();
	}

	/// <summary>
	/// Same one-slot layout as IWorkflowCreator, with its own Guid. Both members are DispId 20, but
	/// that does not matter, since calls on IUnknown interfaces go by slot.
	/// </summary>
	[ComImport]
	[Guid("ACAC0376-2A10-41A8-A01A-BDF55C447DDB")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IWorkflowImporter
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(20)]
		void FireImportWorkflow();
	}

	/// <summary>
	/// Same event-plus-nested-delegate shape as IWorkflowCreatorEvents, with a parameterless
	/// handler.
	/// </summary>
	public interface IWorkflowImporterEvents
	{
		event ImportWorkflowHandler OnImportWorkflow;

		public delegate void ImportWorkflowHandler();
	}

	/// <summary>
	/// The only one of these one-method callbacks that carries arguments: a signed step index and a
	/// VARIANT_BOOL flag.
	/// </summary>
	[ComImport]
	[Guid("4CA5A6C8-CE08-4923-AE51-26C819A13F58")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IWorkflowModifier
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(20)]
		void FireModifyWorkflow([In] int StepIndex, [In][MarshalAs(UnmanagedType.VariantBool)] bool ReadOnly);
	}

	public interface IWorkflowModifierEvents
	{
		event ModifyWorkflowHandler OnModifyWorkflow;

		/// <summary>
		/// U1 marshals ReadOnly as a single byte (0 or 1) whenever this delegate is turned into a
		/// native function pointer. FireModifyWorkflow carries the same flag as a 16-bit
		/// VARIANT_BOOL, so the flag has different widths in the two signatures.
		/// </summary>
		public delegate void ModifyWorkflowHandler(int StepIndex, [MarshalAs(UnmanagedType.U1)] bool ReadOnly);
	}

	/// <summary>
	/// Dual like IWorkflowBar, so the same rule applies: IDispatch slots come first, then members
	/// in declaration order. Each get and each set here takes a separate slot, so the long property
	/// list is sensitive to reordering.
	/// </summary>
	[ComImport]
	[Guid("46E9827D-CEF7-499B-A78D-5877398E5782")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	internal interface IWorkflowView
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(20)]
		void Attach([In][MarshalAs(UnmanagedType.IUnknown)] object Document);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(21)]
		void Detach();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(31)]
		void UpdateCtrl();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(32)]
		void SetDefaultColors();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(33)]
		void EnsureStationVisible([In] int StationIndex, [In][MarshalAs(UnmanagedType.VariantBool)] bool Partial);

		/// <summary>
		/// Takes a point and returns three results through out parameters. ItemID and SubItemID are
		/// unsigned, but QueryNodeInfo, PopupToolTip and ToggleNode take a signed int lID. Passing
		/// an ID on therefore needs an explicit (int) cast, which turns 0x80000000u into
		/// -2147483648.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(34)]
		void HitTest([In] int x, [In] int y, out WFVHHITTESTRESULT HitRes, out uint ItemID, out uint SubItemID);

		/// <summary>
		/// The BSTR result is converted to a managed string and freed by the marshaller. A null
		/// BSTR arrives as a null string, not an empty one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string QueryNodeInfo([In] int lID, [In] WFVINFOTYPE InfoType);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(36)]
		void PopupToolTip([In] int lID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(37)]
		void ToggleNode([In] int lID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(38)]
		void CollapseAllNodes();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(39)]
		void ExpandAllNodes();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(40)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(41)]
		void Reload();

		[DispId(50)]
		WFVVIEWERMODE ViewerMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(50)] [param: In] set; }

		[DispId(51)]
		bool ProcessObjectEvents { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(51)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(51)] [param: In] [param: MarshalAs(UnmanagedType.VariantBool)] set; }

		/// <summary>
		/// Negative DispIds are the standard OLE stock-property ids: -519 border visible, -516 tab
		/// stop, -501 back color and -513 fore color. Containers recognise these by number rather
		/// than by name.
		/// </summary>
		[DispId(-519)]
		bool BorderVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-519)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-519)] [param: In] [param: MarshalAs(UnmanagedType.VariantBool)] set; }

		[DispId(-516)]
		bool TabStop { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-516)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-516)] [param: In] [param: MarshalAs(UnmanagedType.VariantBool)] set; }

		/// <summary>
		/// OLE_COLOR values travel as 32-bit unsigned ints laid out as 0x00BBGGRR for plain RGB, so
		/// pure red is 0x000000FF and pure blue is 0x00FF0000. A value whose high byte is 0x80
		/// names a system color index instead.
		/// </summary>
		[DispId(-501)]
		uint ViewBKClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-501)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-501)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(60)]
		uint GridLineClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(60)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(60)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(61)]
		uint TooltipTextClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(61)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(61)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(62)]
		uint TooltipBKClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(62)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(62)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(63)]
		uint StationPipeClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(63)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(63)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(64)]
		uint StationTextClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(64)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(64)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(65)]
		uint StationProgressClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(65)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(65)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(66)]
		uint StationProgressTextClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(66)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(66)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(67)]
		uint ObjectProgressClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(67)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(67)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(68)]
		uint ObjectProgressTextClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(68)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(68)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(-513)]
		uint ObjectTextClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-513)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-513)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(69)]
		uint SelectedObjectTextClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(69)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(69)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(70)]
		uint ArrowClr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(70)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(70)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		/// <summary>
		/// These metrics declare only getters, but each getter still occupies its own vtable slot
		/// in declaration order.
		/// </summary>
		[DispId(80)]
		int StationWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(80)] get; }

		[DispId(81)]
		int StationHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(81)] get; }

		[DispId(82)]
		int WorkflowWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(82)] get; }

		[DispId(83)]
		int WorkflowHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(83)] get; }

		[DispId(84)]
		int StationCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(84)] get; }

		[DispId(85)]
		bool ElasticStations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(85)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(85)] [param: In] [param: MarshalAs(UnmanagedType.VariantBool)] set; }
	}

	/// <summary>
	/// TypeLibType 0 sets no type-library flags, so unlike the other IUnknown interfaces here it is
	/// not marked FOleAutomation. Calls still go by vtable order.
	/// </summary>
	[ComImport]
	[Guid("745C3D34-B8E9-4BD1-A38D-11E8A004030D")]
	[TypeLibType((short)0)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IWorkflowViewEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		void FireWorkflowChanged();

		/// <summary>
		/// Click kind and station id arrive as plain ints with no enum type.
		/// bEnableDefaultProcessing is an in/out VARIANT_BOOL that is copied back after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		void FireStationClicked([In] int lPosX, [In] int lPosY, [In] int lClickEvent, [In] int lStationID, [In][Out][MarshalAs(UnmanagedType.VariantBool)] ref bool bEnableDefaultProcessing);

		/// <summary>
		/// Same argument layout as FireStationClicked; only the meaning of the fourth int differs,
		/// as an object id instead of a station id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		void FireObjectClicked([In] int lPosX, [In] int lPosY, [In] int lClickEvent, [In] int lObjectID, [In][Out][MarshalAs(UnmanagedType.VariantBool)] ref bool bEnableDefaultProcessing);

		/// <summary>
		/// Unlike the click events, this one carries no coordinates: only the key code, the key
		/// event kind and an item id, all as raw ints.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		void FireKeyPressed([In] int lVKeyCode, [In] int lKeyEvent, [In] int lItemID, [In][Out][MarshalAs(UnmanagedType.VariantBool)] ref bool bEnableDefaultProcessing);

		/// <summary>
		/// Uses the same WFVVIEWERMODE type as IWorkflowView.ViewerMode and passes the new value by
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		void FireViewerModeChanged([In] WFVVIEWERMODE eNewViewerMode);
	}
}
