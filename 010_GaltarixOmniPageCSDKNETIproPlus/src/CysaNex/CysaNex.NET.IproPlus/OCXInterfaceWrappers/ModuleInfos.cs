/*
 * Wraps a native COM collection of module descriptions and offers enumeration, indexed access, a
 * count and the owning engine. Construction binds four native methods from the vtable in slot
 * order and optionally AddRefs the pointer. Items are returned as ModuleInfo wrappers, either one
 * per index through GetItem or through an Enumerator<ModuleInfo> built over a fresh native
 * enumerator. Every call throws on a failing HRESULT before it touches its output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Policy;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class ModuleInfos : CoClass, IEnumerable
    {
        /// <summary>
        /// Delegate fields bound to native methods by the constructor and hidden from IntelliSense
        /// and debugger views.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;


        /// <summary>
        /// Hands the base class this instance's own table.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => this.vtable;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal ModuleInfos(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // The reads share one cursor, so these four lines must keep the native interface's
            // method order.
            IntPtr ptr = this.vtable.Initialize(this.pInterface, false);
            this.pGet_NewEnum = this.vtable.ReadFunction<Get_NewEnumDelegate>(ref ptr);
            this.pGetItem = this.vtable.ReadFunction<GetItemDelegate>(ref ptr);
            this.pGetCount = this.vtable.ReadFunction<GetCountDelegate>(ref ptr);
            this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref ptr);
            // With addref false the wrapper adopts an existing reference instead of adding one.
            if (addref)
            {
                this.vtable.pAddRef(this.pInterface);
            }
        }

        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr pn;
            // Each call asks the native side for a new enumerator. A null pointer gives a null
            // return, not an empty enumerator, so callers must check it.
            Marshal.ThrowExceptionForHR(this.pGet_NewEnum(this.pInterface, out pn));
            if (!(pn == IntPtr.Zero))
            {
                return new Enumerator<ModuleInfo>(pn);
            }
            return null;
        }

        [SecuritySafeCritical]
        public void GetItem(int Index, ref ModuleInfo ModuleInfo)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetItem(this.pInterface, Index, out ptr));
            // The wrapper adopts the reference carried by the out pointer, so addref is false.
            ModuleInfo = ((ptr == IntPtr.Zero) ? null : new ModuleInfo(ptr, false));
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptr;
            // The Engine wrapper adopts the already AddRef'd pointer; null maps to null.
            Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptr));
            Engine = ((ptr == IntPtr.Zero) ? null : new Engine(ptr, false));
        }

        // Properties
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                // Count is fetched from the native side each time and not cached.
                Marshal.ThrowExceptionForHR(this.pGetCount(this.pInterface, out num));
                return num;
            }
        }

        /// <summary>
        /// Each signature takes the raw interface pointer first and returns an HRESULT as int. The
        /// security stack walk is suppressed on every call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index, out IntPtr ModuleInfo);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
    }
}
