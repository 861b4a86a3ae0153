// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("2C0DF38C-D12E-4A1D-A63F-D8F145CE361E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface ICmnVisualUIHelperCallback {
        [DispId(40)]
        void FireSetMessageString([In()] [MarshalAs(UnmanagedType.BStr)] string MessageString);
        
        [DispId(41)]
        void FireSetHelp([In()] int ID);
        
        [DispId(42)]
        void FireSetToolTip([In()] int ID, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string ToolTip);
        
        [DispId(43)]
        void FireEnterModal([In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
        
        [DispId(44)]
        void FireLeaveModal();
    }
}
