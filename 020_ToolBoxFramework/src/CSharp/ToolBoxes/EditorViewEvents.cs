/*
 * Imports, by GUID, a COM interface of five notification methods, bound through IUnknown vtable
 * slots rather than IDispatch.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Being IUnknown-based, member declaration order fixes vtable slots, so reordering or
    /// inserting members would invoke the wrong native method.
    /// </summary>
    [ComImport, Guid("B3B86DCD-BEB4-44DF-8502-B1D11BC17257"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 0)]
    internal interface IEditorViewEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void FireSelChange();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void FireCharacterProperties([In, MarshalAs(UnmanagedType.Struct)] object Char);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FirePopupRect();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FireTrainingDataChange();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void FireUserDictRequired();
    }
}
