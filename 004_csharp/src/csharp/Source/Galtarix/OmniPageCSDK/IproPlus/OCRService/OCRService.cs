/*
 * Wraps a native COM service object behind managed properties, methods and events. Each call goes
 * through a delegate read from the object's vtable, and Marshal.ThrowExceptionForHR turns a
 * failing HRESULT into an exception. A constructor first gets the interface pointer, out of
 * process through CoCreateInstance or in process through the proxy/stub DLL's class factory.
 * ReadVTable then binds every delegate field from that pointer, so nothing can be called before
 * both steps finish. Adding a handler to OnDone or OnPing stores it and asks the shared events
 * object to advise, while Dispose and the finalizer unadvise and dispose that object.
 */
using System;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus.OCRService
{
    /// <summary>
    /// The raw numeric values go to and come from the native Priority get and put calls unchanged.
    /// </summary>
    public enum PRIORITY
    {
        PRIORITY_ABOVE_NORMAL = 0x8000,
        PRIORITY_BELOW_NORMAL = 0x4000,
        PRIORITY_HIGH = 0x80,
        PRIORITY_IDLE = 0x40,
        PRIORITY_NORMAL = 0x20,
        PRIORITY_REALTIME = 0x100,
    }

    /// <summary>
    /// A single instance owns one interface pointer (pInterface) and one events object, and every
    /// member below reads through that pointer.
    /// </summary>
    public class OCRService : CoClass
    {
        // callback delagates

        public delegate void DoneHandler(string ID,  int StartError,  int[] StartErrors,  int[][] RuntimeErrors,  string[,][] RuntimeErrorDescriptions,  string[] ResponseXMLFiles);
        /// <summary>
        /// Holds the combined delegate of every OnDone subscriber. Being internal rather than
        /// private, other types in this assembly can reach it.
        /// </summary>
        internal DoneHandler pDoneHandler;

        public delegate void PingHandler();
        internal PingHandler pPingHandler;


        // Constructors

        public OCRService()
        {
            // The order here matters: CoCreateInstance fills pInterface, ReadVTable reads function
            // pointers from it, and only then are events wired up. The true flag marks the
            // out-of-process mode for the events object.
            CreateInstanceOutProc();
            ReadVTable();
            pOCRServiceEvents = new OCRServiceEvents(this, true);
        }

        public OCRService(String CSDKPath)
        {
            // PATH is adjusted before anything from the SDK directory is loaded. The DllImport of
            // the proxy/stub DLL resolves on its first call in CreateInstanceInProc, and the
            // Windows DLL search includes PATH.
            SetPath(CSDKPath);
            CreateInstanceInProc();
            ReadVTable();
            // False marks the in-process mode for the events object.
            pOCRServiceEvents = new OCRServiceEvents(this, false);
        }


        override public void Dispose()
        {
            // The null check lets Dispose run more than once: the first call clears the field, so
            // a second call skips straight to base.Dispose.
            if (pOCRServiceEvents != null)
            {
                pOCRServiceEvents.UnadviseAll(this);
                pOCRServiceEvents.Dispose();
            }
            // Clearing the field also stops the finalizer from unadvising a second time after an
            // explicit Dispose.
            pOCRServiceEvents = null;
            // The event connection is torn down before the base cleanup runs.
            base.Dispose();
        }

        /// <summary>
        /// Repeats the event teardown of Dispose when the object is collected without an explicit
        /// Dispose; it does not call base.Dispose.
        /// </summary>
        ~OCRService()
        {
            if (pOCRServiceEvents != null)
            {
                pOCRServiceEvents.UnadviseAll(this);
                pOCRServiceEvents.Dispose();
            }
            pOCRServiceEvents = null;
        }

        /// <summary>
        /// Like the other int properties below, the value passes through unchanged with no range
        /// check on this side. A value the native side rejects comes back as a failing HRESULT and
        /// is thrown as an exception.
        /// </summary>
        public int CPUUsage
        {
            get
            {
                int CPUUsage;
                Marshal.ThrowExceptionForHR(pGetCPUUsageDelegate(pInterface, out CPUUsage));
                return CPUUsage;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutCPUUsageDelegate(pInterface, value));
            }
        }

        public int UserCount
        {
            get
            {
                int Users;
                Marshal.ThrowExceptionForHR(pGetUserCountDelegate(pInterface, out Users));
                return Users;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutUserCountDelegate(pInterface, value));
            }
        }

        /// <summary>
        /// Read-only because ReadVTable binds only a getter for this slot.
        /// </summary>
        public int PendingUsers
        {
            get
            {
                int Users;
                Marshal.ThrowExceptionForHR(pGetPendingUsersDelegate(pInterface, out Users));
                return Users;
            }
        }

        public int Lives
        {
            get
            {
                int Lives;
                Marshal.ThrowExceptionForHR(pGetLivesDelegate(pInterface, out Lives));
                return Lives;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutLivesDelegate(pInterface, value));
            }
        }

        /// <summary>
        /// The native parameter is named Sec; no unit conversion happens here.
        /// </summary>
        public int LifeTime
        {
            get
            {
                int Sec;
                Marshal.ThrowExceptionForHR(pGetLifeTimeDelegate(pInterface, out Sec));
                return Sec;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutLifeTimeDelegate(pInterface, value));
            }
        }

        public int TimeOut
        {
            get
            {
                int Sec;
                Marshal.ThrowExceptionForHR(pGetTimeOutDelegate(pInterface, out Sec));
                return Sec;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutTimeOutDelegate(pInterface, value));
            }
        }

        public bool Log
        {
            get
            {
                short Log;
                Marshal.ThrowExceptionForHR(pGetLogDelegate(pInterface, out Log));
                // Only VARIANT_TRUE (-1) maps to true. A native value of 1, for example, reads
                // back as false.
                return (Log == VARIANT_TRUE) ? true : false;
            }
            set
            {
                // Writes use the VARIANT_BOOL pair -1 and 0, not 1 and 0.
                Marshal.ThrowExceptionForHR(pPutLogDelegate(pInterface,
                    (value == true) ? VARIANT_TRUE : VARIANT_FALSE ));
            }
        }

        /// <summary>
        /// Both strings go through the custom BSTR marshaler declared on RunDelegate. The
        /// DoneHandler delegate also carries a string ID as its first argument.
        /// </summary>
        public void Run(string XML, string ID)
        {
            Marshal.ThrowExceptionForHR(pRunDelegate(pInterface, XML, ID));
        }

        /// <summary>
        /// The bool is converted to VARIANT_TRUE or VARIANT_FALSE, as in the Log setter.
        /// </summary>
        public void Ping(bool Report)
        {
            Marshal.ThrowExceptionForHR(pPingDelegate(pInterface,
                (Report == true) ? VARIANT_TRUE : VARIANT_FALSE ));
        }

        /// <summary>
        /// The native parameter is named Hour and is passed as a plain int.
        /// </summary>
        public int Restart
        {
            get
            {
                int Hour;
                Marshal.ThrowExceptionForHR(pGetRestartDelegate(pInterface, out Hour));
                return Hour;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutRestartDelegate(pInterface, value));
            }
        }

        public int PingTime
        {
            get
            {
                int Min;
                Marshal.ThrowExceptionForHR(pGetPingTimeDelegate(pInterface, out Min));
                return Min;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutPingTimeDelegate(pInterface, value));
            }
        }

        /// <summary>
        /// ID is marshalled as a BSTR like the arguments of Run.
        /// </summary>
        public void Cancel(string ID)
        {
            Marshal.ThrowExceptionForHR(pCancelDelegate(pInterface, ID));
        }

        /// <summary>
        /// Both the file name and the key go out as BSTRs, and a failure HRESULT is thrown.
        /// </summary>
        public void SetLicense(string LicenseFile, string Key)
        {
            Marshal.ThrowExceptionForHR(pSetLicenseDelegate(pInterface, LicenseFile, Key));
        }

        public int RpcTimeOut
        {
            get
            {
                int Min;
                Marshal.ThrowExceptionForHR(pGetRpcTimeOutDelegate(pInterface, out Min));
                return Min;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutRpcTimeOutDelegate(pInterface, value));
            }
        }

        /// <summary>
        /// The getter gets its string back through the custom BSTR marshaler on an out parameter.
        /// </summary>
        public string WorkingDirectory
        {
            get
            {
                string WorkingDirectory;
                Marshal.ThrowExceptionForHR(pGetWorkingDirectoryDelegate(pInterface, out WorkingDirectory));
                return WorkingDirectory;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutWorkingDirectoryDelegate(pInterface, value));
            }
        }

        /// <summary>
        /// C# enums do not restrict values, so a number that has no PRIORITY member still passes
        /// through in both directions.
        /// </summary>
        public PRIORITY Priority
        {
            get
            {
                PRIORITY Priority;
                Marshal.ThrowExceptionForHR(pGetPriorityDelegate(pInterface, out Priority));
                return Priority;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutPriorityDelegate(pInterface, value));
            }
        }

        /// <summary>
        /// The native parameter is named Gb, and the value is not scaled here.
        /// </summary>
        public int MemoryLimit
        {
            get
            {
                int Gb;
                Marshal.ThrowExceptionForHR(pGetMemoryLimitDelegate(pInterface, out Gb));
                return Gb;
            }
            set
            {
                Marshal.ThrowExceptionForHR(pPutMemoryLimitDelegate(pInterface, value));
            }
        }


        // Events

        // OnDone

        public event OCRService.DoneHandler OnDone
        {
            // Advise is called on every add, not only on the first subscriber, and OnPing shares
            // the same events object.
            add
            {
                pDoneHandler += value;
                pOCRServiceEvents.Advise(this);
            }
            remove
            {
                // Unadvise is called on every remove, even while other handlers are still combined
                // in pDoneHandler or pPingHandler.
                pDoneHandler -= value;
                pOCRServiceEvents.Unadvise(this);
            }
        }  // publicly visible event OnDone

        // OnPing

        public event OCRService.PingHandler OnPing
        {
            add
            {
                pPingHandler += value;
                pOCRServiceEvents.Advise(this);
            }
            remove
            {
                pPingHandler -= value;
                pOCRServiceEvents.Unadvise(this);
            }
        }  // publicly visible event OnPing


        // private members

        internal VTable vtable = new VTable();

        /// <summary>
        /// Binds every delegate field from the native vtable and must run after pInterface is set.
        /// </summary>
        internal void ReadVTable()
        {
            // The returned pointer is the cursor that each ReadFunction call below takes by ref.
            IntPtr pVTable = vtable.Initialize(pInterface, false);


            // IOCRService

            pGetCPUUsageDelegate = vtable.ReadFunction<GetCPUUsageDelegate>(ref pVTable);
            pPutCPUUsageDelegate = vtable.ReadFunction<PutCPUUsageDelegate>(ref pVTable);
            pGetUserCountDelegate = vtable.ReadFunction<GetUserCountDelegate>(ref pVTable);
            pPutUserCountDelegate = vtable.ReadFunction<PutUserCountDelegate>(ref pVTable);

            pGetPendingUsersDelegate = vtable.ReadFunction<GetPendingUsersDelegate>(ref pVTable);

            pGetLivesDelegate = vtable.ReadFunction<GetLivesDelegate>(ref pVTable);
            pPutLivesDelegate = vtable.ReadFunction<PutLivesDelegate>(ref pVTable);
            pGetLifeTimeDelegate = vtable.ReadFunction<GetLifeTimeDelegate>(ref pVTable);
            pPutLifeTimeDelegate = vtable.ReadFunction<PutLifeTimeDelegate>(ref pVTable);
            pGetTimeOutDelegate = vtable.ReadFunction<GetTimeOutDelegate>(ref pVTable);
            pPutTimeOutDelegate = vtable.ReadFunction<PutTimeOutDelegate>(ref pVTable);
            pGetLogDelegate = vtable.ReadFunction<GetLogDelegate>(ref pVTable);
            pPutLogDelegate = vtable.ReadFunction<PutLogDelegate>(ref pVTable);

            pRunDelegate = vtable.ReadFunction<RunDelegate>(ref pVTable);
            pPingDelegate = vtable.ReadFunction<PingDelegate>(ref pVTable);
            pGetRestartDelegate = vtable.ReadFunction<GetRestartDelegate>(ref pVTable);
            pPutRestartDelegate = vtable.ReadFunction<PutRestartDelegate>(ref pVTable);
            pGetPingTimeDelegate = vtable.ReadFunction<GetPingTimeDelegate>(ref pVTable);
            pPutPingTimeDelegate = vtable.ReadFunction<PutPingTimeDelegate>(ref pVTable);
            pCancelDelegate = vtable.ReadFunction<CancelDelegate>(ref pVTable);
            pSetLicenseDelegate = vtable.ReadFunction<SetLicenseDelegate>(ref pVTable);
            pGetRpcTimeOutDelegate = vtable.ReadFunction<GetRpcTimeOutDelegate>(ref pVTable);
            pPutRpcTimeOutDelegate = vtable.ReadFunction<PutRpcTimeOutDelegate>(ref pVTable);
            pGetWorkingDirectoryDelegate = vtable.ReadFunction<GetWorkingDirectoryDelegate>(ref pVTable);
            pPutWorkingDirectoryDelegate = vtable.ReadFunction<PutWorkingDirectoryDelegate>(ref pVTable);
            pGetPriorityDelegate = vtable.ReadFunction<GetPriorityDelegate>(ref pVTable);
            pPutPriorityDelegate = vtable.ReadFunction<PutPriorityDelegate>(ref pVTable);
            pGetMemoryLimitDelegate = vtable.ReadFunction<GetMemoryLimitDelegate>(ref pVTable);
            pPutMemoryLimitDelegate = vtable.ReadFunction<PutMemoryLimitDelegate>(ref pVTable);
        }

        /// <summary>
        /// Exposes the bound table to the base class.
        /// </summary>
        internal override VTable VTable
        {
            get
            {
                return vtable;
            }
        }


        // internal members

        internal void SetPath(string CSDKPath)
        {
           // A null or empty path leaves PATH untouched.
           if (String.IsNullOrEmpty(CSDKPath))
               return;

           // PATH is read before CSDKPath is normalized so that the existing entries can be
           // compared against it.
           string path = Environment.GetEnvironmentVariable("PATH");
           
           // First remove white space, then quotes,
           // then white space again

           CSDKPath = CSDKPath.Trim();
           // The inner trims turn an input such as ` "C:\SDK\Bin" ` into C:\SDK\Bin.
           CSDKPath = CSDKPath.Trim('"');
           CSDKPath = CSDKPath.Trim();

           string newpath = CSDKPath;
           // The lowered copy gives a case-insensitive match, so C:\SDK\Bin and c:\sdk\bin count
           // as the same entry.
           newpath = newpath.ToLower();
           // Splitting on ';' yields one entry per PATH element, with empty strings where
           // semicolons repeat.
           string[] parts = path.Split(';');
           foreach (String part1 in parts)
           {
              // Each entry is normalized the same way as CSDKPath, so a quoted or padded entry
              // still matches.
              string part = part1.Trim();
              part = part.Trim('"');
              part = part.Trim();
              // If the directory is already present, PATH stays exactly as it was and no duplicate
              // is added.
              if (part.ToLower() == newpath
                        || part == CSDKPath)
                  return;
           }

           // Prepending puts the SDK directory first in the search order.
           // Environment.SetEnvironmentVariable with two arguments changes only this process's
           // environment.
           Environment.SetEnvironmentVariable("PATH", CSDKPath + ";" + path);
        }


        // Win32 definitions and declarations

        // constants

        internal const short VARIANT_TRUE = -1, VARIANT_FALSE = 0;

        /// <summary>
        /// The interface ID asked of DllGetClassObject; its vtable is then read by slot position in
        /// CreateInstanceInProc.
        /// </summary>
        internal static Guid iidICF = new Guid( "00000001-0000-0000-C000-000000000046" );

        /// <summary>
        /// The class ID used only by CreateInstanceOutProc.
        /// </summary>
        internal static Guid clsidOutProc = new Guid("31852591-5F02-474C-84AB-403DB21EAE3A");
        /// <summary>
        /// The class ID used only by CreateInstanceInProc.
        /// </summary>
        internal static Guid clsidInProc = new Guid("0905ca08-293f-4423-95ff-850c0504e608");

        /// <summary>
        /// The interface ID requested in both creation paths, so pInterface has the same layout
        /// either way.
        /// </summary>
        internal static Guid iid = new Guid("4D5D0FE9-A8DA-4305-AE66-392C6AE1E97C");

        // HRESULT = LONG
        [DllImport("ole32.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern int CoCreateInstance(
             [In] ref Guid clsid,
             IntPtr pOuter,
             uint dwClsContext,
             [In] ref Guid iid,
             [Out] out IntPtr ppv);

        /// <summary>
        /// CLSCTX_LOCAL_SERVER asks COM for a server running in a separate process, and a failing
        /// HRESULT becomes an exception.
        /// </summary>
        internal void CreateInstanceOutProc()
        {
            Marshal.ThrowExceptionForHR(CoCreateInstance(ref clsidOutProc, IntPtr.Zero,
                        (uint)CLSCTX.CLSCTX_LOCAL_SERVER, ref iid,
                        out pInterface));
        }

        /// <summary>
        /// The DLL is found by name through the normal DLL search, which includes the PATH entries
        /// added by SetPath.
        /// </summary>
        [DllImport("OCRServiceProxyStub.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern int DllGetClassObject(
             [In] ref Guid clsid,
             [In] ref Guid iid,
             [Out] out IntPtr ppv);

        /// <summary>
        /// Matches the factory's creation slot: the factory pointer itself, an outer pointer
        /// (IntPtr.Zero here), the requested IID and the resulting interface.
        /// </summary>
        internal delegate int CreateInstanceDelegate(
            [In] IntPtr ptr,
            [In] IntPtr ptrnull,
            [In] ref Guid iid,
            [Out] out IntPtr pv);

        /// <summary>
        /// Builds the object in process from a class factory, calling the factory's slots by
        /// position instead of through a typed interface.
        /// </summary>
        internal void CreateInstanceInProc()
        {
            IntPtr pFtry;
            Marshal.ThrowExceptionForHR(DllGetClassObject(ref clsidInProc, ref iidICF, out pFtry));

            // The first pointer-sized field of a COM object is its vtable pointer.
            IntPtr ppFtry = Marshal.ReadIntPtr(pFtry);

            // Index 2 is Release in the standard IUnknown layout. With 8-byte pointers it sits 16
            // bytes into the table, and the creation slot follows at 24.
            IntPtr pAddRefRelease = (IntPtr)ppFtry + VTable.PtrSize * 2;
            AddRefReleaseDelegate addRefRelease =
                Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(
                                            Marshal.ReadIntPtr((IntPtr)pAddRefRelease));
            IntPtr pCreateInstance = (IntPtr)pAddRefRelease + VTable.PtrSize;
            CreateInstanceDelegate createInstance =
                Marshal.GetDelegateForFunctionPointer<CreateInstanceDelegate>(
                                            Marshal.ReadIntPtr((IntPtr)pCreateInstance));

            // The finally block releases the factory reference from DllGetClassObject whether
            // creation succeeds or throws. The created object is reached only through pInterface.
            try
            {
                Marshal.ThrowExceptionForHR(createInstance(pFtry, IntPtr.Zero, ref iid,
                            out pInterface));
            }
            finally
            {
                addRefRelease(pFtry);
            }
        }

        // IOCRService

        internal delegate int GetCPUUsageDelegate([In] IntPtr ptr, out int CPUUsage);
        /// <summary>
        /// Each delegate field below is null until ReadVTable binds it. Each one returns the native
        /// HRESULT as an int and takes the interface pointer as its first argument.
        /// </summary>
        internal GetCPUUsageDelegate pGetCPUUsageDelegate;

        internal delegate int PutCPUUsageDelegate([In] IntPtr ptr, int CPUUsage);
        internal PutCPUUsageDelegate pPutCPUUsageDelegate;

        internal delegate int GetUserCountDelegate([In] IntPtr ptr, out int Users);
        internal GetUserCountDelegate pGetUserCountDelegate;

        internal delegate int PutUserCountDelegate([In] IntPtr ptr, int Users);
        internal PutUserCountDelegate pPutUserCountDelegate;

        internal delegate int GetPendingUsersDelegate([In] IntPtr ptr, out int Users);
        internal GetPendingUsersDelegate pGetPendingUsersDelegate;

        internal delegate int GetLivesDelegate([In] IntPtr ptr, out int Lives);
        internal GetLivesDelegate pGetLivesDelegate;

        internal delegate int PutLivesDelegate([In] IntPtr ptr, int Lives);
        internal PutLivesDelegate pPutLivesDelegate;

        internal delegate int GetLifeTimeDelegate([In] IntPtr ptr, out int Sec);
        internal GetLifeTimeDelegate pGetLifeTimeDelegate;

        internal delegate int PutLifeTimeDelegate([In] IntPtr ptr, int Sec);
        internal PutLifeTimeDelegate pPutLifeTimeDelegate;

        internal delegate int GetTimeOutDelegate([In] IntPtr ptr, out int Sec);
        internal GetTimeOutDelegate pGetTimeOutDelegate;

        internal delegate int PutTimeOutDelegate([In] IntPtr ptr, int Sec);
        internal PutTimeOutDelegate pPutTimeOutDelegate;

        /// <summary>
        /// VARIANT_BOOL travels as a 16-bit short, which is why Log and Ping use VARIANT_TRUE and
        /// VARIANT_FALSE.
        /// </summary>
        internal delegate int GetLogDelegate([In] IntPtr ptr, out short Log);
        internal GetLogDelegate pGetLogDelegate;

        internal delegate int PutLogDelegate([In] IntPtr ptr, short Log);
        internal PutLogDelegate pPutLogDelegate;

        /// <summary>
        /// Each string argument is marshalled to a native BSTR by the custom marshaler named in the
        /// attribute.
        /// </summary>
        internal delegate int RunDelegate([In] IntPtr ptr,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string XML,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string ID);
        internal RunDelegate pRunDelegate;

        internal delegate int PingDelegate([In] IntPtr ptr, short Report);
        internal PingDelegate pPingDelegate;

        internal delegate int GetRestartDelegate([In] IntPtr ptr, out int Hour);
        internal GetRestartDelegate pGetRestartDelegate;

        internal delegate int PutRestartDelegate([In] IntPtr ptr, int Hour);
        internal PutRestartDelegate pPutRestartDelegate;

        internal delegate int GetPingTimeDelegate([In] IntPtr ptr, out int Min);
        internal GetPingTimeDelegate pGetPingTimeDelegate;

        internal delegate int PutPingTimeDelegate([In] IntPtr ptr, int Min);
        internal PutPingTimeDelegate pPutPingTimeDelegate;

        internal delegate int CancelDelegate([In] IntPtr ptr,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string ID);
        internal CancelDelegate pCancelDelegate;

        internal delegate int SetLicenseDelegate([In] IntPtr ptr,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string LicenseFile,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Key);
        internal SetLicenseDelegate pSetLicenseDelegate;

        internal delegate int GetRpcTimeOutDelegate([In] IntPtr ptr, out int Min);
        internal GetRpcTimeOutDelegate pGetRpcTimeOutDelegate;

        internal delegate int PutRpcTimeOutDelegate([In] IntPtr ptr, int Min);
        internal PutRpcTimeOutDelegate pPutRpcTimeOutDelegate;

        /// <summary>
        /// The out string is turned back into a managed string by the same custom marshaler.
        /// </summary>
        internal delegate int GetWorkingDirectoryDelegate([In] IntPtr ptr,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string WorkingDirectory);
        internal GetWorkingDirectoryDelegate pGetWorkingDirectoryDelegate;

        internal delegate int PutWorkingDirectoryDelegate([In] IntPtr ptr,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string WorkingDirectory);
        internal PutWorkingDirectoryDelegate pPutWorkingDirectoryDelegate;

        /// <summary>
        /// PRIORITY is marshalled as its underlying int.
        /// </summary>
        internal delegate int GetPriorityDelegate([In] IntPtr ptr, out PRIORITY Priority);
        internal GetPriorityDelegate pGetPriorityDelegate;

        internal delegate int PutPriorityDelegate([In] IntPtr ptr, PRIORITY Priority);
        internal PutPriorityDelegate pPutPriorityDelegate;

        internal delegate int GetMemoryLimitDelegate([In] IntPtr ptr, out int Gb);
        internal GetMemoryLimitDelegate pGetMemoryLimitDelegate;

        internal delegate int PutMemoryLimitDelegate([In] IntPtr ptr, int Gb);
        internal PutMemoryLimitDelegate pPutMemoryLimitDelegate;


        // connection point

        internal OCRServiceEvents pOCRServiceEvents;  // from the CLIENT's perspective
    }
}
