/*
 * Declares the callback interface whose methods are named for selection, title and close changes,
 * document registration by working file name, and page removal. It derives from IUnknown, so calls
 * bind by vtable order rather than by DispId.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  using System.Runtime.InteropServices;

  [ComImport]
  [Guid("681A8258-94E5-4FF9-830A-1EB4B3BA166B")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IDocumentViewEvents
  {
    [DispId(100)]
    void FireSelectedDocumentChanged([In] int Index, [MarshalAs(UnmanagedType.IDispatch), In] object Document);

    [DispId(101)]
    void FireDocumentTitleChanged([In] int Index, [MarshalAs(UnmanagedType.IDispatch), In] object Document, [MarshalAs(UnmanagedType.BStr), In] string Title);

    [DispId(102)]
    void FireCloseDocument([In] int Index, [MarshalAs(UnmanagedType.IDispatch), In] object Document);

    [DispId(103)]
    void FireRegisterDocument([MarshalAs(UnmanagedType.BStr), In] string WorkingFileName);

    [DispId(104)]
    void FireUnregisterDocument([MarshalAs(UnmanagedType.BStr), In] string WorkingFileName);

    /// <summary>
    /// Cancel is passed by reference as a VARIANT_BOOL, so a value set by the receiver flows back
    /// to the caller.
    /// </summary>
    [DispId(105)]
    void FireRemovePages([MarshalAs(UnmanagedType.IDispatch), In] object Document, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);
  }
}
