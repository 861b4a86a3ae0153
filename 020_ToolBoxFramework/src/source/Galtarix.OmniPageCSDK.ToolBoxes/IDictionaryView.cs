/*
 * Declares the COM dual interface for a view of vertical dictionaries. Attach takes the
 * dictionaries collection as an IUnknown and Detach ends that link. Commands are queried with
 * GetCommandState and run with ExecuteCommand.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("01924842-7BC1-47EB-BBD3-5692E1E0ACDF")]
    [TypeLibType(((short)(4288)))]
    internal interface IDictionaryView {
        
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
        
        /// <summary>
        /// DispIds 20 and 21 match those of IConvertersView.Attach and Detach; dispatch ids are
        /// scoped to each interface, so the repeat causes no clash.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void Attach([In()] [MarshalAs(UnmanagedType.IUnknown)] object VerticalDictionaries);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void Detach();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void GetCommandState([In()] DICTIONARYVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void ExecuteCommand([In()] DICTIONARYVIEWCOMMAND Command);
    }
}
