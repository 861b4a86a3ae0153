/*
 * Exposes the native OCR server object as a managed class. The constructor creates the COM object
 * through OCRServerContext, reads its method slots into delegates in table order, and creates an
 * OCRServerEvents sink. Each public member then calls one delegate and turns a failing HRESULT
 * into an exception. Adding an OnDone handler advises the sink and removing one unadvises it, so
 * each add or remove moves the sink's count by one. Dispose and the finalizer unadvise every
 * remaining subscription before the interface pointer is released.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.OCRServer
{
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
    using System;
    using System.Runtime.InteropServices;

    public class OCRServer : CoClass
    {
        internal delegate int CPUUsageDelegate([In] IntPtr ptr, [In] int CPUUsage);

        /// <summary>
        /// The signature OnDone subscribers see; the arguments are the ones the sink's Done
        /// receives, already converted to managed arrays by the marshalers.
        /// </summary>
        public delegate void DoneHandler(string ID, int StartError, int[] StartErrors, int[][] RuntimeErrors, string[,][] RuntimeErrorDescriptions, string[] ResponseXMLFiles);

        internal delegate int LogDelegate([In] IntPtr ptr, [In] short Log);

        internal delegate int PingDelegate([In] IntPtr ptr, [In] short KickIdle);

        internal delegate int PriorityClassDelegate([In] IntPtr ptr, [In] int Class);

        internal delegate int ProcessIDDelegate([In] IntPtr ptr, out int ProcessID);

        /// <summary>
        /// Strings go to the native side as BSTRs through NativeBstrMarshaler.
        /// </summary>
        internal delegate int RunDelegate([In] IntPtr ptr, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string XML, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string ID);

        internal delegate int SetIdentityAndLicenseDelegate([In] IntPtr ptr, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string CompanyName, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string ProductName, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string LicenseFile, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string Key);

        internal delegate int SetLicenseDelegate([In] IntPtr ptr, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string LicenseFile, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string Key);

        internal delegate int TimeOutDelegate([In] IntPtr ptr, [In] int Sec);

        internal delegate int WorkingDirectoryDelegate([In] IntPtr ptr, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string WorkingDirectory);

        internal static System.Guid clsid = new System.Guid("A1D5F163-1460-437C-A8FD-03D4449DC513");
        /// <summary>
        /// Multicast list that OCRServerEvents.Done reads directly, which is why it is internal.
        /// </summary>
        internal OCRServer.DoneHandler pDoneHandler;
        internal OCRServerEvents pOCRServerEvents;
        internal OCRServer.PriorityClassDelegate pPriorityClass;
        internal OCRServer.PingDelegate pPing;
        internal OCRServer.LogDelegate pLog;
        internal OCRServer.ProcessIDDelegate pProcessID;
        internal OCRServer.RunDelegate pRun;
        internal OCRServer.CPUUsageDelegate pCPUUsage;
        internal OCRServer.SetLicenseDelegate pSetLicense;
        internal OCRServer.SetIdentityAndLicenseDelegate pSetIdentityAndLicense;
        internal OCRServer.TimeOutDelegate pTimeOut;
        internal OCRServer.WorkingDirectoryDelegate pWorkingDirectory;
        internal static System.Guid iid = new System.Guid("C17BE532-86E8-4CE5-8512-7AB79DA0A813");
        /// <summary>
        /// Static and shared by all OCRServer instances; CoClass takes its Release delegate from
        /// here when disposing.
        /// </summary>
        internal static VTable vtable = new VTable();

        public event OCRServer.DoneHandler OnDone
        {
            add
            {
                // Each add calls Advise, which raises the sink's count by one, so every add needs
                // a matching remove or a Dispose.
                this.pDoneHandler += value;
                this.pOCRServerEvents.Advise(this);
            }
            remove
            {
                this.pDoneHandler -= value;
                this.pOCRServerEvents.Unadvise(this);
            }
        }

        public OCRServer()
        {
            // next line forces compiler to keep assembly reference to the native marshaler assembly
            new NativeBstrMarshaler();

            // Creates the native object; this instance owns the returned pointer, and CoClass
            // releases it.
            this.pInterface = OCRServerContext.CreateInstance(clsid, iid);
            lock (this)
            {
                // Initialize returns the slot that follows the three IUnknown slots and four more,
                // and each ReadFunction takes the next slot. These calls must therefore stay in
                // the native interface's method order.
                if (!vtable.Initialized)
                {
                    // initialize VTable
                    IntPtr _ptr = vtable.Initialize(this.pInterface, false);
                    // read functions
                    this.pProcessID = vtable.ReadFunction<ProcessIDDelegate>(ref _ptr);
                    this.pRun = vtable.ReadFunction<RunDelegate>(ref _ptr);
                    this.pCPUUsage = vtable.ReadFunction<CPUUsageDelegate>(ref _ptr);
                    this.pPing = vtable.ReadFunction<PingDelegate>(ref _ptr);
                    this.pTimeOut = vtable.ReadFunction<TimeOutDelegate>(ref _ptr);
                    this.pLog = vtable.ReadFunction<LogDelegate>(ref _ptr);
                    this.pSetLicense = vtable.ReadFunction<SetLicenseDelegate>(ref _ptr);
                    this.pWorkingDirectory = vtable.ReadFunction<WorkingDirectoryDelegate>(ref _ptr);
                    this.pPriorityClass = vtable.ReadFunction<PriorityClassDelegate>(ref _ptr);
                    this.pSetIdentityAndLicense = vtable.ReadFunction<SetIdentityAndLicenseDelegate>(ref _ptr);
                }
            }
            // Created after the table is read; it connects to the server only once OnDone gains a
            // handler.
            this.pOCRServerEvents = new OCRServerEvents(this);
        }

        /// <summary>
        /// Unadvises before base.Dispose, because Unadvise queries the container through
        /// pInterface, which the base then releases.
        /// </summary>
        public override void Dispose()
        {
            if (this.pOCRServerEvents != null)
            {
                this.pOCRServerEvents.UnadviseAll(this);
            }
            this.pOCRServerEvents = null;
            base.Dispose();
        }

        /// <summary>
        /// The base CoClass finalizer runs after this body and releases the interface, so
        /// unadvising has to come first here as well.
        /// </summary>
        ~OCRServer()
        {
            if (this.pOCRServerEvents != null)
            {
                this.pOCRServerEvents.UnadviseAll(this);
            }
            this.pOCRServerEvents = null;
        }

        public int ProcessID
        {
            get
            {
                int _result;
                // ThrowExceptionForHR throws for failure HRESULTs and returns for success codes,
                // so _result is returned only after a success.
                Marshal.ThrowExceptionForHR(this.pProcessID(this.pInterface, out _result));
                return _result;
            }
        }

        public void Run(string XML, string ID)
        {
            Marshal.ThrowExceptionForHR(this.pRun(this.pInterface, XML, ID));
        }

        public int CPUUsage
        {
            set
            {
                Marshal.ThrowExceptionForHR(this.pCPUUsage(this.pInterface, value));
            }
        }

        public void Ping(bool KickIdle)
        {
            // True becomes -1 and false becomes 0, the VARIANT_BOOL values the native method
            // expects as a short.
            Marshal.ThrowExceptionForHR(this.pPing(this.pInterface, KickIdle ? ((short)(-1)) : ((short)0)));
        }

        public int TimeOut
        {
            set
            {
                Marshal.ThrowExceptionForHR(this.pTimeOut(this.pInterface, value));
            }
        }

        public bool Log
        {
            set
            {
                // Same VARIANT_BOOL mapping as Ping.
                Marshal.ThrowExceptionForHR(this.pLog(this.pInterface, value ? ((short)(-1)) : ((short)0)));
            }
        }

        public void SetLicense(string LicenseFile, string Key)
        {
            Marshal.ThrowExceptionForHR(this.pSetLicense(this.pInterface, LicenseFile, Key));
        }

        public void SetIdentityAndLicense(string CompanyName, string ProductName, string LicenseFile, string Key)
        {
        Marshal.ThrowExceptionForHR(this.pSetIdentityAndLicense(this.pInterface, CompanyName, ProductName, LicenseFile, Key));
        }

        public string WorkingDirectory
        {
            set
            {
                Marshal.ThrowExceptionForHR(this.pWorkingDirectory(this.pInterface, value));
            }
        }

        public int PriorityClass
        {
            set
            {
                Marshal.ThrowExceptionForHR(this.pPriorityClass(this.pInterface, value));
            }
        }

        /// <summary>
        /// Returns the shared static table, so CoClass reads Release from the same delegates for
        /// every instance.
        /// </summary>
        internal override VTable VTable
        {
            get
            {
                return vtable;
            }
        }
    }
}
