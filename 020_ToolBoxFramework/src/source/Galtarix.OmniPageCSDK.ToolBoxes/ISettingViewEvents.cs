// Missing from the type library dump: its members are those the wrappers use, its IID is this project's own
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Called through its vtable, so the three methods keep their slots in declared order after
    /// IUnknown.
    /// </summary>
    [ComImport()]
    [Guid("F1D05D78-E0D3-4E3D-AF36-ACDCDDCEBDFA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    internal interface ISettingViewEvents {
        /// <summary>
        /// DisplayName and Cancel are passed by reference, so any values the callee writes to them
        /// return to the caller.
        /// </summary>
        [DispId(100)]
        void FireAddNode([In()] [MarshalAs(UnmanagedType.IUnknown)] object SettingNode, [In()] [MarshalAs(UnmanagedType.BStr)] string NodeName, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string DisplayName, [In()] [Out()] [MarshalAs(UnmanagedType.VariantBool)] ref bool Cancel);
        
        /// <summary>
        /// Values and ValueNames are both marshalled as VARIANTs (UnmanagedType.Struct). Only
        /// ValueNames is by reference, so only its new value goes back to the caller.
        /// </summary>
        [DispId(101)]
        void FireTranslateValues([In()] [MarshalAs(UnmanagedType.IUnknown)] object SettingNode, [In()] [MarshalAs(UnmanagedType.BStr)] string NodeName, [In()] [MarshalAs(UnmanagedType.Struct)] object Values, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object ValueNames);
        
        [DispId(102)]
        void FireInputError([In()] [MarshalAs(UnmanagedType.IUnknown)] object SettingNode, [In()] [MarshalAs(UnmanagedType.BStr)] string NodeName, [In()] [MarshalAs(UnmanagedType.BStr)] string FailedInput);
    }
}
