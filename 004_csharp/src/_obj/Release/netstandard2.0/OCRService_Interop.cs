/// <summary>
/// Lets managed code call COM-style objects through raw interface pointers and receive their
/// events. VTable turns the first slots of an unmanaged vtable into delegates, and CoClass keeps
/// one interface pointer and releases it through them. Callback works the other way: it writes a
/// table of managed function pointers into unmanaged memory. In Advise it reaches the object's
/// connection point through QueryInterface and FindConnectionPoint, registers that table and counts
/// repeated Advise and Unadvise calls. OCRServiceEvents fills the two extra slots and forwards Done
/// and Ping to the handler lists on its parent OCRService.
/// </summary>
internal static class ForcedAssemblyReference {
    internal static Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler nativebstrmarshaler = new Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler();
}

namespace Galtarix.OmniPageCSDK.IproPlus.OCRService {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    // Marshaling shim delegates for vtable entries
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int QueryInterfaceDelegate([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject);
    /// <summary>
    /// Shared by AddRef and Release, whose native signatures are the same: the interface pointer
    /// in, an unsigned count out.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate uint AddRefReleaseDelegate([In] IntPtr ptr);

    // Holds, and initializes from a pointer to an instance, the function pointers that make up the interface's unmanaged vtable.
    // The instance may be to unmanaged memory from another source (i.e. from the unmanaged dll), or from an IntPtr that points to
    // a vtable that was allocated and marshaled from a managed class/interface.
    internal class VTable {
        /// <summary>
        /// Width of one vtable slot, 8 bytes in a 64-bit process and 4 in a 32-bit one; every slot
        /// offset in this code is a multiple of it.
        /// </summary>
        private static int size = Marshal.SizeOf<IntPtr>();
        public static int PtrSize { get { return size; } }
        public QueryInterfaceDelegate pQueryInterface;
        public AddRefReleaseDelegate pAddRef;
        public AddRefReleaseDelegate pRelease;
        // Initialize the above function pointers from a pointer to an instance of the interface
        public IntPtr Initialize(IntPtr pInterface, bool unknown) {
            // The first pointer-sized value of an interface instance is the address of its vtable.
            IntPtr pVTable = Marshal.ReadIntPtr(pInterface);
            this.pQueryInterface = Marshal.GetDelegateForFunctionPointer<QueryInterfaceDelegate>(Marshal.ReadIntPtr(pVTable));
            pVTable += size;
            this.pAddRef = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(pVTable));
            pVTable += size;
            this.pRelease = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(pVTable));
            pVTable += size;
            if (!unknown) {
                pVTable += 4 * size;
            }
            return pVTable;
        }
        /// <summary>
        /// Reads the function pointer at ptr as a delegate of type T and advances ptr by one slot,
        /// so successive calls after Initialize walk the vtable in order.
        /// </summary>
        public T ReadFunction<T>(ref IntPtr ptr) {
            T function = Marshal.GetDelegateForFunctionPointer<T>(Marshal.ReadIntPtr(ptr));
            ptr += size;
            return function;
        }
    }
    /// <summary>
    /// Holds one reference on pInterface; the subclass supplies the matching VTable, and only its
    /// pRelease slot is used here.
    /// </summary>
    public abstract class CoClass : IDisposable {
        internal IntPtr pInterface;
        internal abstract VTable VTable { get; }

        /// <summary>
        /// Releases the reference once and zeroes the pointer, so a later Dispose does nothing; no
        /// release happens if pRelease was never filled in.
        /// </summary>
        public virtual void Dispose() {
            if (pInterface != IntPtr.Zero && this.VTable.pRelease != null) {
                this.VTable.pRelease(pInterface);
            }
            pInterface = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~CoClass() {
            if (pInterface != IntPtr.Zero && this.VTable.pRelease != null) {
                this.VTable.pRelease(pInterface);
            }
            pInterface = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Managed object exposed to unmanaged code as an interface: pThis points at an unmanaged block
    /// whose single field is the address of the vtable built in CreateInterface, and the subclass's
    /// Guid attribute names the interface it answers for.
    /// </summary>
    internal abstract class Callback : IDisposable {

        /// <summary>
        /// Frees the same three resources as Dispose in the same order: the marshaler first, while
        /// the pThis block it was created over still exists, then the vtable and the instance
        /// block.
        /// </summary>
        ~Callback() {
            if (pUnkMarshal != IntPtr.Zero) {
                pReleaseMarshal(pUnkMarshal);
                pUnkMarshal = IntPtr.Zero;
            }
            if (pVTable != IntPtr.Zero) {
                Marshal.FreeHGlobal(pVTable);
                pVTable = IntPtr.Zero;
            }
            if (pThis != IntPtr.Zero) {
                Marshal.FreeHGlobal(pThis);
                pThis = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Answers with pThis for the subclass's own interface GUID and for iidIUnknown; any other
        /// request goes to the free-threaded marshaler when one was created, and otherwise fails
        /// with the fixed HRESULT below. pvObject is cleared first, so a failing path never returns
        /// a leftover pointer.
        /// </summary>
        internal int QueryInterface([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject) {
            pvObject = IntPtr.Zero;
            if (guid == GetType().GUID || guid == iidIUnknown) {
                pvObject = pThis;
                return 0;
            }
            if (pUnkMarshal != IntPtr.Zero) {
                return pQueryInterfaceMarshal(pUnkMarshal, ref guid, out pvObject);
            }
            return unchecked((int)0x80004002);
        }
        /// <summary>
        /// The AddRef and Release slots of every callback share this stub, which always reports a
        /// count of 1; the unmanaged memory is freed by Dispose or the finalizer, not by reference
        /// counting.
        /// </summary>
        private static uint AddRefRelease([In] IntPtr ptr) {
            return 1;
        }

        /// <summary>
        /// Static, so this delegate and its function pointer stay reachable for as long as the type
        /// is loaded, for every instance's vtable.
        /// </summary>
        private static Delegate delegateAddRefRelease = new AddRefReleaseDelegate(AddRefRelease);
        private static IntPtr pAddRefRelease = Marshal.GetFunctionPointerForDelegate(delegateAddRefRelease);
        /// <summary>
        /// Interface ID passed to QueryInterface in Advise and Unadvise to reach the object's
        /// connection point container.
        /// </summary>
        private static Guid iidICPC = new Guid("B196B284-BAB4-101A-B69C-00AA00341D07");
        private static Guid iidIUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        // Keep references to the delegates, or else the garbage collector may reclaim them while unmanaged code still holds their function pointers
        private Delegate delegateQueryInterface;
        private IntPtr pThis;
        private IntPtr pVTable;
        /// <summary>
        /// Set by CreateMarshaler only when marshaled is true; QueryInterface forwards unrecognised
        /// GUIDs to it.
        /// </summary>
        internal IntPtr pUnkMarshal = IntPtr.Zero;
        /// <summary>
        /// These delegates are read from the container and connection point vtables during the
        /// first Advise and called again by Unadvise.
        /// </summary>
        private AddRefReleaseDelegate pReleaseCPC;
        /// <summary>
        /// Nonzero while the sink is registered; Advise registers only when it is zero.
        /// </summary>
        private uint cookie;
        /// <summary>
        /// Counts Advise calls not yet matched by Unadvise; only the Unadvise that finds it at 1
        /// unregisters.
        /// </summary>
        private int refcount;
        private FindConnectionPointDelegate pFindConnectionPoint;
        private AddRefReleaseDelegate pReleaseCP;
        private UnadviseDelegate pUnadvise;
        internal bool marshaled;

        /// <summary>
        /// needmarshal only takes effect when CreateInterface runs, which happens inside the first
        /// Advise.
        /// </summary>
        public Callback(bool needmarshal) {
            marshaled = needmarshal;
        }
        public void Dispose() {
            if (pUnkMarshal != IntPtr.Zero) {
                pReleaseMarshal(pUnkMarshal);
                pUnkMarshal = IntPtr.Zero;
            }
            if (pVTable != IntPtr.Zero) {
                Marshal.FreeHGlobal(pVTable);
                pVTable = IntPtr.Zero;
            }
            if (pThis != IntPtr.Zero) {
                Marshal.FreeHGlobal(pThis);
                pThis = IntPtr.Zero;
            }
            GC.SuppressFinalize(this);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct CINTERFACE {
#pragma warning disable 0649
            public IntPtr pVTable;
#pragma warning restore 0649
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int AdviseDelegate([In] IntPtr ptr, [In] IntPtr callback, out uint cookie);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int FindConnectionPointDelegate([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int UnadviseDelegate([In] IntPtr ptr, [In] uint cookie);
        [System.Runtime.InteropServices.DllImport("ole32.dll", EntryPoint = "CoCreateFreeThreadedMarshaler")]
        internal static extern int CoCreateFreeThreadedMarshaler([In] IntPtr pOuter, out IntPtr ppMarshal);

        internal QueryInterfaceDelegate pQueryInterfaceMarshal;
        internal AddRefReleaseDelegate pReleaseMarshal;

        /// <summary>
        /// Creates the marshaler with pThis as its outer object, so it must run after pThis is
        /// allocated; slot 0 of the marshaler gives its QueryInterface and slot 2 gives its
        /// Release.
        /// </summary>
        internal void CreateMarshaler() {
            Marshal.ThrowExceptionForHR(CoCreateFreeThreadedMarshaler(pThis, out pUnkMarshal));
            IntPtr pVTable = Marshal.ReadIntPtr(pUnkMarshal);
            this.pQueryInterfaceMarshal = Marshal.GetDelegateForFunctionPointer<QueryInterfaceDelegate>(Marshal.ReadIntPtr(pVTable));
            pVTable += VTable.PtrSize * 2;
            this.pReleaseMarshal = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(pVTable));
        }

        internal abstract void CreateInterface();
        /// <summary>
        /// Fills the three IUnknown slots of t, copies t into a newly allocated block and then
        /// allocates pThis holding that block's address; the field order of T must therefore match
        /// the unmanaged slot order.
        /// </summary>
        internal void CreateInterface<T>(T t) where T : IVTable {
            this.delegateQueryInterface = new QueryInterfaceDelegate(QueryInterface);
            t.SetQueryInterface(Marshal.GetFunctionPointerForDelegate(delegateQueryInterface));
            t.SetAddRef(pAddRefRelease);
            t.SetRelease(pAddRefRelease);
            this.pVTable = Marshal.AllocHGlobal(Marshal.SizeOf<T>());
            Marshal.StructureToPtr<T>(t, this.pVTable, false);
            // Unmanaged callers read the first pointer of an instance as its vtable, so the
            // one-field block gives them pVTable.
            CINTERFACE thisStruct = new CINTERFACE() { pVTable = this.pVTable };
            this.pThis = Marshal.AllocHGlobal(Marshal.SizeOf<CINTERFACE>());
            Marshal.StructureToPtr<CINTERFACE>(thisStruct, this.pThis, false);
            if (marshaled) {
                CreateMarshaler();
            }
        }

        /// <summary>
        /// On the first call, registers pThis with the object's connection point and stores the
        /// returned cookie; later calls only raise refcount. The lock stops two threads on this
        /// instance from both seeing a zero cookie.
        /// </summary>
        internal void Advise(CoClass pThisClass) {
            lock (this) {
                if (this.cookie == 0) {
                    IntPtr pCPC;
                    Marshal.ThrowExceptionForHR(pThisClass.VTable.pQueryInterface(pThisClass.pInterface, ref iidICPC, out pCPC));
                    IntPtr pVTable = Marshal.ReadIntPtr(pCPC);
                    // Container slot 2 is read as Release, and two slots further, slot 4, as
                    // FindConnectionPoint; with 8-byte pointers these are bytes 16 and 32.
                    pVTable += VTable.PtrSize * 2;
                    this.pReleaseCPC = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(pVTable));
                    pVTable += VTable.PtrSize * 2;
                    this.pFindConnectionPoint = Marshal.GetDelegateForFunctionPointer<FindConnectionPointDelegate>(Marshal.ReadIntPtr(pVTable));
                    IntPtr pCP;
                    // The connection point is looked up by this subclass's Guid attribute, the
                    // interface its vtable implements.
                    Guid riid = GetType().GUID;
                    Marshal.ThrowExceptionForHR(pFindConnectionPoint(pCPC, ref riid, out pCP));
                    pVTable = Marshal.ReadIntPtr(pCP);
                    // Connection point slot 2 is read as Release, slot 5 as Advise and slot 6 as
                    // Unadvise.
                    pVTable += VTable.PtrSize * 2;
                    this.pReleaseCP = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(pVTable));
                    pVTable += VTable.PtrSize * 3;
                    AdviseDelegate pAdvise = Marshal.GetDelegateForFunctionPointer<AdviseDelegate>(Marshal.ReadIntPtr(pVTable));
                    pVTable += VTable.PtrSize;
                    this.pUnadvise = Marshal.GetDelegateForFunctionPointer<UnadviseDelegate>(Marshal.ReadIntPtr(pVTable));
                    // The interface is built only here, just before pAdvise needs pThis.
                    this.CreateInterface();
                    Marshal.ThrowExceptionForHR(pAdvise(pCP, pThis, out this.cookie));
                    // Both references obtained above are released once registration succeeds; only
                    // the cookie and the cached delegates are kept.
                    this.pReleaseCP(pCP);
                    refcount++;
                    this.pReleaseCPC(pCPC);
                }
                else {
                    refcount++;
                }
            }
        }

        /// <summary>
        /// Returns the count left after this call. Only when exactly one Advise is outstanding does
        /// it look the connection point up again and unregister; if either lookup gives a null
        /// pointer, the cookie is kept but the count still drops. Example: after two Advise calls,
        /// the first Unadvise returns 1 without contacting the object, and the second unregisters
        /// and returns 0.
        /// </summary>
        internal int Unadvise(CoClass pThisClass) {
            lock (this) {
                if (cookie != 0 && refcount == 1) {
                    IntPtr pCPC;
                    pThisClass.VTable.pQueryInterface(pThisClass.pInterface, ref iidICPC, out pCPC);
                    if (pCPC != IntPtr.Zero) {
                        IntPtr pCP;
                        Guid riid = GetType().GUID;
                        pFindConnectionPoint(pCPC, ref riid, out pCP);
                        if (pCP != IntPtr.Zero) {
                            this.pUnadvise(pCP, cookie);
                            cookie = 0;
                            this.pReleaseCP(pCP);
                        }
                        this.pReleaseCPC(pCPC);
                    }
                }
                // Never goes below zero, so extra Unadvise calls return 0.
                if (refcount > 0) refcount--;
                return refcount;
            }
        }
        /// <summary>
        /// Calls Unadvise until the count reaches 0, so the last step unregisters.
        /// </summary>
        internal void UnadviseAll(CoClass pThisClass) {
            while (Unadvise(pThisClass) != 0) ;
        }
    }


    /// <summary>
    /// Event sink that forwards the OCR service pool's events to the handlers registered on the parent service.
    /// </summary>
    [Guid("EC04F3F3-CDAD-4F87-9C6C-A617285D7C76")]
    internal class OCRServiceEvents : Callback {
        // Signals that the pool has finished processing all items in the queue, and returns the completion code(s)
        private int Done([In] IntPtr ptr,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler))] string ID,
            [In] int StartError,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler))] int[] StartErrors,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler))] int[][] RuntimeErrors,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler))] string[,][] RuntimeErrorDescriptions,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler))] string[] ResponseXMLFiles) {
            // Exceptions are caught per recipient so that a failing handler
            // does not keep the next recipient in the list from receiving the callback.
            if (pParent.pDoneHandler != null) {
                // GetInvocationList yields each handler on its own, so each call can sit in its
                // own try.
                foreach (OCRService.DoneHandler func in pParent.pDoneHandler.GetInvocationList()) {
                    if (func != null) {
                        try {
                            func(ID, StartError, StartErrors, RuntimeErrors, RuntimeErrorDescriptions, ResponseXMLFiles);
                        }
                        catch {
                        }
                    }
                }
            }
            // 0 is returned even when handlers threw, so the caller is never told about handler
            // failures.
            return 0; // _ActLikeHresult with code 0
        }

        // Signals that the pool can process additional work and can accept files or directories to process
        private int Ping([In] IntPtr ptr) {
            // Exceptions are caught per recipient so that a failing handler
            // does not keep the next recipient in the list from receiving the callback.
            if (pParent.pPingHandler != null) {
                foreach (OCRService.PingHandler func in pParent.pPingHandler.GetInvocationList()) {
                    if (func != null) {
                        try {
                            func();
                        }
                        catch {
                        }
                    }
                }
            }
            return 0; // _ActLikeHresult with code 0
        }

        /// <summary>
        /// Source of the handler lists, read at each event, so handlers added after Advise are
        /// still called.
        /// </summary>
        private OCRService pParent;

        /// <summary>
        /// needmarshal is passed to the base, so CreateInterface also creates the free-threaded
        /// marshaler when it is true.
        /// </summary>
        internal OCRServiceEvents(OCRService parent, bool needmarshal)
            : base(needmarshal) {
            pParent = parent;
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DoneDelegate([In] IntPtr ptr, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler))] string ID,
            [In] int StartError,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler))] int[] StartErrors,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler))] int[][] RuntimeErrors,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler))] string[,][] RuntimeErrorDescriptions,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler))] string[] ResponseXMLFiles);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int PingDelegate([In] IntPtr ptr);

        /// <summary>
        /// Hold the delegates whose function pointers sit in the vtable's event slots.
        /// </summary>
        private Delegate delegateDone;
        private Delegate delegatePing;

        /// <summary>
        /// Sequential layout makes field order the slot order: the three IUnknown slots, then Done
        /// at slot 3 and Ping at slot 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct VTABLE : IVTable {
            public IntPtr pQueryInterface;
            public IntPtr pAddRef;
            public IntPtr pRelease;
            public IntPtr pDone;
            public IntPtr pPing;

            public void SetQueryInterface(IntPtr ptr) { this.pQueryInterface = ptr; }
            public void SetAddRef(IntPtr ptr) { this.pAddRef = ptr; }
            public void SetRelease(IntPtr ptr) { this.pRelease = ptr; }
        }

        /// <summary>
        /// Fills the two event slots, then lets the base fill the first three slots and copy the
        /// table into unmanaged memory.
        /// </summary>
        internal override void CreateInterface() {
            VTABLE vTable = new VTABLE();
            delegateDone = new DoneDelegate(Done);
            vTable.pDone = Marshal.GetFunctionPointerForDelegate(delegateDone);
            delegatePing = new PingDelegate(Ping);
            vTable.pPing = Marshal.GetFunctionPointerForDelegate(delegatePing);
            this.CreateInterface<VTABLE>(vTable);
        }
    }
}
