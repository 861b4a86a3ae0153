/*
 * COM interface with no IDispatch support, so callers reach it only through its vtable slots in
 * declaration order. Three methods take no arguments. The others return a value through an out
 * parameter, mostly as BSTR strings. Adding, removing or reordering any member breaks the slot
 * layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	[ComImport]
	[Guid("F363611E-2CBB-40FB-AC99-ABD4B00A2B53")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOCRJobItemEvents
	{
		/// <summary>
		/// No arguments cross the boundary for Done, NewObject or Progress; the call itself is all
		/// that is passed.
		/// </summary>
		void Done();

		void NewObject();

		void Progress();

		/// <summary>
		/// The incoming JobItemID is [In] only, and the answer goes back in Result, converted by
		/// the same BSTR marshaler.
		/// </summary>
		void NeedResult(
				[In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string JobItemID,
				[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Result);

		void NeedParent(
										[In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string JobItemID,
										[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string ParentJobItemID);

		/// <summary>
		/// Takes a CLSID string and returns a DelegateJobItem through a marshaler named without an
		/// assembly; it is the only out value here that is not a string.
		/// </summary>
		void NeedDelegate(
				[In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string JobItemCLSID,
				[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DelegateJobItemMarshaler")] out DelegateJobItem JobItem);

		void DecryptText([In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Text,
										 [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Result);

		/// <summary>
		/// NeedProfile takes no input and only produces the Profile string.
		/// </summary>
		void NeedProfile([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Profile);
	}
}
