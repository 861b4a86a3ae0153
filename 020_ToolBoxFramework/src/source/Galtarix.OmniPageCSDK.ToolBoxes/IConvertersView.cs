/*
 * Declares the COM dual interface through which managed code drives a converters view. A converter
 * collection is passed in with Attach, and Detach ends that link. The current choice is read or
 * set by name through Selected, and read as an object through SelectedConverter. Commands are
 * queried with GetCommandState and then run with ExecuteCommand.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(((short)(4288)))]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("C826B763-120C-404C-8FAD-CF5D1B01F11D")]
    internal interface IConvertersView {
        
        /// <summary>
        /// DispId -519 is the standard OLE stock id for border visibility; VariantBool marshals the
        /// value as VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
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
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void Attach([In()] [MarshalAs(UnmanagedType.IUnknown)] object Converters);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void Detach();
        
        string Selected {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(23)]
            set;
        }
        
        /// <summary>
        /// SelectedConverter has no setter, so the choice can only be changed by name through
        /// Selected.
        /// </summary>
        object SelectedConverter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [DispId(24)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void GetCommandState([In()] CONVERTERSVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void ExecuteCommand([In()] CONVERTERSVIEWCOMMAND Command);
    }
}
