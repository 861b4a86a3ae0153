/*
 * Wraps one named scanner as an object whose properties and methods each hand a single
 * ScannerSwitch call to a thread-pool worker and block until that call completes. Every call
 * follows the same pattern: take a lock on a shared ManualResetEvent, reset it, queue a lambda
 * that runs the call with the current Settings.settingID, wait on the event, then pass the
 * returned RECERR to CSDKException.Check. Property and setting calls share waitevent, while
 * ScanPage and ScanPages use a separate waitscanevent. Nearly every member first calls Check,
 * which requires this scanner to be the selected one. During ScanPages the nested callback class
 * turns each continue-or-stop query into a ScanMoreEvent.
 */
using System;
using System.Threading;
using System.Security;
using System.ComponentModel;
using System.Diagnostics;

using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.Objects
{
    /// <summary>
    /// Instances are built only through the internal constructor, so the library decides which
    /// names become Scanner objects. Each instance keeps its own pair of wait events, so the
    /// serialization below covers one instance and not all scanners.
    /// </summary>
    public class Scanner
    {
        /// <summary>
        /// Handlers get a ScanMoreEventArgs whose Continue starts as the value passed to CallBack.
        /// Whatever Continue holds after all handlers have run becomes the answer returned to the
        /// scanning code.
        /// </summary>
        [SecuritySafeCritical]
        public delegate void ScanMoreEventHandler(object sender, ScanMoreEventArgs e);
        /// <summary>
        /// ScanPages reads this event when its queued work item runs. The callback object is passed
        /// on only if the event has subscribers at that moment, and null is passed otherwise.
        /// </summary>
        public event ScanMoreEventHandler ScanMoreEvent;
        /// <summary>
        /// Raises ScanMoreEvent with this scanner as sender. CallBackClass.CallBack is the only
        /// caller shown, and it then reads e.Continue back.
        /// </summary>
        [SecuritySafeCritical]
        internal void FireScanMoreEvent(ScanMoreEventArgs e)
        {
            // The delegate is copied to a local before the null test. If a handler is removed on
            // another thread between the test and the call, the invocation still uses the copied,
            // non-null delegate.
            ScanMoreEventHandler handler = ScanMoreEvent;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// Created once in the constructor and reused for every ScanPages call. Its CallBack
        /// therefore always raises events on this same Scanner.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CallBackClass callback;
        /// <summary>
        /// Backing field for Name. Only the internal setter writes it, and the constructor is the
        /// only place shown that does so.
        /// </summary>
        private string cr;
        /// <summary>
        /// Completion signal for every non-scan call, and also the lock object that serializes
        /// those calls. One caller at a time may reset it, queue work and wait on it. Otherwise a
        /// second caller could reset the event mid-call, or wake on the first caller's completion
        /// and read half-written locals.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ManualResetEvent waitevent;
        /// <summary>
        /// Completion signal and lock for ScanPage and ScanPages only. Because it is separate from
        /// waitevent, a long scan does not hold the lock that property reads and writes take. Check
        /// still takes waitevent briefly inside a scan call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ManualResetEvent waitscanevent;
        /// <summary>
        /// Holds the setting collection whose settingID goes into every ScannerSwitch call. The
        /// Settings setter never leaves it null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SettingCollection settings;
        /// <summary>
        /// Both events start unsignalled, and the collection is created before Name and callback
        /// are set. The callback gets this fully set-up instance, since its CallBack later reaches
        /// the events and Settings through the scanner.
        /// </summary>
        [SecuritySafeCritical]
        internal Scanner(string name)
        {
            // Created unsignalled so the first WaitOne blocks until a worker signals it. Each call
            // also resets the event before queuing, so this starting state is not relied on after
            // construction.
            waitevent = new ManualResetEvent(false);
            waitscanevent = new ManualResetEvent(false);
            settings = new SettingCollection();
            Name = name;
            callback = new CallBackClass(this);
        }
        /// <summary>
        /// Adapts the ONETOUCH_CB override point to the Scanner's .NET event. Each CallBack call
        /// becomes one ScanMoreEvent raised on the owning scanner.
        /// </summary>
        [SecuritySafeCritical]
        internal class CallBackClass : ONETOUCH_CB
        {
            /// <summary>
            /// The scanner whose ScanMoreEvent is raised. It is set once in the constructor and
            /// never changed afterwards.
            /// </summary>
            internal Scanner scanner;
            [SecuritySafeCritical]
            public CallBackClass(Scanner scanner)
            {
                this.scanner = scanner;
            }
            /// <summary>
            /// Answers the continue-or-stop query made while ScanPages is running. It copies bMore
            /// into the event args and lets handlers overwrite it. With no handlers, or handlers
            /// that leave it alone, bMore true returns true and false returns false. A handler
            /// setting Continue to false turns a true bMore into a false result.
            /// </summary>
            [SecuritySafeCritical]
            public override bool CallBack(bool bMore, out string fileName)
            {
                // The out parameter must be assigned before returning. This wrapper always
                // supplies null and gives handlers no way to provide a file name.
                fileName = null;
                ScanMoreEventArgs e = new ScanMoreEventArgs();
                e.Continue = bMore;
                scanner.FireScanMoreEvent(e);
                // Read after every handler has run, so the last handler to write Continue decides
                // the result.
                return e.Continue;
            }
        }
        /// <summary>
        /// The scanner's name as given to the constructor. The Selected getter compares it with the
        /// name ScannerSwitch reports as selected, and the Selected setter sends it to select this
        /// scanner.
        /// </summary>
        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                return cr;
            }
            [SecuritySafeCritical]
            internal set
            {
                cr = value;
            }
        }
        /// <summary>
        /// Every ScannerSwitch call reads Settings.settingID when its queued lambda runs on the
        /// worker. Replacing the collection therefore changes which setting ID later calls use, but
        /// not calls that have already run.
        /// </summary>
        public SettingCollection Settings
        {
            [SecuritySafeCritical]
            get
            {
                return settings;
            }
            [SecuritySafeCritical]
            set
            {
                // A null assignment is replaced by a fresh empty SettingCollection. Later calls
                // can then read settingID without a null check.
                settings = value == null ? new SettingCollection() : value;
            }
        }
        /// <summary>
        /// Guard called at the start of almost every member. It asks for Selected, which makes its
        /// own round trip through the thread pool. If this scanner is not the one reported as
        /// selected, it reports RECERR_OPERATION_NOT_ALLOWED through CSDKException.Check. Callers
        /// invoke it while already holding the lock on waitevent. Monitor locks are re-entrant for
        /// the owning thread, so the nested lock in Selected does not block.
        /// </summary>
        [SecuritySafeCritical]
        internal void Check()
        {
            if (!Selected)
                CSDKException.Check(RECERR.RECERR_OPERATION_NOT_ALLOWED, true);
        }
        /// <summary>
        /// True when the scanner name reported as selected for the current setting ID equals Name.
        /// Setting true asks ScannerSwitch to select this scanner. Setting false is allowed only
        /// while this scanner is selected, and then clears the selection.
        /// </summary>
        public bool Selected
        {
            [SecuritySafeCritical]
            get
            {
                // The whole reset, queue and wait sequence stays under the lock, so no other
                // caller on this instance can touch waitevent in between.
                lock (waitevent)
                {
                    RECERR recerr = RECERR.RECERR_OK;
                    // Clears any signal left by an earlier call, so the WaitOne below can only be
                    // released by the work item queued next.
                    waitevent.Reset();
                    string name = null;
                    // The lambda captures the locals name and recerr and passes them as out
                    // arguments, so the worker writes straight into them. They are read only after
                    // WaitOne returns.
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerSelected(Settings.settingID, out name, waitevent, out recerr));
                    waitevent.WaitOne();
                    // Ordinal string equality. Until the worker writes name it holds null, which
                    // matches only when Name is also null. Unlike the other accessors, this getter
                    // does not pass recerr to CSDKException.Check. Its result comes only from this
                    // comparison.
                    return name == Name;
                }
            }
            // Both branches share the lock, the wait and the final error check. Only the queued
            // ScannerSwitch call differs.
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    // Selecting needs no Check first. The scanner need not already be selected,
                    // and this call is how it becomes selected.
                    if (value)
                        ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScannerSelected(Settings.settingID, Name, waitevent, out recerr));
                    else
                    {
                        // Deselecting first confirms that this scanner is the selected one.
                        // Check's nested Selected call resets and waits on the same event. That is
                        // why the event is reset again before the unselect work item is queued.
                        Check();
                        waitevent.Reset();
                        ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScannerUnselected(Settings.settingID, waitevent, out recerr));
                    }
                    waitevent.WaitOne();
                    // A failed select or unselect is reported here, after the worker has finished
                    // and written recerr.
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Reads or sets the error mode that ScannerSwitch keeps for the current setting ID. Both
        /// directions require the scanner to be selected and raise any non-OK RECERR.
        /// </summary>
        public bool IgnoreErrors
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    // Runs inside the lock. Check's own lock on the same event re-enters on this
                    // thread, and its WaitOne completes before the reset below. Each accessor
                    // therefore performs two queued calls, one in Check and one for its own work.
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    // The default false is only what value holds before the worker writes its out
                    // argument. The value returned is the one written by GetScanErrorMode.
                    bool value = false;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanErrorMode(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanErrorMode(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Read-only text from the device query. It is null only if the worker leaves the string
        /// null, since the default is never otherwise replaced.
        /// </summary>
        public string Manufacturer
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    string value = null;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerManufacturer(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Same read-only pattern as Manufacturer, using GetScannerModel.
        /// </summary>
        public string Model
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    string value = null;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerModel(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Same read-only pattern, using GetScannerVersion.
        /// </summary>
        public string Version
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    string value = null;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerVersion(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Write-only. True sends ReserveScanner and false sends ReleaseScanner for the current
        /// setting ID. There is no getter, so the reservation state cannot be read back through
        /// this class.
        /// </summary>
        public bool Reserved
        {
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    if (value)
                        ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.ReserveScanner(Settings.settingID, waitevent, out recerr));
                    else
                        ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.ReleaseScanner(Settings.settingID, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Performs the interface check for the current setting ID and returns nothing. A failure
        /// surfaces only as the exception raised from the returned RECERR.
        /// </summary>
        [SecuritySafeCritical]
        public void CheckInterface()
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.CheckScannerInterface(Settings.settingID, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Reports the start modes the device supports, through the capability call. StartMode
        /// below reads and writes the mode currently chosen.
        /// </summary>
        public RSDST StartModes
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    // Starting value for the out parameter. A normal return from
                    // GetScanStartModeCapa always overwrites it, because out parameters must be
                    // assigned.
                    RSDST value = (RSDST)1;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanStartModeCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Current start mode. The setter sends the value as given, and ScannerSwitch's RECERR
        /// decides whether it is accepted.
        /// </summary>
        public RSDST StartMode
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDST value = (RSDST)1;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanStartMode(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanStartMode(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Supported paper sources, from the capability call. PaperSource holds the one currently
        /// in use.
        /// </summary>
        public RSDPS PaperSources
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    // Starting value only. The out argument written by the worker replaces it
                    // before it is returned.
                    RSDPS value = (RSDPS)63;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanPaperSourceCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Current paper source for the current setting ID. The value is also passed separately to
        /// GetSupportedPaperSizes and IsPaperSizeSupported, which do not read this property.
        /// </summary>
        public RSDPS PaperSource
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDPS value = (RSDPS)63;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanPaperSource(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanPaperSource(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Supported duplex modes, from the capability call. DuplexMode holds the current one.
        /// </summary>
        public RSDDX DuplexModes
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDDX value = (RSDDX)7;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanDuplexCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Current duplex mode, read or written through the standard locked round trip.
        /// </summary>
        public RSDDX DuplexMode
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDDX value = (RSDDX)7;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanDuplex(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanDuplex(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Supported resolutions as the flag type RSDRS, while the current Resolution is a plain
        /// UInt32. Converting between the two is left to the caller.
        /// </summary>
        public RSDRS Resolutions
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDRS value = (RSDRS)131071;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanResolutionCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Current resolution as an unsigned number. Values the device rejects come back as a
        /// non-OK RECERR from SetScanResolution and are raised here.
        /// </summary>
        public UInt32 Resolution
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanResolution(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanResolution(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Supported dropout colors, from the capability call. DropoutColor holds the current one.
        /// </summary>
        public RSDLC DropoutColors
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDLC value = (RSDLC)1;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanDropoutCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Current dropout color, read or written through the standard pattern.
        /// </summary>
        public RSDLC DropoutColor
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDLC value = (RSDLC)1;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanDropout(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanDropout(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Despite the plain name, this reads a capability through GetScanAutoBrightnessCapa. It is
        /// read-only, and no call here turns automatic brightness on or off.
        /// </summary>
        public Boolean AutoBrightness
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    Boolean value = false;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanAutoBrightnessCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Upper bound reported for the absolute Brightness value. BrightnessInPercent is read and
        /// set through separate calls.
        /// </summary>
        public UInt32 MaxBrightness
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanBrightnessMaxVal(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Default absolute brightness reported by the device, read-only.
        /// </summary>
        public UInt32 DefaultBrightness
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanBrightnessDefVal(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Absolute brightness, through GetScanBrightnessVal and SetScanBrightnessVal.
        /// BrightnessInPercent uses GetScanBrightness and SetScanBrightness instead. Any link
        /// between the two values is kept by ScannerSwitch, not by this class.
        /// </summary>
        public UInt32 Brightness
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanBrightnessVal(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanBrightnessVal(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Brightness in percent, through the calls without the Val suffix. No range is checked
        /// here, so an out-of-range value is rejected only if ScannerSwitch returns an error.
        /// </summary>
        public UInt32 BrightnessInPercent
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanBrightness(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanBrightness(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Upper bound reported for the absolute Contrast value.
        /// </summary>
        public UInt32 MaxContrast
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanContrastMaxVal(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Default absolute contrast reported by the device, read-only.
        /// </summary>
        public UInt32 DefaultContrast
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanContrastDefVal(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Absolute contrast, through GetScanContrastVal and SetScanContrastVal. ContrastInPercent
        /// below uses separate calls.
        /// </summary>
        public UInt32 Contrast
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanContrastVal(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanContrastVal(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Contrast in percent, through GetScanContrast and SetScanContrast. As with brightness,
        /// this class does not clamp the value.
        /// </summary>
        public UInt32 ContrastInPercent
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    UInt32 value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanContrast(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanContrast(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Supported orientations, from the capability call. Orientation holds the current one.
        /// </summary>
        public RSDOR Orientations
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDOR value = (RSDOR)63;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanOrientationCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Current orientation, read or written through the standard pattern.
        /// </summary>
        public RSDOR Orientation
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDOR value = (RSDOR)63;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanOrientation(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanOrientation(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Supported bits-per-sample modes, from the capability call. BitsPerSample holds the
        /// current mode.
        /// </summary>
        public RSDII BitsPerSampleModes
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDII value = (RSDII)511;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanBitsPerSampleCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Current bits-per-sample mode, read or written through the standard pattern.
        /// </summary>
        public RSDII BitsPerSample
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDII value = (RSDII)511;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanBitsPerSample(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanBitsPerSample(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Supported adjust modes, read-only. This class has no matching property for a current
        /// adjust mode.
        /// </summary>
        public RSDAD AdjustModes
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDAD value = (RSDAD)32;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanAdjustCapa(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Size reported by GetScannerSize. The three properties below report flatbed, ADF and
        /// transparency sizes through their own calls. The default new SIZE() is returned only if
        /// the worker leaves it unchanged.
        /// </summary>
        public SIZE Size
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    SIZE value = new SIZE();
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerSize(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Flatbed size, read-only.
        /// </summary>
        public SIZE FlatbedSize
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    SIZE value = new SIZE();
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerFlatbedSize(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// ADF size, read-only.
        /// </summary>
        public SIZE ADFSize
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    SIZE value = new SIZE();
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerADFSize(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Transparency size, read-only.
        /// </summary>
        public SIZE TransparencySize
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    SIZE value = new SIZE();
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerTransparencySize(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Returns two arrays from one ScannerSwitch call for the given paper source. Lambdas
        /// cannot use a method's out parameters, so the worker fills locals value1 and value2.
        /// These are copied to the out parameters only after the error check. On error the method
        /// throws, and the caller never receives the outputs.
        /// </summary>
        [SecuritySafeCritical]
        public void GetSupportedPaperSizes(RSDPS papersource, out RSDPP[] papersizes, out RSDPO[] orientations)
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                RSDPP[] value1 = null;
                RSDPO[] value2 = null;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScannerSizesSupported(Settings.settingID, out value1, out value2, papersource, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
                papersizes = value1;
                orientations = value2;
            }
        }
        /// <summary>
        /// Asks ScannerSwitch whether one size, in portrait or not, fits the given source. The
        /// answer comes from the worker's out argument.
        /// </summary>
        [SecuritySafeCritical]
        public bool IsPaperSizeSupported(RSDPP papersize, bool portrait, RSDPS papersource)
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                bool value = false;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.IsScanPaperSizeSupported(Settings.settingID, papersize, portrait, papersource, out value, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
                return value;
            }
        }
        /// <summary>
        /// Current paper size as a SIZE. The setter passes the struct to SetScanPaperSize
        /// unchanged.
        /// </summary>
        public SIZE PaperSize
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    SIZE value = new SIZE();
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanPaperSize(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanPaperSize(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Current scan area as a RECT, read or written through the standard pattern. No bounds are
        /// checked here.
        /// </summary>
        public RECT Area
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RECT value = new RECT();
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanArea(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanArea(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Current ADF status. The starting value 0 is replaced by whatever GetScanADF writes.
        /// </summary>
        public RSDAS ADFStatus
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    RSDAS value = 0;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanADF(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
        }
        /// <summary>
        /// Resets the device state through ResetScanner. It shares only its name with
        /// ManualResetEvent.Reset, which the body also calls on waitevent.
        /// </summary>
        [SecuritySafeCritical]
        public void Reset()
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.ResetScanner(Settings.settingID, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Preloads the ADF through ScanPreloadADF.
        /// </summary>
        [SecuritySafeCritical]
        public void PreloadADF()
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.ScanPreloadADF(Settings.settingID, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Unloads the ADF through ScanUnloadADF.
        /// </summary>
        [SecuritySafeCritical]
        public void UnloadADF()
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.ScanUnloadADF(Settings.settingID, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Reloads the ADF through ScanReloadADF.
        /// </summary>
        [SecuritySafeCritical]
        public void ReloadADF()
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.ScanReloadADF(Settings.settingID, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Performs the readiness check for the current setting ID. A not-ready result surfaces as
        /// the exception from the returned RECERR.
        /// </summary>
        [SecuritySafeCritical]
        public void CheckReady()
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.CheckScannerReady(Settings.settingID, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Asks ScannerSwitch to apply its default scan settings for the current setting ID.
        /// </summary>
        [SecuritySafeCritical]
        public void SetDefaults()
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanDefaults(Settings.settingID, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Asks ScannerSwitch to set the scan parameters from the current setting collection,
        /// identified by settingID.
        /// </summary>
        [SecuritySafeCritical]
        public void SetParametersBySettings()
        {
            lock (waitevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanParamsBySettings(Settings.settingID, waitevent, out recerr));
                waitevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Reads or sets a boolean that is passed straight through to the parameter-source calls.
        /// The class does not interpret it.
        /// </summary>
        public Boolean ParameterSourceIsScanner
        {
            [SecuritySafeCritical]
            get
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    Boolean value = false;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.GetScanParamSource(Settings.settingID, out value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                    return value;
                }
            }
            [SecuritySafeCritical]
            set
            {
                lock (waitevent)
                {
                    Check();
                    RECERR recerr = RECERR.RECERR_OK;
                    waitevent.Reset();
                    ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.SetScanParamSource(Settings.settingID, value, waitevent, out recerr));
                    waitevent.WaitOne();
                    CSDKException.Check(recerr, true);
                }
            }
        }
        /// <summary>
        /// Scans into the named file in the given format using waitscanevent, so this scan does not
        /// hold the property lock for its whole length. Check still briefly takes waitevent, and it
        /// must succeed before the scan is queued.
        /// </summary>
        [SecuritySafeCritical]
        public void ScanPage(string filename, IMF_FORMAT format)
        {
            // Serializes scans on this instance. A second ScanPage or ScanPages call waits here
            // until the first has signalled waitscanevent and released the lock.
            lock (waitscanevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitscanevent.Reset();
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.ScanPage(Settings.settingID, filename, format, waitscanevent, out recerr));
                waitscanevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
        /// <summary>
        /// Scans more than one page into the named file. Between pages, ScannerSwitch can call back
        /// into CallBackClass, so ScanMoreEvent handlers decide whether scanning continues.
        /// </summary>
        [SecuritySafeCritical]
        public void ScanPages(string filename, IMF_FORMAT format)
        {
            lock (waitscanevent)
            {
                Check();
                RECERR recerr = RECERR.RECERR_OK;
                waitscanevent.Reset();
                // The test on ScanMoreEvent runs on the worker thread when the lambda executes.
                // With no subscribers, null is passed instead of callback, so no continue query
                // reaches this class. A handler added after the work item has started is not seen
                // by that scan.
                ThreadPool.QueueUserWorkItem((o) => ScannerSwitch.ScanPages(Settings.settingID, filename, format, ScanMoreEvent != null ? callback : null, waitscanevent, out recerr));
                waitscanevent.WaitOne();
                CSDKException.Check(recerr, true);
            }
        }
    }
}
