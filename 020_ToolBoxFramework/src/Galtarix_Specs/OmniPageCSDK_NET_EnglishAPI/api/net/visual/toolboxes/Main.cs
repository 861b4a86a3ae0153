/*
 * Declares the managed side of a COM interop contract for several visual toolboxes: command enums,
 * COM interfaces imported with System.Runtime.InteropServices, and plain managed event interfaces.
 * Callers talk to a native object through the ComImport interfaces, picking actions with the enum
 * values and reading state back through out or ref parameters. The native side reports back
 * through the internal interfaces whose methods start with Fire. The public events interfaces
 * expose similar notifications as .NET events with delegates nested inside them. Because each
 * ComImport interface is bound by slot position, its member order is part of the binary contract.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes {
	/// <summary>
	/// The Guid attribute only sets the enum's Type.GUID; the values still cross COM as plain
	/// integers, so each numeric value must match what the native side expects.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("DACDA277-5305-40A2-8354-D80379F2ADA0")]
	public enum DICTIONARYVIEWCOMMAND {
		DICTIONARYVIEW_GRP_ALL = 0,
		DICTIONARYVIEW_CMD_REFRESH = 10
	}

	/// <summary>
	/// The values are contiguous from 0 to 3, unlike the command enums, which leave gaps between
	/// their groups and their commands.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("64EDA4EA-7589-4C31-8F91-3D6AF91A2C1E")]
	public enum DOCUMENTVIEWITEMSPEC {
		DOCUMENTVIEW_IS_SELECT = 0,
		DOCUMENTVIEW_IS_DROP = 1,
		DOCUMENTVIEW_IS_CLOSE = 2,
		DOCUMENTVIEW_IS_PANE = 3
	}

	/// <summary>
	/// The group values occupy 0 to 3 and the commands start at 10, so 4 to 9 are unused; an
	/// integer cast into this enum is only meaningful if it equals one of the listed values.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("A3F4DF9F-8A5E-4E3C-B4AF-88A8ECD5AC9C")]
	public enum FONTVIEWCOMMAND {
		FONTVIEW_GRP_ALL = 0,
		FONTVIEW_GRP_EDIT = 1,
		FONTVIEW_GRP_ADD = 2,
		FONTVIEW_GRP_MISC = 3,
		FONTVIEW_CMD_RESET = 10,
		FONTVIEW_CMD_REFRESH = 11,
		FONTVIEW_CMD_REMOVE = 12,
		FONTVIEW_CMD_ADD = 13,
		/// <summary>
		/// FONTVIEW_CMD_FIRSTFONT sits apart at 20, after the last plain command at 13; anything
		/// that reads values from here upward depends on this value never moving.
		/// </summary>
		FONTVIEW_CMD_FIRSTFONT = 20
	}

	/// <summary>
	/// The groups run from 0 to 4, and the commands run contiguously from 10 to 33 with no gaps, so
	/// any new command appended at 34 leaves the existing numbering intact.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("143DC3E0-62D8-4042-8F3A-8AE87FB08E87")]
	public enum FORMVIEWCOMMAND {
		FORMVIEW_GRP_ALL = 0,
		FORMVIEW_GRP_FILE = 1,
		FORMVIEW_GRP_LIBRARY = 2,
		FORMVIEW_GRP_FOLDER = 3,
		FORMVIEW_GRP_TEMPLATE = 4,
		FORMVIEW_CMD_OPEN = 10,
		FORMVIEW_CMD_CLOSE = 11,
		FORMVIEW_CMD_NEW = 12,
		FORMVIEW_CMD_SAVE = 13,
		FORMVIEW_CMD_MATCHLIBRARY = 14,
		FORMVIEW_CMD_APPLYLIBRARY = 15,
		FORMVIEW_CMD_APPLYLIBRARYONPAGES = 16,
		FORMVIEW_CMD_RENAMELIBRARY = 17,
		FORMVIEW_CMD_MATCHFOLDER = 18,
		FORMVIEW_CMD_ADDPAGES = 19,
		FORMVIEW_CMD_CREATEFOLDER = 20,
		FORMVIEW_CMD_REMOVEFOLDER = 21,
		FORMVIEW_CMD_RENAMEFOLDER = 22,
		FORMVIEW_CMD_APPLYTEMPLATE = 23,
		FORMVIEW_CMD_APPLYTEMPLATEONPAGES = 24,
		FORMVIEW_CMD_APPLYTEMPLATEONPAGE = 25,
		FORMVIEW_CMD_MATCHTEMPLATE = 26,
		FORMVIEW_CMD_SETTEMPLATE = 27,
		FORMVIEW_CMD_UPDATETEMPLATE = 28,
		FORMVIEW_CMD_RENAMETEMPLATE = 29,
		FORMVIEW_CMD_SETPAGENUMBER = 30,
		FORMVIEW_CMD_REMOVETEMPLATE = 31,
		FORMVIEW_CMD_SAVETEMPLATE = 32,
		FORMVIEW_CMD_CREATEFORM = 33
	}

	/// <summary>
	/// InterfaceIsIUnknown makes calls go through vtable slots rather than IDispatch, so the DispId
	/// below is metadata only; TypeLibType(256) is the FOleAutomation flag.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("337E5620-3DDA-4BEE-8F7A-204A976BE1DD")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.TypeLibType(256)]
	internal interface IApplicationCloser {
		[global::System.Runtime.InteropServices.DispId(20)]
		void FireCloseApplication();
	}

	/// <summary>
	/// The delegate type is nested in the interface that uses it, so implementers refer to it as
	/// IApplicationCloserEvents.CloseApplicationHandler.
	/// </summary>
	public interface IApplicationCloserEvents {
		event CloseApplicationHandler OnCloseApplication;
		public delegate void CloseApplicationHandler();
	}

	/// <summary>
	/// InterfaceIsDual binds the methods to vtable slots after the IDispatch methods, in the order
	/// they are declared here, while the DispIds serve late-bound callers; TypeLibType(4288) is
	/// 4096 + 128 + 64, the FDispatchable, FNonExtensible and FDual flags.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("7AF1B02C-BBD4-41C7-A7C4-25077319814F")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.TypeLibType(4288)]
	internal interface ICharacterBar {
		/// <summary>
		/// The document crosses as a raw IUnknown, so any COM object can be passed and the interop
		/// layer does no type check on it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(100)]
		void Attach([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Document);
		[global::System.Runtime.InteropServices.DispId(101)]
		void Detach();
		/// <summary>
		/// The out parameters come back as VARIANT_BOOL, where 0 is false and any nonzero value,
		/// normally -1, is true; Checked comes before Enabled here, the reverse of
		/// ICmnVisualUIHelper.GetCommandState.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(110)]
		void GetCommandState([global::System.Runtime.InteropServices.In] CHARACTERBARCOMMAND Command, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] out bool Checked, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] out bool Enabled);
		[global::System.Runtime.InteropServices.DispId(111)]
		void ExecuteCommand([global::System.Runtime.InteropServices.In] CHARACTERBARCOMMAND Command);
		/// <summary>
		/// The DispIds in this interface are not in ascending order (111 is followed by 104), which
		/// confirms that declaration order, not DispId, decides the vtable slot; reordering members
		/// would send calls to the wrong native method.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(104)]
		int LineHeight([global::System.Runtime.InteropServices.In] int LineCount, [global::System.Runtime.InteropServices.In] CHARACTERBARALIGNMENT Alignment);
		/// <summary>
		/// Each property uses two consecutive vtable slots, getter first and then setter, and both
		/// share one DispId as a put and get pair.
		/// </summary>
		bool Bar {
			[global::System.Runtime.InteropServices.DispId(105)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			get;
			[global::System.Runtime.InteropServices.DispId(105)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			set;
		}
		int BarLineCount {
			[global::System.Runtime.InteropServices.DispId(103)]
			get;
			[global::System.Runtime.InteropServices.DispId(103)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}
		CHARACTERBARVISIBILITY Visibility {
			[global::System.Runtime.InteropServices.DispId(106)]
			get;
			[global::System.Runtime.InteropServices.DispId(106)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}
		CHARACTERBARLOCK Lock {
			[global::System.Runtime.InteropServices.DispId(107)]
			get;
			[global::System.Runtime.InteropServices.DispId(107)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}
		bool SupportedCharactersOnly {
			[global::System.Runtime.InteropServices.DispId(112)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			get;
			[global::System.Runtime.InteropServices.DispId(112)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			set;
		}
		/// <summary>
		/// Width and Height are passed in and read back, so the caller must initialize them first;
		/// Alignment and Commit are input only.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(108)]
		void GetBarSize([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Out] ref int Width, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Out] ref int Height, [global::System.Runtime.InteropServices.In] CHARACTERBARALIGNMENT Alignment, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool Commit);
		/// <summary>
		/// The array crosses as a SAFEARRAY of VT_I4, so each element travels as a 4-byte integer
		/// in both directions.
		/// </summary>
		CHARACTERBARRANGE[] CharacterSets {
			[global::System.Runtime.InteropServices.DispId(113)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_I4)]
			get;
			[global::System.Runtime.InteropServices.DispId(113)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_I4)]
			set;
		}
		/// <summary>
		/// The text crosses as a BSTR, which the marshaler allocates and frees on each get and set.
		/// </summary>
		string RecentCharacters {
			[global::System.Runtime.InteropServices.DispId(114)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(114)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		[global::System.Runtime.InteropServices.DispId(115)]
		void RefreshCharacters();
	}

	/// <summary>
	/// The Fire methods carry notifications with their data in arguments; parameters declared In
	/// and Out by ref let the callee's changes flow back to the caller.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("96C167F9-96C6-4666-89B2-568735F8B044")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.TypeLibType(256)]
	internal interface ICharacterBarEvents {
		[global::System.Runtime.InteropServices.DispId(200)]
		void FireSetLineCount([global::System.Runtime.InteropServices.In] int Count);
		[global::System.Runtime.InteropServices.DispId(201)]
		void FireCharacter([global::System.Runtime.InteropServices.In] ushort Character);
		/// <summary>
		/// Cancel is a ref VARIANT_BOOL, so a value written by the callee is copied back to the
		/// caller when the call returns.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(202)]
		void FireAddRange([global::System.Runtime.InteropServices.In] CHARACTERBARRANGE Range, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Out][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Cancel);
		/// <summary>
		/// FireRangeChanged holds DispId 204 but is declared before FireRangeChanging with 203; the
		/// slot order must stay as written.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(204)]
		void FireRangeChanged([global::System.Runtime.InteropServices.In] CHARACTERBARRANGE Range, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool Enabled);
		[global::System.Runtime.InteropServices.DispId(203)]
		void FireRangeChanging([global::System.Runtime.InteropServices.In] CHARACTERBARRANGE Range, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool Enabled, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Out][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Cancel);
		/// <summary>
		/// Characters go in as a SAFEARRAY of VT_UI2, 16-bit values, while the bool array comes in
		/// and goes out as a SAFEARRAY of VT_BOOL, so the callee can fill or replace it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(205)]
		void FireOfflineSupportedCharacters([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_UI2)] ushort[] Characters, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Out][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BOOL)] ref bool[] Supported);
		[global::System.Runtime.InteropServices.DispId(206)]
		void FireOfflineEnabledCharacters([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_UI2)] ushort[] Characters, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Out][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BOOL)] ref bool[] Enabled);
	}

	/// <summary>
	/// This is the only imported interface in the file that is public, so code outside the assembly
	/// can call it directly.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("7E744115-BA0A-424B-A554-CD75C2CE93AE")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.TypeLibType(256)]
	public interface ICmnVisualUIHelper {
		/// <summary>
		/// The result is a native-sized integer, 4 bytes in a 32-bit process and 8 bytes in a
		/// 64-bit process, so it must never be truncated to int.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(20)]
		nint GetMenu([global::System.Runtime.InteropServices.In] int CommandID);
		[global::System.Runtime.InteropServices.DispId(21)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetMenuString([global::System.Runtime.InteropServices.In] int CommandID);
		[global::System.Runtime.InteropServices.DispId(22)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetMessageString([global::System.Runtime.InteropServices.In] int CommandID);
		/// <summary>
		/// Both flags are ref, not out, so the caller has to assign them before the call; note the
		/// Enabled then Checked order.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(23)]
		void GetCommandState([global::System.Runtime.InteropServices.In] int CommandID, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Enabled, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] ref bool Checked);
		[global::System.Runtime.InteropServices.DispId(24)]
		void ExecuteCommand([global::System.Runtime.InteropServices.In] int CommandID);
		[global::System.Runtime.InteropServices.DispId(29)]
		void SetUILang([global::System.Runtime.InteropServices.In] int lID);
		[global::System.Runtime.InteropServices.DispId(30)]
		void SetCommandHelpID([global::System.Runtime.InteropServices.In] int CommandID, [global::System.Runtime.InteropServices.In] int HelpID);
		[global::System.Runtime.InteropServices.DispId(25)]
		void SetHelpID([global::System.Runtime.InteropServices.In] int HelpID);
	}

	/// <summary>
	/// The events here are plain .NET events with no COM attributes, and each delegate they use is
	/// declared inside this interface.
	/// </summary>
	public interface ICmnVisualUIHelperCallbackEvents {
		event SetMessageStringHandler OnSetMessageString;
		event SetHelpHandler OnSetHelp;
		event SetToolTipHandler OnSetToolTip;
		event EnterModalHandler OnEnterModal;
		event LeaveModalHandler OnLeaveModal;
		/// <summary>
		/// Cancel is passed by ref, so any handler can change the value that the code raising the
		/// event then reads.
		/// </summary>
		public delegate void EnterModalHandler(ref bool Cancel);
		public delegate void LeaveModalHandler();
		public delegate void SetHelpHandler(int ID);
		public delegate void SetMessageStringHandler(string MessageString);
		/// <summary>
		/// ToolTip is passed by ref, so a handler can replace the string the raiser sees; with
		/// several subscribers, each one sees the value left by the one before.
		/// </summary>
		public delegate void SetToolTipHandler(int ID, ref string ToolTip);
	}

	/// <summary>
	/// Like ICharacterBar, this is a dual interface, so its members bind by declaration order in
	/// the vtable and by DispId for late binding.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("ECB0A447-D8DA-4664-AEB6-B0C09FF5843C")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.TypeLibType(4288)]
	internal interface IConverterView {
		bool BorderVisible {
			// -519 is the standard stock dispatch ID for border visibility, so the getter and
			// setter map to that well-known property.
			[global::System.Runtime.InteropServices.DispId(-519)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			get;
			[global::System.Runtime.InteropServices.DispId(-519)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			set;
		}
		[global::System.Runtime.InteropServices.DispId(20)]
		void Attach([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Converter);
		[global::System.Runtime.InteropServices.DispId(21)]
		void Detach();
		/// <summary>
		/// Dirty is readable and writable, so a caller can set it back to false as well as read it.
		/// </summary>
		bool Dirty {
			[global::System.Runtime.InteropServices.DispId(22)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			get;
			[global::System.Runtime.InteropServices.DispId(22)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			set;
		}
		[global::System.Runtime.InteropServices.DispId(23)]
		void Reset();
		[global::System.Runtime.InteropServices.DispId(24)]
		void Renew();
		/// <summary>
		/// The out flags come back as VARIANT_BOOL, with Checked first and Enabled second, matching
		/// ICharacterBar.GetCommandState.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(25)]
		void GetCommandState([global::System.Runtime.InteropServices.In] CONVERTERVIEWCOMMAND Command, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] out bool Checked, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] out bool Enabled);
		[global::System.Runtime.InteropServices.DispId(26)]
		void ExecuteCommand([global::System.Runtime.InteropServices.In] CONVERTERVIEWCOMMAND Command);
		bool IncludeStandardProperties {
			[global::System.Runtime.InteropServices.DispId(27)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			get;
			[global::System.Runtime.InteropServices.DispId(27)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			set;
		}
		bool RawView {
			[global::System.Runtime.InteropServices.DispId(28)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			get;
			[global::System.Runtime.InteropServices.DispId(28)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
			set;
		}
	}

	/// <summary>
	/// Both notifications take no arguments, so a receiver learns only that the event fired and
	/// must query IConverterView for any details.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("CFD2271C-8E4D-4D8E-A849-A63BC214ED88")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.TypeLibType(256)]
	internal interface IConverterViewEvents {
		[global::System.Runtime.InteropServices.DispId(100)]
		void FireModified();
		[global::System.Runtime.InteropServices.DispId(101)]
		void FireResetApplied();
	}
}
