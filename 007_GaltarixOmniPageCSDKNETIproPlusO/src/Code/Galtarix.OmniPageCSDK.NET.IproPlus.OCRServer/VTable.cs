/*
 * Reads COM method tables. Initialize caches QueryInterface, AddRef and Release from an interface
 * pointer and returns the address where the interface's own methods start; ReadFunction turns one
 * slot into a delegate and steps past it.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.OCRServer
{
    using System;
    using System.Runtime.InteropServices;

    internal class VTable
    {
        private bool initialized = false;
        public QueryInterfaceDelegate pQueryInterface;
        public AddRefReleaseDelegate pAddRef;
        public AddRefReleaseDelegate pRelease;
        /// <summary>
        /// Pointer width in bytes for this process, 4 or 8; every slot offset is a multiple of it.
        /// </summary>
        private static int size = Marshal.SizeOf<System.IntPtr>();

        /// <summary>
        /// The first word of the interface is the table address. With unknown false, four more
        /// slots are skipped after the three IUnknown ones, so with 8-byte pointers the returned
        /// address is the table start plus 56.
        /// </summary>
        public IntPtr Initialize(IntPtr pInterface, bool unknown)
        {
            IntPtr _ptr = Marshal.ReadIntPtr(pInterface);
            this.pQueryInterface = Marshal.GetDelegateForFunctionPointer<QueryInterfaceDelegate>(Marshal.ReadIntPtr(_ptr));
            _ptr += size;
            this.pAddRef = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(_ptr));
            _ptr += size;
            this.pRelease = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(_ptr));
            _ptr += size;
            if (!unknown)
            {
                _ptr += size * 4;
            }
            return _ptr;
        }

        public T ReadFunction<T>(ref IntPtr ptr)
        {
            // Advances ptr by one slot, so consecutive calls read consecutive methods.
            T _fptr = Marshal.GetDelegateForFunctionPointer<T>(Marshal.ReadIntPtr(ptr));
            ptr += size;
            return _fptr;
        }

        public bool Initialized
        {
            get
            {
                return this.initialized;
            }
        }

        public static int PtrSize
        {
            get
            {
                return size;
            }
        }
    }
}
