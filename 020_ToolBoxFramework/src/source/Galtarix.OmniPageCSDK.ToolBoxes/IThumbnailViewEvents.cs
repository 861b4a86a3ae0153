// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("0D78C0BA-66E5-4052-8AD1-6C12E59D022E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface IThumbnailViewEvents {
        [DispId(100)]
        void FireRemovePages([In()] [MarshalAs(UnmanagedType.IDispatch)] object Document, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
    }
}
