// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("AD7033CE-8441-4487-ADCC-F3688AC6B8AF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ICmnVisual {
        [DispId(10)]
        void Int_Attach([In()] [MarshalAs(UnmanagedType.IUnknown)] object IproObject);
        
        [DispId(11)]
        void Int_Detach();
    }
}
