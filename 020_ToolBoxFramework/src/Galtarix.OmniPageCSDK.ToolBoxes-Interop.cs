/*
 * Sets up a Windows activation context from a side-by-side manifest named SxSAllVisuals.manifest,
 * and holds small helpers for objects passed across COM calls. CActivationContext fills an ACTCTX,
 * looks for the manifest first under AssemblyDirectory.Path and then beside the calling assembly,
 * creates and activates the context in its constructor, and deactivates and releases it on
 * Dispose. CEventClass takes and drops COM references. Each ConvertInParameter class forwards to
 * GlobalInConverter, while each ConvertOutParameter class wraps a non-null object in an IproPlus
 * type and falls back to the input if that throws.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Galtarix.OmniPageCSDK.IproPlus;

namespace vc.cppcli.attributes.b
{
	/// <summary>
	/// Assembly-level marker that may be applied more than once.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		/// <summary>
		/// The argument is accepted but not stored, so the attribute carries no data at run time.
		/// </summary>
		public CppInlineNamespaceAttribute(string A_0)
		{
		}
	}
}

/// <summary>
/// The context is active from construction until Dispose(true), so a using block or try/finally
/// around it bounds the manifest's effect.
/// </summary>
internal class CActivationContext : IDisposable
{
	/// <summary>
	/// Sequential Unicode layout mirrors the Win32 ACTCTX structure, so field order must not
	/// change.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct ACTCTX
	{
		public uint cbSize;

		public uint dwFlags;

		public string lpSource;

		public ushort wProcessorArchitecture;

		public ushort wLangId;

		public string lpAssemblyDirectory;

		public string lpResourceName;

		public string lpApplicationName;

		public IntPtr hModule;
	}

	/// <summary>
	/// Starts as -1, the value CreateActCtx returns on failure, which every later check treats as
	/// no context.
	/// </summary>
	public IntPtr m_hActCtx;

	/// <summary>
	/// Cookie from ActivateActCtx, needed to deactivate the same activation later.
	/// </summary>
	public IntPtr m_ulActivationCookie;

	public CActivationContext()
	{
		m_hActCtx = new IntPtr(-1);
		m_ulActivationCookie = IntPtr.Zero;
		ACTCTX actx = default(ACTCTX);
		// The Win32 call reads cbSize to know which structure layout it was given, so it must be
		// set before CreateActCtx.
		actx.cbSize = (uint)Marshal.SizeOf(typeof(ACTCTX));
		PrepareContext(ref actx);
		// lpSource stays null when PrepareContext found no manifest; then nothing is created and
		// the handle stays -1.
		if (actx.lpSource != null)
		{
			m_hActCtx = CreateActCtx(ref actx);
			// Activation happens only on a valid handle, so on failure the cookie stays zero.
			if (new IntPtr(-1) != m_hActCtx)
			{
				ActivateActCtx(m_hActCtx, out m_ulActivationCookie);
			}
		}
	}

	[MethodImpl(MethodImplOptions.ForwardRef)]
	[DllImport("Kernel32.dll", EntryPoint = "ActivateActCtx")]
	public static extern int ActivateActCtx(IntPtr hActCtx, out IntPtr lpCookie);

	[MethodImpl(MethodImplOptions.ForwardRef)]
	[DllImport("Kernel32.dll", EntryPoint = "DeactivateActCtx")]
	public static extern int DeactivateActCtx(uint dwFlags, IntPtr lpCookie);

	[DllImport("Kernel32.dll", EntryPoint = "ReleaseActCtx")]
	[MethodImpl(MethodImplOptions.ForwardRef)]
	public static extern void ReleaseActCtx(IntPtr hActCtx);

	[DllImport("Kernel32.dll", EntryPoint = "CreateActCtx", CharSet = CharSet.Unicode)]
	[MethodImpl(MethodImplOptions.ForwardRef)]
	public static extern IntPtr CreateActCtx(ref ACTCTX pActCtx);

	/// <summary>
	/// Runs only from Dispose(true); the finalizer path passes false and skips it.
	/// </summary>
	private void d()
	{
		if (new IntPtr(-1) != m_hActCtx)
		{
			// Deactivation uses the cookie and must come before the handle is released.
			DeactivateActCtx(0u, m_ulActivationCookie);
			ReleaseActCtx(m_hActCtx);
		}
	}

	/// <summary>
	/// Fills actx only when a manifest exists; otherwise it returns with actx untouched. For
	/// example, if AssemblyDirectory.Path is empty or lacks the file, the directory of the calling
	/// assembly is tried, and if that lacks it too, lpSource stays null.
	/// </summary>
	public void PrepareContext(ref ACTCTX actx)
	{
		string text = AssemblyDirectory.Path;
		string text2 = null;
		if (!string.IsNullOrEmpty(text))
		{
			text2 = Path.Combine(text, "SxSAllVisuals.manifest");
		}
		if (string.IsNullOrEmpty(text2) || !File.Exists(text2))
		{
			// Called from the constructor, so the calling assembly is the one holding this class.
			text = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
			text2 = Path.Combine(text, "SxSAllVisuals.manifest");
			if (!File.Exists(text2))
			{
				return;
			}
		}
		actx.lpAssemblyDirectory = text;
		actx.lpSource = text2;
		// 4 is the Win32 flag that marks lpAssemblyDirectory as valid, so dependent files resolve
		// from that directory.
		actx.dwFlags = 4u;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		if (A_0)
		{
			d();
		}
	}

	/// <summary>
	/// Passes false, so the finalizer releases nothing.
	/// </summary>
	~CActivationContext()
	{
		Dispose(false);
	}

	public void Dispose()
	{
		Dispose(true);
		// The finalizer is suppressed because cleanup has already run.
		GC.SuppressFinalize(this);
	}
}

internal class CEventClass
{
	/// <summary>
	/// Returns null for null input, and also when obtaining the IUnknown throws.
	/// </summary>
	public static object AddRef(object @object)
	{
		if (@object == null)
		{
			return @object;
		}
		IntPtr intPtr = IntPtr.Zero;
		try
		{
			// The pointer from GetIUnknownForObject carries a reference, which the finally block
			// releases whether or not the conversion succeeds.
			IntPtr iUnknownForObject = Marshal.GetIUnknownForObject(@object);
			IntPtr pUnk;
			intPtr = (pUnk = iUnknownForObject);
			// The return value is computed before the finally block releases the temporary
			// pointer.
			return Marshal.GetObjectForIUnknown(pUnk);
		}
		catch
		{
		}
		finally
		{
			if (intPtr != IntPtr.Zero)
			{
				Marshal.Release(intPtr);
			}
		}
		return null;
	}

	/// <summary>
	/// Null input and any exception from ReleaseComObject are both ignored.
	/// </summary>
	public static void Release(object @object)
	{
		if (@object == null)
		{
			return;
		}
		try
		{
			Marshal.ReleaseComObject(@object);
		}
		catch
		{
		}
	}
}

/// <summary>
/// Each ConvertInParameter class below behaves identically, forwarding to
/// GlobalInConverter.ObjectToObject.
/// </summary>
internal class ICharacterBarConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class ICmnVisualConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IConverterViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IConvertersViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IDetailViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IDictionaryViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IDocumentViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IFontViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IFormViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class ILanguageViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class ISettingViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IThumbnailViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IWFInfoViewConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

internal class IWorkflowBarConvertInParameter
{
	public static object ObjectToObject(object obj)
	{
		return GlobalInConverter.ObjectToObject(obj);
	}
}

/// <summary>
/// Each ConvertOutParameter class follows this pattern and differs only in the wrapper type
/// constructed.
/// </summary>
internal class IConvertersViewConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				// If the wrapper constructor throws, the exception is swallowed and the original
				// object is returned unchanged.
				result = new Converter(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

internal class IConvertersViewEventsConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				result = new Converter(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

internal class IDetailViewEventsConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				result = new Document(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

internal class IDocumentViewConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				result = new Document(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

internal class IDocumentViewEventsConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				result = new Document(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

internal class IFormViewEventsConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				result = new WFHandler(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

internal class ISettingViewEventsConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				result = new SettingNode(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

internal class IThumbnailViewEventsConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				result = new Document(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

internal class IWorkflowBarEventsConvertOutParameter
{
	public static object ObjectToObject(object obj)
	{
		object result = obj;
		try
		{
			if (obj != null)
			{
				result = new WFHandler(obj);
			}
		}
		catch
		{
		}
		return result;
	}
}

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	/// <summary>
	/// The static constructor sets major 1 and minor 0 before first use; both fields are public and
	/// writable afterwards.
	/// </summary>
	public static class VERSION
	{
		public static ushort MEDIUMWEIGHTVISUALSLIB_VERSION_MAJOR;

		public static ushort MEDIUMWEIGHTVISUALSLIB_VERSION_MINOR;

		static VERSION()
		{
			MEDIUMWEIGHTVISUALSLIB_VERSION_MINOR = 0;
			MEDIUMWEIGHTVISUALSLIB_VERSION_MAJOR = 1;
		}
	}
}
