/*
 * Imports a dual COM interface for a form view that binds to a document and, separately, to an
 * engine, exposes command state and execution like the font view, and carries a selection as a raw
 * pointer.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("23DAB9B4-E478-4F15-BAFE-16DDEC0838F5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IFormView
    {
        bool BorderVisible { [return: MarshalAs(UnmanagedType.VariantBool)] [DispId(-519), MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.VariantBool), In] [DispId(-519), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void Attach([In, MarshalAs(UnmanagedType.IUnknown)] object Document);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        void Detach();
        /// <summary>
        /// Engine binding has its own attach and detach pair. Its DispIds 0x18 (24) and 0x19 (25)
        /// come after the command methods' 0x16 and 0x17, even though it is declared before them,
        /// because vtable order follows declaration while DispIds do not.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        void AttachEngine([In, MarshalAs(UnmanagedType.IUnknown)] object Engine);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        void DetachEngine();
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        void GetCommandState([In] FORMVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        void ExecuteCommand([In] FORMVIEWCOMMAND Command);
        /// <summary>
        /// Selection crosses the boundary as an unmarshalled pointer-sized IntPtr, so the runtime
        /// neither converts nor manages what it points to.
        /// </summary>
        IntPtr Selection { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] set; }
    }
}
