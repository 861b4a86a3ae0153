using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Declares a native interface whose virtual methods are driven by a .NET interface [Managed]. 
    /// </summary>
    /// <typeparam name="Managed"></typeparam>
    [System.Runtime.InteropServices.Guid("00000000-0000-0000-C000-000000000046")]
    abstract class NativeInterface<Managed>
    {
        private static HashSet<Object> references = new HashSet<object>();
        private uint refcount;
        /// <summary>The managed object implementing the Managed interface.</summary>
        public Managed managedobject;
        /// <summary>
        /// The value for the <i>this</i> pointer. This variables holds a pointer to a pointer.
        /// </summary>
        private IntPtr pThis = IntPtr.Zero;
        /// <summary>
        /// Hold a reference to the vtable.
        /// </summary>
        private IntPtr pVTable = IntPtr.Zero;
        /// <summary>
        /// Reference to the delegate for the native API [AddRef].
        /// </summary>
        private Delegate delegateAddRef;

        /// <summary>
        /// Reference to the delegate for the native API [Release].
        /// </summary>
        private Delegate delegateRelease;

        /// <summary>
        /// Reference to the delegate for the native API [QueryInterface].
        /// </summary>
        private Delegate delegateQueryInterface;

        /// <summary>
        /// Creates an implemantation of INativeInterface.
        /// </summary>
        /// <param name="managed">The object implementing the interface Managed</param>
        [System.Security.SecuritySafeCritical]public NativeInterface(Managed managed)
        {
            refcount = 1;
            managedobject = managed;

            lock (references)
            {
                references.Add(this);
            }
        }

        /// <summary>
        /// Gets the pointer to the native instance of this.
        /// </summary>
        public IntPtr Interface { get { return pThis; } }

        /// <summary>
        /// Native API [AddRef]
        /// </summary>
        /// <param name="ptr"></param>
        /// <returns></returns>
        public uint AddRef([In] IntPtr ptr)
        {
            lock (this)
            {
                ++refcount;
                return refcount;
            }
        }

        /// <summary>
        /// Native API [Release]
        /// </summary>
        /// <param name="ptr"></param>
        /// <returns></returns>
        public uint Release([In] IntPtr ptr)
        {
            lock (this)
            {
                if (refcount > 0)
                {
                    --refcount;
                    if (refcount == 0)
                    {
                        OnFinalRelease();
                    }
                }
                return refcount;
            }
        }

        /// <summary>
        /// Native API [QueryInterface]
        /// </summary>
        /// <param name="ptr"></param>
        /// <param name="guid"></param>
        /// <param name="pvObject"></param>
        /// <returns></returns>
        public abstract int QueryInterface([In]IntPtr ptr, [In]ref Guid guid, out IntPtr pvObject);

        /// <summary>
        /// A callback to release native allocated ressources.
        /// </summary>
        public virtual void OnFinalRelease()
        {
            lock (this)
            {
                managedobject = default(Managed);
                lock (references)
                {
                    references.Remove(this);
                }
                
                if (pVTable != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pVTable);
                    pVTable = IntPtr.Zero;
                }
                if (pThis != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pThis);
                    pThis = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Creates virtual method tables required for native allocated ressources.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        public void CreateInterface<T>(T t) where T : IVTable
        {
            delegateQueryInterface = new Native.QueryInterfaceDelegate(QueryInterface);
            delegateAddRef = new Native.AddRefReleaseDelegate(AddRef);
            delegateRelease = new Native.AddRefReleaseDelegate(Release);

            t.SetQueryInterface(Marshal.GetFunctionPointerForDelegate(delegateQueryInterface));
            t.SetAddRef(Marshal.GetFunctionPointerForDelegate(delegateAddRef));
            t.SetRelease(Marshal.GetFunctionPointerForDelegate(delegateRelease));

            t.SetGetTypeInfoCount(Native.pGetTypeInfoCount);
            t.SetGetTypeInfo(Native.pGetTypeInfo);
            t.SetGetIDsOfNames(Native.pGetIDsOfNames);
            t.SetInvoke(Native.pInvoke);

            pVTable = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf<T>());
            Marshal.StructureToPtr<T>(t, pVTable, false);

            CINTERFACE c = new CINTERFACE();
            c.pVTable = pVTable;
            pThis = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf<CINTERFACE>());
            Marshal.StructureToPtr<CINTERFACE>(c, pThis, false);
        }
    }

    /// <summary>
    /// In native memory the virtual method tables look as follows:
    /// [QueryInterface][AddRef][Release]...virtual methods...
    /// With this class the offset can be determined at runtime.
    /// </summary>
    class VTable
    {
        private static int size = System.Runtime.InteropServices.Marshal.SizeOf<IntPtr>();

        /// <summary>
        /// Delegate for the QueryInterface function.
        /// </summary>
        public Native.QueryInterfaceDelegate pQueryInterface;

        /// <summary>
        /// Delegate for the AddRef function.
        /// </summary>
        public Native.AddRefReleaseDelegate pAddRef;

        /// <summary>
        /// Delegate for the Release function.
        /// </summary>
        public Native.AddRefReleaseDelegate pRelease;

        /// <summary>
        /// Size is the size of a pointer size in native memory.
        /// </summary>
        public static int PtrSize { get { return size; } }

        /// <summary>
        /// Initialize retrieves information from the native memory.
        /// </summary>
        /// <param name="pInterface"></param>
        /// <param name="unknown"></param>
        /// <returns></returns>
        [System.Security.SecuritySafeCritical]public IntPtr Initialize(IntPtr pInterface, bool unknown)
        {
            IntPtr intPtr = Marshal.ReadIntPtr(pInterface);

            pQueryInterface = Marshal.GetDelegateForFunctionPointer<Native.QueryInterfaceDelegate>(Marshal.ReadIntPtr(intPtr));
            intPtr += size;

            pAddRef = Marshal.GetDelegateForFunctionPointer<Native.AddRefReleaseDelegate>(Marshal.ReadIntPtr(intPtr));
            intPtr += size;

            pRelease = Marshal.GetDelegateForFunctionPointer<Native.AddRefReleaseDelegate>(Marshal.ReadIntPtr(intPtr));
            intPtr += size;

            if (!unknown)
            {
                intPtr = intPtr + 4 * size;
            }
            return intPtr;
        }

        /// <summary>
        /// Reads a function pointer from a native memory pointer [ptr] and increases it.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ptr"></param>
        /// <returns></returns>
        [System.Security.SecuritySafeCritical]public T ReadFunction<T>(ref IntPtr ptr)
        {
            T d = Marshal.GetDelegateForFunctionPointer<T>(Marshal.ReadIntPtr(ptr));
            ptr = ptr + size;
            return d;
        }


        /// <summary>
        /// Read function pointer at index.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pInterface"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        [System.Security.SecuritySafeCritical]public static T ReadFunction<T>(IntPtr pInterface, int index)
        {
            return Marshal.GetDelegateForFunctionPointer<T>(Marshal.ReadIntPtr(Marshal.ReadIntPtr(pInterface) + index * size));
        }
    }
}
