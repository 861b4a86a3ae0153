/*
 * Wraps a native COM-style form template object so managed code can call it. The constructor walks
 * the object's function table in a fixed order and turns each slot into a typed delegate. Each
 * public method or property then calls one delegate with the stored interface pointer and turns a
 * failing HRESULT into an exception through Marshal.ThrowExceptionForHR. Interface pointers that
 * come back are wrapped in new managed objects with addref set to false, or returned as null when
 * zero, and Page or Document arguments are passed as their raw pointers. Equals and GetHashCode
 * both rely on UniqueID, so two wrappers over the same native object compare equal.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	public class FormTemplate : CoClass
	{
		/// <summary>
		/// Every delegate below takes the native interface pointer first and returns an HRESULT as
		/// int, which the callers pass to Marshal.ThrowExceptionForHR instead of reading any return
		/// value.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int ApplyDelegate([In] System.IntPtr pInterface, [In] System.IntPtr Page);

		/// <summary>
		/// Editable comes back as a 16-bit value rather than a bool; the Editable property decides
		/// which value counts as true.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetEditableDelegate([In] System.IntPtr pInterface, out short Editable);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetEngineDelegate([In] System.IntPtr pInterface, out System.IntPtr Engine);

		/// <summary>
		/// The string is returned through NativeBstrMarshaler, so the native BSTR is turned into a
		/// managed string by that marshaler rather than by the default interop rules.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetFolderDelegate([In] System.IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Folder);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetLibraryDelegate([In] System.IntPtr pInterface, out System.IntPtr Library);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetNameDelegate([In] System.IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetPageDelegate([In] System.IntPtr pInterface, out int Page);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetUniqueIDDelegate([In] System.IntPtr pInterface, out System.IntPtr UniqueID);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetUserZonesDelegate([In] System.IntPtr pInterface, out System.IntPtr UserZones);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int LoadFromPageDelegate([In] System.IntPtr pInterface, [In] System.IntPtr Page);

		/// <summary>
		/// Template crosses as a BSTR through the same custom marshaler, and EmbeddingDocument is a
		/// raw interface pointer that may be zero.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int SaveDelegate([In] System.IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Template, [In] System.IntPtr EmbeddingDocument);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int SaveToPageDelegate([In] System.IntPtr pInterface, [In] System.IntPtr Page);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int SetFolderDelegate([In] System.IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string value);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int SetNameDelegate([In] System.IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string value);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int SetPageDelegate([In] System.IntPtr pInterface, [In] int value);

		/// <summary>
		/// These delegate fields are declared in a different order than the constructor fills them;
		/// only the assignment order in the constructor has to match the native table.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUniqueIDDelegate pGetUniqueID;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEditableDelegate pGetEditable;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetNameDelegate pGetName;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetNameDelegate pSetName;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetFolderDelegate pGetFolder;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetFolderDelegate pSetFolder;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetPageDelegate pGetPage;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetPageDelegate pSetPage;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetLibraryDelegate pGetLibrary;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUserZonesDelegate pGetUserZones;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ApplyDelegate pApply;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SaveDelegate pSave;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SaveToPageDelegate pSaveToPage;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal LoadFromPageDelegate pLoadFromPage;

		/// <summary>
		/// Exposes this instance's own table to the base class, which keeps pInterface and uses
		/// pAddRef from this table.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable
		{
			get
			{
				return vtable;
			}
		}

		/// <summary>
		/// Each wrapper builds its own VTable, so delegates read for one native object are never
		/// shared with another.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Galtarix.OmniPageCSDK.IproPlus.VTable vtable = new Galtarix.OmniPageCSDK.IproPlus.VTable();

		[SecuritySafeCritical]
		internal FormTemplate(IntPtr ptrinterface, bool addref)
			: base()
		{
			pInterface = ptrinterface;
			// Initialize returns a cursor into the native function table; each ReadFunction call
			// below reads one slot and advances that cursor by ref.
			System.IntPtr ptrvtable = vtable.Initialize(pInterface, false);
			// The order of these fifteen reads must match the native slot layout exactly; swapping
			// two lines would bind a delegate to the wrong native function and corrupt the call's
			// arguments.
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref ptrvtable);
			pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref ptrvtable);
			pGetEditable = vtable.ReadFunction<GetEditableDelegate>(ref ptrvtable);
			pGetName = vtable.ReadFunction<GetNameDelegate>(ref ptrvtable);
			pSetName = vtable.ReadFunction<SetNameDelegate>(ref ptrvtable);
			pGetFolder = vtable.ReadFunction<GetFolderDelegate>(ref ptrvtable);
			pSetFolder = vtable.ReadFunction<SetFolderDelegate>(ref ptrvtable);
			pGetPage = vtable.ReadFunction<GetPageDelegate>(ref ptrvtable);
			pSetPage = vtable.ReadFunction<SetPageDelegate>(ref ptrvtable);
			pGetLibrary = vtable.ReadFunction<GetLibraryDelegate>(ref ptrvtable);
			pGetUserZones = vtable.ReadFunction<GetUserZonesDelegate>(ref ptrvtable);
			pApply = vtable.ReadFunction<ApplyDelegate>(ref ptrvtable);
			pSave = vtable.ReadFunction<SaveDelegate>(ref ptrvtable);
			pSaveToPage = vtable.ReadFunction<SaveToPageDelegate>(ref ptrvtable);
			pLoadFromPage = vtable.ReadFunction<LoadFromPageDelegate>(ref ptrvtable);
			// Callers pass true when this wrapper should hold its own extra reference; the
			// wrappers built in this class pass false and take over the reference handed back
			// through the out parameter.
			if (addref)
			{
				vtable.pAddRef(pInterface);
			}
		}

		[SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			// Starts at zero so that a zero result can be mapped to null below.
			var ptr = System.IntPtr.Zero;
			Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptr));
			// A zero pointer becomes null instead of a wrapper around an invalid interface.
			Engine = ptr == System.IntPtr.Zero ? null : new Engine(ptr, false);
		}

		[SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			// Any object that is not a FormTemplate, including null, is unequal.
			var obj2 = obj as FormTemplate;
			if (obj2 == null)
			{
				return false;
			}
			// Identity is the native UniqueID, not the wrapper instance, so two wrappers made from
			// separate calls over one native object are equal; both sides query the native object
			// on every comparison.
			if (!((System.IntPtr)obj2.UniqueID == UniqueID))
			{
				return false;
			}
			return true;
		}

		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			// Hashes the same UniqueID that Equals compares, so equal wrappers give equal hash
			// codes.
			return UniqueID.GetHashCode();
		}

		[SecuritySafeCritical]
		public void GetLibrary(out FormTemplateLibrary Library)
		{
			var ptr = System.IntPtr.Zero;
			Marshal.ThrowExceptionForHR(pGetLibrary(pInterface, out ptr));
			// Same pattern as GetEngine: a zero pointer gives null, otherwise a new
			// FormTemplateLibrary wrapper is created with addref false.
			Library = ptr == System.IntPtr.Zero ? null : new FormTemplateLibrary(ptr, false);
		}

		[SecuritySafeCritical]
		public void GetUserZones(out UserZones UserZones)
		{
			var ptr = System.IntPtr.Zero;
			Marshal.ThrowExceptionForHR(pGetUserZones(pInterface, out ptr));
			// The returned UserZones wrapper is created with addref false, and a zero pointer
			// gives null.
			UserZones = ptr == System.IntPtr.Zero ? null : new UserZones(ptr, false);
		}

		[SecuritySafeCritical]
		public void Apply(Page Page)
		{
			// A null Page is passed as a zero pointer, and whether that is accepted depends on the
			// native call's HRESULT.
			Marshal.ThrowExceptionForHR(pApply(pInterface, Page == null ? System.IntPtr.Zero : Page.pInterface));
		}

		[SecuritySafeCritical]
		public void Save(string Template, Document EmbeddingDocument = null)
		{
			// EmbeddingDocument defaults to null, which is passed to the native call as a zero
			// pointer.
			Marshal.ThrowExceptionForHR(pSave(pInterface, Template, EmbeddingDocument == null ? System.IntPtr.Zero : EmbeddingDocument.pInterface));
		}

		[SecuritySafeCritical]
		public void SaveToPage(Page Page)
		{
			// The Page is passed as its raw interface pointer, or zero when null; a failing
			// HRESULT becomes an exception.
			Marshal.ThrowExceptionForHR(pSaveToPage(pInterface, Page == null ? System.IntPtr.Zero : Page.pInterface));
		}

		[SecuritySafeCritical]
		public void LoadFromPage(Page Page)
		{
			// As with SaveToPage, a null Page is sent as zero, and a failing HRESULT becomes an
			// exception.
			Marshal.ThrowExceptionForHR(pLoadFromPage(pInterface, Page == null ? System.IntPtr.Zero : Page.pInterface));
		}

		public bool Editable
		{
			[SecuritySafeCritical]
			get
			{
				short v;
				Marshal.ThrowExceptionForHR(pGetEditable(pInterface, out v));
				// Only -1 maps to true, the COM boolean convention; any other value, including 1,
				// gives false, so a native value of 0 gives false and -1 gives true.
				return v == -1;
			}
		}

		public string Folder
		{
			[SecuritySafeCritical]
			get
			{
				string result;
				// The string is produced by NativeBstrMarshaler from the native out value.
				Marshal.ThrowExceptionForHR(pGetFolder(pInterface, out result));
				return result;
			}
			[SecuritySafeCritical]
			set
			{
				// The value is marshaled to a BSTR by the same custom marshaler on the way in.
				Marshal.ThrowExceptionForHR(pSetFolder(pInterface, value));
			}
		}

		public string Name
		{
			[SecuritySafeCritical]
			get
			{
				string result;
				Marshal.ThrowExceptionForHR(pGetName(pInterface, out result));
				return result;
			}
			[SecuritySafeCritical]
			set
			{
				// The value crosses as a BSTR through NativeBstrMarshaler, and a failing HRESULT
				// becomes an exception.
				Marshal.ThrowExceptionForHR(pSetName(pInterface, value));
			}
		}

		/// <summary>
		/// This Page is a plain int read from and written to the native object, unlike the Page
		/// objects taken by Apply, SaveToPage and LoadFromPage.
		/// </summary>
		public int Page
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(pGetPage(pInterface, out result));
				return result;
			}
			[SecuritySafeCritical]
			set
			{
				// The int is sent as given, with no range check on the managed side; a failing
				// HRESULT becomes an exception.
				Marshal.ThrowExceptionForHR(pSetPage(pInterface, value));
			}
		}

		public System.IntPtr UniqueID
		{
			[SecuritySafeCritical]
			get
			{
				System.IntPtr result;
				// Each read goes to the native object; Equals and GetHashCode call this getter, so
				// they can also throw when the call fails.
				Marshal.ThrowExceptionForHR(pGetUniqueID(pInterface, out result));
				return result;
			}
		}
	}
}
