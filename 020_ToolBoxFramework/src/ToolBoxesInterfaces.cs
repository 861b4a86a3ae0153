/*
 * Declares the COM interop surface for the toolbox controls: enums for toolbar buttons,
 * zone-change flags and preset zoom modes, and two dual interfaces for a thumbnail view and a
 * setting view. The interfaces are ComImport declarations, so the runtime calls an existing COM
 * object through them rather than implementing them in managed code. A host attaches an object,
 * then queries or runs commands and sets properties. Every numeric value and member position here
 * has to match the native component exactly.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Galtarix.OmniPageCSDK.ToolBoxes;

/// <summary>
/// The explicit values have gaps (9, 10, 13 to 17 and others), so members must never be renumbered
/// or filled in. Each IVC_GRP_ entry sits just below the IVC_CMD_ values that follow it, for
/// example IVC_GRP_ZOOM = 1 followed by commands 2 to 8.
/// </summary>
[Guid("5B8A2D72-8CDC-45F6-9790-9583B1A1BFFF")]
public enum IVCTOOLBARBUTTON
{
    IVC_GRP_MAIN = 0,
    IVC_GRP_ZOOM = 1,
    IVC_CMD_FIT_HORZ = 2,
    IVC_CMD_FIT_VERT = 3,
    IVC_CMD_FIT_WINDOW = 4,
    IVC_CMD_ZOOM_25 = 5,
    IVC_CMD_ZOOM_50 = 6,
    IVC_CMD_ZOOM_75 = 7,
    IVC_CMD_ZOOM_100 = 8,
    IVC_CMD_SPB = 11,
    IVC_CMD_SIB = 12,
    IVC_GRP_DRW = 18,
    IVC_CMD_ZONE_DRW_TEXT = 19,
    IVC_CMD_ZONE_DRW_TABLE = 20,
    IVC_CMD_ZONE_DRW_GRAPHICS = 21,
    IVC_CMD_ZONE_DRW_FORM = 22,
    IVC_CMD_ZONE_DRW_PROCESS = 23,
    IVC_CMD_ZONE_DRW_IGNORE = 24,
    IVC_CMD_ZONE_DRW_HORIZONTALTEXT = 25,
    IVC_CMD_ZONE_DRW_VERTICALTEXT = 26,
    IVC_CMD_ZONE_DRW_LEFTVERTICALTEXT = 27,
    IVC_CMD_ZONE_DRW_RIGHTVERTICALTEXT = 28,
    IVC_GRP_FILLMETH = 31,
    IVC_CMD_ZONE_FILLMETH_DEFAULT = 32,
    IVC_CMD_ZONE_FILLMETH_OMNIFONT = 33,
    IVC_CMD_ZONE_FILLMETH_DRAFTDOT9 = 34,
    IVC_CMD_ZONE_FILLMETH_BARCODE = 35,
    IVC_CMD_ZONE_FILLMETH_OMR = 36,
    IVC_CMD_ZONE_FILLMETH_HANDPRINT = 37,
    IVC_CMD_ZONE_FILLMETH_DRAFTDOT24 = 39,
    IVC_CMD_ZONE_FILLMETH_OCRA = 40,
    IVC_CMD_ZONE_FILLMETH_OCRB = 41,
    IVC_CMD_ZONE_FILLMETH_MICR = 42,
    IVC_CMD_ZONE_FILLMETH_BARCODE2D = 43,
    IVC_CMD_ZONE_FILLMETH_DOTDIGIT = 44,
    IVC_CMD_ZONE_FILLMETH_DASHDIGIT = 45,
    IVC_CMD_ZONE_FILLMETH_NOOCR = 47,
    IVC_CMD_ZONE_FILLMETH_CMC7 = 48,
    IVC_CMD_ZONE_FILLMETH_AUTO_HAND = 49,
    IVC_GRP_CONTENT = 51,
    IVC_CMD_ZONE_FILTER_DEFAULT = 52,
    IVC_CMD_ZONE_FILTER_DIGIT = 53,
    IVC_CMD_ZONE_FILTER_UPPERCASE = 54,
    IVC_CMD_ZONE_FILTER_LOWERCASE = 55,
    IVC_CMD_ZONE_FILTER_PUNCTUATION = 56,
    IVC_CMD_ZONE_FILTER_MISCELLANEOUS = 57,
    IVC_CMD_ZONE_FILTER_PLUS = 58,
    IVC_CMD_ZONE_FILTER_ALL = 59,
    IVC_CMD_ZONE_FILTER_APHANUM = 60,
    IVC_CMD_ZONE_FILTER_NUM = 61,
    IVC_GRP_ROTATE = 71,
    IVC_CMD_ROTATE_LEFT = 72,
    IVC_CMD_ROTATE_RIGHT = 73,
    IVC_CMD_ROTATE_DOWN = 74,
    IVC_CMD_FLIP = 75,
    IVC_CMD_ROTATE_LEFT_FLIP = 76,
    IVC_CMD_ROTATE_RIGHT_FLIP = 77,
    IVC_CMD_ROTATE_DOWN_FLIP = 78,
    IVC_GRP_GOTO = 81,
    IVC_CMD_GOTO_FIRST_PAGE = 82,
    IVC_CMD_GOTO_PREV_PAGE = 83,
    IVC_CMD_GOTO_NEXT_PAGE = 84,
    IVC_CMD_GOTO_LAST_PAGE = 85,
    /// <summary>
    /// From this entry on, several commands stand alone with no IVC_GRP_ value directly before
    /// them.
    /// </summary>
    IVC_CMD_SELECT = 91,
    IVC_CMD_REORDER = 92,
    IVC_CMD_TOGGLE_OVERVIEW = 93,
    IVC_CMD_PRINT = 94,
    IVC_CMD_ZONE_REMOVE_ALL = 95,
    IVC_CMD_ZONE_REMOVE = 96,
    IVC_CMD_ZONE_SELECT_ALL = 97,
    IVC_CMD_PREPROCESS = 98,
    IVC_CMD_ZOOMIN = 99,
    IVC_CMD_ZOOMOUT = 100,
    IVC_GRP_CHG = 108,
    IVC_CMD_ZONE_CHG_TEXT = 109,
    IVC_CMD_ZONE_CHG_TABLE = 110,
    IVC_CMD_ZONE_CHG_GRAPHICS = 111,
    IVC_CMD_ZONE_CHG_FORM = 112,
    IVC_CMD_ZONE_CHG_PROCESS = 113,
    IVC_CMD_ZONE_CHG_IGNORE = 114,
    IVC_CMD_ZONE_CHG_HORIZONTALTEXT = 115,
    IVC_CMD_ZONE_CHG_VERTICALTEXT = 116,
    IVC_CMD_ZONE_CHG_LEFTVERTICALTEXT = 117,
    IVC_CMD_ZONE_CHG_RIGHTVERTICALTEXT = 118,
    IVC_GRP_TABLE = 121,
    IVC_CMD_TABLE_SET = 122,
    IVC_CMD_TABLE_DEL = 123,
    IVC_CMD_TABLE_INS_ROW = 124,
    IVC_CMD_TABLE_INS_COL = 125,
    IVC_CMD_TABLE_MOVELINE = 126,
    IVC_GRP_TABLE_GRID = 131,
    IVC_CMD_TABLE_GRID_NONE = 132,
    IVC_CMD_TABLE_GRID_SINGLE = 133,
    IVC_CMD_TABLE_GRID_DOUBLE = 134,
    IVC_GRP_TABLE_BORDER = 141,
    IVC_CMD_TABLE_BORDER_NONE = 142,
    IVC_CMD_TABLE_BORDER_SINGLE = 143,
    IVC_CMD_TABLE_BORDER_DOUBLE = 144,
    IVC_CMD_PROCESS_CMDS = 151,
    IVC_CMD_COLLECT_CMDS = 152,
    IVC_GRP_UNDOREDO = 161,
    IVC_CMD_UNDO = 162,
    IVC_CMD_REDO = 163,
    IVC_GRP_RECMODULE = 171,
    IVC_CMD_RECMODULE_AUTO = 172,
    IVC_CMD_RECMODULE_ASIAN = 174,
    IVC_CMD_RECMODULE_BAR = 175,
    IVC_CMD_RECMODULE_DOT = 176,
    IVC_CMD_RECMODULE_HNR = 177,
    IVC_CMD_RECMODULE_MAT = 178,
    IVC_CMD_RECMODULE_OMNIFONT_FRX = 179,
    IVC_CMD_RECMODULE_OMNIFONT_MOR = 181,
    IVC_CMD_RECMODULE_OMNIFONT_MTX = 182,
    IVC_CMD_RECMODULE_OMNIFONT_PLUS2W = 183,
    IVC_CMD_RECMODULE_OMNIFONT_PLUS3W = 184,
    IVC_CMD_RECMODULE_OMR = 185,
    IVC_CMD_RECMODULE_RER = 186,
    IVC_CMD_RECMODULE_ARABIC = 188,
    IVC_CMD_COLORS = 190,
    /// <summary>
    /// This is the only negative member, so it cannot collide with any button or group ID.
    /// </summary>
    IVC_SEPARATOR = -1
}

/// <summary>
/// Each non-zero member is a distinct power of two, so several changes can be OR-ed into one value
/// and tested with a bitwise AND. For example, a type change plus a shape change is 0x4 | 0x10 =
/// 0x14. The enum has no Flags attribute, so such a combination prints as its number rather than as
/// member names.
/// </summary>
[Guid("A881795D-9276-44AA-9FD9-B8F1D0CD1F28")]
public enum IVCZONECHANGE
{
    /// <summary>
    /// Zero sets no bits, so a mask equal to IVC_ZC_UNKNOWN reports no specific change.
    /// </summary>
    IVC_ZC_UNKNOWN = 0,
    IVC_ZC_NEW = 0x1,
    IVC_ZC_DELETE = 0x2,
    IVC_ZC_TYPE = 0x4,
    IVC_ZC_CONTENT_TYPE = 0x8,
    IVC_ZC_SHAPE = 0x10,
    IVC_ZC_FILLING_METHOD = 0x20,
    IVC_ZC_RECOGNITION_MODULE = 0x40,
    IVC_ZC_GRID = 0x80
}

/// <summary>
/// In a dual interface, methods and property accessors take vtable slots in declaration order.
/// Adding, removing or reordering members shifts every later slot and breaks early-bound calls.
/// Late-bound callers go through the DispId values instead.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
[Guid("80B4170D-1280-48E4-AE13-B36498C45737")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IThumbnailView
{
    // Methods:
    [DispId(100)]
    void Attach([In][MarshalAs(UnmanagedType.IUnknown)] object IproObject);

    [DispId(101)]
    void Detach();

    [DispId(102)]
    void UpdateCtrl();

    /// <summary>
    /// There is no PreserveSig, so a failing HRESULT is thrown as a managed exception. The two
    /// VARIANT_BOOL results arrive through the out parameters.
    /// </summary>
    [DispId(103)]
    void GetCommandState([In] THUMBNAILVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);

    [DispId(104)]
    void ExecuteCommand([In] THUMBNAILVIEWCOMMAND Command);

    // Properties:
    [DispId(105)]
    UNITTYPE MeasurementUnits { get; [param: In] set; }

    /// <summary>
    /// VariantBool marshals the 16-bit VARIANT_BOOL, where true is -1 and false is 0, to and from a
    /// managed bool.
    /// </summary>
    [DispId(106)]
    bool EnableAlphaBlend { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }

    [DispId(107)]
    bool EnableTooltips { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }

    /// <summary>
    /// The negative DispIds here and on BackgroundColor are standard OLE stock property IDs, -519
    /// for border visibility and -501 for back colour, rather than IDs private to this control.
    /// </summary>
    [DispId(-519)]
    bool BorderVisible { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }

    /// <summary>
    /// The value is kept as a raw uint OLE_COLOR and passed through without conversion to a managed
    /// colour type.
    /// </summary>
    [DispId(-501)]
    uint BackgroundColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: In][param: ComAliasName("stdole.OLE_COLOR")] set; }

    [DispId(108)]
    bool EnableMulticolumn { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }

    [DispId(109)]
    bool EnablePageDrag { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }

    [DispId(110)]
    bool EnablePageDropFromSameDocument { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }

    [DispId(111)]
    bool EnablePageDropFromOtherDocument { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }

    [DispId(112)]
    uint IconBackgroundColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: In][param: ComAliasName("stdole.OLE_COLOR")] set; }

    [DispId(113)]
    bool OneClickActivate { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }
}

/// <summary>
/// This interface follows the same pattern as IThumbnailView, with its own DispIds starting at 20.
/// It is internal, so only this assembly can cast COM objects to it.
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("20637BA0-23F1-49E7-93A8-D11C44E95A5C")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
internal interface ISettingView
{
    // Methods:
    [DispId(20)]
    void Attach([In][MarshalAs(UnmanagedType.IUnknown)] object SettingManager);

    [DispId(21)]
    void Detach();

    /// <summary>
    /// A failing HRESULT surfaces as an exception, as in IThumbnailView.
    /// </summary>
    [DispId(22)]
    void GetCommandState([In] SETTINGVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);

    [DispId(23)]
    void ExecuteCommand([In] SETTINGVIEWCOMMAND Command);
    
    // Properties:
    [DispId(-519)]
    bool BorderVisible { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }
    
    [DispId(24)]
    bool Hexadecimal { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }
    
    [DispId(25)]
    bool ShowHiddens { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }
    
    [DispId(26)]
    bool UserShowHiddens { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }
    
    /// <summary>
    /// The string is marshalled as a BSTR in both directions.
    /// </summary>
    [DispId(27)]
    string Root { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(28)]
    bool ShowNumericEnums { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }
}

/// <summary>
/// Member values start at 1, so default(IVCSPECZOOMFACTORS), which is 0, matches no named member.
/// </summary>
[Guid("37E36D94-48FB-4C7E-9324-0DDA847660EC")]
public enum IVCSPECZOOMFACTORS
{
    IVC_FIT_HORZ = 1,
    IVC_FIT_VERT = 2,
    IVC_FIT_IN_WINDOW = 3,
    IVC_FIT_100 = 4,
    IVC_FIT_75 = 5,
    IVC_FIT_50 = 6,
    IVC_FIT_25 = 7
}
