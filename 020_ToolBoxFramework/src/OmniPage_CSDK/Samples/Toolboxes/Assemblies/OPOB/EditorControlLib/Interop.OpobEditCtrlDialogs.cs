/*
 * Declares the managed side of a COM boundary to a native editor view: plain-data records, small
 * integer enums and a dual interface whose calls the runtime forwards to the native object.
 * Managed code holding an IEditorView wrapper passes a document to Attach and reads and writes
 * view settings, selection formatting, search, proofing, training, custom toolbar and menu, speech
 * and scrolling members; each call goes out through the interface's vtable slot or, for late
 * binding, its DispId. VISBUTTON and VISTOOLTIP carry Guids so arrays of them can cross as
 * VT_RECORD safe arrays. With Pack = 4 and pointer-sized BSTR fields, VISBUTTON is 24 bytes in a
 * 32-bit process and 32 in a 64-bit one, and VISTOOLTIP's first BSTR sits at offset 4 even in
 * 64-bit, giving 20 bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    #region Variant Record Wrappers
    /// <summary>
    /// Seven 4-byte ints in declaration order give a 28-byte record with no padding, so Pack = 4
    /// and the Unicode char set change nothing here; reordering or retyping a field moves the
    /// offsets the native side reads, for example Rotation sits at byte 24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
    public struct __OCX_ZONERECORD
    {
        public int ID;
        /// <summary>
        /// left, top, right and bottom lie at offsets 4, 8, 12 and 16; the struct does not check
        /// that right is at least left or bottom at least top, so an inverted rectangle is copied
        /// across unchanged.
        /// </summary>
        public int left;
        public int top;
        public int right;
        public int bottom;
        /// <summary>
        /// Type and Rotation are raw ints rather than enums, so any value, negative ones included,
        /// is stored and passed to native memory as is.
        /// </summary>
        public int Type;
        public int Rotation;
    }

    /// <summary>
    /// Each member is one more than the one before it, so values run from TECT_PUSH = 0 to
    /// TECT_SEPARATOR = 6; inserting a member in the middle renumbers everything after it and
    /// changes what the native side receives for an unchanged name.
    /// </summary>
    public enum TECVISTOOLTYPE
    {
        TECT_PUSH = 0,
        TECT_FLAT = TECT_PUSH + 1,
        TECT_CHECKED = TECT_FLAT + 1,
        /// <summary>
        /// TECT_GROUPPUSH, TECT_GROUPFLAT and TECT_GROUPCHECKED are 3, 4 and 5, each exactly 3
        /// above TECT_PUSH, TECT_FLAT and TECT_CHECKED; that offset of 3 holds only while the
        /// member order stays as written.
        /// </summary>
        TECT_GROUPPUSH = TECT_CHECKED + 1,
        TECT_GROUPFLAT = TECT_GROUPPUSH + 1,
        TECT_GROUPCHECKED = TECT_GROUPFLAT + 1,
        /// <summary>
        /// The enum has no Flags attribute, so combining members with | gives numbers that name no
        /// member, for example TECT_GROUPPUSH | TECT_GROUPFLAT is 3 | 4 = 7.
        /// </summary>
        TECT_SEPARATOR = TECT_GROUPCHECKED + 1,
    }

    /// <summary>
    /// TEC_TEXTIMAGE is 2, not the bitwise OR of TEC_TEXT (0) and TEC_IMAGE (1), which would be 1
    /// and equal TEC_IMAGE; text plus image has to be chosen as its own value.
    /// </summary>
    public enum TECVISTYLE
    {
        TEC_TEXT = 0,
        TEC_IMAGE = TEC_TEXT + 1,
        TEC_TEXTIMAGE = TEC_IMAGE + 1,
    }

    /// <summary>
    /// The numbers are indices, not pixel counts: TEC_16x16 is 0, TEC_24x24 is 1 and TEC_32x32 is
    /// 2, so a size must be picked by member name, and a cast literal such as (TECVISIMGSIZE)24
    /// matches no member.
    /// </summary>
    public enum TECVISIMGSIZE
    {
        TEC_16x16 = 0,
        TEC_24x24 = TEC_16x16 + 1,
        TEC_32x32 = TEC_24x24 + 1,
    }


    /// <summary>
    /// Custom toolbar structure that describes a toolbar shared button.
    /// </summary>
    [Guid("7fb0749d-9af2-41b5-8cfe-ef1a14ac95a8"), ComVisible(true), StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
    public struct VISBUTTON
    {
        /// <summary>
        /// Type of button.
        /// </summary>
        public TECVISTOOLTYPE ButtonType;
        /// <summary>
        /// Command identifier.
        /// </summary>
        public int CommandID;
        /// <summary>
        /// The text of the comand.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string Text;
        /// <summary>
        /// Command tool tip.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string Tooltip;
        /// <summary>
        /// The display style of the command.
        /// </summary>
        public TECVISTYLE Style;
        /// <summary>
        /// Size of the command's icon (in pixels).
        /// </summary>
        public TECVISIMGSIZE ImageSize;
    }

    /// <summary>
    /// Custom toolbar structure that describes a toolbar shared button tool tip.
    /// </summary>

    [Guid("7fb0749e-9af2-41b5-8cfe-ef1a14ac95a8"), ComVisible(true), StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
    public struct VISTOOLTIP
    {
        /// <summary>
        /// Tooltip property
        /// </summary>
        public TECVISTOOLTYPE ButtonType;
        /// <summary>
        /// Tool tip text.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string Tooltip;
        /// <summary>
        /// Status bar text displayed.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string StatusText;
    }
    #endregion

    #region Interfaces
    /// <summary>
    /// ComImport with InterfaceIsDual makes the runtime call members through native vtable slots in
    /// declaration order while also reaching them by DispId through IDispatch; moving a member
    /// shifts every later slot, so the order here has to follow the native interface even where
    /// DispIds, such as 206 before 205, are not ascending. The Guid is the IID that a cast from a
    /// COM wrapper to IEditorView queries for, and the cast throws InvalidCastException when the
    /// object does not support it. Being internal, only this assembly can call it.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("7FB0749B-9AF2-41B5-8CFE-EF1A14AC95A8")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    internal interface IEditorView
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime on every member means there is no managed body;
        /// the runtime's COM stub makes the call. The document travels as a raw IUnknown, so the
        /// compiler accepts any object and the managed side does no type check before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(100)]
        void Attach([In, MarshalAs(UnmanagedType.IUnknown)] object Document);
        /// <summary>
        /// No member of this interface reports whether a document is attached, so a caller pairing
        /// Attach and Detach has to keep that state itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(101)]
        void Detach();
        /// <summary>
        /// Like every member here without PreserveSig, a failing HRESULT from the native call is
        /// turned into a thrown exception, typically COMException or a mapped exception type,
        /// instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(102)]
        void UpdateCtrl();
        /// <summary>
        /// -519 is the stock DISPID_BORDERVISIBLE id, so a container setting the standard border
        /// property by DispId reaches this property. VariantBool marshals through a 2-byte
        /// VARIANT_BOOL, where true is -1 and false is 0, so the native side receives -1, not 1,
        /// for true.
        /// </summary>
        [DispId(-519)]
        bool BorderVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(-519)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(-519)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// TECFORMATS crosses as its underlying integer, so a cast value outside its members is
        /// passed through with no managed check.
        /// </summary>
        [DispId(103)]
        TECFORMATS Format { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(103)] [param: In] set; }
        /// <summary>
        /// A plain 4-byte int in both directions; the wrapper adds no range check, so any limit on
        /// Zoom is applied only by the native control.
        /// </summary>
        [DispId(104)]
        int Zoom { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(104)] [param: In] set; }
        [DispId(105)]
        bool NonPrintingCharsVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(105)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(105)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// Getting and setting are separate COM calls, so reading right after writing goes back to
        /// the control and returns the value it actually holds, not a managed cache.
        /// </summary>
        [DispId(106)]
        bool MarkersVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(106)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(106)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(107)]
        bool HeaderFooterVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(107)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(107)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(108)]
        bool ReadingOrderVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(108)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(108)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(109)]
        TECMEASUREMENTS Measurement { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(109)] [param: In] set; }
        [DispId(110)]
        bool EnableWordWrap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(110)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(110)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(111)]
        bool HighlightFillableFields { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(111)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(111)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(112)]
        bool RulerVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(112)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(112)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(113)]
        bool FormattingToolbarVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(113)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(113)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(114)]
        bool FormDrawingToolbarVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(114)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(114)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(115)]
        bool FormArrangementToolbarVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(115)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(115)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(116)]
        bool MarkTextToolbarVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(116)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(116)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(117)]
        bool CharacterMapVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(117)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(117)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(118)]
        bool ProofingBarVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(118)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(118)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(119)]
        bool VerifierVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(119)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(119)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(120)]
        bool VerifierDynamic { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(120)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(120)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(121)]
        bool EnableVerifier { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(121)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(121)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(122)]
        bool EnableNondictWordMarking { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(122)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(122)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(123)]
        bool EnableIntelliTrain { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(123)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(123)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// The threshold is a bare int with no managed bounds, so a negative or very large value
        /// reaches the native side unchanged.
        /// </summary>
        [DispId(124)]
        int SuspectCharConfidenceThreshold { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(124)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(124)] [param: In] set; }
        /// <summary>
        /// ComAliasName only labels the type as stdole.OLE_COLOR; the value is a 32-bit 0x00BBGGRR
        /// number, so pure red is 0x000000FF and pure blue 0x00FF0000, the reverse byte order of
        /// Color.ToArgb. A high byte of 0x80 marks a system colour index instead of RGB;
        /// ColorTranslator.ToOle produces this encoding from a Color.
        /// </summary>
        [DispId(125)]
        uint SuspectCharColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(125)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(125)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        /// <summary>
        /// Same OLE_COLOR encoding as SuspectCharColor; the uint type keeps system-colour values
        /// such as 0x80000005 positive, where an int would show them as negative.
        /// </summary>
        [DispId(126)]
        uint RejectCharColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(126)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(126)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(127)]
        uint LearntCharColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(127)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(127)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(128)]
        uint MissingCharColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(128)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(128)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(129)]
        uint SuspectWordColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(129)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(129)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(130)]
        uint NondictWordColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(130)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(130)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(131)]
        bool EnablePrintDialog { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(131)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(131)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(132)]
        void PrintText();
        /// <summary>
        /// FromPage and ToPage go across as plain ints with no managed check that FromPage is at
        /// most ToPage or that either is positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(133)]
        void PrintTextEx([In] int FromPage, [In] int ToPage);
        /// <summary>
        /// Both results come back through out parameters, so the marshaler copies only from native
        /// to managed and whatever the variables held before the call is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(134)]
        void GetTextExtent(out int Width, out int Height);
        /// <summary>
        /// Each read builds a new managed string from the returned BSTR and frees the BSTR, so
        /// reading Text in a loop copies the whole text every time; TextLength is a separate call
        /// that returns only the int.
        /// </summary>
        [DispId(135)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(135)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(136)]
        int TextLength { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(136)] get; }
        /// <summary>
        /// SelStart and SelLength are set by separate calls; no member here sets both together, so
        /// a caller that needs a new selection issues the two sets one after the other.
        /// </summary>
        [DispId(137)]
        int SelStart { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(137)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(137)] [param: In] set; }
        [DispId(138)]
        int SelLength { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(138)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(138)] [param: In] set; }
        /// <summary>
        /// On set, the managed string is copied into a new BSTR for the call, and a null string
        /// goes across as a null BSTR rather than an empty one.
        /// </summary>
        [DispId(139)]
        string SelText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(139)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(139)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Each character attribute is its own VARIANT_BOOL property, so applying bold and italic
        /// to one selection takes two separate calls.
        /// </summary>
        [DispId(140)]
        bool SelBold { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(140)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(140)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(141)]
        bool SelItalic { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(141)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(141)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(142)]
        bool SelUnderline { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(142)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(142)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(143)]
        bool SelStrikeThru { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(143)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(143)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(144)]
        bool SelSuperscript { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(144)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(144)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(145)]
        bool SelSubscript { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(145)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(145)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT, so the getter returns a boxed value
        /// whose .NET type follows the VARIANT's tag, for example a string from VT_BSTR or an int
        /// from VT_I4; check the type before casting. On set, a boxed value is turned into a
        /// VARIANT the same way and null becomes VT_EMPTY.
        /// </summary>
        [DispId(146)]
        object SelFontName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(146)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(146)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(147)]
        object SelFontSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(147)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(147)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Unlike the OLE_COLOR properties, colour here travels as a VARIANT, so the boxed type the
        /// caller chooses sets the tag: a boxed uint goes as VT_UI4 and a boxed int as VT_I4.
        /// </summary>
        [DispId(148)]
        object SelColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(148)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(148)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(149)]
        object SelBkColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(149)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(149)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(150)]
        object SelAlignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(150)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(150)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(151)]
        bool SelBullet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(151)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(151)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(152)]
        bool SelNumbering { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(152)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(152)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// The indents use the same VARIANT marshaling as the font properties, so the number's unit
        /// and type depend on what the caller boxes and what the control returns, not on this
        /// declaration.
        /// </summary>
        [DispId(153)]
        object SelLeftIndent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(153)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(153)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(154)]
        object SelRightIndent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(154)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(154)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(155)]
        object SelHangingIndent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(155)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(155)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(156)]
        bool ReadOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(156)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(156)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// Cut, Copy, Paste, Undo and Redo take and return nothing, so their effect can only be
        /// seen through other members such as Text or SelText.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(157)]
        void Cut();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(158)]
        void Copy();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(159)]
        void Paste();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(160)]
        void Undo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(161)]
        void Redo();
        /// <summary>
        /// The found flag crosses as VARIANT_BOOL; a native call that succeeds with no match
        /// returns false rather than throwing, so the result has to be checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(162)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool FindText([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In] TECFINDOPTIONS Options);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(163)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ReplaceText([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In, MarshalAs(UnmanagedType.BStr)] string ReplaceWith, [In] TECFINDOPTIONS Options);
        /// <summary>
        /// Besides the VARIANT_BOOL result, the count comes back through Replaced, so for three
        /// matches replaced the caller reads 3 there while the return value only says whether the
        /// call succeeded in its own terms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(164)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ReplaceAllText([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In, MarshalAs(UnmanagedType.BStr)] string ReplaceWith, [In] TECFINDOPTIONS Options, out int Replaced);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(165)]
        void ShowFindDialog();
        /// <summary>
        /// FindWhat and Options are in/out: the caller's current values go to the native dialog and
        /// the returned values overwrite the caller's variables, so pass copies when the originals
        /// must be kept. The TECFINDREPLACEBUTTONS result crosses as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(166)]
        TECFINDREPLACEBUTTONS ShowFindDialogEx([In, Out, MarshalAs(UnmanagedType.BStr)] ref string FindWhat, [In, Out] ref TECFINDOPTIONS Options);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(167)]
        void ShowReplaceDialog();
        /// <summary>
        /// Same in/out behaviour as ShowFindDialogEx, with ReplaceWith as a third value that the
        /// call may overwrite.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(168)]
        TECFINDREPLACEBUTTONS ShowReplaceDialogEx([In, Out, MarshalAs(UnmanagedType.BStr)] ref string FindWhat, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ReplaceWith, [In, Out] ref TECFINDOPTIONS Options);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(169)]
        void StartTraining();
        /// <summary>
        /// The parent window handle crosses as a pointer-sized value, 4 bytes in a 32-bit process
        /// and 8 in a 64-bit one, so a Control.Handle can be passed directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(170)]
        void ShowTrainEditDialog([In] IntPtr HwndParent);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(171)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsTrainingDataModified();
        /// <summary>
        /// Two outputs come back at once: FileName as a freshly allocated managed string and
        /// Embedded as a VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(172)]
        void GetTrainingData([MarshalAs(UnmanagedType.BStr)] out string FileName, [MarshalAs(UnmanagedType.VariantBool)] out bool Embedded);
        /// <summary>
        /// Takes the same pair that GetTrainingData returns, so the values read there can be passed
        /// back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(173)]
        void SaveTrainingData([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.VariantBool)] bool Embedded);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(174)]
        void ClearTrainingData();
        /// <summary>
        /// TECPROOFRESULTS crosses as its underlying integer in both directions, with no managed
        /// validation of the value set.
        /// </summary>
        [DispId(175)]
        TECPROOFRESULTS ProofStopOn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(175)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(175)] [param: In] set; }
        /// <summary>
        /// The int result is marshalled explicitly as a 4-byte I4, and CharIndices arrives as a
        /// VARIANT the caller must unbox; a SAFEARRAY of VT_I4 inside it would arrive as an int[].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(176)]
        [return: MarshalAs(UnmanagedType.I4)]
        int ProofFindNext([MarshalAs(UnmanagedType.BStr)] out string Word, [MarshalAs(UnmanagedType.Struct)] out object CharIndices);
        /// <summary>
        /// Returns the same two outputs as ProofFindNext, without the int result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(177)]
        void ProofGetFoundWord([MarshalAs(UnmanagedType.BStr)] out string Word, [MarshalAs(UnmanagedType.Struct)] out object CharIndices);
        /// <summary>
        /// The suggestions come back as one VARIANT, so the caller inspects the boxed value's type,
        /// for example an array, before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(178)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ProofGetSuggestions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(179)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ProofGetChangeTo();
        /// <summary>
        /// ProofGetChangeTo and ProofSetChangeTo form a get and set pair declared as methods, so
        /// they are reached by DispIds 179 and 180 rather than through a shared property DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(180)]
        void ProofSetChangeTo([In, MarshalAs(UnmanagedType.BStr)] string Word);
        /// <summary>
        /// ChangeAll crosses as VARIANT_BOOL (-1 for true), and the bool result uses the same
        /// encoding on the way back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(181)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ProofChange([In, MarshalAs(UnmanagedType.BStr)] string ChangeTo, [In, MarshalAs(UnmanagedType.VariantBool)] bool ChangeAll);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(182)]
        void StartProofing([In, MarshalAs(UnmanagedType.VariantBool)] bool UseProofingDlg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(183)]
        void MergeCells();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(184)]
        void SplitCells();
        [DispId(185)]
        bool ZoneValidationMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(185)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(185)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// ActiveZone is a bare int; the managed side does not check that it refers to an existing
        /// zone before the set call.
        /// </summary>
        [DispId(186)]
        int ActiveZone { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(186)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(186)] [param: In] set; }
        [DispId(187)]
        string ZoneText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(187)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(187)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The VT_RECORD safe array comes back as a new managed VISBUTTON[], each element's Text
        /// and Tooltip BSTRs copied into managed strings. DispId 206 is declared before 205 because
        /// the vtable slot follows declaration order; swapping these two declarations would make
        /// early-bound calls land on the wrong native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(206)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        VISBUTTON[] GetCustomToolbarButtons([In] TECCOMMAND Group);
        /// <summary>
        /// The managed array is copied into a new SAFEARRAY of records for the call, so editing it
        /// afterwards does not reach the control until SetCustomToolbarButtons is called again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(205)]
        void SetCustomToolbarButtons([In] TECCOMMAND Group, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] VISBUTTON[] Button);
        [DispId(189)]
        bool CustomToolbarVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(189)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(189)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }

        /// <summary>
        /// Same marshaling and the same out-of-order DispId pair, 208 then 207, as the toolbar
        /// methods; the declaration order again fixes the vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(208)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        VISBUTTON[] GetCustomMenuItems([In] TECCOMMAND Group);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(207)]
        void SetCustomMenuItems([In] TECCOMMAND Group, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] VISBUTTON[] Item);
        [DispId(191)]
        bool CustomMenuVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(191)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(191)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(192)]
        bool DefaultMenuVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(192)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(192)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// Each read returns a fresh managed VISTOOLTIP[], so changing an element of it does
        /// nothing until the whole array is assigned back to the property.
        /// </summary>
        [DispId(193)]
        VISTOOLTIP[] CustomTooltips { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(193)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(193)] [param: In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] set; }
        [DispId(194)]
        bool LargeToolbarButtons { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(194)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(194)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(195)]
        bool ToolTipsVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(195)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(195)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(196)]
        bool ShortcutKeysInToolTipsVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(196)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(196)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// Checked and Enabled come back together from one call, both as VARIANT_BOOL converted to
        /// bool, so one round trip gives the whole state of a command.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(197)]
        void GetCommandState([In] TECCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);
        /// <summary>
        /// The command crosses as TECCOMMAND's underlying integer with no managed check that it
        /// names a defined member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(198)]
        void ExecuteCommand([In] TECCOMMAND Command);
        /// <summary>
        /// Read-only, so the wrapper offers no way to change it; it is read by a fresh COM call on
        /// each access.
        /// </summary>
        [DispId(199)]
        bool SpeechAvailable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(199)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        /// <summary>
        /// PageIndex is a bare int with no managed range check before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(200)]
        void SpeakText([In] int PageIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(201)]
        void StopSpeaking();
        [DispId(202)]
        bool EnableRedactDocumentDialog { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(202)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(202)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(203)]
        bool EnableProofReadDoneDialog { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(203)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(203)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// Returned as a bare IUnknown, so the caller gets a plain COM wrapper object and must cast
        /// it to a ComImport interface; that cast runs QueryInterface and throws
        /// InvalidCastException if the object lacks the interface.
        /// </summary>
        [DispId(204)]
        object CharacterMap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(204)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        /// <summary>
        /// ScrollX and ScrollY are settable ints with no managed clamping, so any limit on them is
        /// applied only on the native side.
        /// </summary>
        [DispId(209)]
        int ScrollX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(209)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(209)] [param: In] set; }
        [DispId(210)]
        int ScrollY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(210)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(210)] [param: In] set; }
        /// <summary>
        /// MaxScrollX and MaxScrollY are get-only, so each read asks the control again and the
        /// value can differ between reads.
        /// </summary>
        [DispId(211)]
        int MaxScrollX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(211)] get; }
        [DispId(212)]
        int MaxScrollY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(212)] get; }
    }
    #endregion
}
