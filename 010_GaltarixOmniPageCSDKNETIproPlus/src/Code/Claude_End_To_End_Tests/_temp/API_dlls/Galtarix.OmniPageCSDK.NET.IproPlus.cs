/*
 * Wraps a native COM-style interface pointer for one recognized character and exposes its
 * read-only getters as .NET properties and methods. The constructor reads twenty function pointers
 * from the interface's vtable, in a fixed slot order, into delegate fields. Every member then
 * calls its delegate with the stored interface pointer and turns a failing HRESULT into an
 * exception through Marshal.ThrowExceptionForHR. Getters that return objects wrap a non-zero
 * pointer in an Engine or Document without an extra AddRef, and return null for a zero pointer.
 * The two array getters rely on a custom marshaler named in their delegate signatures. All
 * delegates are assigned only in the constructor, so no member can be used before construction
 * finishes.
 */
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Each instance owns one interface pointer, stored in the inherited pInterface field, and one
	/// VTable that caches the native function table read from it.
	/// </summary>
	public class Character : CoClass
	{
		/// <summary>
		/// Hands the per-instance vtable field to the CoClass base through this internal override,
		/// so the base works with the same table the constructor filled in.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable
		{
			get
			{
				return this.vtable;
			}
		}

		[SecuritySafeCritical]
		public void GetEngine(out Engine pValue)
		{
			// A zero pointer from native code becomes null instead of a wrapper around an invalid
			// address; addref is false, so the new Engine does not call AddRef on the pointer it
			// receives.
			IntPtr ptr;
			Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptr));
			pValue = ((ptr == IntPtr.Zero) ? null : new Engine(ptr, false));
		}

		[SecuritySafeCritical]
		public void GetDocument(out Document pValue)
		{
			// Uses the same pattern as GetEngine: a zero pointer yields null, and any other
			// pointer is wrapped without an extra AddRef.
			IntPtr ptr;
			Marshal.ThrowExceptionForHR(this.pGetDocument(this.pInterface, out ptr));
			pValue = ((ptr == IntPtr.Zero) ? null : new Document(ptr, false));
		}

		[SecuritySafeCritical]
		public void GetSpaceInfo(ref int Count, ref int Type)
		{
			// The caller's ref variables are passed as out arguments, so the delegate overwrites
			// both values on return instead of reading them as input.
			Marshal.ThrowExceptionForHR(this.pGetSpaceInfo(this.pInterface, out Count, out Type));
		}

		public uint BackColor
		{
			[SecuritySafeCritical]
			get
			{
				uint result;
				// ThrowExceptionForHR throws only for negative HRESULTs, so success codes such as
				// S_FALSE (1) still return whatever value the native call wrote.
				Marshal.ThrowExceptionForHR(this.pGetBackColor(this.pInterface, out result));
				return result;
			}
		}

		public int Base
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetBase(this.pInterface, out result));
				return result;
			}
		}

		public bool CertainWord
		{
			[SecuritySafeCritical]
			get
			{
				short num;
				Marshal.ThrowExceptionForHR(this.pGetCertainWord(this.pInterface, out num));
				// The native value is a 16-bit flag in which only -1 maps to true; 0, 1 or any
				// other value all give false.
				return num == -1;
			}
		}

		public int Code
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetCode(this.pInterface, out result));
				return result;
			}
		}

		public int Confidence
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetConfidence(this.pInterface, out result));
				return result;
			}
		}

		public int Data
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetData(this.pInterface, out result));
				return result;
			}
		}

		public int Font
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetFont(this.pInterface, out result));
				return result;
			}
		}

		public int FontSize
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetFontSize(this.pInterface, out result));
				return result;
			}
		}

		/// <summary>
		/// The value is a raw OLE_COLOR, as the delegate's ComAliasName shows, and it is passed
		/// through without conversion to a .NET color type.
		/// </summary>
		public uint ForeColor
		{
			[SecuritySafeCritical]
			get
			{
				uint result;
				Marshal.ThrowExceptionForHR(this.pGetForeColor(this.pInterface, out result));
				return result;
			}
		}

		/// <summary>
		/// The array is produced by the custom marshaler declared on GetGuessesDelegate; this
		/// getter returns it exactly as marshaled.
		/// </summary>
		public short[] Guesses
		{
			[SecuritySafeCritical]
			get
			{
				short[] result;
				Marshal.ThrowExceptionForHR(this.pGetGuesses(this.pInterface, out result));
				return result;
			}
		}

		public int Height
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetHeight(this.pInterface, out result));
				return result;
			}
		}

		/// <summary>
		/// The native integer is cast directly to LANGUAGES, so a value that matches no named
		/// member is still returned without any check.
		/// </summary>
		public LANGUAGES Language
		{
			[SecuritySafeCritical]
			get
			{
				LANGUAGES result;
				Marshal.ThrowExceptionForHR(this.pGetLanguage(this.pInterface, out result));
				return result;
			}
		}

		public int Language2
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetLanguage2(this.pInterface, out result));
				return result;
			}
		}

		/// <summary>
		/// Like Guesses, this array comes from the custom marshaler on the delegate and is passed
		/// on unchanged.
		/// </summary>
		public string[] Suggestions
		{
			[SecuritySafeCritical]
			get
			{
				string[] result;
				Marshal.ThrowExceptionForHR(this.pGetSuggestions(this.pInterface, out result));
				return result;
			}
		}

		public int Width
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetWidth(this.pInterface, out result));
				return result;
			}
		}

		public int left
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetleft(this.pInterface, out result));
				return result;
			}
		}

		public int top
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGettop(this.pInterface, out result));
				return result;
			}
		}

		[SecuritySafeCritical]
		internal Character(IntPtr ptrinterface, bool addref)
		{
			// The interface pointer must be stored before Initialize reads the vtable from it,
			// because every delegate below depends on that table.
			base.pInterface = ptrinterface;
			// Initialize returns a cursor into the function table; each ReadFunction call reads
			// one slot and advances the cursor through the ref argument.
			IntPtr intPtr = this.vtable.Initialize(base.pInterface, false);
			// These reads must follow the native slot order, which differs from the order of the
			// properties above: left, top, Width, Height and so on. Moving or dropping one line
			// would shift every later delegate onto the wrong function.
			this.pGetleft = this.vtable.ReadFunction<Character.GetleftDelegate>(ref intPtr);
			this.pGettop = this.vtable.ReadFunction<Character.GettopDelegate>(ref intPtr);
			this.pGetWidth = this.vtable.ReadFunction<Character.GetWidthDelegate>(ref intPtr);
			this.pGetHeight = this.vtable.ReadFunction<Character.GetHeightDelegate>(ref intPtr);
			this.pGetBase = this.vtable.ReadFunction<Character.GetBaseDelegate>(ref intPtr);
			this.pGetCode = this.vtable.ReadFunction<Character.GetCodeDelegate>(ref intPtr);
			this.pGetConfidence = this.vtable.ReadFunction<Character.GetConfidenceDelegate>(ref intPtr);
			this.pGetCertainWord = this.vtable.ReadFunction<Character.GetCertainWordDelegate>(ref intPtr);
			this.pGetFontSize = this.vtable.ReadFunction<Character.GetFontSizeDelegate>(ref intPtr);
			this.pGetFont = this.vtable.ReadFunction<Character.GetFontDelegate>(ref intPtr);
			this.pGetData = this.vtable.ReadFunction<Character.GetDataDelegate>(ref intPtr);
			this.pGetLanguage = this.vtable.ReadFunction<Character.GetLanguageDelegate>(ref intPtr);
			this.pGetLanguage2 = this.vtable.ReadFunction<Character.GetLanguage2Delegate>(ref intPtr);
			this.pGetForeColor = this.vtable.ReadFunction<Character.GetForeColorDelegate>(ref intPtr);
			this.pGetBackColor = this.vtable.ReadFunction<Character.GetBackColorDelegate>(ref intPtr);
			this.pGetEngine = this.vtable.ReadFunction<Character.GetEngineDelegate>(ref intPtr);
			this.pGetDocument = this.vtable.ReadFunction<Character.GetDocumentDelegate>(ref intPtr);
			this.pGetGuesses = this.vtable.ReadFunction<Character.GetGuessesDelegate>(ref intPtr);
			this.pGetSuggestions = this.vtable.ReadFunction<Character.GetSuggestionsDelegate>(ref intPtr);
			this.pGetSpaceInfo = this.vtable.ReadFunction<Character.GetSpaceInfoDelegate>(ref intPtr);
			// If addref is true, the wrapper takes one extra reference on the native object. With
			// false, as in GetEngine and GetDocument, it uses the reference it was given as-is.
			if (addref)
			{
				this.vtable.pAddRef(base.pInterface);
			}
		}

		/// <summary>
		/// Each delegate field holds one native function bound by the constructor. Code elsewhere
		/// in the assembly may call these fields directly, but the public members are the normal
		/// path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetleftDelegate pGetleft;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GettopDelegate pGettop;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetWidthDelegate pGetWidth;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetHeightDelegate pGetHeight;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetBaseDelegate pGetBase;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetCodeDelegate pGetCode;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetConfidenceDelegate pGetConfidence;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetCertainWordDelegate pGetCertainWord;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetFontSizeDelegate pGetFontSize;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetFontDelegate pGetFont;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetDataDelegate pGetData;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetLanguageDelegate pGetLanguage;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetLanguage2Delegate pGetLanguage2;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetForeColorDelegate pGetForeColor;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetBackColorDelegate pGetBackColor;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetEngineDelegate pGetEngine;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetDocumentDelegate pGetDocument;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetGuessesDelegate pGetGuesses;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetSuggestionsDelegate pGetSuggestions;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Character.GetSpaceInfoDelegate pGetSpaceInfo;

		/// <summary>
		/// This field initializer runs before the constructor body, so the vtable already exists
		/// when Initialize is called on it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();

		/// <summary>
		/// Every delegate returns an HRESULT as int and takes the raw interface pointer as its
		/// first argument, which stands in for the native this pointer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetleftDelegate([In] IntPtr pInterface, out int left);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GettopDelegate([In] IntPtr pInterface, out int top);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetWidthDelegate([In] IntPtr pInterface, out int Width);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetHeightDelegate([In] IntPtr pInterface, out int Height);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetBaseDelegate([In] IntPtr pInterface, out int Base);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetCodeDelegate([In] IntPtr pInterface, out int Code);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetConfidenceDelegate([In] IntPtr pInterface, out int Confidence);

		/// <summary>
		/// The native flag is a 16-bit short, and the CertainWord property converts it to bool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetCertainWordDelegate([In] IntPtr pInterface, out short CertainWord);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFontSizeDelegate([In] IntPtr pInterface, out int FontSize);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFontDelegate([In] IntPtr pInterface, out int Font);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDataDelegate([In] IntPtr pInterface, out int Data);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetLanguageDelegate([In] IntPtr pInterface, out LANGUAGES Language);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetLanguage2Delegate([In] IntPtr pInterface, out int Language2);

		/// <summary>
		/// The ComAliasName only labels the uint as OLE_COLOR; the delegate receives the bits
		/// unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetForeColorDelegate([In] IntPtr pInterface, [ComAliasName("stdole.OLE_COLOR")] out uint Color);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetBackColorDelegate([In] IntPtr pInterface, [ComAliasName("stdole.OLE_COLOR")] out uint Color);

		/// <summary>
		/// A raw pointer is returned here, and GetEngine decides whether to wrap it or return null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr pValue);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr pValue);

		/// <summary>
		/// The custom marshaler is given by its assembly-qualified type name, so that assembly must
		/// be loadable at call time or marshaling fails.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetGuessesDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out short[] Guesses);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetSuggestionsDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string[] Suggestions);

		/// <summary>
		/// Two separate out integers are filled by one native call, and GetSpaceInfo passes both
		/// back to its caller.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetSpaceInfoDelegate([In] IntPtr pInterface, out int Count, out int Type);
	}
}
