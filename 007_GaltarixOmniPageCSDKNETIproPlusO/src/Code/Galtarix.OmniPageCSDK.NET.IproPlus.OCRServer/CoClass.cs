/*
 * Wraps native COM interface pointers in managed objects, and builds a native event sink that the
 * server can call back into. CoClass owns one interface pointer and releases it through the
 * Release slot of its class's VTable, from Dispose or from the finalizer. Callback allocates an
 * unmanaged object whose first word points to a function table built from an IVTable struct. It
 * then hooks that object to the server through the standard connection point interfaces, which it
 * reaches by raw slot offsets. Advise and Unadvise share a cookie and a count under a lock, so the
 * connection is made on the first Advise and dropped on the last Unadvise.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.OCRServer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

    /// <summary>
    /// Matches the native QueryInterface slot: object pointer, interface id and out object pointer,
    /// with an HRESULT as the int result.
    /// </summary>
    internal delegate int QueryInterfaceDelegate([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject);

    /// <summary>
    /// AddRef and Release share one signature because both take only the object pointer and return
    /// a count.
    /// </summary>
    internal delegate uint AddRefReleaseDelegate([In] IntPtr ptr);

    /// <summary>
    /// Lets Callback fill the three IUnknown slots of any sink table struct before the struct is
    /// copied to unmanaged memory.
    /// </summary>
    internal interface IVTable
    {
        void SetQueryInterface(IntPtr ptr);
        void SetAddRef(IntPtr ptr);
        void SetRelease(IntPtr ptr);
    }

    public abstract class CoClass : IDisposable
    {
        /// <summary>
        /// Native interface pointer owned by this object; zero means there is nothing to release.
        /// </summary>
        internal IntPtr pInterface;
        internal abstract VTable VTable { get; }
        /// <summary>
        /// Runs only when Dispose was not called, since Dispose suppresses finalization.
        /// </summary>
        ~CoClass()
        {
            if (this.pInterface != IntPtr.Zero)
            {
                // pRelease stays null until VTable.Initialize has read the slots, and in that case
                // the pointer is not released.
                if (this.VTable.pRelease != null)
                {
                    this.VTable.pRelease(this.pInterface);
                }
            }
            this.pInterface = IntPtr.Zero;
        }

        /// <summary>
        /// Zeroing the pointer turns a second Dispose into a no-op, and SuppressFinalize keeps the
        /// finalizer from releasing it again.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.pInterface != IntPtr.Zero)
            {
                if (this.VTable.pRelease != null)
                {
                    this.VTable.pRelease(this.pInterface);
                }
            }
            this.pInterface = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// A native sink object whose table lives in unmanaged memory: pThis holds a single word that
    /// points to pVTable, which is the layout native code expects of an interface pointer.
    /// </summary>
    internal abstract class Callback : IDisposable
    {
        private IntPtr pThis;
        private IntPtr pVTable;
        /// <summary>
        /// Kept in a field so the delegate behind the QueryInterface function pointer stays alive
        /// while native code can still call it; a collected delegate would leave that pointer
        /// dangling.
        /// </summary>
        private System.Delegate delegateQueryInterface;
        /// <summary>
        /// One static function serves as both AddRef and Release for every sink, so native
        /// reference counting never frees the sink; Dispose or the finalizer frees its memory
        /// instead.
        /// </summary>
        private static System.Delegate delegateAddRefRelease = new AddRefReleaseDelegate(AddRefRelease);
        private static IntPtr pAddRefRelease = Marshal.GetFunctionPointerForDelegate(delegateAddRefRelease);
        /// <summary>
        /// IID of IConnectionPointContainer, queried on the server to find the event connection
        /// point.
        /// </summary>
        private static System.Guid guidCPC = new System.Guid("B196B284-BAB4-101A-B69C-00AA00341D07");
        private AddRefReleaseDelegate pReleaseCPC;
        private FindConnectionPointDelegate pFindConnectionPoint;
        private AddRefReleaseDelegate pReleaseCP;
        private UnadviseDelegate pUnadvise;
        /// <summary>
        /// Connection token returned by Advise; zero means not connected.
        /// </summary>
        private uint cookie;
        /// <summary>
        /// Counts the Advise calls covered by the current connection; the connection is dropped
        /// when the count falls from one to zero.
        /// </summary>
        private int refcount = 0;

        /// <summary>
        /// Implemented by each sink type to fill its table and then call CreateInterface&lt;T&gt;,
        /// which sets pThis.
        /// </summary>
        internal abstract void CreateInterface();

        private delegate int FindConnectionPointDelegate([In] IntPtr ptr, [In] ref System.Guid guid, out IntPtr pvObject);

        private delegate int AdviseDelegate([In] IntPtr ptr, [In] IntPtr callback, out uint cookie);

        private delegate int UnadviseDelegate([In] IntPtr ptr, [In] uint cookie);

        /// <summary>
        /// Only the first call, made while the cookie is zero, connects; later calls just raise
        /// refcount. If the server yields no container or no connection point, nothing is counted
        /// and the next call tries again.
        /// </summary>
        internal void Advise(CoClass pThisClass)
        {
            lock (this)
            {
                if (this.cookie == 0U)
                {
                    IntPtr pCPC;
                    pThisClass.VTable.pQueryInterface(pThisClass.pInterface, ref guidCPC, out pCPC);
                    if (pCPC != IntPtr.Zero)
                    {
                        // Slot 2 of the container is Release, and slot 4, two slots further on, is
                        // FindConnectionPoint.
                        IntPtr adref = Marshal.ReadIntPtr(pCPC) + VTable.PtrSize * 2;
                        pReleaseCPC = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(adref));
                        adref += VTable.PtrSize * 2;
                        pFindConnectionPoint = Marshal.GetDelegateForFunctionPointer<FindConnectionPointDelegate>(Marshal.ReadIntPtr(adref));
                        IntPtr pCP;
                        // Type.GUID returns the Guid attribute of the concrete sink class, which
                        // names the event interface to look up.
                        System.Guid eventiid = GetType().GUID;
                        pFindConnectionPoint(pCPC, ref eventiid, out pCP);
                        if (pCP != IntPtr.Zero)
                        {
                            // On the connection point, slot 2 is Release, slot 5 is Advise and
                            // slot 6 is Unadvise; Unadvise is cached here for later use by
                            // Unadvise().
                            adref = Marshal.ReadIntPtr(pCP) + VTable.PtrSize * 2;
                            pReleaseCP = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(adref));
                            adref += VTable.PtrSize * 3;
                            AdviseDelegate pAdvise = Marshal.GetDelegateForFunctionPointer<AdviseDelegate>(Marshal.ReadIntPtr(adref));
                            adref += VTable.PtrSize;
                            pUnadvise = Marshal.GetDelegateForFunctionPointer<UnadviseDelegate>(Marshal.ReadIntPtr(adref));

                            // Must run before pAdvise, because it allocates pThis, the pointer
                            // handed to the server.
                            CreateInterface();

                            // The server keeps pThis and calls into its table from then on; the
                            // cookie identifies this connection.
                            pAdvise(pCP, this.pThis, out this.cookie);
                            pReleaseCP(pCP);
                            this.refcount++;
                        }
                        // Both temporary pointers are released here, so only the cookie and the
                        // cached delegates outlive the call.
                        pReleaseCPC(pCPC);
                    }
                }
                else
                {
                    this.refcount++;
                }
            }
        }

        /// <summary>
        /// Returns the remaining count. For example, two Advise calls give a refcount of 2; the
        /// first Unadvise keeps the connection and returns 1, and the second disconnects and
        /// returns 0. Disconnecting reuses pFindConnectionPoint, pUnadvise and the release
        /// delegates that Advise cached when it connected.
        /// </summary>
        internal int Unadvise(CoClass pThisClass)
        {
            lock (this)
            {
                if (this.cookie != 0U)
                {
                    if (this.refcount == 1)
                    {
                        IntPtr pCPC;
                        pThisClass.VTable.pQueryInterface(pThisClass.pInterface, ref guidCPC, out pCPC);
                        if (pCPC != IntPtr.Zero)
                        {
                            IntPtr pCP;
                            System.Guid eventiid = GetType().GUID;
                            pFindConnectionPoint(pCPC, ref eventiid, out pCP);
                            if (pCP != IntPtr.Zero)
                            {
                                pUnadvise(pCP, this.cookie);
                                this.cookie = 0U;
                                pReleaseCP(pCP);
                            }
                            pReleaseCPC(pCPC);
                        }
                    }
                }
                // Guarded so that calls beyond the Advise count return 0 instead of going
                // negative.
                if (this.refcount > 0)
                {
                    this.refcount--;
                }
                return this.refcount;
            }
        }

        /// <summary>
        /// Calls Unadvise until the count reaches zero, which disconnects however many
        /// subscriptions were still attached.
        /// </summary>
        internal void UnadviseAll(CoClass pThisClass)
        {
            while (Unadvise(pThisClass) != 0);
        }

        /// <summary>
        /// Hands back pThis with S_OK (0) for every requested IID, so the server sees the same
        /// object for any interface it asks for.
        /// </summary>
        internal int QueryInterface([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject)
        {
            pvObject = pThis;
            return 0;
        }

        private static uint AddRefRelease([In] IntPtr ptr)
        {
            return 1;
        }

        /// <summary>
        /// Frees both unmanaged blocks allocated by CreateInterface&lt;T&gt; and zeroes them, so a
        /// second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (pVTable != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pVTable);
                pVTable = IntPtr.Zero;
            }
            if (pThis != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pThis);
                pThis = IntPtr.Zero;            }
            GC.SuppressFinalize(this);
        }

        ~Callback()
        {
            if (pVTable != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pVTable);
                pVTable = IntPtr.Zero;
            }
            if (pThis != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pThis);
                pThis = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Fills the IUnknown slots, copies the struct to unmanaged memory of its marshalled size,
        /// then writes a one-field CINTERFACE whose only member points at that copy; the address of
        /// the CINTERFACE block becomes pThis.
        /// </summary>
        internal void CreateInterface<T>(T t) where T: IVTable
        {
            this.delegateQueryInterface = new QueryInterfaceDelegate(QueryInterface);
            t.SetQueryInterface(Marshal.GetFunctionPointerForDelegate(delegateQueryInterface));
            t.SetAddRef(pAddRefRelease);
            t.SetRelease(pAddRefRelease);
            CINTERFACE c;
            c.pVTable = pVTable = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf<T>());
            System.Runtime.InteropServices.Marshal.StructureToPtr(t, this.pVTable, false);
            pThis = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf<CINTERFACE>());
            System.Runtime.InteropServices.Marshal.StructureToPtr(c, this.pThis, false);
        }

        /// <summary>
        /// Layout of a native interface object: its first word is the table pointer.
        /// </summary>
        private struct CINTERFACE
        {
            public System.IntPtr pVTable;
        }
    }
}
