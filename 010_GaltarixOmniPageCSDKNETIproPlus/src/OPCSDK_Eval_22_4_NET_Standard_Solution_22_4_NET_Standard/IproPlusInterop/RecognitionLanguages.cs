/*
 * Wraps a native collection of recognition languages behind a managed class. The constructor reads
 * the native function table into typed delegates, and each public member calls one of them. A
 * failing HRESULT becomes an exception through Marshal.ThrowExceptionForHR, and any interface
 * pointer that comes back is wrapped in a managed object. A nested callback object builds its own
 * function table so native code can report language changes. Adding or removing an
 * OnLanguageChanged handler advises or unadvises that callback, and Dispose and the finalizer
 * detach it.
 */
#pragma warning disable 1591

namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.InteropServices;

	public class RecognitionLanguages : Galtarix.OmniPageCSDK.IproPlus.CoClass, System.Collections.IEnumerable
	{
		#region Event handling/raising.

		/// <summary>
		/// Native code calls into this object through the function table it builds, and each call
		/// is forwarded to the handlers stored on the owning collection.
		/// </summary>
		[System.Runtime.InteropServices.Guid("041EF5EE-376A-4620-A0BC-316B0BAE7410")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal class IRecognitionLanguagesEvents : Callback
		{
			#region VTable/Delegate definition for void LanguageChanged.

			[System.Security.SuppressUnmanagedCodeSecurity]
			internal delegate int LanguageChangedDelegate([In] System.IntPtr pInterface, [In] Galtarix.OmniPageCSDK.IproPlus.LANGUAGES Language, [In] System.Int16 Enabled);
			/// <summary>
			/// Native code reports the flag as a 16-bit value, and only -1 counts as enabled. For
			/// example, Enabled = -1 gives handlers true, while 1 or 0 gives false. The method
			/// returns 0 whatever the handlers do.
			/// </summary>
			internal int LanguageChanged([In] System.IntPtr pInterface, [In] Galtarix.OmniPageCSDK.IproPlus.LANGUAGES Language, [In] System.Int16 Enabled)
			{
				RecognitionLanguages parent = null;
				// If the collection has already been collected, no handler runs and the call still
				// returns 0 to native code.
				pParent.TryGetTarget(out parent);
				if (parent != null)
				{
					if (null != parent.pLanguageChanged)
					{
						// Going through the invocation list calls each handler on its own, so the
						// try/catch below can isolate them one by one.
						foreach (System.Delegate eh in parent.pLanguageChanged.GetInvocationList())
						{
							if (null != eh)
							{
								// An exception from one handler is swallowed here, so the
								// remaining handlers still run and no managed exception reaches
								// the native caller.
								try
								{
									if (-1 == Enabled)
									{
										((RecognitionLanguages.LanguageChangedHandler)eh)(Language, true);
									}
									else
									{
										((RecognitionLanguages.LanguageChangedHandler)eh)(Language, false);
									}
								}
								catch
								{
								}
							}
						}
					}
				}
				return 0;
			}

			#endregion

			#region VTable/Delegate for IUnknown interface.

			/// <summary>
			/// Sequential layout makes these fields the native function table in declaration order:
			/// three IUnknown slots, then LanguageChanged. Reordering them would send native calls
			/// to the wrong functions.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			internal struct VTABLE : Galtarix.OmniPageCSDK.IproPlus.Callback.IVTable
			{
				public System.IntPtr pQueryInterface;
				public System.IntPtr pAddRef;
				public System.IntPtr pRelease;
				public System.IntPtr pLanguageChanged;

				public void SetQueryInterface(System.IntPtr ptr)
				{
					pQueryInterface = ptr;
				}

				public void SetAddRef(System.IntPtr ptr)
				{
					pAddRef = ptr;
				}

				public void SetRelease(System.IntPtr ptr)
				{
					pRelease = ptr;
				}
			}

			#endregion

			#region VTable/Delegate handling


			/// <summary>
			/// Holding the delegate in a field keeps it reachable. A function pointer from
			/// Marshal.GetFunctionPointerForDelegate stays valid only while its delegate has not
			/// been collected.
			/// </summary>
			internal RecognitionLanguages.IRecognitionLanguagesEvents.LanguageChangedDelegate pLanguageChanged = null;

			/// <summary>
			/// Because the reference is weak, the callback does not keep the collection alive, so
			/// the collection's finalizer can still run and unadvise.
			/// </summary>
			internal System.WeakReference<RecognitionLanguages> pParent;

			[System.Security.SecuritySafeCritical]
			internal IRecognitionLanguagesEvents(RecognitionLanguages parent) : base()
			{
				//
				// Note that we keep a weak reference to the parent object.
				//
				pParent = new System.WeakReference<RecognitionLanguages>(parent);
			}

			/// <summary>
			/// The delegate is stored in the field before its pointer is taken, so the pointer
			/// placed in the table stays backed by a live delegate. The finished table is then
			/// handed to the base CreateInterface.
			/// </summary>
			[System.Security.SecuritySafeCritical]
			internal override void CreateInterface()
			{
				RecognitionLanguages.IRecognitionLanguagesEvents.VTABLE vt;
				vt = new RecognitionLanguages.IRecognitionLanguagesEvents.VTABLE();
				pLanguageChanged = new RecognitionLanguages.IRecognitionLanguagesEvents.LanguageChangedDelegate(LanguageChanged);
				vt.pLanguageChanged = Marshal.GetFunctionPointerForDelegate(pLanguageChanged);
				CreateInterface(vt);
			}

			#endregion
		}

		/// <summary>
		/// Multicast delegate of user handlers that the callback reads through its weak parent
		/// reference.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.LanguageChangedHandler pLanguageChanged = null;

		/// <summary>
		/// Set to null once Dispose or the finalizer has unadvised it, which stops that work from
		/// being repeated.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IRecognitionLanguagesEvents pIRecognitionLanguagesEvents = null;
		#endregion

		#region VTable/Delegate definition for void Get__NewEnum.

		/// <summary>
		/// Each native method delegate takes the interface pointer first and returns an HRESULT as
		/// int. Results come back through out parameters.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int Get_NewEnumDelegate([In] System.IntPtr pInterface, out System.IntPtr pEnum);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.Get_NewEnumDelegate pGet_NewEnum = null;

		#endregion

		#region VTable/Delegate definition for void GetItem.

		/// <summary>
		/// Index is passed to native code unchanged, so the valid range is whatever the native
		/// collection enforces.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetItemDelegate([In] System.IntPtr pInterface, [In] System.Int32 Index, out System.IntPtr Language);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.GetItemDelegate pGetItem = null;

		#endregion

		#region VTable/Delegate definition for void GetCount.

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetCountDelegate([In] System.IntPtr pInterface, out System.Int32 Count);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.GetCountDelegate pGetCount = null;

		#endregion

		#region VTable/Delegate definition for void GetEngine.

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetEngineDelegate([In] System.IntPtr pInterface, out System.IntPtr Engine);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.GetEngineDelegate pGetEngine = null;

		#endregion

		#region VTable/Delegate definition for void GetDocument.

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetDocumentDelegate([In] System.IntPtr pInterface, out System.IntPtr Document);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.GetDocumentDelegate pGetDocument = null;

		#endregion

		#region VTable/Delegate definition for void DisableAll.

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int DisableAllDelegate([In] System.IntPtr pInterface);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.DisableAllDelegate pDisableAll = null;

		#endregion

		#region VTable/Delegate definition for void EnableAll.

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int EnableAllDelegate([In] System.IntPtr pInterface);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.EnableAllDelegate pEnableAll = null;

		#endregion

		#region VTable/Delegate definition for void SupportedCharacters.

		/// <summary>
		/// Both arrays go through a custom SAFEARRAY marshaler that the runtime resolves from the
		/// assembly-qualified name in MarshalType. That name must match a loadable assembly, or the
		/// call fails.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int SupportedCharactersDelegate([In] System.IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] System.UInt16[] Characters, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out System.Boolean[] Supported);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.SupportedCharactersDelegate pSupportedCharacters = null;

		#endregion

		#region VTable/Delegate definition for void EnabledCharacters.

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int EnabledCharactersDelegate([In] System.IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] System.UInt16[] Characters, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out System.Boolean[] Enabled);
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RecognitionLanguages.EnabledCharactersDelegate pEnabledCharacters = null;

		#endregion
		#region VTable handling
		/// <summary>
		/// Exposes the table that the constructor filled, for use by the base class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable
		{
			get
			{
				return vtable;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Galtarix.OmniPageCSDK.IproPlus.VTable vtable = new Galtarix.OmniPageCSDK.IproPlus.VTable();

		/// <summary>
		/// Takes a raw interface pointer; addref says whether this wrapper takes its own reference.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal RecognitionLanguages(System.IntPtr ptrinterface, bool addref) : base()
		{
			pInterface = ptrinterface;
			IntPtr functions  = vtable.Initialize(pInterface, false);
			// Every ReadFunction call advances the same cursor by ref, so these calls bind
			// consecutive native slots in this order. Moving one would attach a delegate to the
			// wrong native method.
			pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref functions);
			pGetItem = vtable.ReadFunction<GetItemDelegate>(ref functions);
			pGetCount = vtable.ReadFunction<GetCountDelegate>(ref functions);
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref functions);
			pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref functions);
			pDisableAll = vtable.ReadFunction<DisableAllDelegate>(ref functions);
			pEnableAll = vtable.ReadFunction<EnableAllDelegate>(ref functions);
			pSupportedCharacters = vtable.ReadFunction<SupportedCharactersDelegate>(ref functions);
			pEnabledCharacters = vtable.ReadFunction<EnabledCharactersDelegate>(ref functions);
			// The wrappers built in this file pass false. There the pointer comes from a native
			// out parameter, which under COM convention already carries a reference for the
			// caller.
			if (addref)
			{
				vtable.pAddRef(pInterface);
			}

			//
			// Note that the InterfacePtr we pass down may outlive this instance if it's
			// enumerated. Therefore we pass a created object that will outlive this parent.
			//
			pIRecognitionLanguagesEvents = new RecognitionLanguages.IRecognitionLanguagesEvents(this);
		}

		#endregion

		#region Object Dispose

		/// <summary>
		/// Detaches the native event callback before the base cleanup. Nulling the field means the
		/// finalizer's check skips a second UnadviseAll if it runs later.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public override void Dispose()
		{
			if (null != pIRecognitionLanguagesEvents)
			{
				pIRecognitionLanguagesEvents.UnadviseAll(this);
				pIRecognitionLanguagesEvents = null;
			}
			base.Dispose();
		}

		//
		// Note that we unadvise at this point since it is only called when the instance
		// is to be collected.
		//
		[System.Security.SecuritySafeCritical]
		~RecognitionLanguages()
		{
			// Runs only when the field is still set, which is when Dispose was not called.
			if (null != pIRecognitionLanguagesEvents)
			{
				pIRecognitionLanguagesEvents.UnadviseAll(this);
				pIRecognitionLanguagesEvents = null;
			}
		}
		#endregion

		#region System.Collections.IEnumerable

		/// <summary>The GetEnumerator method.</summary>
		/// <returns>A System.Collections.IEnumerator object.</returns>
		[System.Security.SecuritySafeCritical]
		public System.Collections.IEnumerator GetEnumerator()
		{
			IntPtr enuminterface;
			// A failing HRESULT throws. A zero pointer returns null instead of an empty
			// enumerator, so a foreach over the result would fail on the null.
			Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out enuminterface));
			if (enuminterface != IntPtr.Zero)
			{
				// The enumerator receives the raw pointer and produces RecognitionLanguage items
				// from it.
				return new Galtarix.OmniPageCSDK.IproPlus.Enumerator<Galtarix.OmniPageCSDK.IproPlus.RecognitionLanguage>(enuminterface);
			}

			return null;
		}

		#endregion

		#region Method GetItem (if the object supports multiple methods)
		/// <summary>Native method: GetItem</summary>
		[System.Security.SecuritySafeCritical]
		public void GetItem(System.Int32 Index, ref RecognitionLanguage Language)
		{
			IntPtr ptrLanguage;
			// The incoming value of Language is ignored and always overwritten. A zero pointer
			// yields null, and anything else gets a new wrapper that does not add a reference.
			Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out ptrLanguage));
			Language = (ptrLanguage == IntPtr.Zero) ? null : new Galtarix.OmniPageCSDK.IproPlus.RecognitionLanguage(ptrLanguage, false);
		}
		#endregion

		#region Method GetEngine (if the object supports multiple methods)
		/// <summary>Native method: GetEngine</summary>
		[System.Security.SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			IntPtr ptrEngine;
			Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptrEngine));
			// A zero pointer becomes null; otherwise the returned reference is taken over without
			// another AddRef.
			Engine = (ptrEngine == IntPtr.Zero) ? null : new Galtarix.OmniPageCSDK.IproPlus.Engine(ptrEngine, false);
		}
		#endregion

		#region Method GetDocument (if the object supports multiple methods)
		/// <summary>Native method: GetDocument</summary>
		[System.Security.SecuritySafeCritical]
		public void GetDocument(out Document Document)
		{
			IntPtr ptrDocument;
			Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out ptrDocument));
			// Same pattern as GetEngine: null for a zero pointer, otherwise a new wrapper that
			// does not AddRef.
			Document = (ptrDocument == IntPtr.Zero) ? null : new Galtarix.OmniPageCSDK.IproPlus.Document(ptrDocument, false);
		}
		#endregion

		public System.Int32 Count
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				System.Int32 myCount;
				// Nothing is cached, so every read is a native call. A loop such as i < Count
				// queries native code on each pass.
				Marshal.ThrowExceptionForHR(pGetCount(pInterface, out myCount));
				return myCount;
			}
		}

		#region Method DisableAll (if the object supports multiple methods)
		/// <summary>Native method: DisableAll</summary>
		[System.Security.SecuritySafeCritical]
		public void DisableAll()
		{
			// Returns nothing; only a failing HRESULT has an effect, and it surfaces as an
			// exception.
			Marshal.ThrowExceptionForHR(pDisableAll(pInterface));
		}
		#endregion

		#region Method EnableAll (if the object supports multiple methods)
		/// <summary>Native method: EnableAll</summary>
		[System.Security.SecuritySafeCritical]
		public void EnableAll()
		{
			// Same contract as DisableAll: the only observable result is an exception on a failing
			// HRESULT.
			Marshal.ThrowExceptionForHR(pEnableAll(pInterface));
		}
		#endregion

		#region Method SupportedCharacters (if the object supports multiple methods)
		/// <summary>Native method: SupportedCharacters</summary>
		[System.Security.SecuritySafeCritical]
		public System.Boolean[] SupportedCharacters(System.UInt16[] Characters)
		{
			System.Boolean[] myBoolean;
			// The native side fills the result array through the marshaler. A failing HRESULT
			// throws before anything is returned.
			Marshal.ThrowExceptionForHR(pSupportedCharacters(pInterface, Characters, out myBoolean));
			return myBoolean;
		}
		#endregion

		#region Method EnabledCharacters (if the object supports multiple methods)
		/// <summary>Native method: EnabledCharacters</summary>
		[System.Security.SecuritySafeCritical]
		public System.Boolean[] EnabledCharacters(System.UInt16[] Characters)
		{
			System.Boolean[] myBoolean;
			// Same pattern as SupportedCharacters, but it calls the native EnabledCharacters
			// method.
			Marshal.ThrowExceptionForHR(pEnabledCharacters(pInterface, Characters, out myBoolean));
			return myBoolean;
		}
		#endregion

		/// <summary>
		/// Enabled is already converted from the native 16-bit flag, with -1 mapped to true.
		/// </summary>
		public delegate void LanguageChangedHandler(LANGUAGES Language, bool Enabled);

		/// <summary>Set this property to add/remove a handler for the LanguageChangeds event.</summary>
		public event LanguageChangedHandler OnLanguageChanged
		{
			add
			{
				// The handler is combined first and Advise is called afterwards, once for each
				// added handler. A native event arriving right after advising therefore already
				// finds the handler.
				pLanguageChanged += value;
				pIRecognitionLanguagesEvents.Advise(this);
			}
			remove
			{
				// Unadvise is called once for each removal, matching the one Advise per add above.
				pLanguageChanged -= value;
				pIRecognitionLanguagesEvents.Unadvise(this);
			}
		}
	}
}

#pragma warning restore 1591
