// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("1C6B142E-7B5C-4ED1-AB2C-C65741F0E500")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface IDocumentCloser {
        [DispId(20)]
        void FireCloseDocument();
    }
}
