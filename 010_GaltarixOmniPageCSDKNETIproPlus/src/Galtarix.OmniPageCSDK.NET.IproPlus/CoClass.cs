/*
 * Base class for wrappers that own one native interface pointer and call it through the VTable
 * supplied by their subclass. Dispose drops that reference once. When a debugger was attached at
 * type load, the constructor records the creating stack, and the finalizer traces it for objects
 * that were never disposed. ToVariant packs wrappers into VT_DISPATCH variants for native calls.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class CoClass : IproPlusClass, IDisposable
	{
		internal static StringBuilder stringbuilder = new StringBuilder();

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static bool debug = Debugger.IsAttached;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string stack = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IntPtr pInterface = IntPtr.Zero;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal abstract VTable VTable { get; }

		[SecuritySafeCritical]
		internal CoClass()
		{
			if (!debug)
			{
				return;
			}
			// Skips two frames and keeps at most five under a header naming the type. The builder
			// is static and shared, so it is locked and cleared before each use.
			StackTrace trace = new StackTrace(2, true);
			lock (stringbuilder)
			{
				stringbuilder.Remove(0, stringbuilder.Length);
				stringbuilder.AppendFormat("!!!IPROPLUS LEAK: {0}\n", GetType().ToString());
				for (int i = 0; i < trace.FrameCount; i++)
				{
					if (i >= 5)
					{
						break;
					}
					StackTrace t = new StackTrace(trace.GetFrame(i));
					stringbuilder.Append(t.ToString());
				}
				stack = stringbuilder.ToString();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object IproPlusInterface
		{
			[SecuritySafeCritical]
			get { return pInterface == IntPtr.Zero ? null : Marshal.GetObjectForIUnknown(pInterface); }
		}

		[SecuritySafeCritical]
		public virtual void Dispose()
		{
			// Zeroing pInterface makes a second Dispose skip the release, and SuppressFinalize
			// keeps the leak trace from being written.
			if ((pInterface != IntPtr.Zero) && (VTable.pRelease != null))
			{
				VTable.pRelease(pInterface);
			}
			pInterface = IntPtr.Zero;
			GC.SuppressFinalize(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecuritySafeCritical]
		~CoClass()
		{
			if (!string.IsNullOrEmpty(stack))
			{
				Trace.Write(stack);
			}
			if ((pInterface != IntPtr.Zero) && (VTable.pRelease != null))
			{
				VTable.pRelease(pInterface);
			}
			pInterface = IntPtr.Zero;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecuritySafeCritical]
		internal static Variant ToVariant(object obj)
		{
			CoClass value = obj as CoClass;

			if (value == null)
			{
				return Variant.ToVariant(obj);
			}

			Variant vtResult = new Variant();
			vtResult.typeUnion.vt = (ushort)VarEnum.VT_DISPATCH;
			// AddRef gives the variant its own reference, so the variant and the wrapper each hold
			// one.
			vtResult.typeUnion.unionTypes.pdispVal = value.pInterface;
			value.VTable.pAddRef(value.pInterface);
			return vtResult;
		}
	}
}
