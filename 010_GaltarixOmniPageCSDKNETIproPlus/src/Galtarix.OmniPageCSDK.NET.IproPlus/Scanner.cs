/*
 * Wraps a native COM scanner interface pointer as a managed object. The constructor walks the
 * interface's function table in slot order and turns each entry into a typed delegate. Every
 * public method and property then calls one of those delegates with the stored interface pointer
 * and turns a failing HRESULT into an exception. Booleans cross the boundary as 16-bit values, -1
 * for true and 0 for false, and the wrapper converts them in both directions. Native scan events
 * reach managed handlers through the nested IScannerEvents sink, which holds the Scanner only
 * weakly. The sink is advised when a handler is added and unadvised on removal, Dispose or
 * finalization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus;

/// <summary>
/// Managed face of one native scanner object. The inherited pInterface, assigned in the
/// constructor, is passed as the first argument to every native call, so no member works until the
/// constructor has filled in the delegate fields.
/// </summary>
public class Scanner : CoClass
{
    /// <summary>
    /// Each delegate field here holds one native method read from the interface's function table by
    /// the constructor. The fields appear in the same order as those reads, and each stays null
    /// until the constructor has run.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetNameDelegate pGetName;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetVersionDelegate pGetVersion;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetInitializedDelegate pGetInitialized;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetScanningDelegate pGetScanning;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailableUIModesDelegate pGetAvailableUIModes;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailablePaperSourcesDelegate pGetAvailablePaperSources;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetPaperSourceDelegate pGetPaperSource;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetPaperSourceDelegate pSetPaperSource;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailableADFModesDelegate pGetAvailableADFModes;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetADFModeDelegate pGetADFMode;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetADFModeDelegate pSetADFMode;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailableDuplexModesDelegate pGetAvailableDuplexModes;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetDuplexModeDelegate pGetDuplexMode;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetDuplexModeDelegate pSetDuplexMode;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailableResolutionsDelegate pGetAvailableResolutions;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetResolutionDelegate pGetResolution;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetResolutionDelegate pSetResolution;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailableOrientationsDelegate pGetAvailableOrientations;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetOrientationDelegate pGetOrientation;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetOrientationDelegate pSetOrientation;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailableAutoBrightnessDelegate pGetAvailableAutoBrightness;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetBrightnessMaxDelegate pGetBrightnessMax;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetBrightnessDefaultDelegate pGetBrightnessDefault;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetBrightnessDelegate pGetBrightness;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetBrightnessDelegate pSetBrightness;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetContrastMaxDelegate pGetContrastMax;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetContrastDefaultDelegate pGetContrastDefault;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetContrastDelegate pGetContrast;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetContrastDelegate pSetContrast;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailableColorModesDelegate pGetAvailableColorModes;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetColorModeDelegate pGetColorMode;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetColorModeDelegate pSetColorMode;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetAvailableDropoutsDelegate pGetAvailableDropouts;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetDropoutDelegate pGetDropout;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetDropoutDelegate pSetDropout;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetADFStatusDelegate pGetADFStatus;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetEngineDelegate pGetEngine;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal InitDelegate pInit;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetDefaultsDelegate pSetDefaults;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SaveSettingsDelegate pSaveSettings;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LoadSettingsDelegate pLoadSettings;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ResetScannerDelegate pResetScanner;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ReserveScannerDelegate pReserveScanner;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ReleaseScannerDelegate pReleaseScanner;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetUIModeDelegate pGetUIMode;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetUIModeDelegate pSetUIMode;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetScannerSizeDelegate pGetScannerSize;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetFlatbedSizeDelegate pGetFlatbedSize;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetADFSizeDelegate pGetADFSize;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetTransparencySizeDelegate pGetTransparencySize;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IsPaperSizeSupportedDelegate pIsPaperSizeSupported;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetPaperSizeDelegate pSetPaperSize;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetPaperSizeDelegate pGetPaperSize;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetScanAreaDelegate pSetScanArea;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetScanAreaDelegate pGetScanArea;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PreloadADFDelegate pPreloadADF;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal UnloadADFDelegate pUnloadADF;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ReloadADFDelegate pReloadADF;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ScanPagesDelegate pScanPages;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetPaperSizeAdjustableDelegate pGetPaperSizeAdjustable;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetMarginsAdjustableDelegate pGetMarginsAdjustable;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetStandardPaperSizeDelegate pGetStandardPaperSize;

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
    internal SelectDelegate pSelect;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetSelectedDelegate pGetSelected;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SupportedPapersDelegate pSupportedPapers;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal UnselectDelegate pUnselect;

    /// <summary>
    /// Subscriber lists for the four scan events. The event accessors combine handlers into and
    /// remove them from these fields, and IScannerEvents reads them through its weak parent
    /// reference when native code calls back.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ScanInitFinishedHandler pScanInitFinished;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ScanFinishedHandler pScanFinished;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ScanContinueHandler pScanContinue;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ScanProgressHandler pScanProgress;

    /// <summary>
    /// Event sink for this scanner. It is created at the end of the constructor and set to null by
    /// Dispose or the finalizer once all advises have been dropped.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IScannerEvents pIScannerEvents;

    /// <summary>
    /// Hands the base class the same VTable instance that the constructor initialized and read
    /// from.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal override VTable VTable
    {
        get
        {
            return vtable;
        }
    }

    /// <summary>
    /// Reader over the native function table. It is built by the field initializer, which runs
    /// before the constructor body, so it already exists when the constructor calls Initialize on
    /// it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal VTable vtable = new VTable();

    /// <summary>
    /// Every ReadFunction call receives the same ptr by reference, so each read continues where the
    /// previous one stopped. The calls must therefore stay in exactly the native slot order:
    /// inserting, dropping or swapping one line would bind every later delegate to the wrong native
    /// function.
    /// </summary>
    [SecuritySafeCritical]
    internal Scanner(IntPtr ptrinterface, bool addref)
    {
        this.pInterface = ptrinterface;
        // Initialize returns the position from which the typed reads below start.
        IntPtr ptr = this.vtable.Initialize(this.pInterface, false);
        this.pGetName = this.vtable.ReadFunction<GetNameDelegate>(ref ptr);
        this.pGetVersion = this.vtable.ReadFunction<GetVersionDelegate>(ref ptr);
        this.pGetInitialized = this.vtable.ReadFunction<GetInitializedDelegate>(ref ptr);
        this.pGetScanning = this.vtable.ReadFunction<GetScanningDelegate>(ref ptr);
        this.pGetAvailableUIModes = this.vtable.ReadFunction<GetAvailableUIModesDelegate>(ref ptr);
        this.pGetAvailablePaperSources = this.vtable.ReadFunction<GetAvailablePaperSourcesDelegate>(ref ptr);
        this.pGetPaperSource = this.vtable.ReadFunction<GetPaperSourceDelegate>(ref ptr);
        this.pSetPaperSource = this.vtable.ReadFunction<SetPaperSourceDelegate>(ref ptr);
        this.pGetAvailableADFModes = this.vtable.ReadFunction<GetAvailableADFModesDelegate>(ref ptr);
        this.pGetADFMode = this.vtable.ReadFunction<GetADFModeDelegate>(ref ptr);
        this.pSetADFMode = this.vtable.ReadFunction<SetADFModeDelegate>(ref ptr);
        this.pGetAvailableDuplexModes = this.vtable.ReadFunction<GetAvailableDuplexModesDelegate>(ref ptr);
        this.pGetDuplexMode = this.vtable.ReadFunction<GetDuplexModeDelegate>(ref ptr);
        this.pSetDuplexMode = this.vtable.ReadFunction<SetDuplexModeDelegate>(ref ptr);
        this.pGetAvailableResolutions = this.vtable.ReadFunction<GetAvailableResolutionsDelegate>(ref ptr);
        this.pGetResolution = this.vtable.ReadFunction<GetResolutionDelegate>(ref ptr);
        this.pSetResolution = this.vtable.ReadFunction<SetResolutionDelegate>(ref ptr);
        this.pGetAvailableOrientations = this.vtable.ReadFunction<GetAvailableOrientationsDelegate>(ref ptr);
        this.pGetOrientation = this.vtable.ReadFunction<GetOrientationDelegate>(ref ptr);
        this.pSetOrientation = this.vtable.ReadFunction<SetOrientationDelegate>(ref ptr);
        this.pGetAvailableAutoBrightness = this.vtable.ReadFunction<GetAvailableAutoBrightnessDelegate>(ref ptr);
        this.pGetBrightnessMax = this.vtable.ReadFunction<GetBrightnessMaxDelegate>(ref ptr);
        this.pGetBrightnessDefault = this.vtable.ReadFunction<GetBrightnessDefaultDelegate>(ref ptr);
        this.pGetBrightness = this.vtable.ReadFunction<GetBrightnessDelegate>(ref ptr);
        this.pSetBrightness = this.vtable.ReadFunction<SetBrightnessDelegate>(ref ptr);
        this.pGetContrastMax = this.vtable.ReadFunction<GetContrastMaxDelegate>(ref ptr);
        this.pGetContrastDefault = this.vtable.ReadFunction<GetContrastDefaultDelegate>(ref ptr);
        this.pGetContrast = this.vtable.ReadFunction<GetContrastDelegate>(ref ptr);
        this.pSetContrast = this.vtable.ReadFunction<SetContrastDelegate>(ref ptr);
        this.pGetAvailableColorModes = this.vtable.ReadFunction<GetAvailableColorModesDelegate>(ref ptr);
        this.pGetColorMode = this.vtable.ReadFunction<GetColorModeDelegate>(ref ptr);
        this.pSetColorMode = this.vtable.ReadFunction<SetColorModeDelegate>(ref ptr);
        this.pGetAvailableDropouts = this.vtable.ReadFunction<GetAvailableDropoutsDelegate>(ref ptr);
        this.pGetDropout = this.vtable.ReadFunction<GetDropoutDelegate>(ref ptr);
        this.pSetDropout = this.vtable.ReadFunction<SetDropoutDelegate>(ref ptr);
        this.pGetADFStatus = this.vtable.ReadFunction<GetADFStatusDelegate>(ref ptr);
        this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref ptr);
        this.pInit = this.vtable.ReadFunction<InitDelegate>(ref ptr);
        this.pSetDefaults = this.vtable.ReadFunction<SetDefaultsDelegate>(ref ptr);
        this.pSaveSettings = this.vtable.ReadFunction<SaveSettingsDelegate>(ref ptr);
        this.pLoadSettings = this.vtable.ReadFunction<LoadSettingsDelegate>(ref ptr);
        this.pResetScanner = this.vtable.ReadFunction<ResetScannerDelegate>(ref ptr);
        this.pReserveScanner = this.vtable.ReadFunction<ReserveScannerDelegate>(ref ptr);
        this.pReleaseScanner = this.vtable.ReadFunction<ReleaseScannerDelegate>(ref ptr);
        this.pGetUIMode = this.vtable.ReadFunction<GetUIModeDelegate>(ref ptr);
        this.pSetUIMode = this.vtable.ReadFunction<SetUIModeDelegate>(ref ptr);
        this.pGetScannerSize = this.vtable.ReadFunction<GetScannerSizeDelegate>(ref ptr);
        this.pGetFlatbedSize = this.vtable.ReadFunction<GetFlatbedSizeDelegate>(ref ptr);
        this.pGetADFSize = this.vtable.ReadFunction<GetADFSizeDelegate>(ref ptr);
        this.pGetTransparencySize = this.vtable.ReadFunction<GetTransparencySizeDelegate>(ref ptr);
        this.pIsPaperSizeSupported = this.vtable.ReadFunction<IsPaperSizeSupportedDelegate>(ref ptr);
        this.pSetPaperSize = this.vtable.ReadFunction<SetPaperSizeDelegate>(ref ptr);
        this.pGetPaperSize = this.vtable.ReadFunction<GetPaperSizeDelegate>(ref ptr);
        this.pSetScanArea = this.vtable.ReadFunction<SetScanAreaDelegate>(ref ptr);
        this.pGetScanArea = this.vtable.ReadFunction<GetScanAreaDelegate>(ref ptr);
        this.pPreloadADF = this.vtable.ReadFunction<PreloadADFDelegate>(ref ptr);
        this.pUnloadADF = this.vtable.ReadFunction<UnloadADFDelegate>(ref ptr);
        this.pReloadADF = this.vtable.ReadFunction<ReloadADFDelegate>(ref ptr);
        this.pScanPages = this.vtable.ReadFunction<ScanPagesDelegate>(ref ptr);
        this.pGetPaperSizeAdjustable = this.vtable.ReadFunction<GetPaperSizeAdjustableDelegate>(ref ptr);
        this.pGetMarginsAdjustable = this.vtable.ReadFunction<GetMarginsAdjustableDelegate>(ref ptr);
        this.pGetStandardPaperSize = this.vtable.ReadFunction<GetStandardPaperSizeDelegate>(ref ptr);
        this.pCloneAt = this.vtable.ReadFunction<CloneAtDelegate>(ref ptr);
        this.pCopyTo = this.vtable.ReadFunction<CopyToDelegate>(ref ptr);
        this.pCopyFrom = this.vtable.ReadFunction<CopyFromDelegate>(ref ptr);
        this.pSelect = this.vtable.ReadFunction<SelectDelegate>(ref ptr);
        this.pGetSelected = this.vtable.ReadFunction<GetSelectedDelegate>(ref ptr);
        this.pSupportedPapers = this.vtable.ReadFunction<SupportedPapersDelegate>(ref ptr);
        this.pUnselect = this.vtable.ReadFunction<UnselectDelegate>(ref ptr);
        // Callers pass true when the pointer is only borrowed, as the event callbacks do, so this
        // wrapper takes its own reference. They pass false when the pointer already carries a
        // reference meant for this wrapper, as CloneAt's out result does.
        if (addref)
        {
            this.vtable.pAddRef(this.pInterface);
        }
        // The sink is created last and gets this instance as its weak parent. No advise happens
        // here; that happens only when an event handler is added.
        this.pIScannerEvents = new IScannerEvents(this);
    }

    /// <summary>
    /// Percent is sent as -1 when true and 0 when false, so the default call sends 0. If the
    /// HRESULT is a failure, ThrowExceptionForHR throws before the value is returned.
    /// </summary>
    [SecuritySafeCritical]
    public int GetBrightness(bool Percent = false)
    {
        int Brightness;
        Marshal.ThrowExceptionForHR(this.pGetBrightness(this.pInterface, Percent ? ((short)(-1)) : ((short)0), out Brightness));
        return Brightness;
    }

    /// <summary>
    /// Uses the same -1/0 encoding for Percent as GetBrightness. Brightness is passed through
    /// unchanged, with no range check on this side.
    /// </summary>
    [SecuritySafeCritical]
    public void SetBrightness(bool Percent, int Brightness)
    {
        Marshal.ThrowExceptionForHR(this.pSetBrightness(this.pInterface, Percent ? ((short)(-1)) : ((short)0), Brightness));
    }

    /// <summary>
    /// Same shape as GetBrightness: Percent true becomes -1, false becomes 0, and the native result
    /// is returned after the HRESULT check.
    /// </summary>
    [SecuritySafeCritical]
    public int GetContrast(bool Percent = false)
    {
        int Contrast;
        Marshal.ThrowExceptionForHR(this.pGetContrast(this.pInterface, Percent ? ((short)(-1)) : ((short)0), out Contrast));
        return Contrast;
    }

    /// <summary>
    /// Same shape as SetBrightness. Contrast goes to native code unchanged, with no check against
    /// ContrastMax here.
    /// </summary>
    [SecuritySafeCritical]
    public void SetContrast(bool Percent, int Contrast)
    {
        Marshal.ThrowExceptionForHR(this.pSetContrast(this.pInterface, Percent ? ((short)(-1)) : ((short)0), Contrast));
    }

    /// <summary>
    /// A null native pointer yields a null Engine. Otherwise a new Engine wrapper is built with
    /// false as its second argument, so two calls give two distinct wrapper objects around the
    /// pointers returned.
    /// </summary>
    [SecuritySafeCritical]
    public void GetEngine(out Engine Engine)
    {
        IntPtr ptrengine;
        Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptrengine));
        Engine = ((ptrengine == IntPtr.Zero) ? null : new Engine(ptrengine, false));
    }

    /// <summary>
    /// Asynchronously is encoded as -1/0, and FileName is marshalled through NativeBstrMarshaler.
    /// If the HRESULT is a failure, ThrowExceptionForHR raises it as an exception.
    /// </summary>
    [SecuritySafeCritical]
    public void Init(bool Asynchronously, string FileName = "")
    {
        Marshal.ThrowExceptionForHR(this.pInit(this.pInterface, Asynchronously ? ((short)(-1)) : ((short)0), FileName));
    }

    /// <summary>
    /// Plain forwarding; the native side decides what the defaults are.
    /// </summary>
    [SecuritySafeCritical]
    public void SetDefaults()
    {
        Marshal.ThrowExceptionForHR(this.pSetDefaults(this.pInterface));
    }

    /// <summary>
    /// FileName is converted by NativeBstrMarshaler. Any failure the native side reports for the
    /// path comes back as an exception from ThrowExceptionForHR.
    /// </summary>
    [SecuritySafeCritical]
    public void SaveSettings(string FileName)
    {
        Marshal.ThrowExceptionForHR(this.pSaveSettings(this.pInterface, FileName));
    }

    /// <summary>
    /// Mirror of SaveSettings, with the same marshalling and the same error rule.
    /// </summary>
    [SecuritySafeCritical]
    public void LoadSettings(string FileName)
    {
        Marshal.ThrowExceptionForHR(this.pLoadSettings(this.pInterface, FileName));
    }

    /// <summary>
    /// Plain forwarding with HRESULT checking; nothing on the managed side is reset.
    /// </summary>
    [SecuritySafeCritical]
    public void ResetScanner()
    {
        Marshal.ThrowExceptionForHR(this.pResetScanner(this.pInterface));
    }

    /// <summary>
    /// ReserveScanner and ReleaseScanner are separate native calls, and nothing in this class pairs
    /// them. A caller that reserves must call ReleaseScanner itself, and Dispose does not do so.
    /// </summary>
    [SecuritySafeCritical]
    public void ReserveScanner()
    {
        Marshal.ThrowExceptionForHR(this.pReserveScanner(this.pInterface));
    }

    [SecuritySafeCritical]
    public void ReleaseScanner()
    {
        Marshal.ThrowExceptionForHR(this.pReleaseScanner(this.pInterface));
    }

    /// <summary>
    /// The native method writes Keep before UIMode. The wrapper returns UIMode and reports Keep
    /// through the out bool.
    /// </summary>
    [SecuritySafeCritical]
    public RSDST GetUIMode(out bool Keep)
    {
        short keep;
        RSDST UIMode;
        Marshal.ThrowExceptionForHR(this.pGetUIMode(this.pInterface, out keep, out UIMode));
        // Only -1 counts as true. A native value of 1 would come back as Keep = false.
        Keep = keep == -1;
        return UIMode;
    }

    /// <summary>
    /// Keep defaults to false, which is sent as 0. SetUIMode(mode, true) sends -1.
    /// </summary>
    [SecuritySafeCritical]
    public void SetUIMode(RSDST UIMode, bool Keep = false)
    {
        Marshal.ThrowExceptionForHR(this.pSetUIMode(this.pInterface, UIMode, Keep ? ((short)(-1)) : ((short)0)));
    }

    /// <summary>
    /// The parameters are ref here but are forwarded to a delegate that declares them out. The
    /// caller's variables hold whatever the native side writes once the call returns.
    /// </summary>
    [SecuritySafeCritical]
    public void GetScannerSize(ref int Width, ref int Height)
    {
        Marshal.ThrowExceptionForHR(this.pGetScannerSize(this.pInterface, out Width, out Height));
    }

    /// <summary>
    /// The flatbed, ADF and transparency sizes each come from their own native method. Nothing here
    /// relates them to GetScannerSize or converts their units.
    /// </summary>
    [SecuritySafeCritical]
    public void GetFlatbedSize(out int Width, out int Height)
    {
        Marshal.ThrowExceptionForHR(this.pGetFlatbedSize(this.pInterface, out Width, out Height));
    }

    /// <summary>
    /// Same pattern as GetFlatbedSize, using the ADF slot of the function table.
    /// </summary>
    [SecuritySafeCritical]
    public void GetADFSize(out int Width, out int Height)
    {
        Marshal.ThrowExceptionForHR(this.pGetADFSize(this.pInterface, out Width, out Height));
    }

    /// <summary>
    /// Same pattern as GetFlatbedSize, using the transparency slot of the function table.
    /// </summary>
    [SecuritySafeCritical]
    public void GetTransparencySize(out int Width, out int Height)
    {
        Marshal.ThrowExceptionForHR(this.pGetTransparencySize(this.pInterface, out Width, out Height));
    }

    /// <summary>
    /// Portrait is encoded as -1/0 and the answer is decoded by comparing with -1. For example,
    /// IsPaperSizeSupported(size, true, source) sends Portrait = -1 and returns true only if
    /// Supported comes back as exactly -1.
    /// </summary>
    [SecuritySafeCritical]
    public bool IsPaperSizeSupported(RSDPP PaperSize, bool Portrait, RSDPS PaperSource)
    {
        short supported;
        Marshal.ThrowExceptionForHR(this.pIsPaperSizeSupported(this.pInterface, PaperSize, Portrait ? ((short)(-1)) : ((short)0), PaperSource, out supported));
        return supported == -1;
    }

    /// <summary>
    /// Width and Height are passed unchanged. No check against PaperSizeAdjustable or
    /// GetStandardPaperSize happens on this side.
    /// </summary>
    [SecuritySafeCritical]
    public void SetPaperSize(int Width, int Height)
    {
        Marshal.ThrowExceptionForHR(this.pSetPaperSize(this.pInterface, Width, Height));
    }

    /// <summary>
    /// Reads back whatever size the native object currently reports, which need not be the last
    /// values passed to SetPaperSize.
    /// </summary>
    [SecuritySafeCritical]
    public void GetPaperSize(out int Width, out int Height)
    {
        Marshal.ThrowExceptionForHR(this.pGetPaperSize(this.pInterface, out Width, out Height));
    }

    /// <summary>
    /// The four values go to native code in the order left, top, Width, Height, the same order
    /// GetScanArea returns them. No bounds check against the scanner size is made here.
    /// </summary>
    [SecuritySafeCritical]
    public void SetScanArea(int left, int top, int Width, int Height)
    {
        Marshal.ThrowExceptionForHR(this.pSetScanArea(this.pInterface, left, top, Width, Height));
    }

    /// <summary>
    /// The four out values are filled in the same order SetScanArea takes them.
    /// </summary>
    [SecuritySafeCritical]
    public void GetScanArea(out int left, out int top, out int Width, out int Height)
    {
        Marshal.ThrowExceptionForHR(this.pGetScanArea(this.pInterface, out left, out top, out Width, out Height));
    }

    /// <summary>
    /// PreloadADF, UnloadADF and ReloadADF each forward one native call and check its HRESULT. No
    /// ADF state is tracked on the managed side.
    /// </summary>
    [SecuritySafeCritical]
    public void PreloadADF()
    {
        Marshal.ThrowExceptionForHR(this.pPreloadADF(this.pInterface));
    }

    [SecuritySafeCritical]
    public void UnloadADF()
    {
        Marshal.ThrowExceptionForHR(this.pUnloadADF(this.pInterface));
    }

    [SecuritySafeCritical]
    public void ReloadADF()
    {
        Marshal.ThrowExceptionForHR(this.pReloadADF(this.pInterface));
    }

    /// <summary>
    /// Both flags use the -1/0 encoding. For example, ScanPages(name, format, true) sends
    /// Asynchronously = -1 and, through the default, Append = 0.
    /// </summary>
    [SecuritySafeCritical]
    public void ScanPages(string FileName, IMF_FORMAT Format, bool Asynchronously, bool Append = false)
    {
        Marshal.ThrowExceptionForHR(this.pScanPages(this.pInterface, FileName, Format, Asynchronously ? ((short)(-1)) : ((short)0), Append ? ((short)(-1)) : ((short)0)));
    }

    /// <summary>
    /// Width and Height receive whatever the native call writes for the given PaperSize. This
    /// method neither reads nor changes the current paper size on the managed side.
    /// </summary>
    [SecuritySafeCritical]
    public void GetStandardPaperSize(RSDPP PaperSize, out int Width, out int Height)
    {
        Marshal.ThrowExceptionForHR(this.pGetStandardPaperSize(this.pInterface, PaperSize, out Width, out Height));
    }

    /// <summary>
    /// A null SettingManager is sent as a null pointer rather than rejected here. The returned
    /// pointer is wrapped with addref false, so the wrapper takes over the reference that a COM out
    /// interface pointer already carries instead of adding another. A null result gives a null
    /// Scanner.
    /// </summary>
    [SecuritySafeCritical]
    public void CloneAt(SettingManager SettingManager, out Scanner Scanner)
    {
        IntPtr ptrscanner;
        Marshal.ThrowExceptionForHR(this.pCloneAt(this.pInterface, (SettingManager == null) ? IntPtr.Zero : SettingManager.pInterface, out ptrscanner));
        Scanner = ((ptrscanner == IntPtr.Zero) ? null : new Scanner(ptrscanner, false));
    }

    /// <summary>
    /// Maps a null SettingManager to IntPtr.Zero in the same way CloneAt does. The native side
    /// decides how a null target is handled.
    /// </summary>
    [SecuritySafeCritical]
    public void CopyTo(SettingManager SettingManager)
    {
        Marshal.ThrowExceptionForHR(this.pCopyTo(this.pInterface, (SettingManager == null) ? IntPtr.Zero : SettingManager.pInterface));
    }

    /// <summary>
    /// Mirror of CopyTo in the other direction, with the same null-to-zero mapping.
    /// </summary>
    [SecuritySafeCritical]
    public void CopyFrom(SettingManager SettingManager)
    {
        Marshal.ThrowExceptionForHR(this.pCopyFrom(this.pInterface, (SettingManager == null) ? IntPtr.Zero : SettingManager.pInterface));
    }

    /// <summary>
    /// Plain forwarding; the Selected property reads the resulting state back from native code.
    /// </summary>
    [SecuritySafeCritical]
    public void Select()
    {
        Marshal.ThrowExceptionForHR(this.pSelect(this.pInterface));
    }

    /// <summary>
    /// The native output is converted to a managed array by NativeSafeArrayMarshaler, which handles
    /// the array's layout and lifetime.
    /// </summary>
    [SecuritySafeCritical]
    public RSDSUPPORTEDPAPER[] SupportedPapers(RSDPS PaperSource)
    {
        RSDSUPPORTEDPAPER[] Papers;
        Marshal.ThrowExceptionForHR(this.pSupportedPapers(this.pInterface, PaperSource, out Papers));
        return Papers;
    }

    /// <summary>
    /// Counterpart of Select, with the same HRESULT check.
    /// </summary>
    [SecuritySafeCritical]
    public void Unselect()
    {
        Marshal.ThrowExceptionForHR(this.pUnselect(this.pInterface));
    }

    /// <summary>
    /// Both accessors call native code on every access, and nothing is cached. Two reads make two
    /// native calls and can see different values if the native state changed in between.
    /// </summary>
    public RSDPS ADFMode
    {
        [SecuritySafeCritical]
        get
        {
            RSDPS ADFMode;
            Marshal.ThrowExceptionForHR(this.pGetADFMode(this.pInterface, out ADFMode));
            return ADFMode;
        }
        [SecuritySafeCritical]
        set
        {
            // The value is passed as given, with no check against AvailableADFModes.
            Marshal.ThrowExceptionForHR(this.pSetADFMode(this.pInterface, value));
        }
    }

    /// <summary>
    /// Read-only. Each read returns the status value the native side writes at that moment.
    /// </summary>
    public RSDAS ADFStatus
    {
        [SecuritySafeCritical]
        get
        {
            RSDAS ADFStatus;
            Marshal.ThrowExceptionForHR(this.pGetADFStatus(this.pInterface, out ADFStatus));
            return ADFStatus;
        }
    }

    /// <summary>
    /// Returned as the raw enum value written by native code. C# enums accept any underlying value,
    /// so it may hold combinations or values not named in RSDPS.
    /// </summary>
    public RSDPS AvailableADFModes
    {
        [SecuritySafeCritical]
        get
        {
            RSDPS AvailableADFModes;
            Marshal.ThrowExceptionForHR(this.pGetAvailableADFModes(this.pInterface, out AvailableADFModes));
            return AvailableADFModes;
        }
    }

    /// <summary>
    /// Decoded by comparing with -1, so only -1 reports that auto brightness is available.
    /// </summary>
    public bool AvailableAutoBrightness
    {
        [SecuritySafeCritical]
        get
        {
            short availableautobrightness;
            Marshal.ThrowExceptionForHR(this.pGetAvailableAutoBrightness(this.pInterface, out availableautobrightness));
            return availableautobrightness == -1;
        }
    }

    /// <summary>
    /// This and the other Available properties below each make one native call per read and return
    /// the raw enum value. None of the setters in this class consults them.
    /// </summary>
    public RSDII AvailableColorModes
    {
        [SecuritySafeCritical]
        get
        {
            RSDII AvailableColorModes;
            Marshal.ThrowExceptionForHR(this.pGetAvailableColorModes(this.pInterface, out AvailableColorModes));
            return AvailableColorModes;
        }
    }

    public RSDLC AvailableDropouts
    {
        [SecuritySafeCritical]
        get
        {
            RSDLC AvailableDropouts;
            Marshal.ThrowExceptionForHR(this.pGetAvailableDropouts(this.pInterface, out AvailableDropouts));
            return AvailableDropouts;
        }
    }

    public RSDDX AvailableDuplexModes
    {
        [SecuritySafeCritical]
        get
        {
            RSDDX AvailableDuplexModes;
            Marshal.ThrowExceptionForHR(this.pGetAvailableDuplexModes(this.pInterface, out AvailableDuplexModes));
            return AvailableDuplexModes;
        }
    }

    public RSDOR AvailableOrientations
    {
        [SecuritySafeCritical]
        get
        {
            RSDOR AvailableOrientations;
            Marshal.ThrowExceptionForHR(this.pGetAvailableOrientations(this.pInterface, out AvailableOrientations));
            return AvailableOrientations;
        }
    }

    public RSDPS AvailablePaperSources
    {
        [SecuritySafeCritical]
        get
        {
            RSDPS AvailablePaperSources;
            Marshal.ThrowExceptionForHR(this.pGetAvailablePaperSources(this.pInterface, out AvailablePaperSources));
            return AvailablePaperSources;
        }
    }

    /// <summary>
    /// AvailableResolutions has type RSDRS, while Resolution below is a plain int. No conversion
    /// between the two happens here.
    /// </summary>
    public RSDRS AvailableResolutions
    {
        [SecuritySafeCritical]
        get
        {
            RSDRS AvailableResolutions;
            Marshal.ThrowExceptionForHR(this.pGetAvailableResolutions(this.pInterface, out AvailableResolutions));
            return AvailableResolutions;
        }
    }

    public RSDST AvailableUIModes
    {
        [SecuritySafeCritical]
        get
        {
            RSDST AvailableUIModes;
            Marshal.ThrowExceptionForHR(this.pGetAvailableUIModes(this.pInterface, out AvailableUIModes));
            return AvailableUIModes;
        }
    }

    /// <summary>
    /// BrightnessDefault and BrightnessMax are separate native reads. Nothing here ties them to the
    /// Percent mode of GetBrightness or SetBrightness.
    /// </summary>
    public int BrightnessDefault
    {
        [SecuritySafeCritical]
        get
        {
            int BrightnessDefault;
            Marshal.ThrowExceptionForHR(this.pGetBrightnessDefault(this.pInterface, out BrightnessDefault));
            return BrightnessDefault;
        }
    }

    public int BrightnessMax
    {
        [SecuritySafeCritical]
        get
        {
            int BrightnessMax;
            Marshal.ThrowExceptionForHR(this.pGetBrightnessMax(this.pInterface, out BrightnessMax));
            return BrightnessMax;
        }
    }

    /// <summary>
    /// The setter passes the value straight through. Any check against AvailableColorModes is left
    /// to the native side.
    /// </summary>
    public RSDII ColorMode
    {
        [SecuritySafeCritical]
        get
        {
            RSDII ColorMode;
            Marshal.ThrowExceptionForHR(this.pGetColorMode(this.pInterface, out ColorMode));
            return ColorMode;
        }
        [SecuritySafeCritical]
        set
        {
            Marshal.ThrowExceptionForHR(this.pSetColorMode(this.pInterface, value));
        }
    }

    /// <summary>
    /// ContrastDefault and ContrastMax follow the same pattern as their brightness counterparts.
    /// </summary>
    public int ContrastDefault
    {
        [SecuritySafeCritical]
        get
        {
            int ContrastDefault;
            Marshal.ThrowExceptionForHR(this.pGetContrastDefault(this.pInterface, out ContrastDefault));
            return ContrastDefault;
        }
    }

    public int ContrastMax
    {
        [SecuritySafeCritical]
        get
        {
            int ContrastMax;
            Marshal.ThrowExceptionForHR(this.pGetContrastMax(this.pInterface, out ContrastMax));
            return ContrastMax;
        }
    }

    /// <summary>
    /// Read and write both go to native code on every access, and the setter does not check
    /// AvailableDropouts.
    /// </summary>
    public RSDLC Dropout
    {
        [SecuritySafeCritical]
        get
        {
            RSDLC Dropout;
            Marshal.ThrowExceptionForHR(this.pGetDropout(this.pInterface, out Dropout));
            return Dropout;
        }
        [SecuritySafeCritical]
        set
        {
            Marshal.ThrowExceptionForHR(this.pSetDropout(this.pInterface, value));
        }
    }

    /// <summary>
    /// The setter does not check AvailableDuplexModes; a rejected value surfaces as an exception
    /// from ThrowExceptionForHR.
    /// </summary>
    public RSDDX DuplexMode
    {
        [SecuritySafeCritical]
        get
        {
            RSDDX DuplexMode;
            Marshal.ThrowExceptionForHR(this.pGetDuplexMode(this.pInterface, out DuplexMode));
            return DuplexMode;
        }
        [SecuritySafeCritical]
        set
        {
            Marshal.ThrowExceptionForHR(this.pSetDuplexMode(this.pInterface, value));
        }
    }

    /// <summary>
    /// Uses the same -1 test as the other boolean properties: any other native value, 0 or
    /// otherwise, reads as false.
    /// </summary>
    public bool Initialized
    {
        [SecuritySafeCritical]
        get
        {
            short initialized;
            Marshal.ThrowExceptionForHR(this.pGetInitialized(this.pInterface, out initialized));
            return initialized == -1;
        }
    }

    /// <summary>
    /// Decoded with the same -1 rule as Initialized.
    /// </summary>
    public bool MarginsAdjustable
    {
        [SecuritySafeCritical]
        get
        {
            short adjustable;
            Marshal.ThrowExceptionForHR(this.pGetMarginsAdjustable(this.pInterface, out adjustable));
            return adjustable == -1;
        }
    }

    /// <summary>
    /// The native BSTR is converted to a managed string by NativeBstrMarshaler on every read.
    /// </summary>
    public string Name
    {
        [SecuritySafeCritical]
        get
        {
            string Name;
            Marshal.ThrowExceptionForHR(this.pGetName(this.pInterface, out Name));
            return Name;
        }
    }

    /// <summary>
    /// The setter passes the value unchanged, with no check against AvailableOrientations.
    /// </summary>
    public RSDOR Orientation
    {
        [SecuritySafeCritical]
        get
        {
            RSDOR Orientation;
            Marshal.ThrowExceptionForHR(this.pGetOrientation(this.pInterface, out Orientation));
            return Orientation;
        }
        [SecuritySafeCritical]
        set
        {
            Marshal.ThrowExceptionForHR(this.pSetOrientation(this.pInterface, value));
        }
    }

    /// <summary>
    /// Decoded with the same -1 rule. SetPaperSize does not consult this value.
    /// </summary>
    public bool PaperSizeAdjustable
    {
        [SecuritySafeCritical]
        get
        {
            short adjustable;
            Marshal.ThrowExceptionForHR(this.pGetPaperSizeAdjustable(this.pInterface, out adjustable));
            return adjustable == -1;
        }
    }

    /// <summary>
    /// Same RSDPS type as ADFMode and AvailablePaperSources. The setter does no validation.
    /// </summary>
    public RSDPS PaperSource
    {
        [SecuritySafeCritical]
        get
        {
            RSDPS PaperSource;
            Marshal.ThrowExceptionForHR(this.pGetPaperSource(this.pInterface, out PaperSource));
            return PaperSource;
        }
        [SecuritySafeCritical]
        set
        {
            Marshal.ThrowExceptionForHR(this.pSetPaperSource(this.pInterface, value));
        }
    }

    /// <summary>
    /// A plain int on both sides; the value is neither matched against AvailableResolutions nor
    /// rounded here.
    /// </summary>
    public int Resolution
    {
        [SecuritySafeCritical]
        get
        {
            int Resolution;
            Marshal.ThrowExceptionForHR(this.pGetResolution(this.pInterface, out Resolution));
            return Resolution;
        }
        [SecuritySafeCritical]
        set
        {
            Marshal.ThrowExceptionForHR(this.pSetResolution(this.pInterface, value));
        }
    }

    /// <summary>
    /// Decoded with the same -1 rule. Each read asks the native object again.
    /// </summary>
    public bool Scanning
    {
        [SecuritySafeCritical]
        get
        {
            short Scanning;
            Marshal.ThrowExceptionForHR(this.pGetScanning(this.pInterface, out Scanning));
            return Scanning == -1;
        }
    }

    /// <summary>
    /// Decoded with the same -1 rule, reflecting the state that Select and Unselect change.
    /// </summary>
    public bool Selected
    {
        [SecuritySafeCritical]
        get
        {
            short Selected;
            Marshal.ThrowExceptionForHR(this.pGetSelected(this.pInterface, out Selected));
            return Selected == -1;
        }
    }

    /// <summary>
    /// Converted from the native BSTR through NativeBstrMarshaler on every read.
    /// </summary>
    public string Version
    {
        [SecuritySafeCritical]
        get
        {
            string Version;
            Marshal.ThrowExceptionForHR(this.pGetVersion(this.pInterface, out Version));
            return Version;
        }
    }

    /// <summary>
    /// Each add calls Advise and each remove calls Unadvise on the shared sink, whether or not the
    /// handler list was empty before or is empty after. Removing a handler that was never added
    /// leaves the list unchanged, but Unadvise still runs.
    /// </summary>
    public event ScanInitFinishedHandler OnScanInitFinished
    {
        add
        {
            this.pScanInitFinished = (ScanInitFinishedHandler)Delegate.Combine(this.pScanInitFinished, value);
            this.pIScannerEvents.Advise(this);
        }
        remove
        {
            this.pScanInitFinished = (ScanInitFinishedHandler)Delegate.Remove(this.pScanInitFinished, value);
            this.pIScannerEvents.Unadvise(this);
        }
    }

    /// <summary>
    /// Same add and remove pattern as OnScanInitFinished, applied to pScanFinished.
    /// </summary>
    public event ScanFinishedHandler OnScanFinished
    {
        add
        {
            this.pScanFinished = (ScanFinishedHandler)Delegate.Combine(this.pScanFinished, value);
            this.pIScannerEvents.Advise(this);
        }
        remove
        {
            this.pScanFinished = (ScanFinishedHandler)Delegate.Remove(this.pScanFinished, value);
            this.pIScannerEvents.Unadvise(this);
        }
    }

    /// <summary>
    /// Same add and remove pattern as OnScanInitFinished, applied to pScanContinue.
    /// </summary>
    public event ScanContinueHandler OnScanContinue
    {
        add
        {
            this.pScanContinue = (ScanContinueHandler)Delegate.Combine(this.pScanContinue, value);
            this.pIScannerEvents.Advise(this);
        }
        remove
        {
            this.pScanContinue = (ScanContinueHandler)Delegate.Remove(this.pScanContinue, value);
            this.pIScannerEvents.Unadvise(this);
        }
    }

    /// <summary>
    /// Same add and remove pattern as OnScanInitFinished, applied to pScanProgress.
    /// </summary>
    public event ScanProgressHandler OnScanProgress
    {
        add
        {
            this.pScanProgress = (ScanProgressHandler)Delegate.Combine(this.pScanProgress, value);
            this.pIScannerEvents.Advise(this);
        }
        remove
        {
            this.pScanProgress = (ScanProgressHandler)Delegate.Remove(this.pScanProgress, value);
            this.pIScannerEvents.Unadvise(this);
        }
    }

    /// <summary>
    /// Drops every advise before base.Dispose. Nulling the sink makes a second Dispose skip this
    /// step. After Dispose, adding or removing an event handler dereferences the null sink and
    /// throws NullReferenceException, so events must not be touched once the object is disposed.
    /// </summary>
    [SecuritySafeCritical]
    public override void Dispose()
    {
        if (this.pIScannerEvents != null)
        {
            this.pIScannerEvents.UnadviseAll(this);
            this.pIScannerEvents = null;
        }
        base.Dispose();
    }

    /// <summary>
    /// Runs the same sink cleanup as the first part of Dispose. If Dispose already ran, the null
    /// check skips it. base.Dispose is not called from here.
    /// </summary>
    [SecuritySafeCritical]
    ~Scanner()
    {
        if (this.pIScannerEvents != null)
        {
            this.pIScannerEvents.UnadviseAll(this);
            this.pIScannerEvents = null;
        }
    }

    /// <summary>
    /// Event sink that native code can call. CreateInterface builds a function table whose entries
    /// point at the four instance methods below, and each method forwards the call to its parent's
    /// handler list. The parent is held weakly, so the sink does not keep the Scanner alive.
    /// </summary>
    [Guid("C2FED40F-4B71-40AB-80BA-521019D2B744")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class IScannerEvents : Callback
    {
        /// <summary>
        /// These fields keep the marshalled callback delegates reachable. Without them the garbage
        /// collector could reclaim the delegates while native code still holds the function
        /// pointers made from them.
        /// </summary>
        internal ScanInitFinishedDelegate pScanInitFinished;

        internal ScanFinishedDelegate pScanFinished;

        internal ScanContinueDelegate pScanContinue;

        internal ScanProgressDelegate pScanProgress;

        /// <summary>
        /// Weak link to the owning Scanner. Once that Scanner has been collected, TryGetTarget
        /// yields null and every callback does nothing and returns 0.
        /// </summary>
        internal WeakReference<Scanner> pParent;

        /// <summary>
        /// Calls each subscriber in turn and always returns 0 (S_OK): when the parent is gone, when
        /// no one subscribed, and when a handler threw.
        /// </summary>
        internal int ScanInitFinished([In] IntPtr pInterface, [In] IntPtr Scanner, [In] int ErrorCode)
        {
            Scanner target = null;
            this.pParent.TryGetTarget(out target);
            if (target != null && target.pScanInitFinished != null)
            {
                // GetInvocationList takes a snapshot, so handlers added or removed while the loop
                // runs do not change this round.
                Delegate[] invocationList = target.pScanInitFinished.GetInvocationList();
                for (int index = 0; index < invocationList.Length; index++)
                {
                    ScanInitFinishedHandler scanInitFinishedHandler = (ScanInitFinishedHandler)invocationList[index];
                    if (scanInitFinishedHandler != null)
                    {
                        // Exceptions from a handler are swallowed, so they do not cross into
                        // native code and do not stop the later handlers.
                        try
                        {
                            // Each handler gets its own new wrapper built with addref true,
                            // because the pointer argument is only borrowed for the duration of
                            // the call. A null pointer gives a null Scanner. This wrapper is a
                            // different object from the parent, so a reference comparison with the
                            // subscribed Scanner is false.
                            scanInitFinishedHandler((Scanner == IntPtr.Zero) ? null : new Scanner(Scanner, true), ErrorCode);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as ScanInitFinished: a snapshot of handlers, a fresh AddRef'd wrapper per
        /// handler, exceptions swallowed, and a return value of 0.
        /// </summary>
        internal int ScanFinished([In] IntPtr pInterface, [In] IntPtr Scanner, [In] int ErrorCode)
        {
            Scanner target = null;
            this.pParent.TryGetTarget(out target);
            if (target != null && target.pScanFinished != null)
            {
                Delegate[] invocationList = target.pScanFinished.GetInvocationList();
                for (int index = 0; index < invocationList.Length; index++)
                {
                    ScanFinishedHandler scanFinishedHandler = (ScanFinishedHandler)invocationList[index];
                    if (scanFinishedHandler != null)
                    {
                        try
                        {
                            scanFinishedHandler((Scanner == IntPtr.Zero) ? null : new Scanner(Scanner, true), ErrorCode);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Continue is shared by all handlers. It is converted to a bool before each handler runs
        /// and written back afterwards, so each handler sees the previous one's choice. For
        /// example, native code passes -1, handler A sets false and Continue becomes 0; handler B
        /// then receives false, and if it leaves it alone, 0 goes back to native code.
        /// </summary>
        internal int ScanContinue([In] IntPtr pInterface, [In] IntPtr Scanner, [In][Out] ref short Continue)
        {
            Scanner target = null;
            this.pParent.TryGetTarget(out target);
            if (target != null && target.pScanContinue != null)
            {
                Delegate[] invocationList = target.pScanContinue.GetInvocationList();
                for (int index = 0; index < invocationList.Length; index++)
                {
                    ScanContinueHandler scanContinueHandler = (ScanContinueHandler)invocationList[index];
                    if (scanContinueHandler != null)
                    {
                        try
                        {
                            bool continue_ = Continue == -1;
                            scanContinueHandler((Scanner == IntPtr.Zero) ? null : new Scanner(Scanner, true), ref continue_);
                            // Skipped when the handler throws, so Continue keeps the value it had
                            // before that handler ran.
                            Continue = (continue_ ? ((short)(-1)) : ((short)0));
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Uses the same Continue chaining and write-back rule as ScanContinue. Percent is passed
        /// unchanged to every handler.
        /// </summary>
        internal int ScanProgress([In] IntPtr pInterface, [In] IntPtr Scanner, [In] int Percent, [In][Out] ref short Continue)
        {
            Scanner target = null;
            this.pParent.TryGetTarget(out target);
            if (target != null && target.pScanProgress != null)
            {
                Delegate[] invocationList = target.pScanProgress.GetInvocationList();
                for (int index = 0; index < invocationList.Length; index++)
                {
                    ScanProgressHandler scanProgressHandler = (ScanProgressHandler)invocationList[index];
                    if (scanProgressHandler != null)
                    {
                        try
                        {
                            bool continue_ = Continue == -1;
                            scanProgressHandler((Scanner == IntPtr.Zero) ? null : new Scanner(Scanner, true), Percent, ref continue_);
                            Continue = (continue_ ? ((short)(-1)) : ((short)0));
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// trackResurrection false makes this a short weak reference, which is cleared once the
        /// parent becomes unreachable. While the Scanner finalizer runs, callbacks already see a
        /// null target.
        /// </summary>
        [SecuritySafeCritical]
        internal IScannerEvents(Scanner parent)
        {
            this.pParent = new WeakReference<Scanner>(parent, false);
        }

        /// <summary>
        /// Each callback is stored in a field before its function pointer is taken, so the pointer
        /// stays valid for as long as this sink lives. The filled table is then handed to the base
        /// CreateInterface. The three IUnknown slots are not set here.
        /// </summary>
        [SecuritySafeCritical]
        internal override void CreateInterface()
        {
            IScannerEvents.VTABLE vTable = default(IScannerEvents.VTABLE);
            this.pScanInitFinished = ScanInitFinished;
            vTable.pScanInitFinished = Marshal.GetFunctionPointerForDelegate<ScanInitFinishedDelegate>(this.pScanInitFinished);
            this.pScanFinished = ScanFinished;
            vTable.pScanFinished = Marshal.GetFunctionPointerForDelegate<ScanFinishedDelegate>(this.pScanFinished);
            this.pScanContinue = ScanContinue;
            vTable.pScanContinue = Marshal.GetFunctionPointerForDelegate<ScanContinueDelegate>(this.pScanContinue);
            this.pScanProgress = ScanProgress;
            vTable.pScanProgress = Marshal.GetFunctionPointerForDelegate<ScanProgressDelegate>(this.pScanProgress);
            this.CreateInterface<IScannerEvents.VTABLE>(vTable);
        }

        /// <summary>
        /// Field order is the native table layout: the three IUnknown entries come first, then the
        /// four event entries. Reordering the fields would put function pointers in the wrong
        /// slots.
        /// </summary>
        internal struct VTABLE : Callback.IVTable
        {
            public IntPtr pQueryInterface;

            public IntPtr pAddRef;

            public IntPtr pRelease;

            public IntPtr pScanInitFinished;

            public IntPtr pScanFinished;

            public IntPtr pScanContinue;

            public IntPtr pScanProgress;

            /// <summary>
            /// These three setters implement Callback.IVTable so the first three IUnknown slots can
            /// be filled from outside this struct.
            /// </summary>
            public void SetQueryInterface(IntPtr ptr)
            {
                this.pQueryInterface = ptr;
            }

            public void SetAddRef(IntPtr ptr)
            {
                this.pAddRef = ptr;
            }

            public void SetRelease(IntPtr ptr)
            {
                this.pRelease = ptr;
            }
        }

        /// <summary>
        /// These signatures must match what native code calls. Continue is a 16-bit in/out value
        /// that uses the -1/0 boolean encoding.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ScanContinueDelegate([In] IntPtr pInterface, [In] IntPtr Scanner, [In][Out] ref short Continue);

        [SuppressUnmanagedCodeSecurity]
        internal delegate int ScanFinishedDelegate([In] IntPtr pInterface, [In] IntPtr Scanner, [In] int ErrorCode);

        [SuppressUnmanagedCodeSecurity]
        internal delegate int ScanInitFinishedDelegate([In] IntPtr pInterface, [In] IntPtr Scanner, [In] int ErrorCode);

        [SuppressUnmanagedCodeSecurity]
        internal delegate int ScanProgressDelegate([In] IntPtr pInterface, [In] IntPtr Scanner, [In] int Percent, [In][Out] ref short Continue);
    }

    /// <summary>
    /// Each native method delegate takes the interface pointer first and returns an HRESULT, which
    /// the public wrappers pass to ThrowExceptionForHR. Its parameters must match the native slot
    /// exactly in order and size.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int CloneAtDelegate([In] IntPtr pInterface, [In] IntPtr SettingManager, out IntPtr Scanner);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int CopyFromDelegate([In] IntPtr pInterface, [In] IntPtr SettingManager);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int CopyToDelegate([In] IntPtr pInterface, [In] IntPtr SettingManager);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetADFModeDelegate([In] IntPtr pInterface, out RSDPS ADFMode);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetADFSizeDelegate([In] IntPtr pInterface, out int Width, out int Height);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetADFStatusDelegate([In] IntPtr pInterface, out RSDAS ADFStatus);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailableADFModesDelegate([In] IntPtr pInterface, out RSDPS AvailableADFModes);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailableAutoBrightnessDelegate([In] IntPtr pInterface, out short AvailableAutoBrightness);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailableColorModesDelegate([In] IntPtr pInterface, out RSDII AvailableColorModes);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailableDropoutsDelegate([In] IntPtr pInterface, out RSDLC AvailableDropouts);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailableDuplexModesDelegate([In] IntPtr pInterface, out RSDDX AvailableDuplexModes);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailableOrientationsDelegate([In] IntPtr pInterface, out RSDOR AvailableOrientations);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailablePaperSourcesDelegate([In] IntPtr pInterface, out RSDPS AvailablePaperSources);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailableResolutionsDelegate([In] IntPtr pInterface, out RSDRS AvailableResolutions);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetAvailableUIModesDelegate([In] IntPtr pInterface, out RSDST AvailableUIModes);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetBrightnessDefaultDelegate([In] IntPtr pInterface, out int BrightnessDefault);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetBrightnessDelegate([In] IntPtr pInterface, [In] short Percent, out int Brightness);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetBrightnessMaxDelegate([In] IntPtr pInterface, out int BrightnessMax);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetColorModeDelegate([In] IntPtr pInterface, out RSDII ColorMode);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetContrastDefaultDelegate([In] IntPtr pInterface, out int ContrastDefault);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetContrastDelegate([In] IntPtr pInterface, [In] short Percent, out int Contrast);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetContrastMaxDelegate([In] IntPtr pInterface, out int ContrastMax);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetDropoutDelegate([In] IntPtr pInterface, out RSDLC Dropout);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetDuplexModeDelegate([In] IntPtr pInterface, out RSDDX DuplexMode);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetFlatbedSizeDelegate([In] IntPtr pInterface, out int Width, out int Height);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetInitializedDelegate([In] IntPtr pInterface, out short Initialized);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetMarginsAdjustableDelegate([In] IntPtr pInterface, out short Adjustable);

    /// <summary>
    /// The name arrives as a BSTR and NativeBstrMarshaler turns it into a managed string.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out string Name);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetOrientationDelegate([In] IntPtr pInterface, out RSDOR Orientation);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetPaperSizeAdjustableDelegate([In] IntPtr pInterface, out short Adjustable);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetPaperSizeDelegate([In] IntPtr pInterface, out int Width, out int Height);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetPaperSourceDelegate([In] IntPtr pInterface, out RSDPS PaperSource);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetResolutionDelegate([In] IntPtr pInterface, out int Resolution);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetScanAreaDelegate([In] IntPtr pInterface, out int left, out int top, out int Width, out int Height);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetScannerSizeDelegate([In] IntPtr pInterface, out int Width, out int Height);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetScanningDelegate([In] IntPtr pInterface, out short Scanning);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetSelectedDelegate([In] IntPtr pInterface, out short Selected);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetStandardPaperSizeDelegate([In] IntPtr pInterface, [In] RSDPP PaperSize, out int Width, out int Height);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetTransparencySizeDelegate([In] IntPtr pInterface, out int Width, out int Height);

    /// <summary>
    /// The native order is Keep then UIMode, which the public GetUIMode reorders for its caller.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetUIModeDelegate([In] IntPtr pInterface, out short Keep, out RSDST UIMode);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetVersionDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out string Version);

    /// <summary>
    /// The filename is marshalled in as a BSTR by NativeBstrMarshaler, and Asynchronously is the
    /// 16-bit -1/0 flag.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int InitDelegate([In] IntPtr pInterface, [In] short Asynchronously, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string FileName);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int IsPaperSizeSupportedDelegate([In] IntPtr pInterface, [In] RSDPP PaperSize, [In] short Portrait, [In] RSDPS PaperSource, out short Supported);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int LoadSettingsDelegate([In] IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string FileName);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int PreloadADFDelegate([In] IntPtr pInterface);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int ReleaseScannerDelegate([In] IntPtr pInterface);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int ReloadADFDelegate([In] IntPtr pInterface);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int ReserveScannerDelegate([In] IntPtr pInterface);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int ResetScannerDelegate([In] IntPtr pInterface);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SaveSettingsDelegate([In] IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string FileName);

    /// <summary>
    /// Continue is passed by reference. Whatever a handler leaves in it is written back to native
    /// code as -1 for true and 0 for false.
    /// </summary>
    public delegate void ScanContinueHandler(Scanner Scanner, ref bool Continue);

    /// <summary>
    /// ErrorCode is forwarded unchanged from the native callback.
    /// </summary>
    public delegate void ScanFinishedHandler(Scanner Scanner, int ErrorCode);

    /// <summary>
    /// Same shape as ScanFinishedHandler, raised from the ScanInitFinished callback.
    /// </summary>
    public delegate void ScanInitFinishedHandler(Scanner Scanner, int ErrorCode);

    /// <summary>
    /// Both boolean arguments travel as 16-bit -1/0 values, and FileName is sent as a BSTR.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int ScanPagesDelegate([In] IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string FileName, [In] IMF_FORMAT Format, [In] short Asynchronously, [In] short Append);

    /// <summary>
    /// Percent is forwarded unchanged. Continue follows the same write-back rule as in
    /// ScanContinueHandler.
    /// </summary>
    public delegate void ScanProgressHandler(Scanner Scanner, int Percent, ref bool Continue);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SelectDelegate([In] IntPtr pInterface);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetADFModeDelegate([In] IntPtr pInterface, [In] RSDPS value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetBrightnessDelegate([In] IntPtr pInterface, [In] short Percent, [In] int Brightness);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetColorModeDelegate([In] IntPtr pInterface, [In] RSDII value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetContrastDelegate([In] IntPtr pInterface, [In] short Percent, [In] int Contrast);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetDefaultsDelegate([In] IntPtr pInterface);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetDropoutDelegate([In] IntPtr pInterface, [In] RSDLC value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetDuplexModeDelegate([In] IntPtr pInterface, [In] RSDDX value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetOrientationDelegate([In] IntPtr pInterface, [In] RSDOR value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetPaperSizeDelegate([In] IntPtr pInterface, [In] int Width, [In] int Height);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetPaperSourceDelegate([In] IntPtr pInterface, [In] RSDPS value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetResolutionDelegate([In] IntPtr pInterface, [In] int value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetScanAreaDelegate([In] IntPtr pInterface, [In] int left, [In] int top, [In] int Width, [In] int Height);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetUIModeDelegate([In] IntPtr pInterface, [In] RSDST UIMode, [In] short Keep);

    /// <summary>
    /// The papers come back as a native SAFEARRAY that NativeSafeArrayMarshaler converts into the
    /// managed RSDSUPPORTEDPAPER array.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SupportedPapersDelegate([In] IntPtr pInterface, [In] RSDPS PaperSource, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeSafeArrayMarshaler))] out RSDSUPPORTEDPAPER[] Papers);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int UnloadADFDelegate([In] IntPtr pInterface);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int UnselectDelegate([In] IntPtr pInterface);
}
