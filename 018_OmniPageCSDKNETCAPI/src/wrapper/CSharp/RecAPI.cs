#region Using directives

using Galtarix.OmniPageCSDK.ArgTypes;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

#endregion

namespace Galtarix.OmniPageCSDK.CAPI
{
	/// <summary>
	/// This class contains methods and definitions needed for using the recognition API.
	/// </summary>
	public sealed partial class RecAPI
    {
        #region "Members"

        // identifies the RecAPI for revision control purposes
        public static readonly int RECAPI_VERSION = 2200;

        // Recapi.h:

        #region Unicode characters
        public static readonly char UNICODE_REJECTED = '\xfffd';
        /// <summary>
        /// U+FFFF is a Unicode noncharacter, so it cannot clash with recognized text. U+FFFD above
        /// is the standard replacement character.
        /// </summary>
        public static readonly char UNICODE_MISSING = '\xffff';
        #endregion

        #region Color Support
        // standard transparent color
        public static readonly UInt32 REC_UNDEF_COLOR = 0x01000000u;
        /// <summary>
        /// These special colors set bits in the high byte, outside the 0x00FFFFFF RGB range, so no
        /// real RGB value can equal them.
        /// </summary>
        public static readonly UInt32 REC_TRANSPARENT_COLOR
            = 0x02000000u;
        // standard foreground color
        public static readonly UInt32 REC_DEFAULT_COLOR =
            0x80000000u;
        // standard background color
        public static readonly UInt32 REC_DEFAULT_BGCOLOR
            = 0x81000000u;
        // standard basic colors
        public static readonly UInt32 REC_BLACK
            = 0x00000000u;
        /// <summary>
        /// All three 8-bit channels are at full intensity. REC_BLACK is all channels zero.
        /// </summary>
        public static readonly UInt32 REC_WHITE
            = 0x00FFFFFFu;
        #endregion

        // sizes of various textual elements
        public static readonly int MAXSECTNAMELEN = 16;
        public static readonly int MAXCPNAMELEN = 32;
        /// <summary>
        /// Must stay equal to the SizeConst of VDICTDESC.desc, which is also 64.
        /// </summary>
        public static readonly int DICTDESCLEN = 64;
        public static readonly int MAXUDITEMLEN = 64;

        // KDictFileQueryItem
        public static readonly UInt32 UI_LITERAL = 0x00000000u;
        /// <summary>
        /// The UI_* values are single-bit flags meant to be ORed together. UI_LITERAL is the empty
        /// set of flags.
        /// </summary>
        public static readonly UInt32 UI_REGEXP = 0x00000001u;
        public static readonly UInt32 UI_WLIST = 0x00000002u;
        public static readonly UInt32 UI_WLISTF = 0x00000004u;
        public static readonly UInt32 UI_CASESENSITIVE = 0x00000008u;
        public static readonly UInt32 UI_LENGTH = 0x00000080u;
        public static readonly UInt32 UI_CHSET_LWR = 0x00000100u;
        public static readonly UInt32 UI_CHSET_UPR = 0x00000200u;
        public static readonly UInt32 UI_CHSET_DIG = 0x00000400u;
        public static readonly UInt32 UI_CHSET_SPC = 0x00000800u;
        public static readonly UInt32 UI_CHSET_NUM = 0x00001000u;
        public static readonly UInt32 UI_CHSET_DOT = 0x00002000u;
        public static readonly UInt32 UI_CHSET_CMA = 0x00004000u;
        public static readonly UInt32 UI_CHSET_HYP = 0x00008000u;
        public static readonly UInt32 UI_CHSET_SLA = 0x00010000u;
        public static readonly UInt32 UI_CHSET_OTH = 0x00020000u;
        /// <summary>
        /// Every bit is set, so any mask test against this value succeeds.
        /// </summary>
        public static readonly UInt32 UI_ALWAYS_OK = 0xFFFFFFFFu;

        /// <summary>
        /// The internal CSDK IntPtr value "magic" value -1 in decimal, indicating "scanner input" (the R)ImageSourceNameExts method is not available (use its enhanced version instead)
        /// </summary>
        public static readonly IntPtr IMGF_SCANNER = (IntPtr)(-1);
        
        /// <summary>
        /// The internal CSDK int "magic" value -1 in decimal, indicating "next page" used as the Frame parameter in RImageSourceNameExts and RImageSourceNamePages methods (not used in KImageSourceName method)
        /// </summary>
        public static readonly int IMGF_NEXTPAGE = -1;

        /// <summary>
        /// The internal CSDK int "magic" value 0 in decimal, indicating "first page" used as the Frame parameter in RImageSourceNameExts and RImageSourceNamePages methods (not used in KImageSourceName method)
        /// </summary>
        public static readonly int IMGF_FIRSTPAGE = 0;

        #region Reading Direction Specification Flags
        public static readonly int RSDPP_TOLERANCE = 120;
        #endregion

        #region Special settings values
        /// <summary>
        /// SPEC_VAL is int.MaxValue as an unsigned value. INV_SPECID is uint.MaxValue, and
        /// LAST_SPECID is one below it.
        /// </summary>
        public static readonly UInt32 SPEC_VAL = 2147483647u; // 2147483647 LSC_AUTO, LSC_NONE etc.
        public static readonly UInt32 INV_SPECID = 4294967295u; // 4294967295
        public static readonly UInt32 LAST_SPECID = 4294967294u; // 4294967294
        #endregion

        #region Recognition Events
        /// <summary>
        /// The suspect-word bit sits just above the 7-bit level mask. For example, 133 (0x85) means
        /// a suspect word at error level 5.
        /// </summary>
        public static readonly UInt32 RE_SUSPECT_WORD
            = 128u;
        /// <summary>
        /// This bit lies inside RE_ERROR_LEVEL_MASK, so masking the level keeps it.
        /// </summary>
        public static readonly UInt32 RE_SUSPECT_THR
            = 64u;
        public static readonly UInt32 RE_ERROR_LEVEL_MASK
            = 127u;
        #endregion

        #region RSTIMEOUT constant declarations
        public static readonly UInt32 INFINITE = 0xFFFFFFFFu;
        #endregion

        #region Brightness
        /// <summary>
        /// Static readonly fields in one file are initialized in textual order. If this line moved
        /// above SPEC_VAL, it would read SPEC_VAL before it is set and get 0.
        /// </summary>
        public static readonly UInt32 AUTOBRIGHTNESS = SPEC_VAL; // = LSC_AUTO
        #endregion

        #region Bitmaps for RECERR returned by kRec*
        /// <summary>
        /// The severity flag is the top bit and the interface facility is bit 18. Test each with a
        /// bitwise AND.
        /// </summary>
        public static readonly UInt32 ERR_SEV_ERROR
                = 0x80000000u;
        public static readonly UInt32 ERR_FAC_ITF
            = 0x00040000u;
        #endregion

        #region Internals
        // functions to register CheckWordCallback
        // list of the registered callbacks for checking the words (per dictionary)
		internal static Dictionary<IntPtr, Dictionary<ArgTypes.CHECKWORD_CB.CallBackDelegate, bool>>
			checkWordCallBacks = new Dictionary
			<IntPtr, Dictionary<ArgTypes.CHECKWORD_CB.CallBackDelegate, bool>>();

		// list of the registered callbacks for I/O streams
		private static _IOSTREAM_CB g_StreamAPI = null;

		// functions to register ProgressMonitor
		// list of the registered progress monitors
		internal static Dictionary<int, ArgTypes.PROGMON_CB.CallBackDelegate>
			progressMonitors = new Dictionary
			<int, ArgTypes.PROGMON_CB.CallBackDelegate>();
		#endregion

		#endregion

		#region kRecSettingGet* native methods

		// called by next overload
		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetSymbolic")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetSymbolic(
			int sid, 
			IntPtr sett, 
			[Out] StringBuilder the_value,
			ref UInt32 buffer_size);

		/// <summary>
		/// This function returns the symbolic name of the setting
		/// </summary>
		/// <param name="sid">is the source identifier</param>
		/// <param name="sett">the system setting</param>
		/// <param name="the_value">The symbolic name of the setting</param>
		/// <returns></returns>
		public static RECERR kRecSettingGetSymbolic(int sid, IntPtr sett, 
			ref string the_value)
		{
			// The first call uses a 32-character guess. Longer names take a second call.
			UInt32 len = 32;
			StringBuilder sb = new StringBuilder((int)len);
			RECERR rc = _kRecSettingGetSymbolic(sid, sett, sb, ref len);
			// This code is treated as "buffer too small". The retry relies on the native call
			// having written the needed size into len.
			if (rc == RECERR.STSMN_PARAMETER_ERR)
			{
				// EnsureCapacity returns the capacity it reached. If that is still below len, the
				// name is dropped and the error code is passed back.
				if (sb.EnsureCapacity((int)len) < len)
				{
					the_value = null;
					return rc;
				}
				// There is only one retry. Its result, success or not, is what the caller gets.
				rc = _kRecSettingGetSymbolic(sid, sett, sb, ref len);
			}
			the_value = sb.ToString();
			return rc;
		}

		// called by next overload
		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			 CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetEnumElement")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetEnumElement(
			IntPtr sett, int index, out IntPtr str_value, out int int_value);

		/// <summary>
		/// Returns the given enum element
		/// </summary>
		/// <param name="sett">System setting</param>
		/// <param name="index">The index of the requested element</param>
		/// <param name="str_value">the element name</param>
		/// <param name="int_value">the element value</param>
		/// <returns></returns>
		public static RECERR kRecSettingGetEnumElement(
			IntPtr sett, int index, ref string str_value, ref int int_value)
		{
			IntPtr _str_value;
			RECERR rc = _kRecSettingGetEnumElement(
				sett, index, out _str_value, out int_value);
			// The native string is copied into a managed string. A zero pointer gives null.
			str_value = Marshal.PtrToStringAnsi(_str_value);
			return rc;
		}

		/// <summary>
		/// Returns the given enum element
		/// </summary>
		/// <param name="sett">System setting</param>
		/// <param name="index">The index of the requested element</param>
		/// <param name="int_value">the element value</param>
		/// <returns></returns>
		public static RECERR kRecSettingGetEnumElement(
			IntPtr sett, int index, out int int_value)
		{
			// This import binds the same native entry point, but passes a zero pointer where the
			// name would go, so only the integer is asked for.
			return _kRecSettingGetEnumElement_IntValue(
				sett, index, IntPtr.Zero, out int_value);
		}

		/// <summary>
		/// Returns the given enum element
		/// </summary>
		/// <param name="sett">System setting</param>
		/// <param name="index">The index of the requested element</param>
		/// <param name="str_value">the element name</param>
		/// <returns></returns>
		public static RECERR kRecSettingGetEnumElement(
			IntPtr sett, int index, out string str_value)
		{
			IntPtr _str_value;
			// This mirrors the overload above: the integer output slot is passed as a zero
			// pointer.
			RECERR rc = _kRecSettingGetEnumElement_StrValue(
				sett, index, out _str_value, IntPtr.Zero);
			str_value = Marshal.PtrToStringAnsi(_str_value);
			return rc;
		}

		#region Wrapper helper methods

		/// <summary>
		/// These are extra bindings of kRecSettingGetEnumElement. They differ only in which output
		/// is a real out parameter and which is a plain IntPtr that can be zero.
		/// </summary>
		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetEnumElement")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetEnumElement_IntValue(
			IntPtr sett, int index, IntPtr str_value, out int int_value);

		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetEnumElement")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetEnumElement_StrValue(
			IntPtr sett, int index, out IntPtr str_value, IntPtr int_value);

		/// <summary>
		/// Returns the size of an array setting.
		/// </summary>
		/// <param name="sett">is a valid system setting of an array type</param>
		/// <param name="the_size">the number of elements of the array</param>
		/// <returns>RECERR values are returned</returns>
		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetSizeOfArray")]
		[SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetSizeOfArray(
			IntPtr sett, out int the_size);

		/// <summary>
		/// The int[] is passed as a pointer to its first element. The native side is not told its
		/// length.
		/// </summary>
		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetIntArray")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingSetIntArray(
			int sid, IntPtr sett, int[] new_value);

		/// <summary>
		/// Sets int arrays.
		/// </summary>
		/// <param name="sid">is the ID of the dictionary or result inspector,</param>
		///	<param name="sett">is a valid system subsetting of the type INT_ARRAY</param>
		///	<param name="new_value">is an int[] array containing the new integer array 
		///	value for the setting</param>
		///	<returns>RECERR values are returned</returns>
		///	<remarks></remarks>

		public static RECERR kRecSettingSetIntArray(
			int sid, IntPtr sett, int[] new_value)
		{
			// The setting's own array size is read first, so a too-short managed array is rejected
			// before the native write.
			int size = 0;
			RECERR rc;
			rc = kRecSettingGetSizeOfArray(sett, out size);
			// The array must hold at least as many elements as the setting; a longer one is
			// accepted. For example, a setting of size 4 with a 3-element array returns
			// STSMN_PARAMETER_ERR.
			if (size > new_value.Length)
				return RECERR.STSMN_PARAMETER_ERR;
			// Zero is success. Any other code from the size query is returned without writing.
			if (!((uint)rc == 0))
				return rc;
			else
				return _kRecSettingSetIntArray(sid, sett, new_value);
		}

		/// <summary>
		/// Like the int version, only a pointer to the data goes to native code.
		/// </summary>
		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetDoubleArray")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingSetDoubleArray(
			int sid, IntPtr sett, double[] new_value);

		/// <summary>
		/// Sets double arrays.
		/// </summary>
		/// <param name="sid">is the ID of the dictionary or result inspector</param>
		///	<param name="sett">is a valid system subsetting of the type DOUBLE_ARRAY</param>
		///	<param name="new_value">is an double[] array containing the new double array 
		///	value for the setting</param>
		///	<returns>RECERR values are returned</returns>
		///	<remarks></remarks>

		public static RECERR kRecSettingSetDoubleArray(
			int sid, IntPtr sett, double[] new_value)
		{
			int size = 0;
			RECERR rc;
            rc = kRecSettingGetSizeOfArray(sett, out size);
            // The same length rule applies as for int arrays.
            if (size > new_value.Length)
                return RECERR.STSMN_PARAMETER_ERR;
            if (rc != 0)
                return rc;
            else return _kRecSettingSetDoubleArray(sid, sett, new_value);
		}

		#endregion
		#endregion

		#region kRecSettingCreate* native methods

		/// <summary>
		/// enum_elements goes out as an array of structs holding raw string pointers. The caller
		/// must allocate and free those strings.
		/// </summary>
		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateInt")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingCreateInt(
			out IntPtr created_setting, STSTYPES type,
			IntPtr root_of_creation, string symb_name, STSFLAGS flags, int def_value,
			_SEnumTypeElement[] enum_elements);

		#region struct _SEnumTypeElement
		// ptr version of SEnumTypeElement
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack=2)]
		private struct _SEnumTypeElement
		{
			/// <summary>
			/// id is a raw pointer, not a string, so each name is allocated in unmanaged memory and
			/// freed by the wrapper.
			/// </summary>
			public IntPtr id;
			public Int32 val;
		};
		#endregion

		/// <summary>
		/// Create System Setting Integer
		/// </summary>
		/// <param name="created_setting">(output) If the function call is successful, this member contains the newly created setting, otherwise it will compulsory contain the null pointer</param>
		/// <param name="type">Type of the subsetting, only valid types are allowed: STS_INT,STS_ENUM,STS_BOOL,STS_SET,STS_SUBSET</param>
		/// <param name="root_of_creation">The newly created setting will be inserted into this position. This parameter can be NULL. In this case the new setting will be inserted into the root node of the system settings.</param>
		/// <param name="symb_name">The symbolic name of the new setting</param>
		/// <param name="flags">Flags of the new setting</param>
		/// <param name="def_value">Default value for this setting. For setting types enum, bool and set the given value is checked to be valid. Otherwise the parameter will be ignored. Since the default value is always given the parameter "has_def_value" of the setting will always have the value RTRUE. If bool settings are created the def_value must be 0 (RFALSE) or -1 (RTRUE). This define is exported from RecAPI.H.</param>
		/// <param name="enum_elements">Pointer to an array of SEnumTypeElements that contains the elements of a STS_ENUM or STS_SET setting. Array will be valid on to the end of this method. The array must be ended with an element with 'val' set to STS_ENUM_ELEMENT_END. The array pointer will be ignored for other types.</param>
		/// <returns></returns>
		public static RECERR kRecSettingCreateInt(
			out IntPtr created_setting, STSTYPES type,
			IntPtr root_of_creation, string symb_name, STSFLAGS flags, int def_value,
			SEnumTypeElement[] enum_elements)
		{
			// For STS_ENUM, a null or empty list is rejected before any allocation or native call,
			// and created_setting is set to zero.
			if (type == STSTYPES.STS_ENUM)
			{
				if (enum_elements == null || enum_elements.Length == 0)
				{
					// need at least 1 element here
					created_setting = IntPtr.Zero;
					return RECERR.API_PARAMETER_ERR;
				}
			}

			// The extra last slot is never filled, so it stays default: zero id and zero val.
			_SEnumTypeElement[] enumArray = 
				(enum_elements != null ? new _SEnumTypeElement[enum_elements.Length + 1] : null);
			// This initial value is never returned from an exception path. Any exception from the
			// loop or the call propagates after the finally block runs.
			RECERR rc = RECERR.API_ERROR_ERR;
			try
			{
				if (enum_elements != null)
				{
					for (int i = 0; i < enum_elements.Length; ++i)
					{
						// custom marshal again those elements:
						enumArray[i].val = enum_elements[i].val;
						// Each name is copied as an ANSI string into HGlobal memory. A null name
						// gives a zero pointer.
						enumArray[i].id = Marshal.StringToHGlobalAnsi(enum_elements[i].id);
					}
				}
				// The native call receives the pointers while they are still allocated. They are
				// freed only after it returns.
				rc = _kRecSettingCreateInt(
					out created_setting, type, root_of_creation, symb_name, flags, def_value, enumArray);
			}
			finally
			{
				// cancel my mallocs
				if (enumArray != null)
				{
					// Slots that are unfilled, whether the trailing one or any left by an
					// exception mid-loop, hold zero and are skipped. Only allocated strings are
					// freed.
					for (int i = 0; i < enumArray.Length; ++i)
					{
						if (enumArray[i].id != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(enumArray[i].id);
						}
					}
				}
			}
			return rc;
		}

		/// <summary>
		/// Create System Setting Integer
		/// </summary>
		/// <param name="created_setting">(output) If the function call is successful, this member contains the newly created setting, otherwise it will compulsory contain the null pointer</param>
		/// <param name="type">Type of the subsetting, only valid types are allowed: STS_INT,STS_ENUM,STS_BOOL,STS_SET,STS_SUBSET</param>
		/// <param name="symb_name">The symbolic name of the new setting</param>
		/// <param name="flags">Flags of the new setting</param>
		/// <param name="def_value">Default value for this setting. For setting types enum, bool and set the given value is checked to be valid. Otherwise the parameter will be ignored. Since the default value is always given the parameter "has_def_value" of the setting will always have the value RTRUE. If bool settings are created the def_value must be 0 (RFALSE) or -1 (RTRUE). This define is exported from RecAPI.H.</param>
		/// <param name="enum_elements">Pointer to an array of SEnumTypeElements that contains the elements of a STS_ENUM or STS_SET setting. Array will be valid on to the end of this method. The array must be ended with an element with 'val' set to STS_ENUM_ELEMENT_END. The array pointer will be ignored for other types.</param>
		/// <returns></returns>
		public static RECERR kRecSettingCreateInt(
			out IntPtr created_setting, STSTYPES type,
			string symb_name, STSFLAGS flags, int def_value,
			SEnumTypeElement[] enum_elements)
		{
			// A zero root stands for the NULL root described for root_of_creation.
			return kRecSettingCreateInt(out created_setting, type, IntPtr.Zero, symb_name, flags, def_value, enum_elements);
		}

		/// <summary>
		/// Create System Setting Integer
		/// </summary>
		/// <param name="created_setting">(output) If the function call is successful, this member contains the newly created setting, otherwise it will compulsory contain the null pointer</param>
		/// <param name="type">Type of the subsetting, only valid types are allowed: STS_INT,STS_ENUM,STS_BOOL,STS_SET,STS_SUBSET</param>
		/// <param name="root_of_creation">The newly created setting will be inserted into this position. This parameter can be NULL. In this case the new setting will be inserted into the root node of the system settings.</param>
		/// <param name="symb_name">The symbolic name of the new setting</param>
		/// <param name="flags">Flags of the new setting</param>
		/// <param name="def_value">Default value for this setting. For setting types enum, bool and set the given value is checked to be valid. Otherwise the parameter will be ignored. Since the default value is always given the parameter "has_def_value" of the setting will always have the value RTRUE. If bool settings are created the def_value must be 0 (RFALSE) or -1 (RTRUE). This define is exported from RecAPI.H.</param>
		/// <returns></returns>
		public static RECERR kRecSettingCreateInt(
			out IntPtr created_setting, STSTYPES type,
			IntPtr root_of_creation, string symb_name, STSFLAGS flags, int def_value)
		{
			// Passing null for the elements means no array is built. For STS_ENUM this returns
			// API_PARAMETER_ERR.
			return kRecSettingCreateInt(out created_setting, type, root_of_creation, symb_name, flags, def_value, null);
		}

		/// <summary>
		/// Create System Setting Integer
		/// </summary>
		/// <param name="created_setting">(output) If the function call is successful, this member contains the newly created setting, otherwise it will compulsory contain the null pointer</param>
		/// <param name="type">Type of the subsetting, only valid types are allowed: STS_INT,STS_ENUM,STS_BOOL,STS_SET,STS_SUBSET</param>
		/// <param name="symb_name">The symbolic name of the new setting</param>
		/// <param name="flags">Flags of the new setting</param>
		/// <param name="def_value">Default value for this setting. For setting types enum, bool and set the given value is checked to be valid. Otherwise the parameter will be ignored. Since the default value is always given the parameter "has_def_value" of the setting will always have the value RTRUE. If bool settings are created the def_value must be 0 (RFALSE) or -1 (RTRUE). This define is exported from RecAPI.H.</param>
		/// <returns></returns>
		public static RECERR kRecSettingCreateInt(
			out IntPtr created_setting, STSTYPES type,
			string symb_name, STSFLAGS flags, int def_value)
		{
			return kRecSettingCreateInt(out created_setting, type, IntPtr.Zero, symb_name, flags, def_value, null);
		}

		//////////////////////////////////////
		// kRecSettingCreateIntArray related:
		//////////////////////////////////////

		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateIntArray")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingCreateIntArray(
			out IntPtr created_setting, STSTYPES type,
			IntPtr root_of_creation, string symb_name, int size,
			STSFLAGS flags, int[] def_values, _SEnumTypeElement[] enum_elements);

		/// <summary>
		/// Create System Setting
		/// </summary>
		/// <param name="created_setting">(output) If the function call is successful, this member contains the newly created setting, otherwise it will compulsory contain the null pointer [If not exists, or failure]</param>
		/// <param name="type">Type of the subsetting, only valid types are allowed: STS_INT_ARRAY,STS_ARRAY_ENUM,STS_SET</param>
		/// <param name="root_of_creation">The newly created setting will be inserted into this position. This parameter can be NULL. In this case the new setting will be inserted into the root node of the system settings.</param>
		/// <param name="symb_name">The symbolic name of the new setting</param>
		/// <param name="flags">Flags of the new setting</param>
		/// <param name="def_values">Default values for this setting. For setting types enum, set the given value is checked to be valid. Otherwise the parameter will be ignored.</param>
		/// <param name="enum_elements">Pointer to an array of SEnumTypeElements that contains the elements of a STS_ARRAY_ENUM or STS_SET setting. Array will be valid on to the end of this method. The array must be ended with an element with 'val' set to STS_ENUM_ELEMENT_END.</param>
		/// <returns></returns>
		public static RECERR kRecSettingCreateIntArray(
			out IntPtr created_setting, STSTYPES type,
			IntPtr root_of_creation, string symb_name, STSFLAGS flags,
			int[] def_values, SEnumTypeElement[] enum_elements)
		{
			// Both STS_ARRAY_ENUM and STS_SET need at least one element. Otherwise created_setting
			// is zero and nothing is allocated.
			if (type == STSTYPES.STS_ARRAY_ENUM || type == STSTYPES.STS_SET)
			{
				if (enum_elements == null || enum_elements.Length == 0)
				{
					// need at least 1 element here
					created_setting = IntPtr.Zero;
					return RECERR.API_PARAMETER_ERR;
				}
			}

			// As in kRecSettingCreateInt, the extra trailing slot stays zero.
			_SEnumTypeElement[] enumArray =
				(enum_elements != null ? new _SEnumTypeElement[enum_elements.Length + 1] : null);
			RECERR rc = RECERR.API_ERROR_ERR;
			try
			{
				if (enum_elements != null)
				{
					for (int i = 0; i < enum_elements.Length; ++i)
					{
						// custom marshal again those elements:
						enumArray[i].val = enum_elements[i].val;
						// The ANSI copy is freed in the finally block below.
						enumArray[i].id = Marshal.StringToHGlobalAnsi(enum_elements[i].id);
					}
				}
				// The array size is taken from def_values, so def_values must not be null.
				rc = _kRecSettingCreateIntArray(
					out created_setting, type, root_of_creation, symb_name, def_values.Length, flags, def_values, enumArray);
			}
			finally
			{
				// cancel my mallocs
				if (enumArray != null)
				{
					for (int i = 0; i < enumArray.Length; ++i)
					{
						if (enumArray[i].id != IntPtr.Zero)
						{
							// Only non-zero pointers are freed, so a partly filled array is
							// released correctly.
							Marshal.FreeHGlobal(enumArray[i].id);
						}
					}
				}
			}
			return rc;
		}

		//////////////////////////////////////
		// kRecSettingCreateDoubleArray related:
		//////////////////////////////////////

		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateDoubleArray")]
		[SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingCreateDoubleArray(
			out IntPtr created_setting, IntPtr root_of_creation, string symb_name,
			int size, STSFLAGS flags, double[] def_value);

		/// <summary>
		/// Creates system setting double array within a given system setting.
		/// </summary>
		/// <param name="created_setting">(output) If the function call is successful, this member contains the newly created setting, otherwise it will compulsory contain the null pointer</param>
		/// <param name="root_of_creation">The newly created setting will be inserted into this position. This parameter can be NULL. In this case the new setting will be inserted into the root node of the system settings.</param>
		/// <param name="symb_name">The symbolic name of the new setting</param>
		/// <param name="flags">Flags of the new setting</param>
		/// <param name="def_value">Default values for this setting.</param>
		public static RECERR kRecSettingCreateDoubleArray(
			ref IntPtr created_setting,	IntPtr root_of_creation, string symb_name, STSFLAGS flags,
			double[] def_value)
		{
			// The size comes from def_value.Length. The caller's ref variable is overwritten
			// through the native out parameter.
			return _kRecSettingCreateDoubleArray(
				out created_setting, root_of_creation, symb_name, def_value.Length, flags, def_value);
		}
		#endregion

		#region kRecSetting Methods

		#region kRecSettingSave
		/// <summary>
		/// The wide entry point is used with CharSet.Unicode, so the file name is passed as UTF-16.
		/// Both bools are marshalled as 4-byte Win32 BOOLs.
		/// </summary>
		[DllImport("kernelapi", CallingConvention = CallingConvention.StdCall,
			 CharSet = CharSet.Unicode, EntryPoint = "kRecSettingSaveW")]
		[SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSave(
			int sid,
			IntPtr root_of_subtree,
			string filename,
			[MarshalAs(UnmanagedType.Bool)] bool save_all,
			[MarshalAs(UnmanagedType.Bool)] bool append);

		/// <summary>
		/// Saves the sub setting (and the whole system parameter tree) or the whole setting.
		/// </summary>
		/// <param name="sid">Source identifier</param>
		/// <param name="filename">Name of the file</param>
		/// <param name="save_all">If RTRUE the complete configuration is saved. Otherwise only the sub setting is saved.</param>
		/// <param name="append">If RTRUE the settings to save are appended at the end of the given file</param>
		/// <returns>RECERR codes are returned.</returns>
		public static RECERR kRecSettingSave(
			int sid,
			string filename, bool save_all, bool append)
		{
			// This overload passes a zero root_of_subtree.
			return kRecSettingSave(sid, IntPtr.Zero, filename, save_all, append);
		}
		#endregion
		#endregion
		#region I/O Streams

		// IOStreamCB with 2-byte padding
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack=2), SecuritySafeCritical]
		internal sealed class _IOSTREAM_CB
		{ 
			/// <summary>
			/// Native code receives raw function pointers from these delegates. Each delegate must
			/// stay reachable for as long as native code may call it.
			/// </summary>
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.ROpenStreamDelegate o;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.read_stream_fDelegate rread_stream;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.write_stream_fDelegate rwrite_stream;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.tell_stream_fDelegate rtell_stream;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.seek_stream_fDelegate rseek_stream;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.RCloseStreamDelegate c;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.access_stream_fDelegate raccess_stream;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.commit_stream_fDelegate rcommit_stream;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.trim_stream_fDelegate rtrim_stream;
			[MarshalAs(UnmanagedType.FunctionPtr)] public IOStreamCB.is_stream_fDelegate i;
		}
		#endregion

		#region SDK Types (Settings etc.)

		/// <summary>
		/// With ByValTStr, the 64 bytes are stored inline as an ANSI buffer, which includes the
		/// terminator.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 2)]
		private struct VDICTDESC
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
			public string desc;
		}
		#endregion

	}
}
