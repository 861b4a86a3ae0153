// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("7440F726-B34C-4982-81FC-134342462A71")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface IDocumentCreator {
        [DispId(20)]
        void FireCreateDocument();
    }
}
