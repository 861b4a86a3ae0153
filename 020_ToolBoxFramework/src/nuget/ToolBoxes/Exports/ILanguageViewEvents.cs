/*
 * Callback contract through which a language view reports that a language is being added, or that
 * its enabled state is changing or has changed. It is IUnknown-based, so calls bind by vtable
 * order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// Interface 'Galtarix.OmniPageCSDK.ToolBoxes.ILanguageViewEvents'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  [ComImport()]
  [Guid("AC33D15E-581B-41F6-8056-8FA20FA6113E")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(256)]
  internal interface ILanguageViewEvents
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(220)]
    void FireAddLanguage([In()] int Language, [In(), Out(), MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(221)]
    void FireLanguageChanged([In()] int Language, [In(), MarshalAs(UnmanagedType.VariantBool)] bool Enabled);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(222)]
    void FireLanguageChanging([In()] int Language, [In(), MarshalAs(UnmanagedType.VariantBool)] bool Enabled, [In(), Out(), MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
  }
}
