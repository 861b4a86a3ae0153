using Galtarix.OmniPageCSDK.ArgTypes;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.CAPI
{
	public sealed partial class RecAPI
	{
		public static readonly int REC_MAX_PATH = 260;
		internal const int _MAXSECTNAMELEN = 16;

		#region Initialization, licence, version and logging
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "enter_recapiLogO"), SuppressUnmanagedCodeSecurity]
		public static extern IntPtr enter_recapiLogO(string function, string parameters);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "leave_recapiLogO"), SuppressUnmanagedCodeSecurity]
		public static extern void leave_recapiLogO(IntPtr trace, string function, int result);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetLicense"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetLicense(string licenseFile, string key);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetVersion"), SuppressUnmanagedCodeSecurity]
		public static extern int kRecGetVersion();
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetProcessedPageCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetProcessedPageCount(ref uint pageCount);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetLibraryPath"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetLibraryPath(string path);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetDataPath"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetDataPath(string path);
		#endregion

		#region Settings collections and image format
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCreateSettingsCollection"), SuppressUnmanagedCodeSecurity]
		public static extern int kRecCreateSettingsCollection(int baseSid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgFormat"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetImgFormat(int sid, out IMG_LINEORDER lineOrder, out IMG_PADDING padding, out IMG_RGBORDER rgbOrder);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetImgFormat"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetImgFormat(int sid, IMG_LINEORDER lineOrder, IMG_PADDING padding, IMG_RGBORDER rgbOrder);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecStartWriteImgEx"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecStartWriteImgEx(int sid, [In] IMG_INFO img, START_CONV flags, IntPtr pPalette, out IntPtr handle);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRemoveRedEye"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecRemoveRedEye(IntPtr hPage, ref RECT pRect);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRecognize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecRecognize(int sid, IntPtr hPage, string pTemplate);
		#endregion

		#region Languages and dictionaries
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFindLanguage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecFindLanguage(string pLangName, ref LANGUAGES pLanguage);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecManageLanguages"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecManageLanguages(int sid, MANAGE_LANG action, LANGUAGES language);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetSingleLanguageDetection"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetSingleLanguageDetection(int sid, [MarshalAs(UnmanagedType.Bool)] ref bool detect);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetSingleLanguageDetection"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetSingleLanguageDetection(int sid, [MarshalAs(UnmanagedType.Bool)] bool detect);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetLanguagesPlus"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetLanguagesPlus(int sid, string pOcrLplus);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFirstSpellLanguage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetFirstSpellLanguage(out LANGUAGES pLang);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextSpellLanguage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetNextSpellLanguage(out LANGUAGES pLang);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetItemCount"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetItemCount(int sid, uint section, out nuint pItemCount);
		#endregion

		#region Configuration table
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetHandle"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetHandle(IntPtr root_of_query, string symb_name, out IntPtr ret_handle, [MarshalAs(UnmanagedType.Bool)] out bool has_setting);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingHasSetting"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingHasSetting(IntPtr sett, [MarshalAs(UnmanagedType.Bool)] out bool has_setting);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetNextChild"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetNextChild(IntPtr the_parent, IntPtr the_prev, ref IntPtr the_child);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetType"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetType(IntPtr sett, ref STSTYPES the_type);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingIsFlagSet"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingIsFlagSet(IntPtr sett, STSFLAGS flag, [MarshalAs(UnmanagedType.Bool)] ref bool is_set);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetNumberOfEnumElements"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetNumberOfEnumElements(IntPtr sett, ref int the_number);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetCloneOrigin"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetCloneOrigin(IntPtr sett, ref IntPtr the_origin);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingIsDefault"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingIsDefault(int sid, IntPtr sett, [MarshalAs(UnmanagedType.Bool)] ref bool is_default);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetInt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetInt(int sid, IntPtr sett, out int the_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetInt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetInt(int sid, IntPtr sett, int new_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetIntDefault"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetIntDefault(IntPtr sett, out int the_default);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetIntArrayAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetIntArrayAt(int sid, IntPtr sett, int index, out int the_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetIntArrayAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetIntArrayAt(int sid, IntPtr sett, int index, int new_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetIntArrayDefaultAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetIntArrayDefaultAt(IntPtr sett, int index, out int the_default);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetDouble"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetDouble(int sid, IntPtr sett, ref double the_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetDouble"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetDouble(int sid, IntPtr sett, double new_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetDoubleDefault"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetDoubleDefault(IntPtr sett, ref double the_default);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetDoubleArrayAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetDoubleArrayAt(int sid, IntPtr sett, int index, ref double the_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetDoubleArrayAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetDoubleArrayAt(int sid, IntPtr sett, int index, double new_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetDoubleArrayDefaultAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingGetDoubleArrayDefaultAt(IntPtr sett, int index, ref double the_default);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetString"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetString(int sid, IntPtr sett, string new_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetUString"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetUString(int sid, IntPtr sett, [MarshalAs(UnmanagedType.LPWStr)] string new_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetArrayToDefaultAt"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetArrayToDefaultAt(int sid, IntPtr sett, int index);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetToDefault"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetToDefault(int sid, IntPtr sett, [MarshalAs(UnmanagedType.Bool)] bool recursive);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingSetToDefaultPlusC"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingSetToDefaultPlusC(int sid, IntPtr sett, [MarshalAs(UnmanagedType.Bool)] bool recursive);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCopyValues"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingCopyValues(IntPtr sett, int sid_from, int sid_to, [MarshalAs(UnmanagedType.Bool)] bool whole_subtree);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateDouble"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingCreateDouble(ref IntPtr created_setting, IntPtr root_of_creation, string symb_name, STSFLAGS flags, double def_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateString"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingCreateString(ref IntPtr created_setting, IntPtr root_of_creation, string symb_name, STSFLAGS flags, string def_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingCreateUString"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingCreateUString(ref IntPtr created_setting, IntPtr root_of_creation, string symb_name, STSFLAGS flags, [MarshalAs(UnmanagedType.LPWStr)] string def_value);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingClone"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingClone(IntPtr sett, string new_name);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingDelete"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingDelete(IntPtr sett);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingDeleteSubtree"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSettingDeleteSubtree(IntPtr sett);
		#endregion

		#region Scanning
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanQuit"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanQuit();
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScannerWizard"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScannerWizard(IntPtr hWnd, string pProduct);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScannerWizardByName"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScannerWizardByName(IntPtr hWnd, string pScanner, string pProduct, [MarshalAs(UnmanagedType.Bool)] bool bSilent);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScannerUnselected"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScannerUnselected(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecResetScanner"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecResetScanner(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecReserveScanner"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecReserveScanner(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecReleaseScanner"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecReleaseScanner(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCheckScannerInterface"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCheckScannerInterface(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCheckScannerReady"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecCheckScannerReady(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanPreloadADF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanPreloadADF(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanUnloadADF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanUnloadADF(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanReloadADF"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanReloadADF(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanDefaults"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanDefaults(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanParamsBySettings"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanParamsBySettings(int sid);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanPage"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecScanPage(int sid, string pImgFile, IMF_FORMAT ImgFileFormat);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanStandardPaperSize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanStandardPaperSize(RSDPP paperSize, out SIZE pSize);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecIsScanPaperSizeSupported"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecIsScanPaperSizeSupported(int sid, RSDPP paperSize, [MarshalAs(UnmanagedType.Bool)] bool bPortrait, RSDPS paperSource, [MarshalAs(UnmanagedType.Bool)] out bool bSupported);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanPaperSize"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanPaperSize(int sid, out SIZE pPaperSize);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanArea"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanArea(int sid, out RECT pRect);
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
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanAutoBrightnessCapa"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanAutoBrightnessCapa(int sid, [MarshalAs(UnmanagedType.Bool)] out bool pCapa);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBrightnessMaxVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBrightnessMaxVal(int sid, out uint pMax);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBrightnessDefVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBrightnessDefVal(int sid, out uint pDefault);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanBrightness"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanBrightness(int sid, out uint pBrightness);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanBrightness"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanBrightness(int sid, uint brightness);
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
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanContrastVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanContrastVal(int sid, out uint pContrast);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanContrastVal"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanContrastVal(int sid, uint contrast);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanParamSource"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanParamSource(int sid, [MarshalAs(UnmanagedType.Bool)] out bool pBySettings);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanParamSource"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanParamSource(int sid, [MarshalAs(UnmanagedType.Bool)] bool bySettings);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanErrorMode"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecGetScanErrorMode(int sid, [MarshalAs(UnmanagedType.Bool)] out bool pIgnore);
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanErrorMode"), SuppressUnmanagedCodeSecurity]
		public static extern RECERR kRecSetScanErrorMode(int sid, [MarshalAs(UnmanagedType.Bool)] bool ignore);
		#endregion
	}
}
