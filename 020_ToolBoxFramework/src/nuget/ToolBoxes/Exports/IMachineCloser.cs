/*
 * Single-method IUnknown-based COM interface. Calls bind by vtable slot, so FireCloseMachine must
 * stay the first method after the IUnknown members.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// Interface 'Galtarix.OmniPageCSDK.ToolBoxes.IMachineCloser'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  [ComImport()]
  [Guid("F886B522-8FFB-4987-976A-0E65A08E040C")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(256)]
  internal interface IMachineCloser
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void FireCloseMachine();
  }
}
