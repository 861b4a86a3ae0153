// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("5D4EFF12-0015-47D1-A64D-07E555DF8419")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface IResourceProvider {
        [DispId(20)]
        void FireGetResources([In()] RESOURCE_TYPE Type, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Resources);
        
        [DispId(21)]
        void FireResourceCreated([In()] RESOURCE_TYPE Type, [In()] [MarshalAs(UnmanagedType.IUnknown)] object Resource);
        
        [DispId(22)]
        void FireResourceChanged([In()] RESOURCE_TYPE Type, [In()] [MarshalAs(UnmanagedType.IUnknown)] object Resource);
        
        [DispId(23)]
        void FireResourceSelectionChanged([In()] RESOURCE_TYPE Type, [In()] [MarshalAs(UnmanagedType.IUnknown)] object Resource);
    }
}
