namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  using System;
  using System.Runtime.InteropServices;

  // The interfaces of the ToolBoxes OCX that the wrappers call or implement and that the type library dump lacks:
  // the common attach interface, the UI helper's callback, the resource provider/user pair, the creator/closer sinks of
  // the WorkflowBar and the event sinks of the views. Their members are those the wrappers use; the IIDs are this
  // project's own (the OCX is not in the repository).

  [ComImport]
  [Guid("AD7033CE-8441-4487-ADCC-F3688AC6B8AF")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  public interface ICmnVisual
  {
    [DispId(10)]
    void Int_Attach([MarshalAs(UnmanagedType.IUnknown), In] object IproObject);

    [DispId(11)]
    void Int_Detach();
  }

  [ComImport]
  [Guid("2C0DF38C-D12E-4A1D-A63F-D8F145CE361E")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface ICmnVisualUIHelperCallback
  {
    [DispId(40)]
    void FireSetMessageString([MarshalAs(UnmanagedType.BStr), In] string MessageString);

    [DispId(41)]
    void FireSetHelp([In] int ID);

    [DispId(42)]
    void FireSetToolTip([In] int ID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string ToolTip);

    [DispId(43)]
    void FireEnterModal([MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);

    [DispId(44)]
    void FireLeaveModal();
  }

  [ComImport]
  [Guid("5D4EFF12-0015-47D1-A64D-07E555DF8419")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IResourceProvider
  {
    [DispId(20)]
    void FireGetResources([In] RESOURCE_TYPE Type, [MarshalAs(UnmanagedType.Struct), In, Out] ref object Resources);

    [DispId(21)]
    void FireResourceCreated([In] RESOURCE_TYPE Type, [MarshalAs(UnmanagedType.IUnknown), In] object Resource);

    [DispId(22)]
    void FireResourceChanged([In] RESOURCE_TYPE Type, [MarshalAs(UnmanagedType.IUnknown), In] object Resource);

    [DispId(23)]
    void FireResourceSelectionChanged([In] RESOURCE_TYPE Type, [MarshalAs(UnmanagedType.IUnknown), In] object Resource);
  }

  [ComImport]
  [Guid("B785D6D9-8FAA-47FA-B2BE-F18D701E464B")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  public interface IResourceUser
  {
    [DispId(20)]
    void ResourceAdded([In] RESOURCE_TYPE Type, [MarshalAs(UnmanagedType.IUnknown), In] object Resource);

    [DispId(21)]
    void ResourceChanged([In] RESOURCE_TYPE Type, [MarshalAs(UnmanagedType.IUnknown), In] object Resource);

    [DispId(22)]
    void ResourceDeleted([In] RESOURCE_TYPE Type, [MarshalAs(UnmanagedType.IUnknown), In] object Resource);

    [DispId(23)]
    void ResourceInvalidated([In] RESOURCE_TYPE Type);

    [DispId(24)]
    void ResourceSelectionChanged([In] RESOURCE_TYPE Type, [MarshalAs(UnmanagedType.IUnknown), In] object Resource);
  }

  [ComImport]
  [Guid("7440F726-B34C-4982-81FC-134342462A71")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IDocumentCreator
  {
    [DispId(20)]
    void FireCreateDocument();
  }

  [ComImport]
  [Guid("62CF4CF6-DEEE-4DAE-B540-602A1F9CE305")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IScannerCreator
  {
    [DispId(20)]
    void FireCreateScanner();
  }

  [ComImport]
  [Guid("1C6B142E-7B5C-4ED1-AB2C-C65741F0E500")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IDocumentCloser
  {
    [DispId(20)]
    void FireCloseDocument();
  }

  [ComImport]
  [Guid("0D78C0BA-66E5-4052-8AD1-6C12E59D022E")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IThumbnailViewEvents
  {
    [DispId(100)]
    void FireRemovePages([MarshalAs(UnmanagedType.IDispatch), In] object Document, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);
  }

  [ComImport]
  [Guid("34F23F24-546C-4297-AC7B-06D00D1045D7")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IFontViewEvents
  {
    [DispId(220)]
    void FireAddFont([MarshalAs(UnmanagedType.BStr), In] string FontName, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);

    [DispId(221)]
    void FireFontChanged([MarshalAs(UnmanagedType.BStr), In] string FontName, [MarshalAs(UnmanagedType.VariantBool), In] bool Enabled);

    [DispId(222)]
    void FireFontChanging([MarshalAs(UnmanagedType.BStr), In] string FontName, [MarshalAs(UnmanagedType.VariantBool), In] bool Enabled, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);
  }

  [ComImport]
  [Guid("E7079443-5862-409F-B37E-143552247A07")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IDictionaryViewEvents
  {
    [DispId(220)]
    void FireAddDictionary([In] int Language, [In] int ID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Name, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);

    [DispId(221)]
    void FireDictionaryChanged([In] int Language, [In] int ID, [MarshalAs(UnmanagedType.BStr), In] string Name, [MarshalAs(UnmanagedType.VariantBool), In] bool Enabled);

    [DispId(222)]
    void FireDictionaryChanging([In] int Language, [In] int ID, [MarshalAs(UnmanagedType.BStr), In] string Name, [MarshalAs(UnmanagedType.VariantBool), In] bool Enabled, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);
  }

  [ComImport]
  [Guid("0B0D768A-F15B-48CA-AE3C-D7A2C15414B0")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface IFormViewEvents
  {
    [DispId(100)]
    void FireAddingCommand([In] FORMVIEWCOMMAND Command, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);

    [DispId(101)]
    void FireClosingLibrary([In] IntPtr UniqueID, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);

    [DispId(102)]
    void FireSettingPageZones([In] int PageUniqueID, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);

    [DispId(103)]
    void FireApplyingTemplate([In] int PageUniqueID, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);

    [DispId(104)]
    void FireStartingWorkflow([MarshalAs(UnmanagedType.IUnknown), In] object WFHandler, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4), In] int[] PageIDs, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool SkipDefault, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);
  }

  [ComImport]
  [Guid("F1D05D78-E0D3-4E3D-AF36-ACDCDDCEBDFA")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
  internal interface ISettingViewEvents
  {
    [DispId(100)]
    void FireAddNode([MarshalAs(UnmanagedType.IUnknown), In] object SettingNode, [MarshalAs(UnmanagedType.BStr), In] string NodeName, [MarshalAs(UnmanagedType.BStr), In, Out] ref string DisplayName, [MarshalAs(UnmanagedType.VariantBool), In, Out] ref bool Cancel);

    [DispId(101)]
    void FireTranslateValues([MarshalAs(UnmanagedType.IUnknown), In] object SettingNode, [MarshalAs(UnmanagedType.BStr), In] string NodeName, [MarshalAs(UnmanagedType.Struct), In] object Values, [MarshalAs(UnmanagedType.Struct), In, Out] ref object ValueNames);

    [DispId(102)]
    void FireInputError([MarshalAs(UnmanagedType.IUnknown), In] object SettingNode, [MarshalAs(UnmanagedType.BStr), In] string NodeName, [MarshalAs(UnmanagedType.BStr), In] string FailedInput);
  }
}

// The namespace that aximp gives its generated wrappers; three files name it in a using and use none of its types
namespace AxGaltarix.OmniPageCSDK.ToolBoxes
{
}
