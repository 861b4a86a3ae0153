/*
 * Wraps a native COM converter interface pointer in a .NET object. The constructor copies function
 * pointers out of the interface's vtable into typed delegates. Every public method or property
 * then calls one of those delegates, passing the stored interface pointer first. Each native call
 * returns an HRESULT, and Marshal.ThrowExceptionForHR turns a failure code into an exception.
 * Returned interface pointers become new Engine, Converter or ConverterProperty wrappers, or null
 * when the pointer is zero. Arguments and results typed as object cross as Variant values, which
 * are converted before or after the call and then cleared.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using System.Runtime.InteropServices.ComTypes;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus {
    /// <summary>
    /// Enumerating a Converter yields ConverterProperty wrappers produced by the native enumerator.
    /// Count, Item and the string indexer reach the same properties by position or by full name.
    /// </summary>
    public class Converter : CoClass, IEnumerable {
        /// <summary>
        /// One delegate field per native method, hidden from editors and debugger views. Each stays
        /// null until the constructor reads it from the vtable, so no member may be called on a
        /// half-built instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetPropertyDelegate pGetProperty;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetPropertyDelegate pSetProperty;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetNameDelegate pGetName;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDisplayNameDelegate pGetDisplayName;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetDefaultsDelegate pSetDefaults;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LoadSettingsDelegate pLoadSettings;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SaveSettingsDelegate pSaveSettings;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetClonedDelegate pGetCloned;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetParentDelegate pGetParent;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetFileOptionDelegate pGetFileOption;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetFileOptionDelegate pSetFileOption;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetFormattingLevelDelegate pGetFormattingLevel;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetFormattingLevelDelegate pSetFormattingLevel;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ItemDelegate pItem;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetExtensionDelegate pGetExtension;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CloneAtDelegate pCloneAt;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CopyToDelegate pCopyTo;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CopyFromDelegate pCopyFrom;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetChildConvertersDelegate pGetChildConverters;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetChildConvertersDelegate pSetChildConverters;

        /// <summary>
        /// Hands the base type this instance's own table, so base-class calls such as reference
        /// counting use the same native interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable {
            get { return vtable; }
        }
        /// <summary>
        /// Each wrapper owns its own table, filled from its own interface pointer by the
        /// constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        // A converter that the ToolBoxes controls hand over as a COM object
        [SecuritySafeCritical]
        internal Converter(object obj) : this(Marshal.GetIUnknownForObject(obj), false) { }

        /// <summary>
        /// Reads every native method in a fixed sequence and keeps them for the wrapper's lifetime.
        /// When addref is false, the caller's existing reference to ptrinterface is taken over
        /// rather than a new one added.
        /// </summary>
        [SecuritySafeCritical]
        internal Converter(IntPtr ptrinterface, bool addref ) {
            pInterface = ptrinterface;
            // Initialize returns the position of the first slot after the base entries; each
            // ReadFunction below reads one slot and advances this position.
            IntPtr ptrvtable = vtable.Initialize(pInterface, false);
            // The order of these reads must match the native vtable exactly. Swapping two lines
            // binds each delegate to the other's function and corrupts every later call through
            // them.
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ptrvtable);
            pGetProperty = vtable.ReadFunction<GetPropertyDelegate>(ref ptrvtable);
            pSetProperty = vtable.ReadFunction<SetPropertyDelegate>(ref ptrvtable);
            pGetName = vtable.ReadFunction<GetNameDelegate>(ref ptrvtable);
            pGetDisplayName = vtable.ReadFunction<GetDisplayNameDelegate>(ref ptrvtable);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref ptrvtable);
            pSetDefaults = vtable.ReadFunction<SetDefaultsDelegate>(ref ptrvtable);
            pLoadSettings = vtable.ReadFunction<LoadSettingsDelegate>(ref ptrvtable);
            pSaveSettings = vtable.ReadFunction<SaveSettingsDelegate>(ref ptrvtable);
            pGetCloned = vtable.ReadFunction<GetClonedDelegate>(ref ptrvtable);
            pGetParent = vtable.ReadFunction<GetParentDelegate>(ref ptrvtable);
            pGetFileOption = vtable.ReadFunction<GetFileOptionDelegate>(ref ptrvtable);
            pSetFileOption = vtable.ReadFunction<SetFileOptionDelegate>(ref ptrvtable);
            pGetFormattingLevel = vtable.ReadFunction<GetFormattingLevelDelegate>(ref ptrvtable);
            pSetFormattingLevel = vtable.ReadFunction<SetFormattingLevelDelegate>(ref ptrvtable);
            pItem = vtable.ReadFunction<ItemDelegate>(ref ptrvtable);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref ptrvtable);
            pGetExtension = vtable.ReadFunction<GetExtensionDelegate>(ref ptrvtable);
            pCloneAt = vtable.ReadFunction<CloneAtDelegate>(ref ptrvtable);
            pCopyTo = vtable.ReadFunction<CopyToDelegate>(ref ptrvtable);
            pCopyFrom = vtable.ReadFunction<CopyFromDelegate>(ref ptrvtable);
            pGetChildConverters = vtable.ReadFunction<GetChildConvertersDelegate>(ref ptrvtable);
            pSetChildConverters = vtable.ReadFunction<SetChildConvertersDelegate>(ref ptrvtable);
            // Only the addref path adds a reference. Wrappers built from out parameters below pass
            // false, because a COM out interface pointer already carries a reference for the
            // caller.
            if(addref) vtable.pAddRef(pInterface);
        }
        
        /// <summary>
        /// Asks the native side for a new enumerator on each call, so every enumeration starts
        /// fresh. A failing HRESULT throws. A successful call that hands back a zero pointer yields
        /// null rather than an empty enumerator, so direct callers must check for null.
        /// </summary>
        [SecuritySafeCritical]
        public System.Collections.IEnumerator GetEnumerator() {
            IntPtr outputinterface;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out outputinterface));
            // The enumerator wrapper receives the out pointer as is, taking over the reference
            // that came with it.
            if(outputinterface != IntPtr.Zero) return new Enumerator<ConverterProperty>(outputinterface);
            return null;
        }
        
        /// <summary>
        /// The engine is fetched again on every call and wrapped in a new Engine object; a zero
        /// pointer gives null instead of throwing.
        /// </summary>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine) {
            IntPtr outputinterface;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out outputinterface));
            Engine = (outputinterface == IntPtr.Zero)?null:new Engine(outputinterface, false);
        }
        
        /// <summary>
        /// A single native call with no arguments; any failing HRESULT is rethrown as an exception.
        /// </summary>
        [SecuritySafeCritical]
        public void SetDefaults() {
            Marshal.ThrowExceptionForHR(pSetDefaults(pInterface));
        }
        
        /// <summary>
        /// The file name crosses through the custom string marshaler declared on
        /// LoadSettingsDelegate, and the native side does the reading.
        /// </summary>
        [SecuritySafeCritical]
        public void LoadSettings(string FileName) {
            Marshal.ThrowExceptionForHR(pLoadSettings(pInterface, FileName));
        }
        
        /// <summary>
        /// Same path as LoadSettings but for writing; the native side decides how an existing file
        /// is handled.
        /// </summary>
        [SecuritySafeCritical]
        public void SaveSettings(string FileName) {
            Marshal.ThrowExceptionForHR(pSaveSettings(pInterface, FileName));
        }
        
        /// <summary>
        /// A converter without a parent surfaces as null, provided the native call reports success
        /// with a zero pointer. Each call creates a separate wrapper over the returned pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void GetParent(out Converter Parent) {
            IntPtr outputinterface;
            Marshal.ThrowExceptionForHR(pGetParent(pInterface, out outputinterface));
            Parent = (outputinterface == IntPtr.Zero)?null:new Converter(outputinterface, false);
        }
        
        /// <summary>
        /// Index is boxed into a Variant, so any type Variant.ToVariant accepts can be passed, for
        /// example an int position or a string name. The native side decides how to interpret it.
        /// </summary>
        [SecuritySafeCritical]
        public void Item(object Index, 
                    out ConverterProperty Item) {
            Variant varIndex  = Variant.ToVariant(Index);
            IntPtr outputinterface;
            Marshal.ThrowExceptionForHR(pItem(pInterface, varIndex, out outputinterface));
            // The index variant is cleared only after the native call has returned, so the native
            // side has finished reading it before its contents are released.
            varIndex.Clear();
            Item = (outputinterface == IntPtr.Zero)?null:new ConverterProperty(outputinterface, false);
        }
        
        /// <summary>
        /// The incoming value of Result is never read; it is overwritten with a wrapper for the
        /// cloned converter, or with null for a zero pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void CloneAt(SettingManager SettingManager, 
                    ref Converter Result) {
            IntPtr outputinterface;
            // A null SettingManager is passed as a zero pointer instead of raising an exception
            // here, which leaves the native side to accept or reject it. CopyTo and CopyFrom
            // follow the same rule.
            Marshal.ThrowExceptionForHR(pCloneAt(pInterface, SettingManager == null ? IntPtr.Zero : SettingManager.pInterface, out outputinterface));
            Result = (outputinterface == IntPtr.Zero)?null:new Converter(outputinterface, false);
        }
        
        /// <summary>
        /// Sends this converter's settings into the given SettingManager, passing its interface
        /// pointer directly without adding a reference.
        /// </summary>
        [SecuritySafeCritical]
        public void CopyTo(SettingManager SettingManager) {
            Marshal.ThrowExceptionForHR(pCopyTo(pInterface, SettingManager == null ? IntPtr.Zero : SettingManager.pInterface));
        }
        
        /// <summary>
        /// The reverse direction of CopyTo: reads settings from the SettingManager into this
        /// converter.
        /// </summary>
        [SecuritySafeCritical]
        public void CopyFrom(SettingManager SettingManager) {
            Marshal.ThrowExceptionForHR(pCopyFrom(pInterface, SettingManager == null ? IntPtr.Zero : SettingManager.pInterface));
        }
        
        /// <summary>
        /// Both arrays are filled by the custom safe-array marshaler declared on
        /// GetChildConvertersDelegate. They are only valid when the call returns without throwing.
        /// </summary>
        [SecuritySafeCritical]
        public void GetChildConverters(
                    out string[] Names, 
                    out string[] SubPathes) {
            Marshal.ThrowExceptionForHR(pGetChildConverters(pInterface, out Names, out SubPathes));
        }
        
        /// <summary>
        /// Both arrays are marshaled as separate safe arrays in one call; any check on their
        /// contents or lengths happens on the native side.
        /// </summary>
        [SecuritySafeCritical]
        public void SetChildConverters(string[] Names, string[] SubPathes) {
            Marshal.ThrowExceptionForHR(pSetChildConverters(pInterface, Names, SubPathes));
        }
        
        /// <summary>
        /// Read live from the native object on every access; nothing is cached.
        /// </summary>
        public  bool Cloned {
            [SecuritySafeCritical]
            get {
                short result;
                Marshal.ThrowExceptionForHR(pGetCloned(pInterface, out result));
                // The native flag uses -1 for true, so only -1 maps to true. For example, 0 gives
                // false and 1 also gives false.
                if(result != -1) return false;
                return true;
            }
        }
        /// <summary>
        /// Fetched from the native object on every access, so a loop bound read once can differ
        /// from later reads if the collection changes.
        /// </summary>
        public  int Count {
            [SecuritySafeCritical]
            get {
                int result;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out result));
                return result;
            }
        }
        /// <summary>
        /// Like Name and Extension, the string comes back through the custom string marshaler on
        /// the delegate, and a new string is produced on each read.
        /// </summary>
        public  string DisplayName {
            [SecuritySafeCritical]
            get {
                string result;
                Marshal.ThrowExceptionForHR(pGetDisplayName(pInterface, out result));  
                return result;            
            }
        }
        public  string Extension {
            [SecuritySafeCritical]
            get {
                string result;
                Marshal.ThrowExceptionForHR(pGetExtension(pInterface, out result));     
                return result;         
            }
        }
        /// <summary>
        /// Both accessors pass the enum value straight through as its underlying integer, so a
        /// value outside the defined members is not checked here; the native HRESULT decides.
        /// </summary>
        public  CONV_FILEOPTIONS FileOption {
            [SecuritySafeCritical]
            get {
                CONV_FILEOPTIONS result;
                Marshal.ThrowExceptionForHR(pGetFileOption(pInterface, out result));  
                return result;            
            }
            [SecuritySafeCritical]
            set {
                Marshal.ThrowExceptionForHR(pSetFileOption(pInterface, value));            
            }
        }
        /// <summary>
        /// Same pattern as FileOption: a direct get and set of a native enum value with no range
        /// check or caching on this side.
        /// </summary>
        public  CONV_FORMATLEVEL FormattingLevel {
            [SecuritySafeCritical]
            get {
                CONV_FORMATLEVEL result;
                Marshal.ThrowExceptionForHR(pGetFormattingLevel(pInterface, out result));     
                return result;         
            }
            [SecuritySafeCritical]
            set {
                Marshal.ThrowExceptionForHR(pSetFormattingLevel(pInterface, value));            
            }
        }
        public  string Name {
            [SecuritySafeCritical]
            get {
                string result;
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out result));  
                return result;            
            }
        }
        /// <summary>
        /// IndexerName makes this indexer appear as a member called Property to languages that do
        /// not support C# indexers.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Property")]
        public object this[string FullName] {
            [SecuritySafeCritical]
            get {
                Variant property;
                Marshal.ThrowExceptionForHR(pGetProperty(pInterface, FullName, out property));
                // The value is converted to a managed object before Clear is called, so the result
                // no longer depends on the native variant.
                object result = property.ToObject();
                property.Clear();
                return result;
            }
            [SecuritySafeCritical]
            set {
                // The assigned value is boxed into a Variant, sent, and cleared once the native
                // call has returned. A null value goes through whatever Variant.ToVariant produces
                // for null.
                Variant propertyvalue = Variant.ToVariant(value);
                Marshal.ThrowExceptionForHR(pSetProperty(pInterface, FullName, propertyvalue));
                propertyvalue.Clear();
            }
        }
        /// <summary>
        /// Each delegate mirrors one vtable slot: the interface pointer comes first and the int
        /// return is an HRESULT. SuppressUnmanagedCodeSecurity removes the per-call security stack
        /// walk for these calls.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CloneAtDelegate([In] IntPtr pInterface, [In] IntPtr SettingManager, out IntPtr Result);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CopyFromDelegate([In] IntPtr pInterface, [In] IntPtr SettingManager);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CopyToDelegate([In] IntPtr pInterface, [In] IntPtr SettingManager);

        /// <summary>
        /// Both out arrays use the project's custom safe-array marshaler, which converts the native
        /// arrays into string arrays after the call returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetChildConvertersDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string[] Names, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string[] SubPathes);

        /// <summary>
        /// The flag is received as a 16-bit value because the native side reports it in that width;
        /// the Cloned property maps -1 to true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetClonedDelegate([In] IntPtr pInterface, out short Cloned);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);

        /// <summary>
        /// The out string is produced by the custom string marshaler named in the attribute rather
        /// than by default marshaling.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDisplayNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetExtensionDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Extension);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFileOptionDelegate([In] IntPtr pInterface, out CONV_FILEOPTIONS Option);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFormattingLevelDelegate([In] IntPtr pInterface, out CONV_FORMATLEVEL Level);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetParentDelegate([In] IntPtr pInterface, out IntPtr Parent);

        /// <summary>
        /// The property name goes in through the custom string marshaler, and the value comes back
        /// as a Variant that the caller must convert and clear.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetPropertyDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FullName, out Variant Property);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        /// <summary>
        /// The index is passed as a Variant by value, and the result comes back as a raw interface
        /// pointer for the caller to wrap.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ItemDelegate([In] IntPtr pInterface, [In] Variant Index, out IntPtr Item);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int LoadSettingsDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SaveSettingsDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName);

        /// <summary>
        /// Both input arrays use the same custom safe-array marshaler as the getter, so values
        /// returned by GetChildConverters can be passed back unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetChildConvertersDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string[] Names, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string[] SubPathes);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDefaultsDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetFileOptionDelegate([In] IntPtr pInterface, [In] CONV_FILEOPTIONS value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetFormattingLevelDelegate([In] IntPtr pInterface, [In] CONV_FORMATLEVEL value);

        /// <summary>
        /// The value travels as a Variant by value, and the caller clears it after the call
        /// returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetPropertyDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FullName, [In] Variant value);

    } // public class Converter

} // namespace Galtarix.OmniPageCSDK.IproPlus
