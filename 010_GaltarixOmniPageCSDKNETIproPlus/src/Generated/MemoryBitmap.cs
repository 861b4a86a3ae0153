/*
 * Wraps a native memory-bitmap interface pointer for managed callers. The constructor reads seven
 * function-table entries into typed delegates. Each public method or property then calls one of
 * those delegates with the stored pointer and turns a failing HRESULT into an exception through
 * Marshal.ThrowExceptionForHR. Returned interface pointers are wrapped in new Engine or ImageInfo
 * objects, and variants are converted to and from plain objects. Equals and GetHashCode compare
 * the native unique ID, not the managed reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	public class MemoryBitmap : CoClass
	{
		/// <summary>
		/// Each delegate type mirrors one native method: the first argument is the interface
		/// pointer itself, and the int result is the HRESULT that the wrappers below check.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int SetNameDelegate([In] System.IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] System.String value);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetNameDelegate pSetName;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int GetNameDelegate([In] System.IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out System.String Name);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetNameDelegate pGetName;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int GetEngineDelegate([In] System.IntPtr pInterface, out System.IntPtr Engine);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int GetBitmapDelegate([In] System.IntPtr pInterface, out Variant Bitmap, out System.IntPtr ImgInfo, out Variant Palette);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetBitmapDelegate pGetBitmap;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int PutBitmapDelegate([In] System.IntPtr pInterface, [In] System.IntPtr ImgInfo, [In] Variant Bitmap, [In] Variant Palette);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PutBitmapDelegate pPutBitmap;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int GetPalettedDelegate([In] System.IntPtr pInterface, out System.Int16 Paletted);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetPalettedDelegate pGetPaletted;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int GetUniqueIDDelegate([In] System.IntPtr pInterface, out System.Int32 UniqueID);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUniqueIDDelegate pGetUniqueID;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable => this.vtable;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		
		internal VTable vtable = new VTable();
		[System.Security.SecuritySafeCritical()]
		internal MemoryBitmap(System.IntPtr ptrinterface, bool addref)
		{
			this.pInterface = ptrinterface;
			// The seven reads below each advance nextFunction by one slot, so their order must
			// match the native method order; swapping two lines would bind a delegate to the wrong
			// function.
			System.IntPtr nextFunction = this.vtable.Initialize(this.pInterface, false);
			
			this.pSetName = this.vtable.ReadFunction<SetNameDelegate>(ref nextFunction);
			this.pGetName = this.vtable.ReadFunction<GetNameDelegate>(ref nextFunction);
			this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref nextFunction);
			this.pGetBitmap = this.vtable.ReadFunction<GetBitmapDelegate>(ref nextFunction);
			this.pPutBitmap = this.vtable.ReadFunction<PutBitmapDelegate>(ref nextFunction);
			this.pGetPaletted = this.vtable.ReadFunction<GetPalettedDelegate>(ref nextFunction);
			this.pGetUniqueID = this.vtable.ReadFunction<GetUniqueIDDelegate>(ref nextFunction);
			
			// Wrappers built from returned out pointers pass false, since under COM rules those
			// pointers already carry a reference; true takes an extra reference for this wrapper.
			if (addref)
			{
				this.vtable.pAddRef(this.pInterface);
			}
		}
		[System.Security.SecuritySafeCritical()]
		public void GetEngine(out Engine Engine)
		{
			System.IntPtr localEngine;
			Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out localEngine));
			// A null engine pointer yields a null Engine instead of an exception.
			Engine = localEngine == System.IntPtr.Zero ? null : new Engine(localEngine, false);
		}
		/// <summary>
		/// The incoming values of the three ref arguments are never read; all three are overwritten
		/// with the native results.
		/// </summary>
		[System.Security.SecuritySafeCritical()]
		public void GetBitmap(ref object Bitmap, ref ImageInfo ImgInfo, ref object Palette)
		{
			Variant tempmarhslr_Bitmap;
			System.IntPtr localImgInfo;
			Variant tempmarhslr_Palette;
			Marshal.ThrowExceptionForHR(this.pGetBitmap(this.pInterface, out tempmarhslr_Bitmap, out localImgInfo, out tempmarhslr_Palette));
			// ToObject runs before Clear on each variant, so the returned object is taken from the
			// variant's contents before they are cleared.
			Bitmap = tempmarhslr_Bitmap.ToObject();
			tempmarhslr_Bitmap.Clear();
			ImgInfo = localImgInfo == System.IntPtr.Zero ? null : new ImageInfo(localImgInfo, false);
			Palette = tempmarhslr_Palette.ToObject();
			tempmarhslr_Palette.Clear();
		}
		/// <summary>
		/// ImgInfo may be null, in which case a null pointer is passed. Palette is optional and
		/// goes through the same Variant.ToVariant conversion as Bitmap.
		/// </summary>
		[System.Security.SecuritySafeCritical()]
		public void PutBitmap(ImageInfo ImgInfo, object Bitmap, [Optional] object Palette)
		{
			Variant tempmarhslr_Bitmap = Variant.ToVariant(Bitmap);
			Variant tempmarhslr_Palette = Variant.ToVariant(Palette);
			Marshal.ThrowExceptionForHR(this.pPutBitmap(this.pInterface, ImgInfo == null ? System.IntPtr.Zero : ImgInfo.pInterface, tempmarhslr_Bitmap, tempmarhslr_Palette));
			// The temporary variants are cleared once the native call has returned.
			tempmarhslr_Bitmap.Clear();
			tempmarhslr_Palette.Clear();
		}
		/// <summary>
		/// Two wrappers are equal when both report the same native UniqueID, even if they hold
		/// different pointers; null or a non-MemoryBitmap compares false. Each comparison makes two
		/// native calls and can throw if either fails.
		/// </summary>
		[System.Security.SecuritySafeCritical()]
		public override System.Boolean Equals(System.Object obj)
		{
			MemoryBitmap _obj = obj as MemoryBitmap;
			return _obj == null || _obj.UniqueID != this.UniqueID ? false : true;
		}
		/// <summary>
		/// Returns UniqueID directly so that it agrees with Equals; like any native call it can
		/// throw.
		/// </summary>
		[System.Security.SecuritySafeCritical()]
		public override System.Int32 GetHashCode()
		{
			return this.UniqueID;
		}
		public System.String Name
		{
			[System.Security.SecuritySafeCritical()]
			get
			{
				System.String Value;
				Marshal.ThrowExceptionForHR(this.pGetName(this.pInterface, out Value));
				return Value;
			}
			// The string is marshaled through the custom BSTR marshaler named in SetNameDelegate.
			[System.Security.SecuritySafeCritical()]
			set => Marshal.ThrowExceptionForHR(this.pSetName(this.pInterface, value));
		}
		public System.Boolean Paletted
		{
			[System.Security.SecuritySafeCritical()]
			get
			{
				System.Int16 Value;
				Marshal.ThrowExceptionForHR(this.pGetPaletted(this.pInterface, out Value));
				// The native flag uses -1 for true: -1 gives true, while 0 or 1 both give false.
				return Value == -1 ? true : false;
			}
		}
		/// <summary>
		/// Equals and GetHashCode rely on this identifier, and it is fetched from the native object
		/// on every read.
		/// </summary>
		public System.Int32 UniqueID
		{
			[System.Security.SecuritySafeCritical()]
			get
			{
				System.Int32 Value;
				Marshal.ThrowExceptionForHR(this.pGetUniqueID(this.pInterface, out Value));
				return Value;
			}
		}
	}
}
