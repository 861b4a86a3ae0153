/*
 * Wraps a native interface pointer for one recognition language. It exposes identifiers, several
 * name strings, a language group, a continent, usable modules, a Windows language ID and an
 * enabled flag, with Enabled as the only writable property. The constructor reads fourteen
 * delegates from the vtable in a fixed order. Every accessor calls its delegate with pInterface,
 * raises a failing HRESULT as an exception, and returns the out value. Strings come through a
 * custom marshaler named in the delegate declarations, and GetDocument and GetEngine return
 * wrappers, or null for a zero pointer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Nothing is cached except the delegates and the vtable, so each property read goes to native
	/// code.
	/// </summary>
	public class RecognitionLanguage : CoClass
	{
		public int WinLangID
		{
			[SecuritySafeCritical]
			get
			{
				// The native int is returned with no conversion or check.
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetWinLangID(pInterface, out int WinLangID));
				return WinLangID;
			}
		}
		public bool Enabled
		{
			[SecuritySafeCritical]
			get
			{
				// The native flag arrives as a short, not a bool.
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetEnabled(pInterface, out short Enabled));
				// Only -1 reads as true and any other value reads as false. For example, a native
				// 1 returns false, and so does 0.
				if (Enabled != -1) { return false; } else { return true; }
			}
			[SecuritySafeCritical]
			set
			{
				// Writes -1 for true and 0 for false, the same encoding the getter tests for, so a
				// value set here reads back unchanged.
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pSetEnabled(pInterface, value ? (short)-1 : (short)0));
			}
		}
		/// <summary>
		/// Each name property, from this one through Name_Win, calls its own native function. The
		/// string is produced by the custom marshaler declared on that delegate, so null or empty
		/// handling belongs to that marshaler.
		/// </summary>
		public string Name_639_1
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetName_639_1(pInterface, out string Name));
				return Name;
			}
		}
		public string Name_639_2B
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetName_639_2B(pInterface, out string Name));
				return Name;
			}
		}
		public string Name_639_3
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetName_639_3(pInterface, out string Name));
				return Name;
			}
		}
		public string Name
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetName(pInterface, out string Name));
				return Name;
			}
		}
		public string Name_Win
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetName_Win(pInterface, out string Name));
				return Name;
			}
		}
		/// <summary>
		/// LanguageGroup, Continent, UsableModule and ID are written straight into their enum types
		/// by the delegate signatures. A native value with no named member still arrives unchanged
		/// as that enum.
		/// </summary>
		public BASIC_LANGUAGE_CHARSET LanguageGroup
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetLanguageGroup(pInterface, out BASIC_LANGUAGE_CHARSET Group));
				return Group;
			}
		}
		public CONTINENT Continent
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetContinent(pInterface, out CONTINENT Continent));
				return Continent;
			}
		}
		public RM_FLAGS UsableModule
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetUsableModule(pInterface, out RM_FLAGS Module));
				return Module;
			}
		}
		public LANGUAGES ID
		{
			[SecuritySafeCritical]
			get
			{
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetID(pInterface, out LANGUAGES ID));
				return ID;
			}
		}
		/// <summary>
		/// A failing HRESULT throws and a zero pointer yields null. Otherwise the Document wrapper
		/// is built with addref false, the same flag that in this class's constructor decides
		/// whether pAddRef is called.
		/// </summary>
		[SecuritySafeCritical]
		public void GetDocument(out Document Document)
		{
			nint output_Document;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out output_Document));
			var _Document = output_Document == System.IntPtr.Zero ? null : new Document(output_Document, false);
			Document = _Document;
		}
		/// <summary>
		/// Follows the GetDocument pattern, producing an Engine wrapper or null.
		/// </summary>
		[SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			nint output_Engine;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out output_Engine));
			var _Engine = output_Engine == System.IntPtr.Zero ? null : new Engine(output_Engine, false);
			Engine = _Engine;
		}

		/// <summary>
		/// These fields are declared in the order the constructor binds them, which differs from
		/// the order of the properties above.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetIDDelegate pGetID;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetNameDelegate pGetName;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetName_639_1Delegate pGetName_639_1;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetName_639_2BDelegate pGetName_639_2B;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetName_639_3Delegate pGetName_639_3;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetName_WinDelegate pGetName_Win;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUsableModuleDelegate pGetUsableModule;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetLanguageGroupDelegate pGetLanguageGroup;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetContinentDelegate pGetContinent;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetWinLangIDDelegate pGetWinLangID;
		/// <summary>
		/// SetEnabled is bound before GetEnabled. The slot position read in the constructor, not
		/// the property layout, decides which native function each delegate gets.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetEnabledDelegate pSetEnabled;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEnabledDelegate pGetEnabled;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDocumentDelegate pGetDocument;

		/// <summary>
		/// Returns this instance's own vtable field.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable { get { return vtable; } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new ();

		/// <summary>
		/// addref chooses whether pAddRef runs after binding. When it is false, no reference is
		/// taken here.
		/// </summary>
		[SecuritySafeCritical]
		internal RecognitionLanguage(IntPtr ptrinterface, bool addref)
		{
			pInterface = ptrinterface;
			// Initialize hands back the cursor that every ReadFunction call below reads through.
			IntPtr vtptr = vtable.Initialize(pInterface, false);
			// All fourteen calls share vtptr by ref in one fixed sequence, so their order must
			// match the native function order. Inserting or swapping a line would rebind every
			// delegate after it.
			pGetID = vtable.ReadFunction<GetIDDelegate>(ref vtptr);
			pGetName = vtable.ReadFunction<GetNameDelegate>(ref vtptr);
			pGetName_639_1 = vtable.ReadFunction<GetName_639_1Delegate>(ref vtptr);
			pGetName_639_2B = vtable.ReadFunction<GetName_639_2BDelegate>(ref vtptr);
			pGetName_639_3 = vtable.ReadFunction<GetName_639_3Delegate>(ref vtptr);
			pGetName_Win = vtable.ReadFunction<GetName_WinDelegate>(ref vtptr);
			pGetUsableModule = vtable.ReadFunction<GetUsableModuleDelegate>(ref vtptr);
			pGetLanguageGroup = vtable.ReadFunction<GetLanguageGroupDelegate>(ref vtptr);
			pGetContinent = vtable.ReadFunction<GetContinentDelegate>(ref vtptr);
			pGetWinLangID = vtable.ReadFunction<GetWinLangIDDelegate>(ref vtptr);
			pSetEnabled = vtable.ReadFunction<SetEnabledDelegate>(ref vtptr);
			pGetEnabled = vtable.ReadFunction<GetEnabledDelegate>(ref vtptr);
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref vtptr);
			pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref vtptr);
			// pAddRef runs only once all delegates are bound.
			if (addref) { vtable.pAddRef(pInterface); }
		}

		/// <summary>
		/// Each delegate returns the native HRESULT as an int. Enum out parameters are filled
		/// directly, with no conversion in this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetIDDelegate([In] IntPtr pInterface, out LANGUAGES ID);
		/// <summary>
		/// The MarshalType string must resolve to a loadable marshaler type for this out string to
		/// be marshaled. The same string is repeated on every name delegate below.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetName_639_1Delegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetName_639_2BDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetName_639_3Delegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetName_WinDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetUsableModuleDelegate([In] IntPtr pInterface, out RM_FLAGS Module);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetLanguageGroupDelegate([In] IntPtr pInterface, out BASIC_LANGUAGE_CHARSET Group);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetContinentDelegate([In] IntPtr pInterface, out CONTINENT CONTINENT);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetWinLangIDDelegate([In] IntPtr pInterface, out int WinLangID);
		/// <summary>
		/// value carries the -1 or 0 encoding produced by the Enabled setter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetEnabledDelegate([In] IntPtr pInterface, [In] short value);
		/// <summary>
		/// Enabled comes back as a raw short, decoded only by the Enabled getter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetEnabledDelegate([In] IntPtr pInterface, out short Enabled);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);
	}
}
