/*
 * Exposes a managed object to native code as an event sink and connects it to a native object's
 * connection point. CreateInterface<T> builds the native object in unmanaged memory: a vtable
 * whose first three slots point at QueryInterface and a shared AddRef/Release stub, plus a block
 * holding the vtable pointer. Advise finds the connection point named by the subclass's GUID and
 * registers that block. Unadvise counts registrations down and disconnects on the last one, and
 * UnadviseAll then frees the memory through Dispose.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security;

	internal abstract class Callback : IDisposable
	{
		internal uint cookie;
		internal int refcount;
		/// <summary>
		/// Keeps the delegate alive while its function pointer sits in the unmanaged vtable.
		/// </summary>
		internal Delegate delegateQueryInterface;
		internal static Delegate delegateAddRefRelease = new AddRefReleaseDelegate(AddRefRelease);
		internal static IntPtr pAddRefRelease;

		internal IntPtr pThis = IntPtr.Zero;
		internal IntPtr pVTable = IntPtr.Zero;

		internal static Guid guidCPC = new Guid("B196B284-BAB4-101A-B69C-00AA00341D07");
		internal static Guid guidUnknown = new Guid("00000000-0000-0000-C000-000000000046");

		internal AddRefReleaseDelegate pReleaseCPC;
		internal FindConnectionPointDelegate pFindConnectionPoint;
		internal AddRefReleaseDelegate pReleaseCP;
		internal UnadviseDelegate pUnadvise;

		internal abstract void CreateInterface();

		[SuppressUnmanagedCodeSecurity]
		internal delegate int AdviseDelegate(
			[In] IntPtr ptr,
			[In] IntPtr callback,
			out uint cookie);

		[SuppressUnmanagedCodeSecurity]
		internal delegate int FindConnectionPointDelegate(
			[In] IntPtr ptr,
			[In] ref Guid guid,
			out IntPtr pvObject);

		internal struct CINTERFACE
		{
			public IntPtr pVTable;
		}

		internal interface IVTable
		{
			void SetQueryInterface(IntPtr ptr);
			void SetAddRef(IntPtr ptr);
			void SetRelease(IntPtr ptr);
		}

		[SuppressUnmanagedCodeSecurity]
		internal delegate int UnadviseDelegate(
			[In] IntPtr ptr,
			[In] uint cookie);

		/// <summary>
		/// Answers only for the subclass's GUID and the IID in guidUnknown, returning pThis without
		/// counting a reference; any other IID gets null and a failure HRESULT.
		/// </summary>
		internal int QueryInterface([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject)
		{
			if ((guid == GetType().GUID) || (guid == guidUnknown))
			{
				pvObject = pThis;
				return 0;
			}
			pvObject = IntPtr.Zero;
			return unchecked((int)0x80004002);
		}

		/// <summary>
		/// Always returns 1 and frees nothing, so native AddRef and Release calls never end the
		/// object; the unmanaged memory lives until Dispose or the finalizer.
		/// </summary>
		internal static uint AddRefRelease([In] IntPtr ptr)
		{
			return 1U;
		}

		[SecuritySafeCritical]
		static Callback()
		{
			pAddRefRelease = Marshal.GetFunctionPointerForDelegate(delegateAddRefRelease);
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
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
			GC.SuppressFinalize(this);
		}

		[SecuritySafeCritical]
		~Callback()
		{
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

		[SecuritySafeCritical]
		internal void CreateInterface<T>(T t) where T : IVTable
		{
			// The three slots are set on t before StructureToPtr copies it, because later changes
			// would not reach the unmanaged vtable.
			delegateQueryInterface = new QueryInterfaceDelegate(QueryInterface);

			t.SetQueryInterface(Marshal.GetFunctionPointerForDelegate(delegateQueryInterface));
			t.SetAddRef(pAddRefRelease);
			t.SetRelease(pAddRefRelease);

			CINTERFACE _this;
			_this.pVTable = pVTable = Marshal.AllocHGlobal(Marshal.SizeOf<T>());
			Marshal.StructureToPtr(t, pVTable, false);

			pThis = Marshal.AllocHGlobal(Marshal.SizeOf<CINTERFACE>());
			Marshal.StructureToPtr(_this, pThis, false);
		}

		[SecuritySafeCritical]
		internal void Advise(CoClass pThisClass)
		{
			lock (this)
			{
				// Only the first Advise connects natively; later calls just raise refcount. The
				// container's vtable gives Release at slot 2 and FindConnectionPoint at slot 4.
				// The connection point's vtable gives Release at slot 2, Advise at slot 5 and
				// Unadvise at slot 6. If no container or connection point is found, cookie stays 0
				// and refcount is unchanged.
				if (cookie == 0)
				{
					IntPtr pCPC;
					pThisClass.VTable.pQueryInterface(pThisClass.pInterface, ref guidCPC, out pCPC);
					if (pCPC != IntPtr.Zero)
					{
						IntPtr _ptrCPC = Marshal.ReadIntPtr(pCPC);
						_ptrCPC += VTable.PtrSize * 2;
						pReleaseCPC = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(_ptrCPC));
						_ptrCPC += VTable.PtrSize * 2;
						pFindConnectionPoint = Marshal.GetDelegateForFunctionPointer<FindConnectionPointDelegate>(Marshal.ReadIntPtr(_ptrCPC));

						IntPtr pCP;
						var guidCallback = GetType().GUID;
						pFindConnectionPoint(pCPC, ref guidCallback, out pCP);
						if (pCP != IntPtr.Zero)
						{
							IntPtr _ptrCP = Marshal.ReadIntPtr(pCP);
							_ptrCP += VTable.PtrSize * 2;
							pReleaseCP = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(_ptrCP));
							_ptrCP += VTable.PtrSize * 3;
							var pAdvise = Marshal.GetDelegateForFunctionPointer<AdviseDelegate>(Marshal.ReadIntPtr(_ptrCP));
							_ptrCP += VTable.PtrSize;
							pUnadvise = Marshal.GetDelegateForFunctionPointer<UnadviseDelegate>(Marshal.ReadIntPtr(_ptrCP));

							CreateInterface();

							// Native Advise receives pThis and writes the cookie that Unadvise
							// later needs. The connection point is released right after, but the
							// delegates read from it stay cached for Unadvise.
							pAdvise(pCP, pThis, out cookie);
							pReleaseCP(pCP);
							refcount++;
						}
						pReleaseCPC(pCPC);
					}
				}
				else
				{
					refcount++;
				}
			}
		}

		[SecuritySafeCritical]
		internal int Unadvise(CoClass pThisClass)
		{
			lock (this)
			{
				// Disconnects only when one registration is left, reusing delegates cached by
				// Advise. Example: after three Advise calls, Unadvise returns 2, then 1, and the
				// third call disconnects and returns 0.
				if ((cookie != 0) && (refcount == 1))
				{
					IntPtr pCPC;
					pThisClass.VTable.pQueryInterface(pThisClass.pInterface, ref guidCPC, out pCPC);
					if (pCPC != IntPtr.Zero)
					{
						IntPtr pCP;
						var guidCallback = GetType().GUID;
						pFindConnectionPoint(pCPC, ref guidCallback, out pCP);
						if (pCP != IntPtr.Zero)
						{
							pUnadvise(pCP, cookie);
							cookie = 0;
							pReleaseCP(pCP);
						}
						pReleaseCPC(pCPC);
					}
				}
				if (refcount > 0)
				{
					refcount--;
				}
				return refcount;
			}
		}

		/// <summary>
		/// Calls Unadvise until the count reaches 0, then frees the unmanaged vtable and block.
		/// </summary>
		[SecuritySafeCritical]
		internal void UnadviseAll(CoClass pThisClass)
		{
			while (Unadvise(pThisClass) != 0);
			Dispose();
		}
	}
}
