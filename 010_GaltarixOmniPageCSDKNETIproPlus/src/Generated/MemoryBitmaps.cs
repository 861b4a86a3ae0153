/*
 * Wraps a native collection of memory bitmaps. As in the single-bitmap wrapper, the constructor
 * binds seven function-table slots to delegates in a fixed order, and each member calls one
 * delegate and throws on a failing HRESULT. Items come back as new MemoryBitmap wrappers around
 * returned pointers, and enumeration goes through a native enumerator wrapped in
 * Enumerator<MemoryBitmap>. Add, Remove and RemoveAll change the native collection directly, so
 * Count and later GetItem results reflect those calls.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	public class MemoryBitmaps : CoClass, System.Collections.IEnumerable
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int Get_NewEnumDelegate([In] System.IntPtr pInterface, out System.IntPtr pEnum);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Get_NewEnumDelegate pGet_NewEnum;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int GetItemDelegate([In] System.IntPtr pInterface, [In] System.Int32 Index, out System.IntPtr MemoryBitmap);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetItemDelegate pGetItem;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int GetCountDelegate([In] System.IntPtr pInterface, out System.Int32 Count);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetCountDelegate pGetCount;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int GetEngineDelegate([In] System.IntPtr pInterface, out System.IntPtr Engine);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine;
		/// <summary>
		/// Add takes the same image info, bitmap and palette arguments as MemoryBitmap.PutBitmap
		/// and also returns the pointer of the new item.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int AddDelegate([In] System.IntPtr pInterface, [In] System.IntPtr ImgInfo, [In] Variant Bitmap, [In] Variant Palette, out System.IntPtr MemoryBitmap);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AddDelegate pAdd;
		/// <summary>
		/// The item to remove is passed as a variant, so the native side decides what kinds of
		/// value identify an item.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int RemoveDelegate([In] System.IntPtr pInterface, [In] Variant Item);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RemoveDelegate pRemove;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity()]
		internal delegate int RemoveAllDelegate([In] System.IntPtr pInterface);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RemoveAllDelegate pRemoveAll;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable => this.vtable;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		
		internal VTable vtable = new VTable();
		[System.Security.SecuritySafeCritical()]
		internal MemoryBitmaps(System.IntPtr ptrinterface, bool addref)
		{
			this.pInterface = ptrinterface;
			// The reads below must stay in native slot order, because each one advances
			// nextFunction to the next entry.
			System.IntPtr nextFunction = this.vtable.Initialize(this.pInterface, false);
			
			this.pGet_NewEnum = this.vtable.ReadFunction<Get_NewEnumDelegate>(ref nextFunction);
			this.pGetItem = this.vtable.ReadFunction<GetItemDelegate>(ref nextFunction);
			this.pGetCount = this.vtable.ReadFunction<GetCountDelegate>(ref nextFunction);
			this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref nextFunction);
			this.pAdd = this.vtable.ReadFunction<AddDelegate>(ref nextFunction);
			this.pRemove = this.vtable.ReadFunction<RemoveDelegate>(ref nextFunction);
			this.pRemoveAll = this.vtable.ReadFunction<RemoveAllDelegate>(ref nextFunction);
			
			if (addref)
			{
				this.vtable.pAddRef(this.pInterface);
			}
		}
		/// <summary>
		/// A null native enumerator makes this return null rather than an empty enumerator.
		/// </summary>
		[System.Security.SecuritySafeCritical()]
		public System.Collections.IEnumerator GetEnumerator()
		{
			System.IntPtr enum__ = default;
			Marshal.ThrowExceptionForHR(this.pGet_NewEnum(this.pInterface, out enum__));
			return enum__ == System.IntPtr.Zero ? null : new Enumerator<MemoryBitmap>(enum__);
		}
		/// <summary>
		/// Index is passed to the native side unchanged, with no range check here; a failing
		/// HRESULT for a bad index surfaces as an exception.
		/// </summary>
		[System.Security.SecuritySafeCritical()]
		public void GetItem(System.Int32 Index, out MemoryBitmap MemoryBitmap)
		{
			System.IntPtr localMemoryBitmap;
			Marshal.ThrowExceptionForHR(this.pGetItem(this.pInterface, Index, out localMemoryBitmap));
			// The wrapper is built with addref false, taking over the reference that the native
			// out pointer carries.
			MemoryBitmap = localMemoryBitmap == System.IntPtr.Zero ? null : new MemoryBitmap(localMemoryBitmap, false);
		}
		[System.Security.SecuritySafeCritical()]
		public void GetEngine(out Engine Engine)
		{
			System.IntPtr localEngine;
			Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out localEngine));
			Engine = localEngine == System.IntPtr.Zero ? null : new Engine(localEngine, false);
		}
		/// <summary>
		/// Bitmap and Palette are converted to temporary variants, and a null ImgInfo becomes a
		/// null pointer. The returned item is wrapped only after the variants are cleared, and a
		/// null pointer gives a null MemoryBitmap.
		/// </summary>
		[System.Security.SecuritySafeCritical()]
		public void Add(ImageInfo ImgInfo, object Bitmap, [Optional] object Palette, out MemoryBitmap MemoryBitmap)
		{
			Variant tempmarhslr_Bitmap = Variant.ToVariant(Bitmap);
			Variant tempmarhslr_Palette = Variant.ToVariant(Palette);
			System.IntPtr localMemoryBitmap;
			Marshal.ThrowExceptionForHR(this.pAdd(this.pInterface, ImgInfo == null ? System.IntPtr.Zero : ImgInfo.pInterface, tempmarhslr_Bitmap, tempmarhslr_Palette, out localMemoryBitmap));
			tempmarhslr_Bitmap.Clear();
			tempmarhslr_Palette.Clear();
			MemoryBitmap = localMemoryBitmap == System.IntPtr.Zero ? null : new MemoryBitmap(localMemoryBitmap, false);
		}
		[System.Security.SecuritySafeCritical()]
		public void Remove(object Item)
		{
			// Uses the inherited ToVariant rather than the Variant.ToVariant used elsewhere in
			// this class.
			Variant tempmarhslr_Item = ToVariant(Item);
			Marshal.ThrowExceptionForHR(this.pRemove(this.pInterface, tempmarhslr_Item));
			tempmarhslr_Item.Clear();
		}
		/// <summary>
		/// Empties the native collection in one call; wrappers obtained earlier are not touched by
		/// this call.
		/// </summary>
		[System.Security.SecuritySafeCritical()]
		public void RemoveAll()
		{
			Marshal.ThrowExceptionForHR(this.pRemoveAll(this.pInterface));
		}
		/// <summary>
		/// Read from the native collection on every access, so it reflects any Add or Remove made
		/// since the last read.
		/// </summary>
		public System.Int32 Count
		{
			[System.Security.SecuritySafeCritical()]
			get
			{
				System.Int32 Value;
				Marshal.ThrowExceptionForHR(this.pGetCount(this.pInterface, out Value));
				return Value;
			}
		}
	}
}
