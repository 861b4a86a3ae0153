/*
 * Turns a native interface's vtable into delegates. Initialize reads QueryInterface, AddRef and
 * Release from slots 0 to 2 and returns a pointer to slot 3, or to slot 7 when unknown is false.
 * Each ReadFunction call then reads one slot and advances by PtrSize, so calls must follow slot
 * order.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security;

	internal class VTable
	{
		private static int size = Marshal.SizeOf<IntPtr>();

		public static int PtrSize => size;

		public QueryInterfaceDelegate pQueryInterface;
		public AddRefReleaseDelegate pAddRef;
		public AddRefReleaseDelegate pRelease;

		[SecuritySafeCritical]
		public IntPtr Initialize(IntPtr pInterface, bool unknown)
		{
			IntPtr _ptr = Marshal.ReadIntPtr(pInterface);

			pQueryInterface = Marshal.GetDelegateForFunctionPointer<QueryInterfaceDelegate>(Marshal.ReadIntPtr(_ptr));
			_ptr += size;
			pAddRef = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(_ptr));
			_ptr += size;
			pRelease = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(_ptr));
			_ptr += size;
			if (!unknown)
			{
				_ptr += size * 4;
			}

			return _ptr;
		}

		[SecuritySafeCritical]
		public T ReadFunction<T>(ref IntPtr ptr)
		{
			var function = Marshal.GetDelegateForFunctionPointer<T>(Marshal.ReadIntPtr(ptr));
			ptr += size;
			return function;
		}
	}
}
