/*
 * Declares the managed binding of a dual COM interface for a document view control. Through it,
 * managed code can attach an object, query and run thumbnail-view commands, set display options
 * and manage a list of documents. COM interop routes each call to the native object, and each
 * member's DispId fixes its identity for late-bound callers.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Because the interface is dual, early-bound calls use vtable slots in declaration order, and
  /// property accessors count as separate slots. Members and accessors must therefore stay in this
  /// order, or calls would reach the wrong native method.
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("265D1DAC-19BD-459F-ABA7-7353612815D9")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
  internal interface IDocumentView
  {
    [DispId(100)]
    void Attach([MarshalAs(UnmanagedType.IUnknown), In] object IproObject);

    [DispId(101)]
    void Detach();

    [DispId(102)]
    void UpdateCtrl();

    /// <summary>
    /// Both flags come back as VARIANT_BOOL values and are marshaled to bool, so one call reports
    /// whether the command is checked and whether it is enabled.
    /// </summary>
    [DispId(103)]
    void GetCommandState([In] THUMBNAILVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);

    [DispId(104)]
    void ExecuteCommand([In] THUMBNAILVIEWCOMMAND Command);

    [DispId(105)]
    UNITTYPE MeasurementUnits { [DispId(105)] [param: In] set; [DispId(105)] get; }

    [DispId(106)]
    bool EnableAlphaBlend { [DispId(106)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; [DispId(106)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }

    [DispId(107)]
    bool EnableTooltips { [DispId(107)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; [DispId(107)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }

    /// <summary>
    /// DispIds -519 here and -501 below are the standard OLE stock property IDs for border
    /// visibility and back color, so containers that use those IDs can reach these properties.
    /// </summary>
    [DispId(-519)]
    bool BorderVisible { [DispId(-519)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; [DispId(-519)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }

    /// <summary>
    /// OLE_COLOR travels as a plain unsigned 32-bit value, not as a System.Drawing.Color.
    /// </summary>
    [DispId(-501)]
    [ComAliasName("stdole.OLE_COLOR")]
    uint BackgroundColor { [DispId(-501)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; [DispId(-501)] [return: ComAliasName("stdole.OLE_COLOR")] get; }

    [DispId(108)]
    bool EnableMulticolumn { [DispId(108)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; [DispId(108)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }

    [DispId(109)]
    bool EnablePageDrag { [DispId(109)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; [DispId(109)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }

    [DispId(110)]
    bool EnablePageDropFromSameDocument { [DispId(110)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; [DispId(110)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }

    [DispId(111)]
    bool EnablePageDropFromOtherDocument { [DispId(111)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; [DispId(111)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }

    [DispId(112)]
    [ComAliasName("stdole.OLE_COLOR")]
    uint IconBackgroundColor { [DispId(112)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; [DispId(112)] [return: ComAliasName("stdole.OLE_COLOR")] get; }

    [DispId(113)]
    bool OneClickActivate { [DispId(113)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; [DispId(113)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }

    [DispId(222)]
    void DetachAll([MarshalAs(UnmanagedType.VariantBool), In] bool CloseAll);

    [DispId(223)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object Add([MarshalAs(UnmanagedType.BStr), In] string Name);

    /// <summary>
    /// Document is marshaled as a VARIANT rather than as an interface pointer, so the caller passes
    /// it boxed in an object.
    /// </summary>
    [DispId(224)]
    void Remove([MarshalAs(UnmanagedType.Struct), In] object Document, [MarshalAs(UnmanagedType.VariantBool), In] bool Close);

    [DispId(227)]
    void Select([MarshalAs(UnmanagedType.Struct), In] object Document);

    /// <summary>
    /// GetTitle (231) is declared before SetTitle (230); vtable slots follow declaration order
    /// rather than DispId order, so this order must match the native interface.
    /// </summary>
    [DispId(231)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTitle([MarshalAs(UnmanagedType.Struct), In] object Document);

    [DispId(230)]
    void SetTitle([MarshalAs(UnmanagedType.Struct), In] object Document, [MarshalAs(UnmanagedType.BStr), In] string Title);

    [DispId(229)]
    IThumbnailView ThumbnailView { [DispId(229)] get; }

    [DispId(232)]
    int Count { [DispId(232)] get; }

    [DispId(233)]
    int Current { [DispId(233)] get; }
  }
}
