/*
 * Wraps a native COM engine object in a managed class by reading its interface's function table
 * into typed delegates and calling them directly. A new Engine either creates the native object
 * from the class and interface GUIDs or adopts a pointer it is handed, then fills one delegate
 * field per native slot in table order. Public methods and properties pass pInterface to the
 * matching delegate, turn a failing HRESULT into an exception, and wrap any returned interface
 * pointer in its own managed class. Events from the engine arrive through a nested callback object
 * that builds a small native function table and forwards each call to the handlers stored on the
 * Engine. Dispose and the finalizer both detach that callback; only Dispose then calls the base
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using System.Diagnostics;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Holds the native interface pointer in the inherited pInterface and one delegate per
    /// interface slot, and every call on the engine goes through these delegates.
    /// </summary>
    public class Engine : CoClass
    {
        /// <summary>
        /// Table reader shared by both constructors: Initialize positions it on the native pointer,
        /// ReadFunction turns each slot into a delegate, and pAddRef is used when an adopted
        /// pointer needs an extra reference.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal VTable vtable = new VTable();
        /// <summary>
        /// Overrides the base property so CoClass code works with this instance's own table reader.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal override VTable VTable => vtable;
        /// <summary>
        /// Class identifier passed with iid to AssemblyDirectory.CreateInstance when the public
        /// constructor creates a fresh native object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal static System.Guid clsid = new System.Guid("B8465AE6-2B74-4EC9-94C6-1868EB23072E");
        /// <summary>
        /// Interface identifier requested from the new object; the slot order read in the
        /// constructors has to match this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal static System.Guid iid = new System.Guid("40A5FFE9-7468-46EB-A88E-048267B99CA3");
        
        /// <summary>
        /// Creates a new native engine and binds every method slot. The same pTable cursor is
        /// passed by ref to each ReadFunction call, so the order of these lines is the slot order
        /// of the native interface; moving, removing or inserting a line would bind every later
        /// delegate to the wrong native function, which would then be called with the wrong
        /// arguments.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public Engine()
        {
            // No AddRef follows here, unlike the adopting constructor: a pointer returned from
            // creation already carries the reference this wrapper owns.
            pInterface = AssemblyDirectory.CreateInstance((Guid)clsid, (Guid)iid);
            // The value returned here is the cursor every ReadFunction call below advances through
            // the table.
            var pTable = vtable.Initialize(pInterface, false);
            pGetVersion = vtable.ReadFunction<GetVersionDelegate>(ref pTable);
            pGetSerialNumber = vtable.ReadFunction<GetSerialNumberDelegate>(ref pTable);
            pSetWindowHandle = vtable.ReadFunction<SetWindowHandleDelegate>(ref pTable);
            pGetWindowHandle = vtable.ReadFunction<GetWindowHandleDelegate>(ref pTable);
            pSetProductName = vtable.ReadFunction<SetProductNameDelegate>(ref pTable);
            pGetProductName = vtable.ReadFunction<GetProductNameDelegate>(ref pTable);
            pSetTimeOut = vtable.ReadFunction<SetTimeOutDelegate>(ref pTable);
            pGetTimeOut = vtable.ReadFunction<GetTimeOutDelegate>(ref pTable);
            pGetDocuments = vtable.ReadFunction<GetDocumentsDelegate>(ref pTable);
            pGetModuleInfos = vtable.ReadFunction<GetModuleInfosDelegate>(ref pTable);
            pGetUILanguages = vtable.ReadFunction<GetUILanguagesDelegate>(ref pTable);
            pGetScanners = vtable.ReadFunction<GetScannersDelegate>(ref pTable);
            pGetConverters = vtable.ReadFunction<GetConvertersDelegate>(ref pTable);
            pGetVerticalDictionaries = vtable.ReadFunction<GetVerticalDictionariesDelegate>(ref pTable);
            pGetRecognitionLanguages = vtable.ReadFunction<GetRecognitionLanguagesDelegate>(ref pTable);
            pGetSpellLanguages = vtable.ReadFunction<GetSpellLanguagesDelegate>(ref pTable);
            pGetBarcodeTypes = vtable.ReadFunction<GetBarcodeTypesDelegate>(ref pTable);
            pGetImageFiles = vtable.ReadFunction<GetImageFilesDelegate>(ref pTable);
            pGetMemoryBitmaps = vtable.ReadFunction<GetMemoryBitmapsDelegate>(ref pTable);
            pGetUILang = vtable.ReadFunction<GetUILangDelegate>(ref pTable);
            pSetUILang = vtable.ReadFunction<SetUILangDelegate>(ref pTable);
            pGetUDManager = vtable.ReadFunction<GetUDManagerDelegate>(ref pTable);
            pGetSettingManager = vtable.ReadFunction<GetSettingManagerDelegate>(ref pTable);
            pSetDialogFolderPath = vtable.ReadFunction<SetDialogFolderPathDelegate>(ref pTable);
            pGetDialogFolderPath = vtable.ReadFunction<GetDialogFolderPathDelegate>(ref pTable);
            pGetProcessID = vtable.ReadFunction<GetProcessIDDelegate>(ref pTable);
            pInit = vtable.ReadFunction<InitDelegate>(ref pTable);
            pSetDefaults = vtable.ReadFunction<SetDefaultsDelegate>(ref pTable);
            pSaveSettings = vtable.ReadFunction<SaveSettingsDelegate>(ref pTable);
            pLoadSettings = vtable.ReadFunction<LoadSettingsDelegate>(ref pTable);
            pLoadLicenseFile = vtable.ReadFunction<LoadLicenseFileDelegate>(ref pTable);
            pIsMultiPageFormat = vtable.ReadFunction<IsMultiPageFormatDelegate>(ref pTable);
            pGetErrorInfo = vtable.ReadFunction<GetErrorInfoDelegate>(ref pTable);
            pGetWFFileInfo = vtable.ReadFunction<GetWFFileInfoDelegate>(ref pTable);
            pLinks = vtable.ReadFunction<LinksDelegate>(ref pTable);
            pGetEmptyWFInfo = vtable.ReadFunction<GetEmptyWFInfoDelegate>(ref pTable);
            pGetFormTemplateLibraries = vtable.ReadFunction<GetFormTemplateLibrariesDelegate>(ref pTable);
            pGetDocumentClassifierProjects = vtable.ReadFunction<GetDocumentClassifierProjectsDelegate>(ref pTable);
            // The callback object is created last and only keeps a weak link back to this Engine;
            // its native table is built later, in its CreateInterface.
            pIEngineEvents = new IEngineEvents(this);
        }
        
        /// <summary>
        /// Adopts an interface pointer obtained elsewhere instead of creating one. With addref
        /// false the wrapper takes over a reference the caller already holds; with addref true it
        /// takes its own, leaving the caller's reference in the caller's hands. The slot reads must
        /// stay in exactly the same order as in the public constructor.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal Engine(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            var pTable = vtable.Initialize(pInterface, false);
            pGetVersion = vtable.ReadFunction<GetVersionDelegate>(ref pTable);
            pGetSerialNumber = vtable.ReadFunction<GetSerialNumberDelegate>(ref pTable);
            pSetWindowHandle = vtable.ReadFunction<SetWindowHandleDelegate>(ref pTable);
            pGetWindowHandle = vtable.ReadFunction<GetWindowHandleDelegate>(ref pTable);
            pSetProductName = vtable.ReadFunction<SetProductNameDelegate>(ref pTable);
            pGetProductName = vtable.ReadFunction<GetProductNameDelegate>(ref pTable);
            pSetTimeOut = vtable.ReadFunction<SetTimeOutDelegate>(ref pTable);
            pGetTimeOut = vtable.ReadFunction<GetTimeOutDelegate>(ref pTable);
            pGetDocuments = vtable.ReadFunction<GetDocumentsDelegate>(ref pTable);
            pGetModuleInfos = vtable.ReadFunction<GetModuleInfosDelegate>(ref pTable);
            pGetUILanguages = vtable.ReadFunction<GetUILanguagesDelegate>(ref pTable);
            pGetScanners = vtable.ReadFunction<GetScannersDelegate>(ref pTable);
            pGetConverters = vtable.ReadFunction<GetConvertersDelegate>(ref pTable);
            pGetVerticalDictionaries = vtable.ReadFunction<GetVerticalDictionariesDelegate>(ref pTable);
            pGetRecognitionLanguages = vtable.ReadFunction<GetRecognitionLanguagesDelegate>(ref pTable);
            pGetSpellLanguages = vtable.ReadFunction<GetSpellLanguagesDelegate>(ref pTable);
            pGetBarcodeTypes = vtable.ReadFunction<GetBarcodeTypesDelegate>(ref pTable);
            pGetImageFiles = vtable.ReadFunction<GetImageFilesDelegate>(ref pTable);
            pGetMemoryBitmaps = vtable.ReadFunction<GetMemoryBitmapsDelegate>(ref pTable);
            pGetUILang = vtable.ReadFunction<GetUILangDelegate>(ref pTable);
            pSetUILang = vtable.ReadFunction<SetUILangDelegate>(ref pTable);
            pGetUDManager = vtable.ReadFunction<GetUDManagerDelegate>(ref pTable);
            pGetSettingManager = vtable.ReadFunction<GetSettingManagerDelegate>(ref pTable);
            pSetDialogFolderPath = vtable.ReadFunction<SetDialogFolderPathDelegate>(ref pTable);
            pGetDialogFolderPath = vtable.ReadFunction<GetDialogFolderPathDelegate>(ref pTable);
            pGetProcessID = vtable.ReadFunction<GetProcessIDDelegate>(ref pTable);
            pInit = vtable.ReadFunction<InitDelegate>(ref pTable);
            pSetDefaults = vtable.ReadFunction<SetDefaultsDelegate>(ref pTable);
            pSaveSettings = vtable.ReadFunction<SaveSettingsDelegate>(ref pTable);
            pLoadSettings = vtable.ReadFunction<LoadSettingsDelegate>(ref pTable);
            pLoadLicenseFile = vtable.ReadFunction<LoadLicenseFileDelegate>(ref pTable);
            pIsMultiPageFormat = vtable.ReadFunction<IsMultiPageFormatDelegate>(ref pTable);
            pGetErrorInfo = vtable.ReadFunction<GetErrorInfoDelegate>(ref pTable);
            pGetWFFileInfo = vtable.ReadFunction<GetWFFileInfoDelegate>(ref pTable);
            pLinks = vtable.ReadFunction<LinksDelegate>(ref pTable);
            pGetEmptyWFInfo = vtable.ReadFunction<GetEmptyWFInfoDelegate>(ref pTable);
            pGetFormTemplateLibraries = vtable.ReadFunction<GetFormTemplateLibrariesDelegate>(ref pTable);
            pGetDocumentClassifierProjects = vtable.ReadFunction<GetDocumentClassifierProjectsDelegate>(ref pTable);
            // The extra reference goes through the table just read; without it, a caller that
            // later releases its own reference could leave this wrapper pointing at a freed
            // object.
            if (addref) { vtable.pAddRef(pInterface); }
            pIEngineEvents = new IEngineEvents(this);
        }
        
    /// <summary>
    /// One delegate per native slot, filled by the constructors; the methods and properties below
    /// call them with pInterface as the first argument.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetVersionDelegate pGetVersion;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetSerialNumberDelegate pGetSerialNumber;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal SetWindowHandleDelegate pSetWindowHandle;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetWindowHandleDelegate pGetWindowHandle;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal SetProductNameDelegate pSetProductName;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetProductNameDelegate pGetProductName;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal SetTimeOutDelegate pSetTimeOut;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetTimeOutDelegate pGetTimeOut;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetDocumentsDelegate pGetDocuments;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetModuleInfosDelegate pGetModuleInfos;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetUILanguagesDelegate pGetUILanguages;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetScannersDelegate pGetScanners;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetConvertersDelegate pGetConverters;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetVerticalDictionariesDelegate pGetVerticalDictionaries;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetRecognitionLanguagesDelegate pGetRecognitionLanguages;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetSpellLanguagesDelegate pGetSpellLanguages;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetBarcodeTypesDelegate pGetBarcodeTypes;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetImageFilesDelegate pGetImageFiles;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetMemoryBitmapsDelegate pGetMemoryBitmaps;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetUILangDelegate pGetUILang;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal SetUILangDelegate pSetUILang;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetUDManagerDelegate pGetUDManager;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetSettingManagerDelegate pGetSettingManager;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal SetDialogFolderPathDelegate pSetDialogFolderPath;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetDialogFolderPathDelegate pGetDialogFolderPath;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetProcessIDDelegate pGetProcessID;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal InitDelegate pInit;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal SetDefaultsDelegate pSetDefaults;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal SaveSettingsDelegate pSaveSettings;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal LoadSettingsDelegate pLoadSettings;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal LoadLicenseFileDelegate pLoadLicenseFile;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal IsMultiPageFormatDelegate pIsMultiPageFormat;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetErrorInfoDelegate pGetErrorInfo;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetWFFileInfoDelegate pGetWFFileInfo;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal LinksDelegate pLinks;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetEmptyWFInfoDelegate pGetEmptyWFInfo;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetFormTemplateLibrariesDelegate pGetFormTemplateLibraries;
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal GetDocumentClassifierProjectsDelegate pGetDocumentClassifierProjects;
    /// <summary>
    /// Multicast list of user handlers for OnModuleStateChange; it stays null until a handler is
    /// added, and IEngineEvents reads it through its weak parent link whenever the engine calls
    /// back.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal ModuleStateChangeHandler pModuleStateChange;
    /// <summary>
    /// Multicast list behind OnHelp, read the same way by IEngineEvents.Help.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal HelpHandler pHelp;
    /// <summary>
    /// Callback object shared by both events. Dispose and the finalizer set it to null after
    /// detaching, so adding or removing a handler after that throws NullReferenceException;
    /// handlers belong before Dispose.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][DebuggerBrowsable(DebuggerBrowsableState.Never)]internal IEngineEvents pIEngineEvents;

    /// <summary>
    /// Each signature mirrors one native method: the interface pointer comes first, results come
    /// back through out parameters, and the int return is the HRESULT the callers check.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetVersionDelegate([In] IntPtr pInterface, out int Version);
    /// <summary>
    /// Strings cross through the custom marshaler named in the attribute rather than through
    /// default string marshaling, in both directions.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetSerialNumberDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string SerNum);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int SetWindowHandleDelegate([In] IntPtr pInterface, [In] System.IntPtr value);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetWindowHandleDelegate([In] IntPtr pInterface, out System.IntPtr Handle);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int SetProductNameDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string value);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetProductNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int SetTimeOutDelegate([In] IntPtr pInterface, [In] int value);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetTimeOutDelegate([In] IntPtr pInterface, out int Milliseconds);
    /// <summary>
    /// Interface-valued results come back as a raw IntPtr so the caller can test for zero before
    /// wrapping them.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetDocumentsDelegate([In] IntPtr pInterface, out System.IntPtr Documents);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetModuleInfosDelegate([In] IntPtr pInterface, out System.IntPtr ModuleInfos);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetUILanguagesDelegate([In] IntPtr pInterface, out System.IntPtr UILanguages);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetScannersDelegate([In] IntPtr pInterface, out System.IntPtr Scanners);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetConvertersDelegate([In] IntPtr pInterface, out System.IntPtr Converters);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetVerticalDictionariesDelegate([In] IntPtr pInterface, out System.IntPtr VertDicts);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetRecognitionLanguagesDelegate([In] IntPtr pInterface, out System.IntPtr RecognitionLanguages);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetSpellLanguagesDelegate([In] IntPtr pInterface, out System.IntPtr SpellLanguages);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetBarcodeTypesDelegate([In] IntPtr pInterface, out System.IntPtr BarcodeTypes);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetImageFilesDelegate([In] IntPtr pInterface, out System.IntPtr ImageFiles);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetMemoryBitmapsDelegate([In] IntPtr pInterface, out System.IntPtr MemoryBitmaps);
    /// <summary>
    /// The LANGUAGES enum crosses as its underlying integer with no conversion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetUILangDelegate([In] IntPtr pInterface, out LANGUAGES UILang);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int SetUILangDelegate([In] IntPtr pInterface, [In] LANGUAGES value);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetUDManagerDelegate([In] IntPtr pInterface, out System.IntPtr UDManager);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetSettingManagerDelegate([In] IntPtr pInterface, out System.IntPtr SettingManager);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int SetDialogFolderPathDelegate([In] IntPtr pInterface, [In] DIALOG_FOLDER Type, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Path);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetDialogFolderPathDelegate([In] IntPtr pInterface, [In] DIALOG_FOLDER Type, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Path);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetProcessIDDelegate([In] IntPtr pInterface, out int PID);
    /// <summary>
    /// All four strings go through the same custom marshaler in one call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int InitDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string CompanyName, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string ProductName, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string OEMLicenseFileName, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string OEMLicenseKey);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int SetDefaultsDelegate([In] IntPtr pInterface);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int SaveSettingsDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int LoadSettingsDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int LoadLicenseFileDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName, [In] System.Int32 OEMID, [In] System.Int32 OEMPW);
    /// <summary>
    /// Enabled comes back as a 16-bit value that IsMultiPageFormat compares against -1.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int IsMultiPageFormatDelegate([In] IntPtr pInterface, [In] IMF_FORMAT ImgFileFormat, out System.Int16 Enabled);
    /// <summary>
    /// Both Name and Description are out strings filled by the one native call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetErrorInfoDelegate([In] IntPtr pInterface, [In] int Error, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Description);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetWFFileInfoDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName, out System.IntPtr WFDescInfo);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int LinksDelegate([In] IntPtr pInterface, [In] LINKTYPE Type, out System.IntPtr Links);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetEmptyWFInfoDelegate([In] IntPtr pInterface, out System.IntPtr WFDescInfo);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetFormTemplateLibrariesDelegate([In] IntPtr pInterface, out System.IntPtr FormTemplateLibraries);
    [EditorBrowsable(EditorBrowsableState.Never)][System.Security.SuppressUnmanagedCodeSecurity]internal delegate int GetDocumentClassifierProjectsDelegate([In] IntPtr pInterface, out System.IntPtr DocumentClassifierProjects);

    /// <summary>
    /// Signature user code implements for OnModuleStateChange; IEngineEvents.ModuleStateChange
    /// calls it with the engine's arguments, minus the interface pointer.
    /// </summary>
    public delegate void ModuleStateChangeHandler(string Path, string Module, MODULESTATUS Status);
    /// <summary>
    /// HandleCaller stays a raw IntPtr and is passed through unchanged from the native callback.
    /// </summary>
    public delegate void HelpHandler(HELPCALLER HELPCALLER, IntPtr HandleCaller, HELPTYPE HELPTYPE, int HelpItem);

    /// <summary>
    /// Managed implementation of the engine's event interface. It builds a native table whose two
    /// method slots point at ModuleStateChange and Help, and each of those looks up the owning
    /// Engine and fans the call out to its handlers. The Guid attribute names the interface this
    /// object implements.
    /// </summary>
    [Guid("FAB05498-4BEA-478A-8D18-634E801F0D30")][EditorBrowsable(EditorBrowsableState.Never)]internal class IEngineEvents : Callback
    {
        /// <summary>
        /// Kept in a field so the delegate behind the function pointer in the native table stays
        /// reachable; if it were collected, the engine would call into code that no longer exists.
        /// </summary>
        internal ModuleStateChangeDelegate pModuleStateChange;

        /// <summary>
        /// Held for the same reason as pModuleStateChange, for the Help slot.
        /// </summary>
        internal HelpDelegate pHelp;

        /// <summary>
        /// Weak so this object, which the Engine itself references, does not keep its parent from
        /// being collected; once the Engine is gone, the callbacks do nothing and still return 0.
        /// </summary>
        internal WeakReference<Engine> pParent;

        /// <summary>
        /// Native-facing signatures of the two callbacks; the leading pointer is the callback's own
        /// interface pointer and the methods ignore it.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]internal delegate int ModuleStateChangeDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Path, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Module, [In] MODULESTATUS Status);
        [System.Security.SuppressUnmanagedCodeSecurity]internal delegate int HelpDelegate([In] IntPtr pInterface, [In] HELPCALLER HELPCALLER, [In] System.IntPtr HandleCaller, [In] HELPTYPE HELPTYPE, [In] int HelpItem);

        /// <summary>
        /// Layout of the native table CreateInterface hands to the base class. Field order is slot
        /// order: the three IUnknown entries first, then the event methods in interface order, so
        /// reordering fields would route calls to the wrong method. The setters let code typed
        /// against IVTable fill the first three slots.
        /// </summary>
        internal struct VTABLE : IVTable
        {
            public IntPtr pQueryInterface;
            public IntPtr pAddRef;
            public IntPtr pRelease;
            public IntPtr pModuleStateChange;
            public IntPtr pHelp;
            public void SetQueryInterface(IntPtr ptr) { pQueryInterface = ptr; }
            public void SetAddRef(IntPtr ptr) { pAddRef = ptr; }
            public void SetRelease(IntPtr ptr) { pRelease = ptr; }
        };


        /// <summary>
        /// Entry point the engine calls through the pModuleStateChange slot. It resolves the owning
        /// Engine, then invokes each handler separately, so an exception from one handler is
        /// swallowed and the rest still run. Example: with three handlers where the second throws,
        /// the first and third still run and the engine receives 0.
        /// </summary>
        internal int ModuleStateChange([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Path, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Module, [In] MODULESTATUS Status)
        {
            Engine parent = null;
            // TryGetTarget leaves parent null if the Engine has been collected, which the next
            // check covers.
            this.pParent.TryGetTarget(out parent);
            if (parent != null && parent.pModuleStateChange != null)
            {
                // GetInvocationList takes the handlers as they are now, so a handler added or
                // removed during the loop does not change this pass.
                foreach (var handler in parent.pModuleStateChange.GetInvocationList())
                {
                    if (handler != null)
                    {
                        // The cast is needed because the invocation list is typed as Delegate;
                        // catching everything keeps managed exceptions from crossing back into
                        // native code.
                        try { ((ModuleStateChangeHandler)handler)(Path, Module, Status); } catch { }
                    }
                }
            }
            // Zero is S_OK, so the engine never sees a failure from managed handlers.
            return 0;
        }
        /// <summary>
        /// Same dispatch as ModuleStateChange for the Help slot; HandleCaller and the enum values
        /// pass through to the handlers unchanged.
        /// </summary>
        internal int Help([In] IntPtr pInterface, [In] HELPCALLER HELPCALLER, [In] System.IntPtr HandleCaller, [In] HELPTYPE HELPTYPE, [In] int HelpItem)
        {
            Engine parent = null;
            this.pParent.TryGetTarget(out parent);
            if (parent != null && parent.pHelp != null)
            {
                foreach (var handler in parent.pHelp.GetInvocationList())
                {
                    if (handler != null)
                    {
                        try { ((HelpHandler)handler)(HELPCALLER, HandleCaller, HELPTYPE, HelpItem); } catch { }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Only records the parent; the delegates and the native table are built later, in
        /// CreateInterface.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal IEngineEvents(Engine parent)
        {
            pParent = new WeakReference<Engine>(parent);
        }

        /// <summary>
        /// Builds the native table: each managed method gets a delegate stored in a field, the
        /// table slot receives that delegate's function pointer, and the filled struct goes to the
        /// base CreateInterface. Storing the delegates in fields keeps them alive for as long as
        /// this object lives.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal override void CreateInterface()
        {
            var pTable = new VTABLE();
            pModuleStateChange = new ModuleStateChangeDelegate(ModuleStateChange);
            pTable.pModuleStateChange = Marshal.GetFunctionPointerForDelegate(pModuleStateChange);
            pHelp = new HelpDelegate(Help);
            pTable.pHelp = Marshal.GetFunctionPointerForDelegate(pHelp);
            // pQueryInterface, pAddRef and pRelease are not set here; only the IVTable setters
            // write them.
            CreateInterface(pTable);
        }
    }


    /// <summary>
    /// Adding combines the handler into pModuleStateChange and then calls Advise on the shared
    /// callback object; removing takes it out and calls Unadvise. Each add or remove calls Advise
    /// or Unadvise once, however many handlers remain on either event.
    /// </summary>
    public event ModuleStateChangeHandler OnModuleStateChange
    {
        add { pModuleStateChange += value; pIEngineEvents.Advise(this); }
        remove { pModuleStateChange -= value; pIEngineEvents.Unadvise(this);}
    }
    /// <summary>
    /// Follows the same pattern as OnModuleStateChange, with pHelp as the stored list and the same
    /// shared callback object.
    /// </summary>
    public event HelpHandler OnHelp
    {
        add { pHelp += value; pIEngineEvents.Advise(this); }
        remove { pHelp -= value; pIEngineEvents.Unadvise(this);}
    }

/// <summary>
/// Pattern shared by the interface getters below: call the slot, throw through
/// Marshal.ThrowExceptionForHR for a failing HRESULT, then wrap a non-zero pointer. The wrapper
/// gets addref false because an interface returned through an out parameter already carries a
/// reference for the caller, which the wrapper then owns. A zero pointer gives null, not an
/// exception.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetDocuments(out Documents Documents)
{
    IntPtr Documents_ptr;
    Marshal.ThrowExceptionForHR(pGetDocuments(this.pInterface, out Documents_ptr));
    // Each call builds a new wrapper, so two calls give two distinct managed objects even when the
    // native pointer is the same.
    Documents = Documents_ptr == IntPtr.Zero ? null : new Documents(Documents_ptr, false);
}

/// <summary>
/// Takes ModuleInfos by ref but never reads it: the incoming value is overwritten, or set to null
/// for a zero pointer. A failing HRESULT throws before the assignment, so the caller's variable is
/// left as it was.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetModuleInfos(ref ModuleInfos ModuleInfos)
{
    IntPtr ModuleInfos_ptr;
    Marshal.ThrowExceptionForHR(pGetModuleInfos(this.pInterface, out ModuleInfos_ptr));
    ModuleInfos = ModuleInfos_ptr == IntPtr.Zero ? null : new ModuleInfos(ModuleInfos_ptr, false);
}

/// <summary>
/// Out form of the same pattern; a failing HRESULT throws before UILanguages is assigned.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetUILanguages(out UILanguages UILanguages)
{
    IntPtr UILanguages_ptr;
    Marshal.ThrowExceptionForHR(pGetUILanguages(this.pInterface, out UILanguages_ptr));
    UILanguages = UILanguages_ptr == IntPtr.Zero ? null : new UILanguages(UILanguages_ptr, false);
}

/// <summary>
/// By-ref like GetModuleInfos: the passed Scanners object is ignored and replaced, or kept
/// unchanged if the call throws.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetScanners(ref Scanners Scanners)
{
    IntPtr Scanners_ptr;
    Marshal.ThrowExceptionForHR(pGetScanners(this.pInterface, out Scanners_ptr));
    Scanners = Scanners_ptr == IntPtr.Zero ? null : new Scanners(Scanners_ptr, false);
}

/// <summary>
/// Converters is null when the engine returns a zero pointer, so callers check it before use.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetConverters(out Converters Converters)
{
    IntPtr Converters_ptr;
    Marshal.ThrowExceptionForHR(pGetConverters(this.pInterface, out Converters_ptr));
    Converters = Converters_ptr == IntPtr.Zero ? null : new Converters(Converters_ptr, false);
}

/// <summary>
/// The out parameter is named VertDicts, while the local and the wrapper class use the longer name.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetVerticalDictionaries(out VerticalDictionaries VertDicts)
{
    IntPtr VerticalDictionaries_ptr;
    Marshal.ThrowExceptionForHR(pGetVerticalDictionaries(this.pInterface, out VerticalDictionaries_ptr));
    VertDicts = VerticalDictionaries_ptr == IntPtr.Zero ? null : new VerticalDictionaries(VerticalDictionaries_ptr, false);
}

/// <summary>
/// The incoming reference is ignored; only the engine's result, wrapped or null, is written back.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetRecognitionLanguages(ref RecognitionLanguages RecognitionLanguages)
{
    IntPtr RecognitionLanguages_ptr;
    Marshal.ThrowExceptionForHR(pGetRecognitionLanguages(this.pInterface, out RecognitionLanguages_ptr));
    RecognitionLanguages = RecognitionLanguages_ptr == IntPtr.Zero ? null : new RecognitionLanguages(RecognitionLanguages_ptr, false);
}

/// <summary>
/// Same by-ref handling as GetRecognitionLanguages, for the spell-language collection.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetSpellLanguages(ref SpellLanguages SpellLanguages)
{
    IntPtr SpellLanguages_ptr;
    Marshal.ThrowExceptionForHR(pGetSpellLanguages(this.pInterface, out SpellLanguages_ptr));
    SpellLanguages = SpellLanguages_ptr == IntPtr.Zero ? null : new SpellLanguages(SpellLanguages_ptr, false);
}

/// <summary>
/// BarcodeTypes receives a fresh wrapper on each call, or null for a zero pointer.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetBarcodeTypes(out BarcodeTypes BarcodeTypes)
{
    IntPtr BarcodeTypes_ptr;
    Marshal.ThrowExceptionForHR(pGetBarcodeTypes(this.pInterface, out BarcodeTypes_ptr));
    BarcodeTypes = BarcodeTypes_ptr == IntPtr.Zero ? null : new BarcodeTypes(BarcodeTypes_ptr, false);
}

/// <summary>
/// By-ref parameter, overwritten on success and untouched when the HRESULT fails.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetImageFiles(ref ImageFiles ImageFiles)
{
    IntPtr ImageFiles_ptr;
    Marshal.ThrowExceptionForHR(pGetImageFiles(this.pInterface, out ImageFiles_ptr));
    ImageFiles = ImageFiles_ptr == IntPtr.Zero ? null : new ImageFiles(ImageFiles_ptr, false);
}

/// <summary>
/// Same by-ref handling as GetImageFiles.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetMemoryBitmaps(ref MemoryBitmaps MemoryBitmaps)
{
    IntPtr MemoryBitmaps_ptr;
    Marshal.ThrowExceptionForHR(pGetMemoryBitmaps(this.pInterface, out MemoryBitmaps_ptr));
    MemoryBitmaps = MemoryBitmaps_ptr == IntPtr.Zero ? null : new MemoryBitmaps(MemoryBitmaps_ptr, false);
}

/// <summary>
/// UDManager is overwritten with a new wrapper, or null, each time the call succeeds.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetUDManager(ref UDManager UDManager)
{
    IntPtr UDManager_ptr;
    Marshal.ThrowExceptionForHR(pGetUDManager(this.pInterface, out UDManager_ptr));
    UDManager = UDManager_ptr == IntPtr.Zero ? null : new UDManager(UDManager_ptr, false);
}

/// <summary>
/// Out form of the getter; a zero pointer yields null instead of a wrapper.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetSettingManager(out SettingManager SettingManager)
{
    IntPtr SettingManager_ptr;
    Marshal.ThrowExceptionForHR(pGetSettingManager(this.pInterface, out SettingManager_ptr));
    SettingManager = SettingManager_ptr == IntPtr.Zero ? null : new SettingManager(SettingManager_ptr, false);
}

/// <summary>
/// Type and Path go to the engine as given, with no managed check on Path.
/// </summary>
[System.Security.SecuritySafeCritical]
public void SetDialogFolderPath(DIALOG_FOLDER Type, string Path)
{
    Marshal.ThrowExceptionForHR(pSetDialogFolderPath(this.pInterface, Type, Path));
}

/// <summary>
/// Returns the path the engine reports for the given folder type; the string is produced by the
/// custom marshaler.
/// </summary>
[System.Security.SecuritySafeCritical]
public string GetDialogFolderPath(DIALOG_FOLDER Type)
{
    string Path;
    Marshal.ThrowExceptionForHR(pGetDialogFolderPath(this.pInterface, Type, out Path));
    return Path;
}

/// <summary>
/// All four arguments default to empty strings, so Init() sends four empty strings. Nothing in this
/// class calls Init or checks that it ran before other members are used.
/// </summary>
[System.Security.SecuritySafeCritical]
public void Init(string CompanyName = "", string ProductName = "", string OEMLicenseFileName = "", string OEMLicenseKey = "")
{
    Marshal.ThrowExceptionForHR(pInit(this.pInterface, CompanyName, ProductName, OEMLicenseFileName, OEMLicenseKey));
}

/// <summary>
/// Takes no arguments beyond the interface pointer; a failing HRESULT throws.
/// </summary>
[System.Security.SecuritySafeCritical]
public void SetDefaults()
{
    Marshal.ThrowExceptionForHR(pSetDefaults(this.pInterface));
}

/// <summary>
/// FileName is passed through unchanged; errors surface only as the HRESULT exception.
/// </summary>
[System.Security.SecuritySafeCritical]
public void SaveSettings(string FileName)
{
    Marshal.ThrowExceptionForHR(pSaveSettings(this.pInterface, FileName));
}

/// <summary>
/// Counterpart of SaveSettings, with the same string handling and error behavior.
/// </summary>
[System.Security.SecuritySafeCritical]
public void LoadSettings(string FileName)
{
    Marshal.ThrowExceptionForHR(pLoadSettings(this.pInterface, FileName));
}

/// <summary>
/// OEMID and OEMPW are 32-bit integers passed by value next to the file name.
/// </summary>
[System.Security.SecuritySafeCritical]
public void LoadLicenseFile(string FileName, System.Int32 OEMID, System.Int32 OEMPW)
{
    Marshal.ThrowExceptionForHR(pLoadLicenseFile(this.pInterface, FileName, OEMID, OEMPW));
}

/// <summary>
/// Only -1, the VARIANT_BOOL true value, maps to true; every other value maps to false. Example:
/// Enabled = -1 gives true, Enabled = 0 gives false, and Enabled = 1 also gives false.
/// </summary>
[System.Security.SecuritySafeCritical]
public bool IsMultiPageFormat(IMF_FORMAT ImgFileFormat)
{
    short Enabled;
    Marshal.ThrowExceptionForHR(pIsMultiPageFormat(this.pInterface, ImgFileFormat, out Enabled));
    if (Enabled != -1) { return false; } else { return true; }
}

/// <summary>
/// One native call fills both strings: the description is returned and the name comes back through
/// Name. Error is passed through unchanged.
/// </summary>
[System.Security.SecuritySafeCritical]
public string GetErrorInfo(int Error, out string Name)
{
    string Description;
    Marshal.ThrowExceptionForHR(pGetErrorInfo(this.pInterface, Error, out Name, out Description));
    return Description;
}

/// <summary>
/// Sends FileName and wraps the returned pointer with addref false, giving null for zero.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetWFFileInfo(string FileName, out WFDescInfo WFDescInfo)
{
    IntPtr WFDescInfo_ptr;
    Marshal.ThrowExceptionForHR(pGetWFFileInfo(this.pInterface, FileName, out WFDescInfo_ptr));
    WFDescInfo = WFDescInfo_ptr == IntPtr.Zero ? null : new WFDescInfo(WFDescInfo_ptr, false);
}

/// <summary>
/// Type picks which link collection the engine returns; the result follows the same wrapping rule.
/// </summary>
[System.Security.SecuritySafeCritical]
public void Links(LINKTYPE Type, out Links Links)
{
    IntPtr Links_ptr;
    Marshal.ThrowExceptionForHR(pLinks(this.pInterface, Type, out Links_ptr));
    Links = Links_ptr == IntPtr.Zero ? null : new Links(Links_ptr, false);
}

/// <summary>
/// Same wrapping as GetWFFileInfo, without a file name argument.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetEmptyWFInfo(out WFDescInfo WFDescInfo)
{
    IntPtr WFDescInfo_ptr;
    Marshal.ThrowExceptionForHR(pGetEmptyWFInfo(this.pInterface, out WFDescInfo_ptr));
    WFDescInfo = WFDescInfo_ptr == IntPtr.Zero ? null : new WFDescInfo(WFDescInfo_ptr, false);
}

/// <summary>
/// Returns a new wrapper each call, or null when the engine returns no interface.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetFormTemplateLibraries(out FormTemplateLibraries FormTemplateLibraries)
{
    IntPtr FormTemplateLibraries_ptr;
    Marshal.ThrowExceptionForHR(pGetFormTemplateLibraries(this.pInterface, out FormTemplateLibraries_ptr));
    FormTemplateLibraries = FormTemplateLibraries_ptr == IntPtr.Zero ? null : new FormTemplateLibraries(FormTemplateLibraries_ptr, false);
}

/// <summary>
/// Same out-parameter wrapping as the other getters, for the classifier project collection.
/// </summary>
[System.Security.SecuritySafeCritical]
public void GetDocumentClassifierProjects(out DocumentClassifierProjects DocumentClassifierProjects)
{
    IntPtr DocumentClassifierProjects_ptr;
    Marshal.ThrowExceptionForHR(pGetDocumentClassifierProjects(this.pInterface, out DocumentClassifierProjects_ptr));
    DocumentClassifierProjects = DocumentClassifierProjects_ptr == IntPtr.Zero ? null : new DocumentClassifierProjects(DocumentClassifierProjects_ptr, false);
}


    /// <summary>
    /// Each property read or write makes a fresh native call with nothing cached, so two reads can
    /// differ if the engine's state changed between them.
    /// </summary>
    public int ProcessID
    {
        [System.Security.SecuritySafeCritical]
        get {
            int value;
            Marshal.ThrowExceptionForHR(pGetProcessID(this.pInterface, out value));
            return value;
        }
    }

    /// <summary>
    /// Getter and setter map to separate native slots; the setter sends the string through the
    /// custom marshaler.
    /// </summary>
    public string ProductName
    {
        [System.Security.SecuritySafeCritical]
        get {
            string value;
            Marshal.ThrowExceptionForHR(pGetProductName(this.pInterface, out value));
            return value;
        }
        [System.Security.SecuritySafeCritical]
        set {
            Marshal.ThrowExceptionForHR(pSetProductName(this.pInterface, value));
        }
    }

    /// <summary>
    /// Read-only; there is no matching setter slot.
    /// </summary>
    public string SerialNumber
    {
        [System.Security.SecuritySafeCritical]
        get {
            string value;
            Marshal.ThrowExceptionForHR(pGetSerialNumber(this.pInterface, out value));
            return value;
        }
    }

    /// <summary>
    /// The value goes to the engine with no range check here; any rejection arrives as an exception
    /// from the HRESULT.
    /// </summary>
    public int TimeOut
    {
        [System.Security.SecuritySafeCritical]
        get {
            int value;
            Marshal.ThrowExceptionForHR(pGetTimeOut(this.pInterface, out value));
            return value;
        }
        [System.Security.SecuritySafeCritical]
        set {
            Marshal.ThrowExceptionForHR(pSetTimeOut(this.pInterface, value));
        }
    }

    /// <summary>
    /// Reads and writes the LANGUAGES value directly through the enum-typed delegates.
    /// </summary>
    public LANGUAGES UILang
    {
        [System.Security.SecuritySafeCritical]
        get {
            LANGUAGES value;
            Marshal.ThrowExceptionForHR(pGetUILang(this.pInterface, out value));
            return value;
        }
        [System.Security.SecuritySafeCritical]
        set {
            Marshal.ThrowExceptionForHR(pSetUILang(this.pInterface, value));
        }
    }

    /// <summary>
    /// Read-only integer taken straight from the native getter.
    /// </summary>
    public int Version
    {
        [System.Security.SecuritySafeCritical]
        get {
            int value;
            Marshal.ThrowExceptionForHR(pGetVersion(this.pInterface, out value));
            return value;
        }
    }

    /// <summary>
    /// The handle is a raw IntPtr passed through unchanged; this class neither owns nor closes it.
    /// </summary>
    public System.IntPtr WindowHandle
    {
        [System.Security.SecuritySafeCritical]
        get {
            System.IntPtr value;
            Marshal.ThrowExceptionForHR(pGetWindowHandle(this.pInterface, out value));
            return value;
        }
        [System.Security.SecuritySafeCritical]
        set {
            Marshal.ThrowExceptionForHR(pSetWindowHandle(this.pInterface, value));
        }
    }



        /// <summary>
        /// Detaches the event callback, then runs base.Dispose. Setting the field to null makes a
        /// second Dispose, and a later finalizer run, skip the detach.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public override void Dispose()
        {
            if (pIEngineEvents != null)
            {
                pIEngineEvents.UnadviseAll(this);
                pIEngineEvents = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Runs the same detach if Dispose did not, but does not call base.Dispose.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        ~Engine()
        {
            if (pIEngineEvents != null) { pIEngineEvents.UnadviseAll(this); pIEngineEvents = null;}
        }
    }
}
