// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Public, unlike the Fire… interfaces beside it. It is called through its vtable, so the five
    /// methods take slots in their declared order after IUnknown.
    /// </summary>
    [ComImport()]
    [Guid("B785D6D9-8FAA-47FA-B2BE-F18D701E464B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IResourceUser {
        /// <summary>
        /// Resource is marshalled as a bare IUnknown pointer, so the receiver gets an untyped COM
        /// object.
        /// </summary>
        [DispId(20)]
        void ResourceAdded([In()] RESOURCE_TYPE Type, [In()] [MarshalAs(UnmanagedType.IUnknown)] object Resource);
        
        [DispId(21)]
        void ResourceChanged([In()] RESOURCE_TYPE Type, [In()] [MarshalAs(UnmanagedType.IUnknown)] object Resource);
        
        [DispId(22)]
        void ResourceDeleted([In()] RESOURCE_TYPE Type, [In()] [MarshalAs(UnmanagedType.IUnknown)] object Resource);
        
        /// <summary>
        /// The one method without a Resource: it passes only the RESOURCE_TYPE.
        /// </summary>
        [DispId(23)]
        void ResourceInvalidated([In()] RESOURCE_TYPE Type);
        
        [DispId(24)]
        void ResourceSelectionChanged([In()] RESOURCE_TYPE Type, [In()] [MarshalAs(UnmanagedType.IUnknown)] object Resource);
    }
}
