/*
 * Wraps a native settings-node interface for .NET callers by reading its function table into typed
 * delegates and exposing each slot as a method or property. The constructor walks the table once,
 * in slot order, and stores one delegate per function. Each public member then calls its delegate
 * with the raw interface pointer, turns a failing HRESULT into an exception, and converts the
 * result. Values cross the boundary as Variant structs that are built with ToVariant or read with
 * ToObject and then cleared, strings pass through the named BSTR custom marshaler, and COM
 * booleans travel as shorts where -1 means true. Nodes returned by the native side arrive as raw
 * pointers, which are wrapped in new SettingNode instances or become null for a zero pointer.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Derives from CoClass, which supplies the pInterface field passed to every native call here.
	/// It implements the non-generic IEnumerable so that foreach can walk the SettingNode items
	/// produced by the native enumerator.
	/// </summary>
	public class SettingNode : CoClass, System.Collections.IEnumerable
	{
		[System.Security.SecuritySafeCritical]
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Receives the native enumerator pointer and is read only after the HRESULT check has
			// passed.
			System.IntPtr pResult;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGet_NewEnum(pInterface, out pResult));
			// A zero pointer gives null instead of an enumerator. A non-zero pointer is handed to
			// Enumerator<SettingNode>, whose items are typed as SettingNode.
			return pResult == System.IntPtr.Zero ? null : new Enumerator<SettingNode>(pResult);
		}

		/// <summary>
		/// Each delegate type mirrors one native function. The first argument is the raw interface
		/// pointer, passed explicitly as the this pointer, and the int return is the HRESULT that
		/// the public wrapper checks. SuppressUnmanagedCodeSecurity skips the code-access-security
		/// stack walk on each call. This delegate returns the node name through the BSTR custom
		/// marshaler, so the caller receives a managed string.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetNameDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name
		);
		/// <summary>
		/// Set by the constructor from the function table. Like every delegate field here, it is
		/// hidden from IntelliSense and the debugger, and only the Name getter invokes it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetNameDelegate pGetName;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetFullNameDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string FullName
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetFullNameDelegate pGetFullName;

		/// <summary>
		/// The result is a short COM boolean rather than a bool, which is why the HasSetting getter
		/// compares it with -1.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetHasSettingDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			out short HasSetting
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetHasSettingDelegate pGetHasSetting;

		/// <summary>
		/// The native call writes the STSTYPES value straight into the enum through the out
		/// parameter, with no conversion step.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetTypeDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			out STSTYPES Type
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetTypeDelegate pGetType;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetArraySizeDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			out int ArraySize
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetArraySizeDelegate pGetArraySize;

		/// <summary>
		/// Index is passed through unchanged; the public DefaultValue wrapper supplies -1 when the
		/// caller omits it. The result is a Variant that the wrapper converts and then clears.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int DefaultValueDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] int Index,
			out Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant DefaultValue
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal DefaultValueDelegate pDefaultValue;

		[System.Security.SecuritySafeCritical]
		public object DefaultValue(int Index = -1)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant pResult;
			// Throws for a failing HRESULT before pResult is read, so ToObject never sees an unset
			// Variant.
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pDefaultValue(pInterface, Index, out pResult));
			// Conversion comes before the Clear on the next line, so it reads the value the native
			// call returned; swapping the two lines would convert an already cleared Variant.
			object _result = pResult.ToObject();
			pResult.Clear();
			return _result;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int SetValueDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] int Index,
			[System.Runtime.InteropServices.In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Value
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal SetValueDelegate pSetValue;

		/// <summary>
		/// Converts Value to a Variant, passes it by value to the native setter at Index, and
		/// clears it after the call returns. Unlike GetValue, Index has no default here, so every
		/// caller must name a position.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public void SetValue(int Index, object Value)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant _Value = Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Value);
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pSetValue(pInterface, Index, _Value));
			_Value.Clear();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetValueDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] int Index,
			out Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Value
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetValueDelegate pGetValue;

		/// <summary>
		/// Follows the same pattern as DefaultValue: Index defaults to -1, and the returned Variant
		/// is converted with ToObject and then cleared.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public object GetValue(int Index = -1)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant pResult;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetValue(pInterface, Index, out pResult));
			object _result = pResult.ToObject();
			pResult.Clear();
			return _result;
		}

		/// <summary>
		/// Delivers a string through the BSTR marshaler to the SymbolicValue getter, which is its
		/// only caller.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetSymbolicValueDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string SymbolicValue
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetSymbolicValueDelegate pGetSymbolicValue;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int IsFlagSetDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] STSAPICONSTANTS Flag,
			out short Set
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal IsFlagSetDelegate pIsFlagSet;

		/// <summary>
		/// Passes Flag through unchanged and maps the short result to a bool.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public bool IsFlagSet(STSAPICONSTANTS Flag)
		{
			short pResult;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pIsFlagSet(pInterface, Flag, out pResult));
			// Only exactly -1 counts as true. For example, a native result of 1 returns false, and
			// so does 0.
			return pResult == -1;
		}

		/// <summary>
		/// Yields a raw enumerator pointer; GetEnumerator is the only member that calls it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int Get_NewEnumDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			out System.IntPtr pEnum
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal Get_NewEnumDelegate pGet_NewEnum;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetCountDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			out int Count
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetCountDelegate pGetCount;

		/// <summary>
		/// Because the key travels as a Variant, GetItem accepts any object that ToVariant can
		/// convert. The matching node comes back as a raw interface pointer.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetItemDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Item,
			out System.IntPtr SettingNode
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetItemDelegate pGetItem;

		/// <summary>
		/// Converts Item to a Variant, asks the native node for the matching entry, clears the
		/// Variant, and then wraps the returned pointer.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public void GetItem(object Item, out SettingNode SettingNode)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant _Item = Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Item);
			System.IntPtr _SettingNode;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetItem(pInterface, _Item, out _SettingNode));
			_Item.Clear();
			// A zero pointer becomes null. Otherwise the wrapper is built with addref false, so no
			// extra AddRef is made and the new object takes over the reference delivered through
			// the out parameter.
			SettingNode = _SettingNode == System.IntPtr.Zero ? null : new SettingNode(_SettingNode, false);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int SaveDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName,
			[System.Runtime.InteropServices.In] short Full,
			[System.Runtime.InteropServices.In] short Append
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal SaveDelegate pSave;

		[System.Security.SecuritySafeCritical]
		public void Save(string FileName, bool Full = false, bool Append = false)
		{
			// Each bool becomes a COM boolean short, with true as -1 and false as 0. For example,
			// Save(name, true) passes Full = -1 and Append = 0.
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pSave(pInterface, FileName, (short)(Full ? -1 : 0), (short)(Append ? -1 : 0)));
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int SetToDefaultDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] short Recursive
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal SetToDefaultDelegate pSetToDefault;

		[System.Security.SecuritySafeCritical]
		public void SetToDefault(bool Recursive = false)
		{
			// Recursive is encoded the same way, so the default of false sends 0 and true sends
			// -1.
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pSetToDefault(pInterface, (short)(Recursive ? -1 : 0)));
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int SetToDefaultAtDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] int Index
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal SetToDefaultAtDelegate pSetToDefaultAt;

		/// <summary>
		/// Index is passed through unchanged and has no default, so a specific position must always
		/// be given.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public void SetToDefaultAt(int Index)
		{
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pSetToDefaultAt(pInterface, Index));
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int AddBasicSettingDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name,
			[System.Runtime.InteropServices.In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant DefaultValue,
			[System.Runtime.InteropServices.In] int Flags,
			out System.IntPtr SettingNode
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal AddBasicSettingDelegate pAddBasicSetting;

		/// <summary>
		/// C# does not allow a "= 0" default on a parameter that comes before a required one, so
		/// Optional and DefaultParameterValue(0) express the default in metadata instead. A C#
		/// caller can skip Flags by passing SettingNode as a named argument, in which case 0 is
		/// sent.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public void AddBasicSetting(string Name, object DefaultValue, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] int Flags, out SettingNode SettingNode)
		{
			// The Variant is built before the call and cleared after it, because the native side
			// receives it by value for the duration of the call.
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant _DefaultValue = Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(DefaultValue);
			System.IntPtr _SettingNode;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pAddBasicSetting(pInterface, Name, _DefaultValue, Flags, out _SettingNode));
			_DefaultValue.Clear();
			// Handles the result as GetItem does: null for a zero pointer, otherwise a wrapper
			// that adopts the reference with addref false.
			SettingNode = _SettingNode == System.IntPtr.Zero ? null : new SettingNode(_SettingNode, false);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int AddArraySettingDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name,
			[System.Runtime.InteropServices.In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant DefaultValues,
			[System.Runtime.InteropServices.In] int Flags,
			out System.IntPtr SettingNode
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal AddArraySettingDelegate pAddArraySetting;

		/// <summary>
		/// All the defaults travel as a single Variant, so DefaultValues must be something
		/// ToVariant can convert. Flags uses the same optional-attribute pattern as
		/// AddBasicSetting.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public void AddArraySetting(string Name, object DefaultValues, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] int Flags, out SettingNode SettingNode)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant _DefaultValues = Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(DefaultValues);
			System.IntPtr _SettingNode;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pAddArraySetting(pInterface, Name, _DefaultValues, Flags, out _SettingNode));
			_DefaultValues.Clear();
			SettingNode = _SettingNode == System.IntPtr.Zero ? null : new SettingNode(_SettingNode, false);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int AddEnumSettingDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name,
			[System.Runtime.InteropServices.In] int DefaultValue,
			[System.Runtime.InteropServices.In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant EnumValues,
			[System.Runtime.InteropServices.In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant EnumNames,
			[System.Runtime.InteropServices.In] int Flags,
			out System.IntPtr SettingNode
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal AddEnumSettingDelegate pAddEnumSetting;

		/// <summary>
		/// Takes the default as a plain int, alongside two Variants for the allowed values and
		/// their names. Both Variants are built first, passed to a single native call, and then
		/// cleared in the order they were created.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public void AddEnumSetting(string Name, int DefaultValue, object EnumValues, object EnumNames, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] int Flags, out SettingNode SettingNode)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant _EnumValues = Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(EnumValues);
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant _EnumNames = Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(EnumNames);
			System.IntPtr _SettingNode;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pAddEnumSetting(pInterface, Name, DefaultValue, _EnumValues, _EnumNames, Flags, out _SettingNode));
			_EnumValues.Clear();
			_EnumNames.Clear();
			// Wraps the result as the other Add methods do: null for a zero pointer, otherwise a
			// wrapper with addref false.
			SettingNode = _SettingNode == System.IntPtr.Zero ? null : new SettingNode(_SettingNode, false);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int DeleteSettingDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name,
			[System.Runtime.InteropServices.In] short Recursive
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal DeleteSettingDelegate pDeleteSetting;

		/// <summary>
		/// Identifies the setting to remove by Name. Recursive becomes -1 or 0, as in SetToDefault.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public void DeleteSetting(string Name, bool Recursive = false)
		{
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pDeleteSetting(pInterface, Name, (short)(Recursive ? -1 : 0)));
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal delegate int GetEnumInfoDelegate(
			[System.Runtime.InteropServices.In] System.IntPtr pInterface,
			out Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant EnumValues,
			out Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant EnumNames
		);
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal GetEnumInfoDelegate pGetEnumInfo;

		/// <summary>
		/// One native call fills both out parameters, and then each Variant is converted and
		/// cleared in turn.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public void GetEnumInfo(out object EnumValues, out object EnumNames)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant _EnumValues;
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant _EnumNames;
			System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetEnumInfo(pInterface, out _EnumValues, out _EnumNames));
			// Converting before the Clear on the next line means the managed value is taken while
			// the Variant still holds what the native call wrote; EnumNames repeats the same
			// order.
			EnumValues = _EnumValues.ToObject();
			_EnumValues.Clear();
			EnumNames = _EnumNames.ToObject();
			_EnumNames.Clear();
		}

		/// <summary>
		/// Returns this instance's own vtable field, the same table the constructor initializes and
		/// reads its delegates from.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal override VTable VTable { get { return vtable; } }

		/// <summary>
		/// Not cached: every read makes a native call and can throw if the HRESULT reports failure.
		/// </summary>
		public int ArraySize
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				int pResult;
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetArraySize(pInterface, out pResult));
				return pResult;
			}
		}

		/// <summary>
		/// Also uncached, so each read of Count makes a fresh native call.
		/// </summary>
		public int Count
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				int pResult;
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetCount(pInterface, out pResult));
				return pResult;
			}
		}

		/// <summary>
		/// FullName and Name both arrive as managed strings through the BSTR custom marshaler
		/// declared on their delegates.
		/// </summary>
		public string FullName
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				string pResult;
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetFullName(pInterface, out pResult));
				return pResult;
			}
		}

		public bool HasSetting
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				short pResult;
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetHasSetting(pInterface, out pResult));
				// Uses the same -1 test as IsFlagSet, so any other value, including 1, reads as
				// false.
				return pResult == -1;
			}
		}

		public string Name
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				string pResult;
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetName(pInterface, out pResult));
				return pResult;
			}
		}

		public string SymbolicValue
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				string pResult;
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetSymbolicValue(pInterface, out pResult));
				return pResult;
			}
		}

		/// <summary>
		/// Returns the enum value exactly as the native call wrote it.
		/// </summary>
		public STSTYPES Type
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				STSTYPES pResult;
				System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(this.pGetType(pInterface, out pResult));
				return pResult;
			}
		}

		/// <summary>
		/// Initialized at its declaration, so it already exists when the constructor body calls
		/// Initialize on it. Each SettingNode gets its own VTable instance.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();
		// A setting node that the ToolBoxes controls hand over as a COM object
		[System.Security.SecuritySafeCritical]
		internal SettingNode(object obj) : this(System.Runtime.InteropServices.Marshal.GetIUnknownForObject(obj), false) { }

		/// <summary>
		/// Stores the raw pointer, reads the function table into the delegate fields, and AddRefs
		/// only on request. With addref false, the wrapper adopts a reference the caller already
		/// holds, as GetItem and the Add methods do for the pointers they receive.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal SettingNode(System.IntPtr ptrinterface, bool addref)
		{
			// Assigned first because every delegate call made later passes pInterface as the
			// explicit this pointer.
			pInterface = ptrinterface;
			// Initialize gives back pWalk, the starting position for the ReadFunction calls that
			// follow; false is passed as its second argument.
			System.IntPtr pWalk = vtable.Initialize(pInterface, false);
			// Each ReadFunction call takes pWalk by ref and so continues from where the previous
			// call stopped. The order of these assignments therefore decides which native slot
			// each delegate is bound to, and inserting, removing or reordering a line would shift
			// every later delegate onto the wrong function.
			pGetName = vtable.ReadFunction<GetNameDelegate>(ref pWalk);
			pGetFullName = vtable.ReadFunction<GetFullNameDelegate>(ref pWalk);
			pGetHasSetting = vtable.ReadFunction<GetHasSettingDelegate>(ref pWalk);
			pGetType = vtable.ReadFunction<GetTypeDelegate>(ref pWalk);
			pGetArraySize = vtable.ReadFunction<GetArraySizeDelegate>(ref pWalk);
			pDefaultValue = vtable.ReadFunction<DefaultValueDelegate>(ref pWalk);
			pSetValue = vtable.ReadFunction<SetValueDelegate>(ref pWalk);
			pGetValue = vtable.ReadFunction<GetValueDelegate>(ref pWalk);
			pGetSymbolicValue = vtable.ReadFunction<GetSymbolicValueDelegate>(ref pWalk);
			pIsFlagSet = vtable.ReadFunction<IsFlagSetDelegate>(ref pWalk);
			pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref pWalk);
			pGetCount = vtable.ReadFunction<GetCountDelegate>(ref pWalk);
			pGetItem = vtable.ReadFunction<GetItemDelegate>(ref pWalk);
			pSave = vtable.ReadFunction<SaveDelegate>(ref pWalk);
			pSetToDefault = vtable.ReadFunction<SetToDefaultDelegate>(ref pWalk);
			pSetToDefaultAt = vtable.ReadFunction<SetToDefaultAtDelegate>(ref pWalk);
			pAddBasicSetting = vtable.ReadFunction<AddBasicSettingDelegate>(ref pWalk);
			pAddArraySetting = vtable.ReadFunction<AddArraySettingDelegate>(ref pWalk);
			pAddEnumSetting = vtable.ReadFunction<AddEnumSettingDelegate>(ref pWalk);
			pDeleteSetting = vtable.ReadFunction<DeleteSettingDelegate>(ref pWalk);
			// Reads the last slot; the sequence binds all 21 delegate fields declared above.
			pGetEnumInfo = vtable.ReadFunction<GetEnumInfoDelegate>(ref pWalk);
			// When addref is true, the wrapper takes its own reference through AddRef after the
			// table has been read. Every call to this constructor within the class passes false.
			if (addref)
				vtable.pAddRef(pInterface);
		}
	}
}
