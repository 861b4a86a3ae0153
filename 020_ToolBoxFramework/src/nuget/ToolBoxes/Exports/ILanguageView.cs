/*
 * Managed binding to a COM language-list view. A caller attaches a recognition-language object,
 * queries and runs view commands, toggles display flags, and reads a language's name and image.
 * The interface is dual and ComImport, so the declared member order forms the vtable layout, and
 * each DispId must match the COM type. Reordering members or changing ids breaks calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// Interface 'Galtarix.OmniPageCSDK.ToolBoxes.ILanguageView'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  [ComImport()]
  [Guid("23B8C5B9-DA7F-40C4-BA82-200F9E1B7DEE")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [TypeLibType(4288)]
  internal interface ILanguageView
  {
    /// <summary>
    /// VariantBool marshals to the COM VARIANT_BOOL form, where true is -1, rather than to a
    /// four-byte Win32 BOOL; the same holds for every flag here.
    /// </summary>
    bool BorderVisible
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(-519)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(-519)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void Attach([MarshalAs(UnmanagedType.IUnknown), In()] object RecognitionLanguages);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    void Detach();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    void GetCommandState([In()] LANGUAGEVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool)] out bool Checked, [MarshalAs(UnmanagedType.VariantBool)] out bool Enabled);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(27)]
    void ExecuteCommand([In()] LANGUAGEVIEWCOMMAND Command);

    bool ShowRecents
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(23)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(23)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool HighlightRecents
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(24)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(24)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(28)]
    void GetLanguageInformation([In()] int Language, [MarshalAs(UnmanagedType.BStr)] out string LanguageName, out System.Runtime.InteropServices.ComTypes.IStream LanguageImage);
  }
}
