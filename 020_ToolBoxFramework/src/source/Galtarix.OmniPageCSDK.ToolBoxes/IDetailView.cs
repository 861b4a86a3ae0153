/*
 * Declares the COM dual interface for a detail view of a document. Attach binds it to a document
 * object and Detach ends that binding. Properties set column order, page drag-and-drop, colors,
 * border and tooltips. Commands follow a query-then-run pattern: GetCommandState reports checked
 * and enabled flags through two out parameters, and ExecuteCommand runs the chosen command. Each
 * getter and setter pair shares one DispId, so late-bound callers see each setting as a single
 * property.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(((short)(4288)))]
    [Guid("AA996502-96F2-4153-B19E-998035A10F78")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IDetailView {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Attach([In()] [MarshalAs(UnmanagedType.IUnknown)] object Document);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void Detach();
        
        /// <summary>
        /// Columns has no marshaling attribute, so the DETAILVIEWCOLUMNORDER value crosses the COM
        /// boundary as its underlying integer.
        /// </summary>
        DETAILVIEWCOLUMNORDER Columns {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(102)]
            set;
        }
        
        /// <summary>
        /// Both flags come back as VARIANT_BOOL out values, so the caller passes unassigned
        /// variables and reads them only after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void GetCommandState([In()] DETAILVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void ExecuteCommand([In()] DETAILVIEWCOMMAND Command);
        
        /// <summary>
        /// Dragging pages out of the view, dropping them into the same document and dropping them
        /// into another document are three separate switches, so each direction of a drag can be
        /// allowed on its own.
        /// </summary>
        bool EnablePageDrag {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(105)]
            set;
        }
        
        bool EnablePageDropSameDoc {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(106)]
            set;
        }
        
        bool EnablePageDropOtherDoc {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(107)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(107)]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR values are carried as uint; a plain RGB color packs red in the low byte, so
        /// pure red is 0x000000FF and pure blue is 0x00FF0000. DispId -501 is the stock id for
        /// background color.
        /// </summary>
        uint BackColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            [DispId(-501)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: ComAliasName("stdole.OLE_COLOR")]
            [DispId(-501)]
            set;
        }
        
        /// <summary>
        /// DispId -513 is the stock id for foreground color, which this interface names TextColor.
        /// </summary>
        uint TextColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            [DispId(-513)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: ComAliasName("stdole.OLE_COLOR")]
            [DispId(-513)]
            set;
        }
        
        bool BorderVisible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(-519)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(-519)]
            set;
        }
        
        bool EnableTooltips {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(108)]
            set;
        }
    }
}
