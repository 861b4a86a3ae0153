/*
 * Declares the managed entry points of the recognition engine's native library as static extern
 * methods of RecAPI, grouped by area: logging and licence, settings collections, languages, the
 * symbolic configuration table, scanning, image files, zones, anchors, combs and tables. Most
 * calls pick their working state by an int settings-collection id (sid) or by an IntPtr handle for
 * a page, image file, setting or project, and the handles returned through out parameters are the
 * values later calls take back. Status comes back as a RECERR return value, which the marshaller
 * does not turn into an exception, so each caller checks it. Configuration-table calls marshal
 * strings as ANSI and the rest as UTF-16, and the one hand-written method copies a native string
 * into a managed one before handing the pointer back.
 */
using Galtarix.OmniPageCSDK.ArgTypes;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.CAPI
{
	public sealed partial class RecAPI
	{
		/// <summary>
		/// REC_MAX_PATH is static readonly rather than const, so its value is read at run time and
		/// it cannot appear where C# demands a constant, such as a MarshalAs SizeConst argument or
		/// a case label. Sizing a char buffer from it gives room for 260 UTF-16 units when that
		/// buffer is marshalled as a wide string.
		/// </summary>
		public static readonly int REC_MAX_PATH = 260;
		/// <summary>
		/// Unlike REC_MAX_PATH this is a const, so it can be used in attribute arguments and
		/// constant expressions; constants are baked into each use at compile time, and being
		/// internal it is only visible inside this assembly, which is rebuilt with it.
		/// </summary>
		internal const int _MAXSECTNAMELEN = 16;

		#region Initialization, licence, version and logging
		/// <summary>
		/// Each import names KERNELAPIDLL as its library, and attribute syntax requires that to be
		/// a compile-time constant string. StdCall must match the native export's convention or a
		/// 32-bit process unbalances its stack on each call. SuppressUnmanagedCodeSecurity drops
		/// the per-call stack-walk demand for unmanaged-code permission where code access security
		/// applies. The IntPtr returned here has the same type as leave_recapiLogO's trace
		/// argument, so a caller can carry it from one call to the other.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "enter_recapiLogO"), SuppressUnmanagedCodeSecurity]
		public static extern IntPtr enter_recapiLogO(string function, string parameters);
		/// <summary>
		/// The trace value from enter_recapiLogO is handed back here with a function name and an
		/// int result; the void return means nothing from this call reports failure to the managed
		/// side.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "leave_recapiLogO"), SuppressUnmanagedCodeSecurity]
		public static extern void leave_recapiLogO(IntPtr trace, string function, int result);
		/// <summary>
		/// Both strings marshal as UTF-16 because CharSet.Unicode applies to every string parameter
		/// without its own MarshalAs, and a null string reference goes across as a null pointer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetLicense"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetLicense(string licenseFile, string key);
		/// <summary>
		/// kRecGetVersion returns a plain int, not RECERR, so its result is a value to read rather
		/// than a status to compare with error codes.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetVersion"), SuppressUnmanagedCodeSecurity]
		public static extern int kRecGetVersion();
		/// <summary>
		/// pageCount is ref, so C# requires the caller to assign it before the call and the
		/// marshaller copies that value in as well as the result out; uint holds counts up to
		/// 4,294,967,295 and cannot carry a negative number.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetProcessedPageCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetProcessedPageCount(ref uint pageCount);
		/// <summary>
		/// kRecSetLibraryPath and kRecSetDataPath take only a path string and no sid, so what they
		/// set is not tied to any settings-collection argument.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetLibraryPath"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetLibraryPath(string path);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetDataPath"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetDataPath(string path);
		#endregion

		#region Settings collections and image format
		/// <summary>
		/// The id comes back as a bare int instead of a RECERR, and baseSid is another id of the
		/// same type; that int is what every sid parameter in this class expects, so it is the
		/// value a caller threads through later calls.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCreateSettingsCollection"), SuppressUnmanagedCodeSecurity]
		public static extern int kRecCreateSettingsCollection(int baseSid);
		/// <summary>
		/// All three format values come back through out parameters, so nothing is copied in and
		/// the caller need not initialise them; each enum type has to keep the same size as the
		/// native field it receives or the values read back are wrong.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgFormat"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetImgFormat(int sid, out IMG_LINEORDER lineOrder, out IMG_PADDING padding, out IMG_RGBORDER rgbOrder);
		/// <summary>
		/// The three enums go in by value in the same order kRecGetImgFormat returns them, so a
		/// read-modify-write round trip can pass them straight back.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetImgFormat"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetImgFormat(int sid, IMG_LINEORDER lineOrder, IMG_PADDING padding, IMG_RGBORDER rgbOrder);
		/// <summary>
		/// [In] limits img to the caller-to-native direction, so nothing the native side writes
		/// into it is copied back. pPalette is a raw pointer: the caller owns that memory and must
		/// keep it allocated, and not moved by the garbage collector, until the call returns. The
		/// handle written to the out parameter is the caller's only reference to what the call
		/// starts.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecStartWriteImgEx"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecStartWriteImgEx(int sid, [In] IMG_INFO img, START_CONV flags, IntPtr pPalette, out IntPtr handle);
		/// <summary>
		/// pRect is passed by reference, so the native side reads the caller's RECT and any change
		/// it makes is visible in that variable afterwards; hPage is the same page handle type that
		/// kRecLoadImg and kRecLoadImgF return.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRemoveRedEye"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecRemoveRedEye(IntPtr hPage, ref RECT pRect);
		/// <summary>
		/// Recognition is driven by one settings collection and one page handle; pTemplate is a
		/// UTF-16 string, and a null reference goes across as a null pointer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRecognize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecRecognize(int sid, IntPtr hPage, string pTemplate);
		#endregion

		#region Languages and dictionaries
		/// <summary>
		/// pLanguage is ref rather than out, so the caller must assign it before the call and that
		/// value reaches the native side as well as the result coming back.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFindLanguage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecFindLanguage(string pLangName, ref LANGUAGES pLanguage);
		/// <summary>
		/// Only one language passes by value per call, with action choosing the operation, so
		/// handling several languages takes several calls, each with its own RECERR to check.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecManageLanguages"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecManageLanguages(int sid, MANAGE_LANG action, LANGUAGES language);
		/// <summary>
		/// MarshalAs Bool makes detect a four-byte Win32 BOOL, which is also the default for bool
		/// parameters; with ref, the caller's value goes in and the native value comes back into
		/// the same variable.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetSingleLanguageDetection"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetSingleLanguageDetection(int sid, [MarshalAs(UnmanagedType.Bool)] ref bool detect);
		/// <summary>
		/// Same four-byte BOOL as the getter, passed by value, so nothing comes back through
		/// detect.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetSingleLanguageDetection"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetSingleLanguageDetection(int sid, [MarshalAs(UnmanagedType.Bool)] bool detect);
		/// <summary>
		/// pOcrLplus is a single UTF-16 string for the collection named by sid; whatever it holds
		/// is encoded inside that one string rather than spread over several arguments.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetLanguagesPlus"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetLanguagesPlus(int sid, string pOcrLplus);
		/// <summary>
		/// kRecGetFirstSpellLanguage and kRecGetNextSpellLanguage take no handle or cursor
		/// argument, so any position between calls is held by the native library rather than by the
		/// caller, First has to come before Next, and no argument separates one walk from another.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFirstSpellLanguage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetFirstSpellLanguage(out LANGUAGES pLang);
		/// <summary>
		/// The RECERR result is the only signal these signatures give for the end of the walk;
		/// pLang carries no separate flag.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextSpellLanguage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetNextSpellLanguage(out LANGUAGES pLang);
		/// <summary>
		/// nuint is native-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one, so it matches
		/// a pointer-sized unsigned count on either; casting it to int can truncate a large count
		/// in a 64-bit process.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetItemCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetItemCount(int sid, uint section, out nuint pItemCount);
		#endregion

		#region Configuration table
		/// <summary>
		/// The configuration-table imports use CharSet.Ansi, so plain string parameters such as
		/// symb_name become narrow strings in the system code page, and characters outside that
		/// code page may not survive; the U-named setter and creator override this per parameter
		/// with LPWStr. The setting handle and has_setting come back together, has_setting as a
		/// four-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetHandle"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetHandle(IntPtr root_of_query, string symb_name, out IntPtr ret_handle, [MarshalAs(UnmanagedType.Bool)] out bool has_setting);
		/// <summary>
		/// Takes a setting handle only, no sid, and reports one four-byte BOOL through out, so the
		/// caller need not initialise it.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingHasSetting"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingHasSetting(IntPtr sett, [MarshalAs(UnmanagedType.Bool)] out bool has_setting);
		/// <summary>
		/// the_prev goes in by value and the_child is ref, so a walk over a parent's children can
		/// feed each child it gets back in as the_prev of the next call; ref means the_child must
		/// be assigned before each call and its old value is copied in too.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetNextChild"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetNextChild(IntPtr the_parent, IntPtr the_prev, ref IntPtr the_child);
		/// <summary>
		/// the_type is ref and needs a starting value; reading the type and calling an accessor are
		/// separate calls, so nothing in these signatures stops an Int accessor from being used on
		/// a setting of another type.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetType"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetType(IntPtr sett, ref STSTYPES the_type);
		/// <summary>
		/// One STSFLAGS value is tested per call, and the answer comes back in is_set as a
		/// four-byte BOOL that the caller must initialise because it is ref.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingIsFlagSet"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingIsFlagSet(IntPtr sett, STSFLAGS flag, [MarshalAs(UnmanagedType.Bool)] ref bool is_set);
		/// <summary>
		/// the_number is ref, so it needs a starting value; the count it returns is an int.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetNumberOfEnumElements"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetNumberOfEnumElements(IntPtr sett, ref int the_number);
		/// <summary>
		/// The origin comes back as another setting handle of the same IntPtr type as sett, so it
		/// can be passed to any of these calls.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetCloneOrigin"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetCloneOrigin(IntPtr sett, ref IntPtr the_origin);
		/// <summary>
		/// Throughout this region the current-value calls take a sid plus a setting handle, while
		/// the ...Default getters take only the handle; a call that needs a value therefore needs
		/// both the collection id and the node.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingIsDefault"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingIsDefault(int sid, IntPtr sett, [MarshalAs(UnmanagedType.Bool)] ref bool is_default);
		/// <summary>
		/// the_value is out for the Int getters but ref for the Double getters, so Int reads need
		/// no initialised variable while Double reads do.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetInt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetInt(int sid, IntPtr sett, out int the_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetInt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetInt(int sid, IntPtr sett, int new_value);
		/// <summary>
		/// kRecSettingGetIntDefault has no sid parameter, unlike kRecSettingGetInt, and returns its
		/// value through out.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetIntDefault"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetIntDefault(IntPtr sett, out int the_default);
		/// <summary>
		/// The array accessors add an int index; no range check happens on the managed side, so an
		/// index out of range can only show up in the RECERR result.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetIntArrayAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetIntArrayAt(int sid, IntPtr sett, int index, out int the_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetIntArrayAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetIntArrayAt(int sid, IntPtr sett, int index, int new_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetIntArrayDefaultAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetIntArrayDefaultAt(IntPtr sett, int index, out int the_default);
		/// <summary>
		/// the_value is ref, so C# rejects the call unless the variable is assigned first, for
		/// example to 0.0.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetDouble"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetDouble(int sid, IntPtr sett, ref double the_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetDouble"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetDouble(int sid, IntPtr sett, double new_value);
		/// <summary>
		/// Like the other Double getters, the_default is ref and must be assigned before the call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetDoubleDefault"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetDoubleDefault(IntPtr sett, ref double the_default);
		/// <summary>
		/// Same index rule as the Int array accessors: an out-of-range index can only be reported
		/// through RECERR.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetDoubleArrayAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetDoubleArrayAt(int sid, IntPtr sett, int index, ref double the_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetDoubleArrayAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetDoubleArrayAt(int sid, IntPtr sett, int index, double new_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetDoubleArrayDefaultAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetDoubleArrayDefaultAt(IntPtr sett, int index, ref double the_default);
		/// <summary>
		/// new_value is marshalled as ANSI under this region's CharSet, so text with characters
		/// outside the system code page belongs in kRecSettingSetUString instead.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetString"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetString(int sid, IntPtr sett, string new_value);
		/// <summary>
		/// LPWStr overrides the Ansi CharSet for this argument only, so new_value goes across as
		/// UTF-16 while the handle and sid are unaffected.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetUString"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetUString(int sid, IntPtr sett, [MarshalAs(UnmanagedType.LPWStr)] string new_value);
		/// <summary>
		/// Resets a single array element chosen by index, while kRecSettingSetToDefault takes a
		/// whole setting and a recursive flag.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetArrayToDefaultAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetArrayToDefaultAt(int sid, IntPtr sett, int index);
		/// <summary>
		/// kRecSettingSetToDefault and kRecSettingSetToDefaultPlusC share one signature, so the
		/// compiler cannot catch one being called where the other was meant; recursive travels as a
		/// four-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetToDefault"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetToDefault(int sid, IntPtr sett, [MarshalAs(UnmanagedType.Bool)] bool recursive);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetToDefaultPlusC"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetToDefaultPlusC(int sid, IntPtr sett, [MarshalAs(UnmanagedType.Bool)] bool recursive);
		/// <summary>
		/// sid_from and sid_to are adjacent plain ints, so swapping them compiles without
		/// complaint; whole_subtree is a four-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCopyValues"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingCopyValues(IntPtr sett, int sid_from, int sid_to, [MarshalAs(UnmanagedType.Bool)] bool whole_subtree);
		/// <summary>
		/// created_setting is ref, so the caller assigns it first, for example to IntPtr.Zero, and
		/// reads the new handle back from the same variable; symb_name goes across as ANSI and
		/// def_value as a double.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateDouble"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingCreateDouble(ref IntPtr created_setting, IntPtr root_of_creation, string symb_name, STSFLAGS flags, double def_value);
		/// <summary>
		/// Both symb_name and def_value marshal as ANSI here.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateString"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingCreateString(ref IntPtr created_setting, IntPtr root_of_creation, string symb_name, STSFLAGS flags, string def_value);
		/// <summary>
		/// symb_name stays ANSI while def_value is forced to LPWStr, so the name and the default
		/// text travel in different encodings within the same call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateUString"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingCreateUString(ref IntPtr created_setting, IntPtr root_of_creation, string symb_name, STSFLAGS flags, [MarshalAs(UnmanagedType.LPWStr)] string def_value);
		/// <summary>
		/// No handle for the clone comes back, so a caller that needs one looks it up by name, for
		/// example with kRecSettingGetHandle; new_name goes across as ANSI.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingClone"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingClone(IntPtr sett, string new_name);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingDelete"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingDelete(IntPtr sett);
		/// <summary>
		/// kRecSettingDelete and kRecSettingDeleteSubtree take only a setting handle and no sid.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingDeleteSubtree"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingDeleteSubtree(IntPtr sett);
		#endregion

		#region Scanning
		/// <summary>
		/// kRecScanQuit takes no arguments at all, so it is not tied to any settings collection.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanQuit"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanQuit();
		/// <summary>
		/// hWnd is a raw window handle passed straight through, and pProduct goes across as UTF-16.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScannerWizard"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScannerWizard(IntPtr hWnd, string pProduct);
		/// <summary>
		/// The ByName variant adds a scanner name string and bSilent, a four-byte BOOL, to the
		/// plain wizard's arguments.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScannerWizardByName"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScannerWizardByName(IntPtr hWnd, string pScanner, string pProduct, [MarshalAs(UnmanagedType.Bool)] bool bSilent);
		/// <summary>
		/// From here most scanner calls are keyed only by sid, so the scanner they act on is
		/// reached through the settings collection.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScannerUnselected"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScannerUnselected(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecResetScanner"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecResetScanner(int sid);
		/// <summary>
		/// kRecReserveScanner and kRecReleaseScanner have the same sid-only shape; a caller that
		/// reserves can release in a finally block so the pair stays balanced when an exception
		/// intervenes.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecReserveScanner"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecReserveScanner(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecReleaseScanner"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecReleaseScanner(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCheckScannerInterface"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCheckScannerInterface(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCheckScannerReady"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCheckScannerReady(int sid);
		/// <summary>
		/// The ADF preload, unload and reload calls take only a sid and return only a RECERR.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanPreloadADF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanPreloadADF(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanUnloadADF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanUnloadADF(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanReloadADF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanReloadADF(int sid);
		/// <summary>
		/// kRecSetScanDefaults and kRecSetScanParamsBySettings share one sid-only signature, so the
		/// compiler cannot tell them apart at a call site.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanDefaults"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanDefaults(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanParamsBySettings"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanParamsBySettings(int sid);
		/// <summary>
		/// The target file name and its format come in together, the name as UTF-16.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanPage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanPage(int sid, string pImgFile, IMF_FORMAT ImgFileFormat);
		/// <summary>
		/// No sid is taken, so this lookup depends only on paperSize; the size comes back through
		/// out.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanStandardPaperSize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanStandardPaperSize(RSDPP paperSize, out SIZE pSize);
		/// <summary>
		/// The answer comes back in bSupported, separate from the RECERR status, so a caller checks
		/// both; bPortrait and bSupported both marshal as four-byte BOOLs.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecIsScanPaperSizeSupported"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecIsScanPaperSizeSupported(int sid, RSDPP paperSize, [MarshalAs(UnmanagedType.Bool)] bool bPortrait, RSDPS paperSource, [MarshalAs(UnmanagedType.Bool)] out bool bSupported);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanPaperSize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanPaperSize(int sid, out SIZE pPaperSize);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanArea"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanArea(int sid, out RECT pRect);
		/// <summary>
		/// The scanner-size getters share one shape, sid in and SIZE out, and differ only by entry
		/// point, so a wrong choice compiles.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerSize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScannerSize(int sid, out SIZE pSize);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerFlatbedSize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScannerFlatbedSize(int sid, out SIZE pSize);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerADFSize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScannerADFSize(int sid, out SIZE pSize);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerTransparencySize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScannerTransparencySize(int sid, out SIZE pSize);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanADF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanADF(int sid, out RSDAS pStatus);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanAdjustCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanAdjustCapa(int sid, out RSDAD pCapa);
		/// <summary>
		/// The scan properties below mostly come as a Capa getter, a Get and a Set of the same enum
		/// type: the two getters return through out, so no initialisation is needed, and the setter
		/// passes the value in.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanStartModeCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanStartModeCapa(int sid, out RSDST pCapa);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanStartMode"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanStartMode(int sid, out RSDST pMode);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanStartMode"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanStartMode(int sid, RSDST mode);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanPaperSourceCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanPaperSourceCapa(int sid, out RSDPS pCapa);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanPaperSource"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanPaperSource(int sid, out RSDPS pSource);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanPaperSource"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanPaperSource(int sid, RSDPS source);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanDuplexCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanDuplexCapa(int sid, out RSDDX pCapa);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanDuplex"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanDuplex(int sid, out RSDDX pDuplex);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanDuplex"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanDuplex(int sid, RSDDX duplex);
		/// <summary>
		/// The capability comes back as RSDRS while the resolution itself is a uint, so the two are
		/// different types and not interchangeable without a conversion.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanResolutionCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanResolutionCapa(int sid, out RSDRS pCapa);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanResolution"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanResolution(int sid, out uint pResolution);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanResolution"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanResolution(int sid, uint resolution);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanDropoutCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanDropoutCapa(int sid, out RSDLC pCapa);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanDropout"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanDropout(int sid, out RSDLC pDropout);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanDropout"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanDropout(int sid, RSDLC dropout);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanOrientationCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanOrientationCapa(int sid, out RSDOR pCapa);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanOrientation"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanOrientation(int sid, out RSDOR pOrientation);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanOrientation"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanOrientation(int sid, RSDOR orientation);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBitsPerSampleCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBitsPerSampleCapa(int sid, out RSDII pCapa);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBitsPerSample"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBitsPerSample(int sid, out RSDII pBitsPerSample);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanBitsPerSample"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanBitsPerSample(int sid, RSDII bitsPerSample);
		/// <summary>
		/// Automatic brightness capability is a four-byte BOOL rather than an enum like the other
		/// Capa getters.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanAutoBrightnessCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanAutoBrightnessCapa(int sid, [MarshalAs(UnmanagedType.Bool)] out bool pCapa);
		/// <summary>
		/// Every brightness and contrast value in this group is a uint, so negative numbers cannot
		/// be expressed on the managed side.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBrightnessMaxVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBrightnessMaxVal(int sid, out uint pMax);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBrightnessDefVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBrightnessDefVal(int sid, out uint pDefault);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBrightness"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBrightness(int sid, out uint pBrightness);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanBrightness"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanBrightness(int sid, uint brightness);
		/// <summary>
		/// kRecGetScanBrightnessVal and kRecSetScanBrightnessVal have exactly the same signatures
		/// as kRecGetScanBrightness and kRecSetScanBrightness, so only the method name picks
		/// between them.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBrightnessVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBrightnessVal(int sid, out uint pBrightness);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanBrightnessVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanBrightnessVal(int sid, uint brightness);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanContrastMaxVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanContrastMaxVal(int sid, out uint pMax);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanContrastDefVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanContrastDefVal(int sid, out uint pDefault);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanContrast"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanContrast(int sid, out uint pContrast);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanContrast"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanContrast(int sid, uint contrast);
		/// <summary>
		/// The same holds for the contrast pair: the Val variants share their signatures with
		/// kRecGetScanContrast and kRecSetScanContrast.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanContrastVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanContrastVal(int sid, out uint pContrast);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanContrastVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanContrastVal(int sid, uint contrast);
		/// <summary>
		/// pBySettings is out, so it needs no starting value; like bySettings in the setter it
		/// marshals as a four-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanParamSource"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanParamSource(int sid, [MarshalAs(UnmanagedType.Bool)] out bool pBySettings);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanParamSource"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanParamSource(int sid, [MarshalAs(UnmanagedType.Bool)] bool bySettings);
		/// <summary>
		/// pIgnore and ignore are four-byte BOOLs in the getter and setter.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanErrorMode"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanErrorMode(int sid, [MarshalAs(UnmanagedType.Bool)] out bool pIgnore);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanErrorMode"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanErrorMode(int sid, [MarshalAs(UnmanagedType.Bool)] bool ignore);
		#endregion

		#region Image files and pages
		/// <summary>
		/// The out handle sits second, before mode and filetype; it is what kRecGetImgFilePageCount
		/// and kRecLoadImg take, and kRecCloseImgFile takes it back.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecOpenImgFile"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecOpenImgFile(string pFilename, out IntPtr phIFile, FILEOPENMODE mode, IMF_FORMAT filetype);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCloseImgFile"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCloseImgFile(IntPtr hIFile);
		/// <summary>
		/// pnPages is an int, matching the int nPage argument of the load calls.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgFilePageCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetImgFilePageCount(IntPtr hIFile, out int pnPages);
		/// <summary>
		/// kRecLoadImgF takes a file name directly while kRecLoadImg takes a handle from
		/// kRecOpenImgFile; both write a page handle through out for use as hPage.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLoadImgF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecLoadImgF(int sid, string pFilename, out IntPtr phPage, int nPage);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLoadImg"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecLoadImg(int sid, IntPtr hIFile, out IntPtr phPage, int nPage);
		/// <summary>
		/// iiImg chooses which image of the page is written, and bAppend is a four-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveImgForceF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSaveImgForceF(int sid, string pFilename, IMF_FORMAT Imgfileformat, IntPtr hPage, IMAGEINDEX iiImg, [MarshalAs(UnmanagedType.Bool)] bool bAppend);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecPreprocessImg"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecPreprocessImg(int sid, IntPtr hPage);
		/// <summary>
		/// phBWPage receives a second page handle separate from hPage, so after a successful call
		/// the caller holds two handles; Brightness and Threshold are plain ints.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecConvertImg2BW"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecConvertImg2BW(int sid, IntPtr hPage, IMG_CONVERSION Conversion, int Brightness, int Threshold, IMG_RESENH ResEnh, out IntPtr phBWPage);
		/// <summary>
		/// No new handle is returned; the call works on hPage itself, with Rotation as an enum.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRotateImg"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecRotateImg(int sid, IntPtr hPage, IMG_ROTATE Rotation);
		/// <summary>
		/// Slope is a plain int passed with the page and the settings collection.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDeskewImg"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecDeskewImg(int sid, IntPtr hPage, int Slope);
		/// <summary>
		/// Takes only the page handle, with no sid.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFreeRecognitionData"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecFreeRecognitionData(IntPtr hPage);
		#endregion

		#region Settings without a settings-tree name
		/// <summary>
		/// The profile name goes across as UTF-16 for the collection named by sid.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecUseProfile"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecUseProfile(int sid, string pProfileName);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCodePage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetCodePage(int sid, string pCodePageName);
		/// <summary>
		/// kRecSetCompressionLevel takes a plain int while kRecSetCompressionTradeoff takes an
		/// enum, both per sid.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCompressionLevel"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetCompressionLevel(int sid, int level);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCompressionTradeoff"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetCompressionTradeoff(int sid, COMPRESSION_TRADEOFF tradeoff);
		/// <summary>
		/// flags is a plain uint, so no enum type checks which bits are passed.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetImfLoadFlags"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetImfLoadFlags(int sid, uint flags);
		#endregion

		#region User dictionary editing
		/// <summary>
		/// The user-dictionary calls take a sid and no dictionary handle, so the dictionary being
		/// edited is reached only through the settings collection.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecOpenUD"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecOpenUD(int sid, string pFilename);
		/// <summary>
		/// UDSAVESTYLE chooses how the file is written; pFilename goes across as UTF-16.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveUDas"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSaveUDas(int sid, string pFilename, UDSAVESTYLE style);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCloseUD"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCloseUD(int sid);
		#endregion

		#region Form templates
		/// <summary>
		/// The template calls are keyed by sid and page handle; kRecSaveFormTemplate adds a file
		/// name.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCreateFormTemplate"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCreateFormTemplate(int sid, IntPtr hPage);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveFormTemplate"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSaveFormTemplate(int sid, IntPtr hPage, string pFilename);
		/// <summary>
		/// MatchingId is a raw pointer, so the caller supplies and keeps alive whatever memory it
		/// points to for the length of the call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecApplyFormTemplateEx"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecApplyFormTemplateEx(int sid, IntPtr hPage, IntPtr MatchingId);
		#endregion

		#region Document classification projects
		/// <summary>
		/// projectType is a plain int rather than an enum, and the project handle written through
		/// out is what kRecCloseDCProject takes back.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecOpenDCProject"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecOpenDCProject(int sid, string pFileName, int projectType, out IntPtr phDCProject);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCloseDCProject"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCloseDCProject(IntPtr hDCProject);
		/// <summary>
		/// The class count and the class index are both ints, so a loop over classes can take its
		/// bound from kRecGetDCClassCount.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCClassCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetDCClassCount(IntPtr hDCProject, out int pCount);
		/// <summary>
		/// Each class comes back as its own handle through out, addressed by index within the
		/// project.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCClass"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetDCClass(IntPtr hDCProject, int index, out IntPtr phDCClass);
		/// <summary>
		/// The confidence threshold is read and written as a plain int per project handle.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCConfidenceThreshold"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetDCConfidenceThreshold(IntPtr hDCProject, out int pThreshold);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetDCConfidenceThreshold"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetDCConfidenceThreshold(IntPtr hDCProject, int threshold);
		#endregion

		#region Zones, anchors, combs and tables
		/// <summary>
		/// Zone calls in this region come in plain and OCR pairs, so an nZone or xZone index is
		/// read against whichever count matches the call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetZoneCount(IntPtr hPage, out int pnZones);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetOCRZoneCount(IntPtr hPage, out int pnZones);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDeleteZone"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecDeleteZone(IntPtr hPage, int nZone);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDeleteAllZones"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecDeleteAllZones(IntPtr hPage);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLocateZones"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecLocateZones(int sid, IntPtr hPage);
		/// <summary>
		/// EntryPoint names the W-suffixed export while the managed name drops the suffix, so
		/// callers write kRecLoadZones and the binding goes to the wide-character export whose
		/// strings match CharSet.Unicode; the SaveZones, SaveOCRZones, SetZoneName, SetOCRZoneName
		/// and SetZoneAttribute imports below follow the same pattern.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLoadZonesW"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecLoadZones(IntPtr hPage, string pFileName);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveZonesW"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSaveZones(IntPtr hPage, string pFileName);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveOCRZonesW"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSaveOCRZones(IntPtr hPage, string pFileName);
		/// <summary>
		/// kRecCopyOCRZones takes only the page handle and no zone index.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCopyOCRZones"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCopyOCRZones(IntPtr hPage);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetZoneNameW"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetZoneName(IntPtr hPage, int nZone, string pName);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetOCRZoneNameW"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetOCRZoneName(IntPtr hPage, int nZone, string pName);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetZoneFormFieldName"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetZoneFormFieldName(IntPtr hPage, int nZone, string pFormFieldName);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetOCRZoneFormFieldName"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetOCRZoneFormFieldName(IntPtr hPage, int nZone, string pFormFieldName);
		/// <summary>
		/// key and value both go across as UTF-16 strings for one zone index.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetZoneAttributeW"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetZoneAttribute(IntPtr hPage, int nZone, string key, string value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetUserZoneFTEState"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetUserZoneFTEState(IntPtr hPage, int nZone, out FTE_ZONE_STATE pState);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneFTEState"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetOCRZoneFTEState(IntPtr hPage, int nZone, out FTE_ZONE_STATE pState);
		/// <summary>
		/// pRect is passed by reference together with an image index and the zone position.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecInsertDropOutColorZone"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecInsertDropOutColorZone(IntPtr hPage, IMAGEINDEX iiImg, ref RECT pRect, int nZone);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDropOutColorZone"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetDropOutColorZone(IntPtr hPage, out int pnZone);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetZoneDataRuleId"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetZoneDataRuleId(IntPtr hPage, int nZone, string pDataRuleId);
		/// <summary>
		/// The anchor content and type go in by value together with the zone position.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecInsertAnchorZone"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecInsertAnchorZone(IntPtr hPage, ANCHORCONTENT content, ANCHORTYPE type, int nZone);
		/// <summary>
		/// kRecGetZoneAnchorInfo and kRecSetZoneAnchorInfo carry the same two enums, out in the
		/// getter and by value in the setter.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneAnchorInfo"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetZoneAnchorInfo(IntPtr hPage, int nZone, out ANCHORCONTENT pContent, out ANCHORTYPE pType);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetZoneAnchorInfo"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetZoneAnchorInfo(IntPtr hPage, int nZone, ANCHORCONTENT content, ANCHORTYPE type);
		/// <summary>
		/// One ANCHORFLAG is read per call into a four-byte BOOL that needs no starting value
		/// because it is out.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetAnchorFlag"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetAnchorFlag(IntPtr hPage, int nZone, ANCHORFLAG flag, [MarshalAs(UnmanagedType.Bool)] out bool pValue);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetAnchorFlag"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetAnchorFlag(IntPtr hPage, int nZone, ANCHORFLAG flag, [MarshalAs(UnmanagedType.Bool)] bool value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetAnchorText"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetAnchorText(IntPtr hPage, int nZone, string pText);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetAnchorRegExp"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetAnchorRegExp(IntPtr hPage, int nZone, string pRegExp);
		/// <summary>
		/// drift is a SIZE passed by value, tied to one image index and zone.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetAnchorDrift"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetAnchorDrift(IntPtr hPage, IMAGEINDEX iiImg, int nZone, SIZE drift);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetAnchorRefPoint"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetAnchorRefPoint(IntPtr hPage, int nZone, out ANCHOR_REF_POINT pRefPoint);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetAnchorRefPoint"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetAnchorRefPoint(IntPtr hPage, int nZone, ANCHOR_REF_POINT refPoint);
		/// <summary>
		/// Comb location takes a sid as well as the page, unlike the comb-info calls that follow.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLocateComb"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecLocateComb(int sid, IntPtr hPage, int nZone);
		/// <summary>
		/// bTopBorder is a four-byte BOOL, and the same pair of values appears in kRecGetCombInfo
		/// and kRecSetCombInfo.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCreateCombInfo"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCreateCombInfo(IntPtr hPage, int nZone, [MarshalAs(UnmanagedType.Bool)] bool bTopBorder, COMB_SPLITTER_HEIGHT splitterHeight);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDeleteCombInfo"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecDeleteCombInfo(IntPtr hPage, int nZone);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetCombInfo"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetCombInfo(IntPtr hPage, int nZone, [MarshalAs(UnmanagedType.Bool)] out bool pbTopBorder, out COMB_SPLITTER_HEIGHT pSplitterHeight);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCombInfo"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetCombInfo(IntPtr hPage, int nZone, [MarshalAs(UnmanagedType.Bool)] bool bTopBorder, COMB_SPLITTER_HEIGHT splitterHeight);
		/// <summary>
		/// bForce is a four-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLocateTable"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecLocateTable(int sid, IntPtr hPage, int nZone, [MarshalAs(UnmanagedType.Bool)] bool bForce);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLocateTableColumns"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecLocateTableColumns(int sid, IntPtr hPage, int nZone);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCreateTableInfo"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCreateTableInfo(IntPtr hPage, int nZone);
		/// <summary>
		/// The cell calls name their zone argument xZone, of the same int type as nZone elsewhere.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetCellCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetCellCount(IntPtr hPage, int xZone, out int pnCells);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRCellCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetOCRCellCount(IntPtr hPage, int xZone, out int pnCells);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCellName"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetCellName(IntPtr hPage, int xZone, int cellIndex, string name);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetOCRCellName"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetOCRCellName(IntPtr hPage, int xZone, int cellIndex, string name);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRTableDimensions"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetOCRTableDimensions(IntPtr hPage, int xZone, out int pRows, out int pColumns);
		/// <summary>
		/// point goes in by value, and the cell index and border come back through out, so neither
		/// needs a starting value.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetPointInfoFromTable"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetPointInfoFromTable(IntPtr hPage, IMAGEINDEX iiImg, int xZone, POINT point, int xDist, int yDist, out int pCellIndex, out BORDERINDEX pBorder);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetTabPositionInTable"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetTabPositionInTable(IntPtr hPage, IMAGEINDEX iiImg, int xZone, POINT point, out POINT pTabPosition);
		/// <summary>
		/// color is a raw uint, so whatever packing the native side uses is not checked here.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCellColor"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetCellColor(IntPtr hPage, int xZone, int cellIndex, uint color);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetCellColor"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetCellColor(IntPtr hPage, int xZone, int cellIndex, out uint pColor);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecMoveCellBorder"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecMoveCellBorder(IntPtr hPage, IMAGEINDEX iiImg, int xZone, int cellIndex, BORDERINDEX border, POINT newPosition);
		/// <summary>
		/// Five POINTs come back through out in one call, so the caller declares all five but need
		/// not initialise them.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDragCellBorder"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecDragCellBorder(IntPtr hPage, IMAGEINDEX iiImg, int xZone, int cellIndex, BORDERINDEX border, out POINT pXY, out POINT pFrom, out POINT pTo, out POINT pMin, out POINT pMax);
		/// <summary>
		/// Turns the pointer returned by _kRecGetZoneDataRuleId into a managed string, so callers
		/// never handle the native buffer.
		/// </summary>
		public static RECERR kRecGetZoneDataRuleId(IntPtr hPage, int nZone, out string dataRuleId)
		{
			// The raw pointer stays local; only the copied string leaves the method.
			IntPtr ptr;
			RECERR rc = _kRecGetZoneDataRuleId(hPage, nZone, out ptr);
			// The string is copied whatever rc says, so callers check the returned rc before
			// trusting dataRuleId; a zero pointer makes PtrToStringUni return null.
			dataRuleId = Marshal.PtrToStringUni(ptr);
			// The copy is taken before ptr goes to _kRecFree, so the managed string no longer
			// depends on that buffer after this line.
			_kRecFree(ptr);
			return rc;
		}
		#endregion
	}
}
