/*
 * Exposes a job item as a dual COM interface whose calls pass XML, engine and document objects and
 * return error arrays through custom marshalers. Members bind to vtable slots in declaration
 * order, so adding, removing or reordering any member shifts every later slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	[ComImport]
	[Guid("79A74CA5-1087-4FE1-A0E7-8279D9B73505")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IOCRJobItem
	{
		/// <summary>
		/// This marshaler is named without an assembly, unlike the fully qualified marshaler names
		/// on the other members.
		/// </summary>
		void SetXML([In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.XElementMarshaler")] System.Xml.Linq.XElement XMLNode);

		/// <summary>
		/// Returns four outputs at once: an error code, an integer array of HRESULTs, a
		/// two-dimensional string array (both converted from SAFEARRAYs) and the ResponseFile
		/// string as a BSTR.
		/// </summary>
		void GetResult(
				out int Error,
				[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out int[] HRESULTs,
				[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string[,] Errors,
				[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string ResponseFile);

		Document Document
		{
			[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DocumentMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.Marshaler, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]
			get;
		}

		/// <summary>
		/// Both arguments go in only, and each is converted by its own marshaler from the separate
		/// Marshaler assembly.
		/// </summary>
		void Run([In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.EngineMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.Marshaler, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] Engine Engine,
									 [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DocumentMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.Marshaler, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] Document Document);

		void Ping(
			[In] short KickIdle,
			[In] int TimeOutMilSec);

		void CleanUp();
	}
}
