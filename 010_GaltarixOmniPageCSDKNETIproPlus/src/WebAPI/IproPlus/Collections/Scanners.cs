/*
 * Wraps a native COM-style scanner collection for managed callers. The constructor copies function
 * pointers out of the interface's vtable, in slot order, into delegate fields. Each public member
 * then calls one of those delegates with pInterface and turns a failing HRESULT into an exception
 * through Marshal.ThrowExceptionForHR. Returned interface pointers become Scanner, Engine or
 * Enumerator wrappers, or null when the pointer is zero. Events go through the nested
 * IScannersEvents object, which builds its own vtable of managed callbacks and reaches the
 * collection only through a weak reference; Dispose and the finalizer unadvise it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// The delegate fields below are bound once in the constructor and never reassigned, except the
    /// three event fields, which hold the multicast handler lists that the event accessors change
    /// and the callbacks read.
    /// </summary>
    public class Scanners : CoClass, IEnumerable {
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal SetConfigFileLocationDelegate pSetConfigFileLocation;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetConfigFileLocationDelegate pGetConfigFileLocation;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ScannerWizardDelegate pScannerWizard;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal LoadSettingsDelegate pLoadSettings;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal SaveSettingsDelegate pSaveSettings;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetPaperSizeDelegate pGetPaperSize;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal SelectedDelegate pSelected;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal SetCustomerIDDelegate pSetCustomerID;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ScanWizardFinishedHandler pScanWizardFinished;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal SettingsLoadedHandler pSettingsLoaded;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal SelectionChangedHandler pSelectionChanged;
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal IScannersEvents pIScannersEvents;

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal override VTable VTable { get { return vtable; } }
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();
        /// <exclude/>
        [SecuritySafeCritical]
        internal Scanners(IntPtr ptrinterface, bool addref) {
            // pInterface must be set before vtable.Initialize, because the vtable is read from
            // this pointer and every later call passes it as the first argument.
            pInterface = ptrinterface;
            var lpVtbl = vtable.Initialize(pInterface, false);
            // Each ReadFunction call takes the slot at lpVtbl and moves the ref cursor on by one,
            // so these lines must follow the native method layout exactly. Reordering, adding or
            // removing one line would bind every later delegate to the wrong native method. Note
            // that the setter of ConfigFileLocation comes before its getter.
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref lpVtbl);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref lpVtbl);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref lpVtbl);
            pSetConfigFileLocation = vtable.ReadFunction<SetConfigFileLocationDelegate>(ref lpVtbl);
            pGetConfigFileLocation = vtable.ReadFunction<GetConfigFileLocationDelegate>(ref lpVtbl);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref lpVtbl);
            pScannerWizard = vtable.ReadFunction<ScannerWizardDelegate>(ref lpVtbl);
            pLoadSettings = vtable.ReadFunction<LoadSettingsDelegate>(ref lpVtbl);
            pSaveSettings = vtable.ReadFunction<SaveSettingsDelegate>(ref lpVtbl);
            pGetPaperSize = vtable.ReadFunction<GetPaperSizeDelegate>(ref lpVtbl);
            pSelected = vtable.ReadFunction<SelectedDelegate>(ref lpVtbl);
            pSetCustomerID = vtable.ReadFunction<SetCustomerIDDelegate>(ref lpVtbl);
            // Event callbacks build wrappers with addref true for pointers they receive as
            // arguments, while results taken from out parameters in this class use false. Only the
            // callback case takes an extra reference here.
            if (addref) {
                vtable.pAddRef(pInterface);
            }
            // The events helper is created last and is given this instance, which it keeps only as
            // a weak reference.
            pIScannersEvents = new IScannersEvents(this);
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator() {
            IntPtr value;
            // When the native enumerator pointer is zero, the method returns null rather than an
            // empty enumerator.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out value));
            return value != IntPtr.Zero ? (IEnumerator)new Enumerator<Scanner>(value) : null;
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public void GetItem(object Item, ref Scanner Scanner) {
            // The object key is packed into a Variant for the native call, and item.Clear frees
            // that Variant once the call has returned successfully.
            var item = Variant.ToVariant(Item);
            IntPtr scanner;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, item, out scanner));
            item.Clear();
            // Any Scanner passed in by ref is ignored and overwritten: either a wrapper that takes
            // over the returned pointer without AddRef, or null.
            Scanner = scanner != IntPtr.Zero ? new Scanner(scanner, false) : null;
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine) {
            IntPtr engine;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out engine));
            // The returned Engine pointer is wrapped with addref false, so the wrapper owns the
            // reference that the call handed back.
            Engine = engine != IntPtr.Zero ? new Engine(engine, false) : null;
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public void ScannerWizard([Optional, DefaultParameterValue("IproPlus v16.0")] string ApplicationName, [Optional] IntPtr hWnd, bool Asynchronously = false) {
            // The bool is passed as a COM VARIANT_BOOL: true becomes -1 and false becomes 0.
            // ApplicationName goes through the BSTR marshaler declared on ScannerWizardDelegate.
            Marshal.ThrowExceptionForHR(pScannerWizard(pInterface, ApplicationName, hWnd, Asynchronously ? (short)-1 : (short)0));
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public void LoadSettings(string FileName) {
            // The file name is marshaled as a BSTR by NativeBstrMarshaler; the native side decides
            // how to treat a missing file.
            Marshal.ThrowExceptionForHR(pLoadSettings(pInterface, FileName));
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public void SaveSettings(string FileName) {
            Marshal.ThrowExceptionForHR(pSaveSettings(pInterface, FileName));
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public void GetPaperSize(RSDPP PaperFormat, out int Width, out int Height) {
            // Width and Height come straight from the native call, with no conversion or check on
            // this side.
            Marshal.ThrowExceptionForHR(pGetPaperSize(pInterface, PaperFormat, out Width, out Height));
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public void Selected([Optional, DefaultParameterValue(null)] SettingManager Setting, out Scanner Scanner) {
            IntPtr scanner;
            // A null Setting is sent as IntPtr.Zero; otherwise the raw interface pointer of the
            // SettingManager is passed as is.
            Marshal.ThrowExceptionForHR(pSelected(pInterface, (Setting == null ? IntPtr.Zero : Setting.pInterface), out scanner));
            Scanner = scanner != IntPtr.Zero ? new Scanner(scanner, false) : null;
        }

        /// <exclude/>
        public SCCFG_LOC ConfigFileLocation {
            // Every get is a native round trip, and the value is not cached.
            [SecuritySafeCritical] get {
                SCCFG_LOC value;
                Marshal.ThrowExceptionForHR(pGetConfigFileLocation(pInterface, out value));
                return value;
            }
            // The value goes to the native side unchecked, so any HRESULT error shows up here as
            // an exception.
            [SecuritySafeCritical] set {
                Marshal.ThrowExceptionForHR(pSetConfigFileLocation(pInterface, value));
            }
        }

        /// <exclude/>
        public int Count {
            // Count is read from the native side on each access, so it can change between reads if
            // the native collection changes.
            [SecuritySafeCritical] get {
                int value;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out value));
                return value;
            }
        }

        /// <exclude/>
        public string CustomerID {
            // CustomerID is write-only: there is no getter, and the string goes to native code
            // through the BSTR marshaler.
            [SecuritySafeCritical] set {
                Marshal.ThrowExceptionForHR(pSetCustomerID(pInterface, value));
            }
        }

        /// <summary>Represents the method that handles the ScanWizardFinished event of an Scanners.</summary>
        public delegate void ScanWizardFinishedHandler(Scanners Scanners, int ErrorCode);
        /// <summary>Occurs whenever the scanner wizard has finished.</summary>
        public event ScanWizardFinishedHandler OnScanWizardFinished {
            add {
                // The handler is added to the list that the callback reads through the parent, and
                // then Advise is called on every subscription, not just the first one.
                pScanWizardFinished += value;
                pIScannersEvents.Advise(this);
            }
            remove {
                // Unadvise is called on every removal, even when value was never subscribed and
                // the list stays the same.
                pScanWizardFinished -= value;
                pIScannersEvents.Unadvise(this);
            }
        }

        /// <summary>Represents the method that handles the SettingsLoaded event of an Scanners.</summary>
        public delegate void SettingsLoadedHandler(Scanners Scanners);
        /// <summary>Raised when the settings are loaded.</summary>
        public event SettingsLoadedHandler OnSettingsLoaded {
            add {
                // This works the same way as OnScanWizardFinished: each subscription adds to
                // pSettingsLoaded and calls Advise.
                pSettingsLoaded += value;
                pIScannersEvents.Advise(this);
            }
            remove {
                pSettingsLoaded -= value;
                pIScannersEvents.Unadvise(this);
            }
        }

        /// <summary>Represents the method that handles the SelectionChanged event of an Scanners.</summary>
        public delegate void SelectionChangedHandler(Scanners Scanners, Scanner Scanner);
        /// <summary>Raised when the scanner selection changed.</summary>
        public event SelectionChangedHandler OnSelectionChanged {
            add {
                // This works the same way as the other events: each subscription adds to
                // pSelectionChanged and calls Advise.
                pSelectionChanged += value;
                pIScannersEvents.Advise(this);
            }
            remove {
                pSelectionChanged -= value;
                pIScannersEvents.Unadvise(this);
            }
        }

        /// <exclude/>
        [SecuritySafeCritical]
        public override void Dispose() {
            // The event connections are removed before base.Dispose, while pInterface is still
            // set. Setting the field to null makes a second Dispose call, or the finalizer, skip
            // this step.
            if (pIScannersEvents != null) {
                pIScannersEvents.UnadviseAll(this);
                pIScannersEvents = null;
            }
            base.Dispose();
        }

        /// <exclude/>
        [SecuritySafeCritical]
        ~Scanners() {
            // The finalizer only removes the event connections; it does not call base.Dispose.
            if (pIScannersEvents != null) {
                pIScannersEvents.UnadviseAll(this);
                pIScannersEvents = null;
            }
        }

        /// <summary>
        /// The GUID names the outgoing event interface that this callback object implements for the
        /// native side.
        /// </summary>
        [Guid("EBB66052-B7D1-4B62-A49F-B48F539A6AC7"), EditorBrowsable(EditorBrowsableState.Never)]
        internal class IScannersEvents : Callback {
            /// <summary>
            /// These three delegate fields keep the callback delegates reachable while native code
            /// holds the function pointers made from them. If a delegate were collected, a later
            /// native call through its pointer would jump into freed code.
            /// </summary>
            internal ScanWizardFinishedDelegate pScanWizardFinished;
            internal SettingsLoadedDelegate pSettingsLoaded;
            internal SelectionChangedDelegate pSelectionChanged;
            /// <summary>
            /// The weak reference lets the Scanners instance be collected even while native code
            /// still holds this callback object.
            /// </summary>
            internal WeakReference<Scanners> pParent;

            /// <summary>
            /// Each handler in the invocation list is called on its own inside try/catch, so one
            /// throwing handler neither stops the others nor lets an exception cross back into
            /// native code. Each handler gets a new wrapper built with addref true, so two handlers
            /// receive two separate wrappers. The method always returns 0.
            /// </summary>
            internal int ScanWizardFinished([In] IntPtr pInterface, [In] IntPtr Scanners, [In] int ErrorCode) {
                Scanners parent = null;
                // If the parent has been collected, TryGetTarget leaves parent null and no handler
                // runs, yet the method still returns 0.
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pScanWizardFinished != null) {
                    foreach (ScanWizardFinishedHandler Delegate in parent.pScanWizardFinished.GetInvocationList()) {
                        if (Delegate != null) {
                            try {
                                Delegate(Scanners == IntPtr.Zero ? null : new Scanners(Scanners, true), ErrorCode);
                            }
                            catch { }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// This follows the same pattern as ScanWizardFinished, with only the collection
            /// pointer passed on to the handlers.
            /// </summary>
            internal int SettingsLoaded([In] IntPtr pInterface, [In] IntPtr Scanners) {
                Scanners parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pSettingsLoaded != null) {
                    foreach (SettingsLoadedHandler Delegate in parent.pSettingsLoaded.GetInvocationList()) {
                        if (Delegate != null) {
                            try {
                                Delegate(Scanners == IntPtr.Zero ? null : new Scanners(Scanners, true));
                            }
                            catch { }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Both pointers are wrapped with addref true for each handler, and either one becomes
            /// null when the native side passes zero.
            /// </summary>
            internal int SelectionChanged([In] IntPtr pInterface, [In] IntPtr Scanners, [In] IntPtr Scanner) {
                Scanners parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pSelectionChanged != null) {
                    foreach (SelectionChangedHandler Delegate in parent.pSelectionChanged.GetInvocationList()) {
                        if (Delegate != null) {
                            try {
                                Delegate(Scanners == IntPtr.Zero ? null : new Scanners(Scanners, true), Scanner == IntPtr.Zero ? null : new Scanner(Scanner, true));
                            }
                            catch { }
                        }
                    }
                }
                return 0;
            }

            [SecuritySafeCritical]
            internal IScannersEvents(Scanners parent) {
                // The second argument, false, makes a short weak reference, which does not track
                // the target after finalization.
                pParent = new WeakReference<Scanners>(parent, false);
            }

            [SecuritySafeCritical]
            internal override void CreateInterface() {
                // Each delegate is stored in a field before its pointer goes into the table, so
                // nothing but that field keeps the delegate alive. The struct is then passed to
                // the base CreateInterface, which fills the IUnknown slots through the IVTable
                // setters.
                VTABLE lpVtbl = new VTABLE();
                pScanWizardFinished = new ScanWizardFinishedDelegate(ScanWizardFinished);
                lpVtbl.pScanWizardFinished = Marshal.GetFunctionPointerForDelegate(pScanWizardFinished);
                pSettingsLoaded = new SettingsLoadedDelegate(SettingsLoaded);
                lpVtbl.pSettingsLoaded = Marshal.GetFunctionPointerForDelegate(pSettingsLoaded);
                pSelectionChanged = new SelectionChangedDelegate(SelectionChanged);
                lpVtbl.pSelectionChanged = Marshal.GetFunctionPointerForDelegate(pSelectionChanged);
                CreateInterface(lpVtbl);
            }

            /// <summary>
            /// The field order is the binary layout that native code reads: three IUnknown slots,
            /// then the three event methods in this order. The order of the event fields must match
            /// the native event interface, not the order of the methods above.
            /// </summary>
            internal struct VTABLE : Callback.IVTable {
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                public IntPtr pScanWizardFinished;
                public IntPtr pSettingsLoaded;
                public IntPtr pSelectionChanged;
                /// <summary>
                /// These setters let the Callback base class fill the IUnknown slots without
                /// knowing this struct's concrete layout.
                /// </summary>
                public void SetQueryInterface(IntPtr ptr) {
                    pQueryInterface = ptr;
                }
                public void SetAddRef(IntPtr ptr) {
                    pAddRef = ptr;
                }
                public void SetRelease(IntPtr ptr) {
                    pRelease = ptr;
                }
            }


            /// <summary>
            /// The callback delegate signatures must match the native event method signatures
            /// exactly, because the marshaled pointers are called with that argument layout.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int ScanWizardFinishedDelegate([In] IntPtr pInterface, [In] IntPtr Scanners, [In] int ErrorCode);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int SelectionChangedDelegate([In] IntPtr pInterface, [In] IntPtr Scanners, [In] IntPtr Scanner);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int SettingsLoadedDelegate([In] IntPtr pInterface, [In] IntPtr Scanners);
        }
        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetConfigFileLocationDelegate([In] IntPtr pInterface, out SCCFG_LOC Location);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] Variant Item, out IntPtr Scanner);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetPaperSizeDelegate([In] IntPtr pInterface, [In] RSDPP PaperFormat, out int Width, out int Height);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int LoadSettingsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string FileName);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SaveSettingsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string FileName);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ScannerWizardDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string ApplicationName, [In] IntPtr hWnd, [In] Int16 Asynchronously);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SelectedDelegate([In] IntPtr pInterface, [In] IntPtr Setting, out IntPtr Scanner);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int  SetConfigFileLocationDelegate([In] IntPtr pInterface, [In] SCCFG_LOC value);

        /// <exclude/>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int  SetCustomerIDDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string value);

    }
}
