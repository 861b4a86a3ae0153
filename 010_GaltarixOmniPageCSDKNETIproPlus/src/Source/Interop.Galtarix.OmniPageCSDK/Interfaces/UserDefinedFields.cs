/*
 * Wraps three native COM-style interfaces in managed classes: a manager with create, open, save,
 * close, import and export operations, a collection of sections, and single sections. Each
 * constructor stores the raw interface pointer, lets its VTable locate the function table, and
 * binds one delegate per native slot. Every public member calls one delegate and passes the
 * returned HRESULT to Marshal.ThrowExceptionForHR. Any returned interface pointer is wrapped in a
 * new managed object without an extra AddRef. Navigation runs UDManager.GetUDSections to
 * UDSections, then GetItem, Add or enumeration to UDSection, then GetUDItems to UDItems. Nothing
 * is cached, so every property read calls native code.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Security;

	using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

	/// <summary>
	/// Enumerable wrapper over a native list of sections. Items are fetched or removed with an
	/// argument of any type, which is first converted to a Variant. New sections are added by a
	/// name string.
	/// </summary>
	public class UDSections : IproPlus.CoClass, System.Collections.IEnumerable
	{
		/* Member lists */
		#region Member Lists
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Get_NewEnumDelegate pGet_NewEnum = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetItemDelegate pGetItem = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetCountDelegate pGetCount = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AddDelegate pAdd = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RemoveDelegate pRemove = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RemoveAllDelegate pRemoveAll = null;

		/// <summary>
		/// Overrides the base member to return this instance's vtable field. The field initializer
		/// creates that field before the constructor body runs, so it is ready when Initialize is
		/// called.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable
		{
			get { return vtable; }
		}
		#endregion

		/* VTable wrappers */
		#region VTable wrappers
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();

		/// <summary>
		/// With addref false the wrapper uses the pointer exactly as received. The invoker methods
		/// in this file pass false for pointers that a native call has just returned. With addref
		/// true, one extra reference is added on the native object.
		/// </summary>
		[SecuritySafeCritical]
		internal UDSections(System.IntPtr ptrinterface, bool addref)
		{
			pInterface = ptrinterface;
			// Initialize returns a cursor to the first slot read below. Each ReadFunction call
			// then advances that cursor through its ref argument.
			IntPtr vt = vtable.Initialize(pInterface, false);

			// These reads must follow the native slot order exactly. Because the cursor advances
			// on each call, swapping two lines would bind a delegate to the wrong native function
			// with a mismatched signature.
			pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref vt);
			pGetItem = vtable.ReadFunction<GetItemDelegate>(ref vt);
			pGetCount = vtable.ReadFunction<GetCountDelegate>(ref vt);
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref vt);
			pAdd = vtable.ReadFunction<AddDelegate>(ref vt);
			pRemove = vtable.ReadFunction<RemoveDelegate>(ref vt);
			pRemoveAll = vtable.ReadFunction<RemoveAllDelegate>(ref vt);

			if (addref)
			{
				vtable.pAddRef(pInterface);
			}
		}

		/// <summary>
		/// Every native delegate takes the interface pointer first and returns an HRESULT as int.
		/// The invoker methods read out values only after ThrowExceptionForHR has returned
		/// normally.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetItemDelegate([In] IntPtr pInterface, [In] Variant Item, out IntPtr Section);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int AddDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String NewSection, out IntPtr Section);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int RemoveDelegate([In] IntPtr pInterface, [In] Variant Item);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int RemoveAllDelegate([In] IntPtr pInterface);
		#endregion

		#region Invoker Methods
		[SecuritySafeCritical]
		public System.Collections.IEnumerator GetEnumerator()
		{
			IntPtr _pEnum;
			// ThrowExceptionForHR throws for failure codes and returns for success codes, so
			// _pEnum is examined only after a successful call.
			Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out _pEnum));
			if (_pEnum != IntPtr.Zero)
			{
				return new Enumerator<UDSection>(_pEnum);
			}
			// If the native call succeeds but returns a zero pointer, the caller gets null rather
			// than an empty enumerator.
			return null;
		}

		[SecuritySafeCritical]
		public void GetItem(
			System.Object Item,
			out Galtarix.OmniPageCSDK.IproPlus.UDSection Section)
		{
			// Item can be any object that Variant.ToVariant accepts. The native side receives it
			// as a Variant.
			Variant _Item = Variant.ToVariant(Item);
			IntPtr _Section;
			Marshal.ThrowExceptionForHR(pGetItem(pInterface, _Item, out _Section));
			// Clear is called on the converted Variant once the native call has returned
			// successfully.
			_Item.Clear();
			// A zero pointer becomes a null Section. Otherwise the pointer is wrapped with addref
			// false, so no reference beyond the one returned by the call is added.
			Section = (_Section == IntPtr.Zero ? null : new Galtarix.OmniPageCSDK.IproPlus.UDSection(_Section, false));
		}

		public int Count
		{
			[SecuritySafeCritical]
			get
			{
				int _Count;
				// Each read of Count makes a native call. A loop that tests Count on every pass
				// crosses into native code on every pass.
				Marshal.ThrowExceptionForHR(pGetCount(pInterface, out _Count));
				return _Count;
			}
		}

		[SecuritySafeCritical]
		public void GetEngine(
			out Galtarix.OmniPageCSDK.IproPlus.Engine Engine)
		{
			IntPtr _Engine;
			Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out _Engine));
			// Same null rule as GetItem. A non-zero engine pointer is wrapped without an extra
			// AddRef.
			Engine = (_Engine == IntPtr.Zero ? null : new Galtarix.OmniPageCSDK.IproPlus.Engine(_Engine, false));
		}

		[SecuritySafeCritical]
		public void Add(
			System.String NewSection,
			ref Galtarix.OmniPageCSDK.IproPlus.UDSection Section)
		{
			IntPtr _Section;
			// NewSection is marshaled through the custom NativeBstrMarshaler. The incoming value
			// of Section is never read; it is only overwritten with the result.
			Marshal.ThrowExceptionForHR(pAdd(pInterface, NewSection, out _Section));
			Section = (_Section == IntPtr.Zero ? null : new Galtarix.OmniPageCSDK.IproPlus.UDSection(_Section, false));
		}

		[SecuritySafeCritical]
		public void Remove(
			System.Object Item)
		{
			// Item is converted to a Variant in the same way as in GetItem, and the Variant is
			// cleared after a successful call.
			Variant _Item = ToVariant(Item);
			Marshal.ThrowExceptionForHR(pRemove(pInterface, _Item));
			_Item.Clear();
		}

		[SecuritySafeCritical]
		public void RemoveAll()
		{
			// One native call. Any failure HRESULT surfaces as an exception.
			Marshal.ThrowExceptionForHR(pRemoveAll(pInterface));
		}
		#endregion
	}

	/// <summary>
	/// Read-only wrapper for a single section. It exposes the section's name, its item collection
	/// and its engine, and each value is fetched from native code on every call.
	/// </summary>
	public class UDSection : IproPlus.CoClass
	{
		/* Member lists */
		#region Member Lists
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetNameDelegate pGetName = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUDItemsDelegate pGetUDItems = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable
		{
			get { return vtable; }
		}
		#endregion

		/* VTable wrappers */
		#region VTable wrappers
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();

		[SecuritySafeCritical]
		internal UDSection(System.IntPtr ptrinterface, bool addref)
		{
			pInterface = ptrinterface;
			// The cursor again starts at this interface's own slots. Three slots are read below:
			// name, items, then engine.
			IntPtr vt = vtable.Initialize(pInterface, false);

			// The read order must match the native slot order. The field declaration order has no
			// effect.
			pGetName = vtable.ReadFunction<GetNameDelegate>(ref vt);
			pGetUDItems = vtable.ReadFunction<GetUDItemsDelegate>(ref vt);
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref vt);

			if (addref)
			{
				vtable.pAddRef(pInterface);
			}
		}

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out System.String Name);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetUDItemsDelegate([In] IntPtr pInterface, out IntPtr UDItems);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
		#endregion

		#region Invoker Methods
		[SecuritySafeCritical]
		public void GetUDItems(
			ref Galtarix.OmniPageCSDK.IproPlus.UDItems UDItems)
		{
			IntPtr _UDItems;
			Marshal.ThrowExceptionForHR(pGetUDItems(pInterface, out _UDItems));
			// A zero pointer yields null. Otherwise a new UDItems wrapper is built with addref
			// false on every call, so two calls give two distinct managed objects.
			UDItems = (_UDItems == IntPtr.Zero ? null : new Galtarix.OmniPageCSDK.IproPlus.UDItems(_UDItems, false));
		}

		public System.String Name
		{
			[SecuritySafeCritical]
			get
			{
				String _Name;
				// The string arrives through NativeBstrMarshaler. Nothing is cached, so each read
				// of Name performs a fresh native call.
				Marshal.ThrowExceptionForHR(pGetName(pInterface, out _Name));
				return _Name;
			}
		}

		[SecuritySafeCritical]
		public void GetEngine(
			out Galtarix.OmniPageCSDK.IproPlus.Engine Engine)
		{
			IntPtr _Engine;
			Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out _Engine));
			// Same pattern as UDSections.GetEngine: a zero pointer gives null, and anything else
			// is wrapped without an extra AddRef.
			Engine = (_Engine == IntPtr.Zero ? null : new Galtarix.OmniPageCSDK.IproPlus.Engine(_Engine, false));
		}
		#endregion
	}

	/// <summary>
	/// Wrapper for the native manager. It offers Create, Open, Save, SaveAs, Close, Export and
	/// Import, two state flags read as VARIANT_BOOL values, a name, and access to the section
	/// collection. The order in which these calls are valid is enforced only by the native side,
	/// which reports violations as failure HRESULTs.
	/// </summary>
	public class UDManager : IproPlus.CoClass
	{
		/* Member lists */
		#region Member Lists
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUDSectionsDelegate pGetUDSections = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SaveDelegate pSave = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SaveAsDelegate pSaveAs = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal CloseDelegate pClose = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal CreateDelegate pCreate = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal OpenDelegate pOpen = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEmbeddedDelegate pGetEmbedded = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ExportDelegate pExport = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ImportDelegate pImport = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetIsDirtyDelegate pGetIsDirty = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetNameDelegate pGetName = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable
		{
			get { return vtable; }
		}
		#endregion

		/* VTable wrappers */
		#region VTable wrappers
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();

		[SecuritySafeCritical]
		internal UDManager(System.IntPtr ptrinterface, bool addref)
		{
			pInterface = ptrinterface;
			IntPtr vt = vtable.Initialize(pInterface, false);

			// The slots are read in this order: sections, dirty flag, name, embedded flag, engine,
			// Save, SaveAs, Close, Create, Open, Export, Import. This differs from the field
			// declarations above, and only this sequence has to match the native table.
			pGetUDSections = vtable.ReadFunction<GetUDSectionsDelegate>(ref vt);
			pGetIsDirty = vtable.ReadFunction<GetIsDirtyDelegate>(ref vt);
			pGetName = vtable.ReadFunction<GetNameDelegate>(ref vt);
			pGetEmbedded = vtable.ReadFunction<GetEmbeddedDelegate>(ref vt);
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref vt);
			pSave = vtable.ReadFunction<SaveDelegate>(ref vt);
			pSaveAs = vtable.ReadFunction<SaveAsDelegate>(ref vt);
			pClose = vtable.ReadFunction<CloseDelegate>(ref vt);
			pCreate = vtable.ReadFunction<CreateDelegate>(ref vt);
			pOpen = vtable.ReadFunction<OpenDelegate>(ref vt);
			pExport = vtable.ReadFunction<ExportDelegate>(ref vt);
			pImport = vtable.ReadFunction<ImportDelegate>(ref vt);

			if (addref)
			{
				vtable.pAddRef(pInterface);
			}
		}

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetUDSectionsDelegate([In] IntPtr pInterface, out IntPtr Sections);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int SaveDelegate([In] IntPtr pInterface);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int SaveAsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String UDName, [In] IntPtr Document);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int CloseDelegate([In] IntPtr pInterface);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int CreateDelegate([In] IntPtr pInterface);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int OpenDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String UDName, [In] IntPtr Document);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetEmbeddedDelegate([In] IntPtr pInterface, out System.Int16 Embedded);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int ExportDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String UDName, [In] Galtarix.OmniPageCSDK.IproPlus.UDSAVESTYLE Style);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int ImportDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String UDName, [In] System.Int16 KeepSections, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Section);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetIsDirtyDelegate([In] IntPtr pInterface, out System.Int16 Dirty);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out System.String Name);

		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
		#endregion

		#region Invoker Methods
		[SecuritySafeCritical]
		public void GetUDSections(
			ref Galtarix.OmniPageCSDK.IproPlus.UDSections Sections)
		{
			IntPtr _Sections;
			Marshal.ThrowExceptionForHR(pGetUDSections(pInterface, out _Sections));
			// A zero pointer yields null. Otherwise a fresh UDSections wrapper is built with
			// addref false, and it takes over the reference returned by the call.
			Sections = (_Sections == IntPtr.Zero ? null : new Galtarix.OmniPageCSDK.IproPlus.UDSections(_Sections, false));
		}

		[SecuritySafeCritical]
		public void Save()
		{
			// Save passes no name. SaveAs and Export take one explicitly.
			Marshal.ThrowExceptionForHR(pSave(pInterface));
		}

		[SecuritySafeCritical]
		public void SaveAs(
			System.String UDName, Galtarix.OmniPageCSDK.IproPlus.Document Document = null)
		{
			// A null Document is passed as IntPtr.Zero. Otherwise the document's own pInterface is
			// passed as is, with no AddRef performed here.
			Marshal.ThrowExceptionForHR(pSaveAs(pInterface, UDName, Document == null ? IntPtr.Zero : Document.pInterface));
		}

		[SecuritySafeCritical]
		public void Close()
		{
			Marshal.ThrowExceptionForHR(pClose(pInterface));
		}

		[SecuritySafeCritical]
		public void Create()
		{
			Marshal.ThrowExceptionForHR(pCreate(pInterface));
		}

		[SecuritySafeCritical]
		public void Open(
			System.String UDName, Galtarix.OmniPageCSDK.IproPlus.Document Document = null)
		{
			// Uses the same Document rule as SaveAs: null becomes IntPtr.Zero, and anything else
			// becomes the document's raw interface pointer.
			Marshal.ThrowExceptionForHR(pOpen(pInterface, UDName, Document == null ? IntPtr.Zero : Document.pInterface));
		}

		public bool Embedded
		{
			[SecuritySafeCritical]
			get
			{
				Int16 _Embedded;
				Marshal.ThrowExceptionForHR(pGetEmbedded(pInterface, out _Embedded));
				// The native flag is a 16-bit VARIANT_BOOL. Only -1 (VARIANT_TRUE) maps to true:
				// -1 gives true, 0 gives false, and any other value such as 1 also gives false.
				return _Embedded == -1;
			}
		}

		[SecuritySafeCritical]
		public void Export(
			System.String UDName, UDSAVESTYLE Style)
		{
			// Style is passed by value as the UDSAVESTYLE enum declared in ExportDelegate. UDName
			// goes through NativeBstrMarshaler.
			Marshal.ThrowExceptionForHR(pExport(pInterface, UDName, Style));
		}

		[SecuritySafeCritical]
		public void Import(
			System.String UDName, bool KeepSections, System.String Section = "0")
		{
			// KeepSections is turned into a VARIANT_BOOL: true becomes -1 and false becomes 0.
			// Section is passed through unchanged and defaults to the string "0" when omitted.
			Marshal.ThrowExceptionForHR(pImport(pInterface, UDName, (short)(KeepSections ? -1 : 0),
			                                    Section));
		}

		public bool IsDirty
		{
			[SecuritySafeCritical]
			get
			{
				short _Dirty;
				Marshal.ThrowExceptionForHR(pGetIsDirty(pInterface, out _Dirty));
				// Uses the same VARIANT_BOOL mapping as Embedded: only -1 reads as dirty, and 0 or
				// any other value reads as not dirty.
				return _Dirty == -1;
			}
		}

		public System.String Name
		{
			[SecuritySafeCritical]
			get
			{
				String _Name;
				Marshal.ThrowExceptionForHR(pGetName(pInterface, out _Name));
				// Like UDSection.Name, this marshals a BSTR into a managed string on every read.
				return _Name;
			}
		}

		[SecuritySafeCritical]
		public void GetEngine(
			out Galtarix.OmniPageCSDK.IproPlus.Engine Engine)
		{
			IntPtr _Engine;
			Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out _Engine));
			// A zero pointer gives null. Otherwise a new Engine wrapper is built with addref
			// false.
			Engine = (_Engine == IntPtr.Zero ? null : new Galtarix.OmniPageCSDK.IproPlus.Engine(_Engine, false));
		}
		#endregion
	}
}
