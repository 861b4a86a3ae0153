// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("34F23F24-546C-4297-AC7B-06D00D1045D7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface IFontViewEvents {
        [DispId(220)]
        void FireAddFont([In()] [MarshalAs(UnmanagedType.BStr)] string FontName, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
        
        [DispId(221)]
        void FireFontChanged([In()] [MarshalAs(UnmanagedType.BStr)] string FontName, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool Enabled);
        
        [DispId(222)]
        void FireFontChanging([In()] [MarshalAs(UnmanagedType.BStr)] string FontName, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool Enabled, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
    }
}
