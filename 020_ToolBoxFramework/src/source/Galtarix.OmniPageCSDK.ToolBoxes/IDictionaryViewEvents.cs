// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A COM interface called through its vtable (InterfaceIsIUnknown). The declared order of the
    /// methods fixes their slots after the three IUnknown ones, so reordering them breaks callers;
    /// the DispIds matter only to IDispatch.
    /// </summary>
    [ComImport()]
    [Guid("E7079443-5862-409F-B37E-143552247A07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface IDictionaryViewEvents {
        /// <summary>
        /// Name and Cancel are an in/out BSTR and an in/out VARIANT_BOOL passed by reference, so
        /// whatever the callee writes to them is copied back to the caller after the call.
        /// </summary>
        [DispId(220)]
        void FireAddDictionary([In()] int Language, [In()] int ID, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string Name, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
        
        [DispId(221)]
        void FireDictionaryChanged([In()] int Language, [In()] int ID, [In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool Enabled);
        
        [DispId(222)]
        void FireDictionaryChanging([In()] int Language, [In()] int ID, [In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool Enabled, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
    }
}
