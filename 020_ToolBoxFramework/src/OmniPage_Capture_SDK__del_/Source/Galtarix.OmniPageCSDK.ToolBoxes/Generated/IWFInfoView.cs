/*
 * Declares how managed code drives an external COM view object. The caller attaches it to a
 * document object, sets its border, columns and the Errors, Warnings, Info, Buttons and Progress
 * flags, reads its Severity, and queries or runs commands named by WFINFOVIEWCOMMAND values.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport forwards every member to the COM object, so the declaration order must match the
    /// object's vtable and each DispId must match its dispatch id. Reordering or renumbering
    /// members breaks calls.
    /// </summary>
    [TypeLibType((short) 0x10c0), Guid("C0CB6017-A774-41F2-9704-97153274992F"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFInfoView
    {
        bool BorderVisible { [DispId(-519)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(-519)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(20)]
        void Attach([In, MarshalAs(UnmanagedType.IUnknown)] object Document);
        [DispId(0x15)]
        void Detach();
        WFINFOVIEWCOLUMNORDER Columns { [DispId(0x16)] get; [DispId(0x16)] [param: In] set; }
        bool Errors { [DispId(0x17)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x17)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool Warnings { [DispId(0x18)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x18)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool Info { [DispId(0x19)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x19)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool Buttons { [DispId(0x1a)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x1a)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool Progress { [DispId(0x1d)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x1d)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        WFINFOVIEWSEVERITY Severity { [DispId(30)] get; }
        /// <summary>
        /// Both results come back through out parameters marshalled as VARIANT_BOOL, not as a
        /// return value.
        /// </summary>
        [DispId(0x1b)]
        void GetCommandState([In] WFINFOVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);
        [DispId(0x1c)]
        void ExecuteCommand([In] WFINFOVIEWCOMMAND Command);
    }
}
