/*
 * Declares how managed code drives an external COM dialog that creates or edits a workflow file. A
 * caller attaches it to an engine object, sets the owner window handle, and sets the Show flags
 * that choose which load, processing and save steps it offers. The caller then passes a file path
 * to CreateWorkflow or ModifyWorkflow; ModifyWorkflowEx also passes an int step index.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Calls reach the object either through its vtable in declaration order or through IDispatch
    /// by DispId. Neither the member order nor any DispId may change apart from the object's type
    /// library.
    /// </summary>
    [Guid("4E3A09D7-92BF-4238-A207-6E271C8F9478"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short) 0x10c0)]
    internal interface IWorkflowAssistantDialog
    {
        /// <summary>
        /// The engine is marshalled as a plain IUnknown pointer, so the managed side does no type
        /// check on it.
        /// </summary>
        [DispId(20)]
        void Attach([In, MarshalAs(UnmanagedType.IUnknown)] object Engine);
        [DispId(0x15)]
        void Detach();
        /// <summary>
        /// The path is marshalled as a BSTR, and a null string passes a null BSTR.
        /// </summary>
        [DispId(0x16)]
        void CreateWorkflow([In, MarshalAs(UnmanagedType.BStr)] string WFFile);
        [DispId(0x17)]
        void ModifyWorkflow([In, MarshalAs(UnmanagedType.BStr)] string WFFile);
        /// <summary>
        /// DispId 0x18 is skipped between ModifyWorkflow and this method.
        /// </summary>
        [DispId(0x19)]
        void ModifyWorkflowEx([In, MarshalAs(UnmanagedType.BStr)] string WFFile, [In] int lFirstStepIndex);
        /// <summary>
        /// Only a setter exists, so the handle can be written but not read back here. IntPtr keeps
        /// it pointer-sized in both 32- and 64-bit processes.
        /// </summary>
        IntPtr ParentWindowHandle { [DispId(60)] [param: In] set; }
        /// <summary>
        /// Each Show flag travels as VARIANT_BOOL, with true sent as -1 and false as 0.
        /// </summary>
        bool ShowLoadFiles { [DispId(0x3d)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x3d)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowScanImages { [DispId(0x3e)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x3e)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowLoadFromSharePoint { [DispId(0x3f)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x3f)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowLoadFromFTP { [DispId(0x40)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x40)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// DispIds do not follow declaration order: 0x4d and 0x4e sit between 0x40 and 0x41. The
        /// vtable slot comes from position, not from the id.
        /// </summary>
        bool ShowLoadFromODMA { [DispId(0x4d)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x4d)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowLoadFromLotusNotes { [DispId(0x4e)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x4e)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowOpenOPD { [DispId(0x41)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x41)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowEnhanceImages { [DispId(0x42)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x42)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowZoneImages { [DispId(0x43)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x43)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowRecognize { [DispId(0x44)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x44)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowCorrectResult { [DispId(0x45)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x45)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowSaveToSharePoint { [DispId(70)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(70)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowSendInMail { [DispId(0x47)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x47)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowSaveToFTP { [DispId(0x48)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x48)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowSave { [DispId(0x49)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x49)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// The ids of these three save flags descend (0x4c, 0x4b, 0x4a), but they must stay in this
        /// order for their vtable slots to line up.
        /// </summary>
        bool ShowSaveToODMA { [DispId(0x4c)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x4c)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowSaveToClipboard { [DispId(0x4b)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x4b)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowSaveAsOPD { [DispId(0x4a)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x4a)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// DispId 80 is decimal, so it comes right after 0x4f (79), which EditMode uses below.
        /// </summary>
        bool ShowLoadDigitalCameraFiles { [DispId(80)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(80)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowMarkText { [DispId(0x55)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x55)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowExtractFormData { [DispId(0x56)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x56)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// EditMode is a plain int rather than an enum, so the managed side passes any 32-bit value
        /// through unchecked.
        /// </summary>
        int EditMode { [DispId(0x4f)] get; [DispId(0x4f)] [param: In] set; }
        /// <summary>
        /// In both the Dropbox and the Evernote pair, save is declared before load, while the ids
        /// put load first: 0x57 then 0x58, and 0x59 then 90 (0x5a).
        /// </summary>
        bool ShowSaveToDropbox { [DispId(0x58)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x58)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowLoadFromDropbox { [DispId(0x57)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x57)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowSaveToEvernote { [DispId(90)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(90)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool ShowLoadFromEvernote { [DispId(0x59)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(0x59)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
    }
}
