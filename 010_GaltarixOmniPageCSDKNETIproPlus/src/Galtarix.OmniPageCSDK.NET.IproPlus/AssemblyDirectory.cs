/*
 * Finds the native IproPlus.dll and creates COM objects from it. Setting Path normalizes a
 * directory and prepends it to the process PATH, which only helps if it happens before the DLL is
 * first loaded. CreateInstance asks the DLL's exported DllGetClassObject for a class factory, then
 * has the factory build the requested interface. The static constructor compiles the BSTR and
 * SAFEARRAY marshaler methods ahead of use.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	public class AssemblyDirectory
	{
		internal static string dllpath = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static Guid iidCF = new Guid("00000001-0000-0000-C000-000000000046");

		[DllImport("IproPlus.dll", EntryPoint = "DllGetClassObject")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal extern static int DllGetClassObject(
			[In]ref Guid clsid,
			[In]ref Guid iid,
			out IntPtr pv);

		[SecuritySafeCritical]
		static AssemblyDirectory()
		{
			ICustomMarshaler marshalerBstr = NativeBstrMarshaler.GetInstance(null);
			ICustomMarshaler marshalerArray = NativeSafeArrayMarshaler.GetInstance(null);

			foreach (MethodInfo method in typeof(NativeBstrMarshaler).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static))
			{
				if (!method.IsAbstract && !method.ContainsGenericParameters)
				{
					RuntimeHelpers.PrepareMethod(method.MethodHandle);
				}
			}
			foreach (MethodInfo method in typeof(NativeSafeArrayMarshaler).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static))
			{
				if (!method.IsAbstract && !method.ContainsGenericParameters)
				{
					RuntimeHelpers.PrepareMethod(method.MethodHandle);
				}
			}
		}

		public static string Path
		{
			get
			{
				return dllpath;
			}
			// Stores the value trimmed of spaces and double quotes and lowercased, so setting "
			// \"C:\\Lib\" " makes the getter return "c:\\lib". Null or empty is stored unchanged
			// and PATH is left alone. PATH entries are normalized the same way, and the directory
			// is prepended only when no entry matches, so setting it twice adds it once.
			set
			{
				dllpath = value;
				if (string.IsNullOrEmpty(dllpath))
				{
					return;
				}

				string path = Environment.GetEnvironmentVariable("PATH");
				dllpath = dllpath.Trim();
				dllpath = dllpath.Trim('"');
				dllpath = dllpath.Trim();
				dllpath = dllpath.ToLower();

				foreach (string dir in path.Split(';'))
				{
					if (dir.Trim().Trim('"').Trim().ToLower() == dllpath)
					{
						return;
					}
				}

				Environment.SetEnvironmentVariable("PATH", dllpath + ";" + path);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecuritySafeCritical]
		internal static IntPtr CreateInstance(Guid clsid, Guid iid)
		{
			IntPtr pInterface;

			Marshal.ThrowExceptionForHR(DllGetClassObject(ref clsid, ref iidCF, out IntPtr cf));
			// Moves to slots 2 and 3 of the factory's vtable, Release and CreateInstance; with
			// 8-byte pointers these are offsets 16 and 24.
			IntPtr _ptr = Marshal.ReadIntPtr(cf) + VTable.PtrSize * 2;
			AddRefReleaseDelegate pRelease = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(_ptr));
			CreateInstanceDelegate pCreateInstance = Marshal.GetDelegateForFunctionPointer<CreateInstanceDelegate>(Marshal.ReadIntPtr(_ptr + VTable.PtrSize));

			// Release runs in finally, so the factory is released even when CreateInstance fails
			// and throws. The returned pointer holds its own reference, which the caller owns.
			try
			{
				Marshal.ThrowExceptionForHR(pCreateInstance(cf, IntPtr.Zero, ref iid, out pInterface));
			}
			finally
			{
				pRelease(cf);
			}
			return pInterface;
		}

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int CreateInstanceDelegate(
			[In] IntPtr ptr,
			[In] IntPtr ptrnull,
			[In] ref Guid iid,
			out IntPtr pv);
	}
}
