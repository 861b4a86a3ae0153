/*
 * Imports a dual COM interface for a font view that is attached to a setting manager, reports each
 * command's checked and enabled state, and executes commands.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual means callers may bind by vtable order or by DispId through IDispatch, so both
    /// declaration order and DispIds must match the native component.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("E23BDB5E-1622-4D18-90D3-CCF6A72370A8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IFontView
    {
        /// <summary>
        /// VariantBool marshals the bool as a 16-bit VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        bool BorderVisible { [return: MarshalAs(UnmanagedType.VariantBool)] [DispId(-519), MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.VariantBool), In] [DispId(-519), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void Attach([In, MarshalAs(UnmanagedType.IUnknown)] object SettingManager);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        void Detach();
        /// <summary>
        /// Both flags come back through out parameters; 0x16 is DispId 22, following Attach at 20
        /// and Detach at 0x15 (21).
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        void GetCommandState([In] FONTVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommand([In] FONTVIEWCOMMAND Command);
    }
}
