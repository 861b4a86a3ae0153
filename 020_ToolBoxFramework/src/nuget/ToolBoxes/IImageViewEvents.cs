/*
 * Callback contract through which an image view reports mouse presses, releases and moves, the end
 * of reordering, custom painting of the view and of zones, and zone changes. It is IUnknown-based,
 * so calls bind by vtable slot in declared order, and the DispIds are not used to route them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// Interface 'Galtarix.OmniPageCSDK.ToolBoxes.IImageViewEvents'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  [ComImport()]
  [Guid("8E1F7652-A99A-4861-85F9-ABCFB1F01408")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType((short)0)]
  internal interface IImageViewEvents
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void FireMouseButtonDown([In()] int MButton, [In()] int PosX, [In()] int PosY);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void FireMouseButtonUp([In()] int MButton, [In()] int PosX, [In()] int PosY);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void FireMouseMovedTo([In()] int PosX, [In()] int PosY);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void FireReorderingFinished();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void FireBeforeCustomPaint([In()] int left, [In()] int top, [In()] int Width, [In()] int Height, [In()] IntPtr DC, [In(), Out(), MarshalAs(UnmanagedType.VariantBool)] ref bool CancelDefaultDrawing);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void FireAfterCustomPaint([In()] int left, [In()] int top, [In()] int Width, [In()] int Height, [In()] IntPtr DC);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void FireBeforeZoneCustomDrawing([In()] int ZoneIndex, [In(), MarshalAs(UnmanagedType.Struct)] object Rects, [In(), MarshalAs(UnmanagedType.VariantBool)] bool Active, [In(), MarshalAs(UnmanagedType.VariantBool)] bool Selected, [In()] IntPtr DC, [In(), Out(), MarshalAs(UnmanagedType.VariantBool)] ref bool CancelDefaultDrawing);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void FireAfterZoneCustomDrawing([In()] int ZoneIndex, [In(), MarshalAs(UnmanagedType.Struct)] object Rects, [In(), MarshalAs(UnmanagedType.VariantBool)] bool Active, [In(), MarshalAs(UnmanagedType.VariantBool)] bool Selected, [In()] IntPtr DC);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void FireActiveZoneChanged([In()] int ZoneIndex);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    void FireBeforeZonesChanged();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void FireAfterZonesChanged([In()] int ZoneIndex, [In()] int Change);
  }
}
