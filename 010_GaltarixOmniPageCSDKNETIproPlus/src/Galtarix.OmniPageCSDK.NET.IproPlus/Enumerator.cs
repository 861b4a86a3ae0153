/*
 * Wraps a native enumerator whose items arrive in variants and exposes them through IEnumerator as
 * wrappers of type T. The constructor reads Next, Skip and Reset from vtable slots 3 to 5.
 * MoveNext releases the previous item before fetching the next one. Current builds a new T around
 * the held pointer on every read.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	internal class Enumerator<T> : CoClass, IEnumerator
	{
		internal VTable vtable = new VTable();
		internal override VTable VTable => vtable;
		internal IntPtr pCurrent = IntPtr.Zero;

		/// <summary>
		/// Static, so all enumerators of the same T share these delegates and each constructor
		/// overwrites them. pReleaseCurrent is read once, from slot 2 of the first item released.
		/// </summary>
		internal static AddRefReleaseDelegate pReleaseCurrent = null;
		internal static NextDelegate pNext = null;
		internal static SkipDelegate pSkip = null;
		internal static ResetDelegate pReset = null;

		[SecuritySafeCritical]
		internal Enumerator(IntPtr ptrinterface)
		{
			pInterface = ptrinterface;
			lock (this)
			{
				IntPtr _ptr = vtable.Initialize(pInterface, true);
				pNext = vtable.ReadFunction<NextDelegate>(ref _ptr);
				pSkip = vtable.ReadFunction<SkipDelegate>(ref _ptr);
				pReset = vtable.ReadFunction<ResetDelegate>(ref _ptr);
			}
		}

		[SecuritySafeCritical]
		internal void ReleaseCurrent()
		{
			if (pCurrent == IntPtr.Zero)
			{
				return;
			}
			if (pReleaseCurrent == null)
			{
				lock (this)
				{
					pReleaseCurrent = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(Marshal.ReadIntPtr(pCurrent) + VTable.PtrSize * 2));
				}
			}
			pReleaseCurrent(pCurrent);
			pCurrent = IntPtr.Zero;
		}

		[SecuritySafeCritical]
		public override void Dispose()
		{
			ReleaseCurrent();
			base.Dispose();
		}

		[SecuritySafeCritical]
		~Enumerator()
		{
			ReleaseCurrent();
		}

		public object Current
		{
			[SecuritySafeCritical]
			get
			{
				if (pCurrent != IntPtr.Zero)
				{
					// Calls T's non-public (IntPtr, bool) constructor with the item pointer and
					// true.
					return typeof(T).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(IntPtr), typeof(bool) }, null).Invoke(new object[] { pCurrent, true });
				}
				return null;
			}
		}

		[SecuritySafeCritical]
		public bool MoveNext()
		{
			ReleaseCurrent();

			Variant aResult;
			ulong pceltFetched = 0;

			// Stops when Next returns a positive value, the item is neither VT_UNKNOWN nor
			// VT_DISPATCH, or its pointer is null. Otherwise the pointer is kept until the next
			// MoveNext, Reset or Dispose releases it.
			if ((pNext(pInterface, 1, out aResult, out pceltFetched) > 0) || ((aResult.typeUnion.vt != (ushort)VarEnum.VT_UNKNOWN && aResult.typeUnion.vt != (ushort)VarEnum.VT_DISPATCH) || (aResult.typeUnion.unionTypes.pdispVal == IntPtr.Zero)))
			{
				return false;
			}
			pCurrent = aResult.typeUnion.unionTypes.pdispVal;
			return true;
		}

		[SecuritySafeCritical]
		public void Reset()
		{
			ReleaseCurrent();
			pReset(pInterface);
		}
	}
}
