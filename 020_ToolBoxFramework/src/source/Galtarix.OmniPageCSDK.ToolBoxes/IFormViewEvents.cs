// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Called through its vtable, so the declared order of the five methods sets their slots after
    /// IUnknown. Each method takes a Cancel flag by reference, which the callee can set and the
    /// caller reads back.
    /// </summary>
    [ComImport()]
    [Guid("0B0D768A-F15B-48CA-AE3C-D7A2C15414B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface IFormViewEvents {
        [DispId(100)]
        void FireAddingCommand([In()] FORMVIEWCOMMAND Command, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
        
        /// <summary>
        /// UniqueID is pointer-sized (IntPtr), unlike the int page IDs of the next two methods.
        /// </summary>
        [DispId(101)]
        void FireClosingLibrary([In()] IntPtr UniqueID, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
        
        [DispId(102)]
        void FireSettingPageZones([In()] int PageUniqueID, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
        
        [DispId(103)]
        void FireApplyingTemplate([In()] int PageUniqueID, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
        
        /// <summary>
        /// PageIDs is marshalled as a SAFEARRAY of 32-bit integers (VT_I4) into an int array.
        /// SkipDefault and Cancel are both VARIANT_BOOLs copied back after the call.
        /// </summary>
        [DispId(104)]
        void FireStartingWorkflow([In()] [MarshalAs(UnmanagedType.IUnknown)] object WFHandler, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] PageIDs, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool SkipDefault, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
    }
}
