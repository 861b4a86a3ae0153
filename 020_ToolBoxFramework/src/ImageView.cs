/*
 * Declares the managed binding of a dual COM interface for an image-viewing OLE control, which the
 * runtime finds by the GUID above and calls through its vtable. A caller passes an object to
 * Attach and later calls Detach. In between, it reads and sets display options and colors, fills
 * toolbars and menus, runs commands and converts coordinates between image, view, device and
 * window space. Marshalling attributes on each member turn .NET bools, arrays and rectangles into
 * VARIANT_BOOL, SAFEARRAY and pointer forms, so every declared shape must match the control's type
 * library.
 */
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    /// <summary>
    /// The OLE control's methods and properties.
    /// </summary>
    [
    ComImport,
    Guid("3E583DBD-3BAD-4447-838B-12EB7A1EE41D"),
    InterfaceType( ComInterfaceType.InterfaceIsDual ),
    TypeLibType( TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable )
    ]
    internal interface IImageView
    {
        /// <summary>
        /// The runtime calls a ComImport interface member by its vtable slot in declaration order,
        /// not by DispId. Inserting, removing or reordering any member here sends every later call
        /// to the wrong native method, which is why the DispIds are not sorted (154 and 155 sit
        /// between 111 and 113). The document parameter is marshalled as a raw IUnknown pointer
        /// rather than IDispatch.
        /// </summary>
        [DispId(20)]
        void Attach(
            [In, MarshalAs(UnmanagedType.IUnknown)]
            object Document);

        [
        DispId(21)
        ]
        void Detach();

        /// <summary>
        /// -519 and -501 (below) are the standard OLE stock DISPIDs for BorderVisible and
        /// BackColor, so containers that handle stock properties can drive them.
        /// </summary>
        [
        DispId(-519)
        ]
        bool BorderVisible
        {
            // VariantBool marshals a 16-bit VARIANT_BOOL, where true is -1 and false is 0. Without
            // it the default 4-byte Win32 BOOL would be used and the value misread.
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [DispId(-501)]
        uint BackColor
        {
            // ComAliasName only records the OLE_COLOR alias in metadata and does not change
            // marshalling. The uint is laid out as 0x00BBGGRR, so pure red is 0x000000FF, and a
            // set high bit means a system color index instead.
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }

        /// <summary>
        /// Each zone kind has its own color property with the same OLE_COLOR encoding as BackColor,
        /// so setting one leaves the others unchanged.
        /// </summary>
        [DispId(100)]
        uint TextZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
        [DispId(101)]
        uint ImageZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
        [DispId(102)]
        uint TableZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
        [DispId(103)]
        uint FormZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
        [DispId(104)]
        uint AutoZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
        [DispId(105)]
        uint IgnoreZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }

        /// <summary>
        /// Zoom is exchanged as the IVCSPECZOOMFACTORS type from the IproPlus namespace, with no
        /// extra marshalling attribute.
        /// </summary>
        [
        DispId(106)
        ]
        IVCSPECZOOMFACTORS Zoom
        {
            get;
            [param: In] set;
        }

        [
        DispId(107)
        ]
        bool ZonesVisible
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [
        DispId(108)
        ]
        bool RecommendedZoneVisible
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [
        DispId(109)
        ]
        bool EnableZoneCreating
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [
        DispId(110)
        ]
        bool EnableZoneChange
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [
        DispId(111)
        ]
        bool ArrowsVisible
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        /// <summary>
        /// The result arrives as a SAFEARRAY of VT_RECORD elements and is copied into a new managed
        /// VISBUTTON array. Editing that array does not affect the control until it is passed back
        /// through SetToolbarButtons.
        /// </summary>
        [
        DispId(154)
        ]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
        VISBUTTON[] GetToolbarButtons( [In] IVCTOOLBARBUTTON Group );

        /// <summary>
        /// The managed array is copied into a SAFEARRAY of records on the way in. For that reason,
        /// the field layout of VISBUTTON must match the record in the control's type library, or
        /// the control reads shifted fields.
        /// </summary>
        [
        DispId(155)
        ]
        void SetToolbarButtons( [In] IVCTOOLBARBUTTON Group,
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
            VISBUTTON[] Button );

        [
        DispId(113)
        ]
        bool ToolbarVisible
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [
        DispId(133)
        ]
        bool OverviewVisible
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [
        DispId(134)
        ]
        bool ProgressIndicationVisible
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [
        DispId(135)
        ]
        bool LargeToolbarButtons
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        /// <summary>
        /// Menu items use the same Group argument and VISBUTTON record array as the toolbar pair
        /// above.
        /// </summary>
        [
        DispId(156)
        ]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
        VISBUTTON[] GetMenuItems ( [In] IVCTOOLBARBUTTON  Group );

        [
        DispId(157)
        ]
        void SetMenuItems ([In ] IVCTOOLBARBUTTON Group,
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
            VISBUTTON[] Item);

        [
        DispId(115)
        ]
        bool MenuVisible
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        /// <summary>
        /// Both accessors marshal the whole array as a SAFEARRAY of records. Changing one element
        /// of a returned array therefore takes effect only when the full array is assigned back.
        /// </summary>
        [
        DispId(116)
        ]
        VISTOOLTIP[] Tooltips
        {
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
            get;
            [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
            [param: In] set;
        }

        /// <summary>
        /// This and the next three properties declare only a getter, so C# rejects any assignment
        /// to them.
        /// </summary>
        [
        DispId(117)
        ]
        int ViewWidth
        {
            get;
        }

        [
        DispId(118)
        ]
        int ViewHeight
        {
            get;
        }

        [
        DispId(119)
        ]
        int ScrollXPos
        {
            get;
        }

        [
        DispId(120)
        ]
        int ScrollYPos
        {
            get;
        }

        [
        DispId(121)
        ]
        bool EnableCustomDrawing
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        /// <summary>
        /// Both coordinates come back through out parameters in one COM round trip. ConvViewToImg
        /// below performs the reverse mapping.
        /// </summary>
        [
        DispId(122)
        ]
        void ConvImgToView ( [In] int ImgX, [In] int ImgY, out int ViewX, out int ViewY );

        [
        DispId(123)
        ]
        void ConvViewToImg ( [In] int ViewX, [In] int ViewY, out int ImgX, out int ImgY);

        [
        DispId(124)
        ]
        bool EnablePrintDialog
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        [
        DispId(125)
        ]
        void PrintImage ( );

        /// <summary>
        /// The page range is passed as two plain ints.
        /// </summary>
        [
        DispId(126)
        ]
        void PrintImageEx ( [In]int FromPage, [In]int ToPage );

        /// <summary>
        /// Passing by ref hands the native side a pointer to the caller's IPRORECT, as the COM
        /// signature expects, and [In] marks the rectangle as input.
        /// </summary>
        [
        DispId(127)
        ]
        void UpdateCtrlRect  ([In] ref IPRORECT Rect );

        [
        DispId(128)
        ]
        void UpdateCtrl ();

        [
        DispId(129)
        ]
        void EnsureVisible([In] ref IPRORECT Rect );

        [
        DispId(132)
        ]
        void HighlightRect ([In] ref IPRORECT Rect );

        /// <summary>
        /// Both flags are returned as VARIANT_BOOL out parameters for the given command.
        /// </summary>
        [
        DispId(130)
        ]
        void GetCommandState ([In] IVCTOOLBARBUTTON Command,
            [MarshalAs(UnmanagedType.VariantBool)] out bool Checked,
            [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);

        [
        DispId(131)
        ]
        void ExecuteCommand([In] IVCTOOLBARBUTTON Command);

        /// <summary>
        /// These four methods follow the same out-parameter pattern to convert between image
        /// coordinates and device or window coordinates.
        /// </summary>
        [
        DispId(136)
        ]
        void ConvImgToDevice([In] int ImgX, [In] int ImgY, out int DeviceX, out int DeviceY);

        [
        DispId(137)
        ]
        void ConvDeviceToImg([In] int DeviceX, [In] int DeviceY, out int ImgX, out int ImgY);

        [
        DispId(138)
        ]
        void ConvImgToWindow([In] int ImgX, [In] int ImgY, out int WindowX, out int WindowY);

        [
        DispId(139)
        ]
        void ConvWindowToImg([In] int WindowX, [In] int WindowY, out int ImgX, out int ImgY);

        /// <summary>
        /// The active zone is read and set as a plain int.
        /// </summary>
        [
        DispId(140)
        ]
        int ActiveZone
        {
            get;
            [param: In] set;
        }

        /// <summary>
        /// The vertical text zone colors use the same OLE_COLOR encoding as the other zone colors.
        /// </summary>
        [
        DispId(151)
        ]
        uint VerticalTextZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
        [DispId(152)]
        uint LeftVerticalTextZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
        [DispId(153)]
        uint RightVerticalTextZoneColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
        [
        DispId(158)
        ]
        bool EnableDrag
        {
            [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [param: MarshalAs(UnmanagedType.VariantBool)] [param: In] set;
        }

        /// <summary>
        /// As the last member, this holds the final vtable slot declared here. Every member must
        /// sit in the same slot that the control's vtable uses.
        /// </summary>
        [DispId(159)]
        uint TableDividerColor
        {
            [return: ComAliasName("stdole.OLE_COLOR")] get;
            [param: ComAliasName("stdole.OLE_COLOR")] [param: In] set;
        }
    }
}
