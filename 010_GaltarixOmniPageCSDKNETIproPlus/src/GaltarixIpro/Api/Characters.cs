/*
 * Wraps a native interface pointer as a .NET collection of Character objects. The constructor
 * binds one delegate for each native function from the interface's vtable. Each public member then
 * calls its delegate with pInterface, and Marshal.ThrowExceptionForHR turns a failing HRESULT into
 * an exception. Any returned interface pointer becomes a wrapper object, or null for a zero
 * pointer. Every member depends on a delegate set in the constructor.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Implements only the non-generic IEnumerable, so foreach sees items as object; declaring the
	/// loop variable as Character casts each one.
	/// </summary>
	public class Characters : CoClass, System.Collections.IEnumerable
	{
		/// <summary>
		/// Each call asks the native object for a fresh enumerator rather than reusing one.
		/// </summary>
		[SecuritySafeCritical]
		#pragma warning disable 1591
		public System.Collections.IEnumerator GetEnumerator()
		#pragma warning restore 1591
		{
			// A failing HRESULT throws here, before pEnum is examined.
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out nint pEnum));
			// A zero pointer yields null instead of an empty enumerator.
			if (pEnum != System.IntPtr.Zero) { return new Enumerator<Character>(pEnum); } else { return null; }
		}

		/// <summary>
		/// Index is passed unchanged to native code, which alone decides its valid range and base.
		/// An index the native side rejects surfaces as the exception from ThrowExceptionForHR, and
		/// Character then keeps its previous value, because the assignment below is never reached.
		/// </summary>
		[SecuritySafeCritical]
		public void GetItem(int Index, ref Character Character)
		{
			nint output_Character;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out output_Character));
			// A zero pointer becomes null. Otherwise the wrapper gets false as addref, the same
			// flag that in this class's constructor decides whether pAddRef is called.
			var _Character = output_Character == System.IntPtr.Zero ? null : new Character(output_Character, false);
			Character = _Character;
		}
		/// <summary>
		/// Read from native code on every access and never cached.
		/// </summary>
		public int Count
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetCount(pInterface, out int Count));
				return Count;
			}
		}
		/// <summary>
		/// GetEngine and GetDocument follow the GetItem pattern: a failing HRESULT throws, and a
		/// zero pointer gives null.
		/// </summary>
		[SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			nint output_Engine;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out output_Engine));
			var _Engine = output_Engine == System.IntPtr.Zero ? null : new Engine(output_Engine, false);
			Engine = _Engine;
		}
		[SecuritySafeCritical]
		public void GetDocument(out Document Document)
		{
			nint output_Document;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out output_Document));
			var _Document = output_Document == System.IntPtr.Zero ? null : new Document(output_Document, false);
			Document = _Document;
		}
		/// <summary>
		/// Like Count, this and CellNumber pass the native value through with no range check here.
		/// </summary>
		public int OCRZoneIndex
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetOCRZoneIndex(pInterface, out int Index));
				return Index;
			}
		}
		public int CellNumber
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetCellNumber(pInterface, out int Number));
				return Number;
			}
		}

		/// <summary>
		/// These delegates are bound once in the constructor and always receive pInterface as their
		/// first argument.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Get_NewEnumDelegate pGet_NewEnum;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetItemDelegate pGetItem;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetCountDelegate pGetCount;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDocumentDelegate pGetDocument;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetOCRZoneIndexDelegate pGetOCRZoneIndex;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetCellNumberDelegate pGetCellNumber;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable { get { return vtable; } }

		/// <summary>
		/// Each instance holds its own VTable, which the VTable override above returns.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new ();

		/// <summary>
		/// addref selects whether an extra native reference is taken through pAddRef once binding
		/// is done.
		/// </summary>
		[SecuritySafeCritical]
		internal Characters(IntPtr ptrinterface, bool addref)
		{
			pInterface = ptrinterface;
			// Initialize returns the cursor that all the ReadFunction calls below share.
			IntPtr vtptr = vtable.Initialize(pInterface, false);
			// vtptr is passed by ref to each call in one fixed sequence, so these lines are tied
			// to the native slot order. Swapping two lines would bind each delegate to the other's
			// function.
			pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref vtptr);
			pGetItem = vtable.ReadFunction<GetItemDelegate>(ref vtptr);
			pGetCount = vtable.ReadFunction<GetCountDelegate>(ref vtptr);
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref vtptr);
			pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref vtptr);
			pGetOCRZoneIndex = vtable.ReadFunction<GetOCRZoneIndexDelegate>(ref vtptr);
			pGetCellNumber = vtable.ReadFunction<GetCellNumberDelegate>(ref vtptr);
			// pAddRef runs only after every delegate is bound, and only when addref is true.
			if (addref) { vtable.pAddRef(pInterface); }
		}
		/// <summary>
		/// Each delegate returns the native HRESULT as an int and takes the raw interface pointer
		/// first.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index, out IntPtr Character);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetOCRZoneIndexDelegate([In] IntPtr pInterface, out int Index);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetCellNumberDelegate([In] IntPtr pInterface, out int Number);
	}
}
