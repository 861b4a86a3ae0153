namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.Runtime.InteropServices;

#pragma warning disable 1591
	#region WFStepParameters
#pragma warning restore 1591
	/// <summary>
	/// A static class for use with this string argument: OLI.WFStepParams.SP_XXX.
	/// </summary>
	public static class WFStepParameters
	{
		///<summary>Prompt path to be applied when prompting for the input directory.</summary>
		[ComVisible(true)]
		public static string SP_ILN_PROMPTPATH = "silPPATH";
		///<summary>User identity.</summary>
		[ComVisible(true)]
		public static string SP_ILN_USER = "silUSER";
		///<summary>User password.</summary>
		[ComVisible(true)]
		public static string SP_ILN_PASSWORD = "silPWD";
		///<summary>User identity.</summary>
		[ComVisible(true)]
		public static string SP_OLN_USER = "solUSER";
		///<summary>User password.</summary>
		[ComVisible(true)]
		public static string SP_OLN_PASSWORD = "solPWD";
		///<summary>The URI. Applicable when SP_OLN_EXT_FMT_STP is true and the file format is OPD.</summary>
		[ComVisible(true)]
		public static string SP_OLN_URI = "solURI";
		///<summary>Prompt path to be applied when prompting for the output directory.</summary>
		[ComVisible(true)]
		public static string SP_OLN_PROMPTPATH = "solPRPATH";
		///<summary>Prompt path to use when prompting for an input image file. If SP_LDI_SHOWOPENDLG is true but the user cancels the dialog box, then the program prompts for the input directory and continues processing all the image files in the selected directory.</summary>
		[ComVisible(true)]
		public static string SP_LDI_PROMPTPATH = "sliPrPath";
		///<summary>If true, the user is prompted for requested input, for example, a filename. Default value: true.</summary>
		[ComVisible(true)]
		public static string SP_LDI_PROMPTFORINPUT = "sliPrInput";
		///<summary>Set to true to display the Open file dialog box for the input of an image file. Default value: false. Note that if you open a file manually, it overrides settings in the output folder (such as file name and folder) that were specified using Import Settings.</summary>
		[ComVisible(true)]
		public static string SP_LDI_SHOWOPENDLG = "sliShDlg";
		///<summary>Where to insert the pages into the Document (not the index to which they are inserted).</summary>
		[ComVisible(true)]
		public static string SP_LDI_NEWPAGEINDEX = "sliNewPgI";
		///<summary>Where to insert the pages into the Document.</summary>
		[ComVisible(true)]
		public static string SP_LDI_NEWPAGEPOS = "sliNewPgP";
		///<summary>Set to true to show the Preview pane before inserting the chosen file(s). The user can choose a subset of the file pages for insertion. Default value: false.</summary>
		[ComVisible(true)]
		public static string SP_LDI_DOPREVIEW = "sliPREVIEW";
		///<summary>Set to true to show the Open Advanced Properties dialog box before loading the image file. The dialog box allows you to specify options for loading a fax, or gray or color formatted files (TIFF, JPEG, BMP, PNG, PDF).  Default value: false.</summary>
		[ComVisible(true)]
		public static string SP_LDI_ADVANCED = "sliADVANCED";
		///<summary>Set to true to automatically deskew the input image. Default value: false.</summary>
		[ComVisible(true)]
		public static string SP_LDI_DESKEW = "sliDDeskew";
		///<summary>Set to true to automatically remove speckles from the input image that was loaded from a fax image. Default value: false.</summary>
		[ComVisible(true)]
		public static string SP_LDI_DESPECKLE = "sliDespckle";
		///<summary>Set to true to convert the input images from gray to bitonal.</summary>
		[ComVisible(true)]
		public static string SP_LDI_DESPECKLEDITHERING = "sliDespckleDithering";
		///<summary>Despeckle threshold value(between 80 to 250).</summary>
		[ComVisible(true)]
		public static string SP_LDI_DESPECKLEOUTPUT = "sliDespeckleOutput";
		///<summary>Set to true to force the input image to be downsampled form 400 to 200 dpi. Default value: false.</summary>
		[ComVisible(true)]
		public static string SP_LDI_DOWNSAMPLE = "sliDSample";
		///<summary>Set to true to split each of the input pages into 2 pages after loading a binary image. Default value: false.</summary>
		[ComVisible(true)]
		public static string SP_LDI_DOUBLEPAGE = "sliDblPg";
		///<summary>Clockwise rotation in degrees. May be 0, 90, 180, 270.</summary>
		[ComVisible(true)]
		public static string SP_LDI_PAGEROTATION = "sliPgRot";
		///<summary>If set to false, open as regular image. If set to true and source file is PDF, open as image with PDF info.</summary>
		[ComVisible(true)]
		public static string SP_LDI_OPENPDFASIMAGE = "sliPDFAsImg";
		///<summary>If set to true, ignore tags in an input PDF file.</summary>
		[ComVisible(true)]
		public static string SP_LDI_IGNOREPDFTAGS = "sliIgnPDFTags";
		///<summary>Password for PDF files secured by a password.</summary>
		[ComVisible(true)]
		public static string SP_LDI_PDFPASSWORD = "sliPDFPwd";
		///<summary>Blank-separated list of recognition languages to use. For example, "English French German".</summary>
		[ComVisible(true)]
		public static string SP_LDI_LANGUAGES = "sliLang";
		///<summary>If true then image is recognized using the legal pleading profile.</summary>
		[ComVisible(true)]
		public static string SP_LDI_LEGALPLEADING = "sliLegalPleading";
		///<summary>Specifies whether to assume that the document was captured with a digital camera. If set to true, distortion removal may be applied before recognition takes place.</summary>
		[ComVisible(true)]
		public static string SP_LDI_DIGITALCAMERA = "sliDDigitalCamera";
		///<summary>Specifies that when prompting for an input file, single select is used. Multi select is the default when prompting for an input file</summary>
		[ComVisible(true)]
		public static string SP_LDI_SINGLESEL = "sliSingleSelect";
		///<summary>Perform detection and removal of punch holes.</summary>
		[ComVisible(true)]
		public static string SP_LDI_REMOVEPUNCHHOLES = "sliREMOVEPUNCHHOLES";
		///<summary>Remove blank pages.</summary>
		[ComVisible(true)]
		public static string SP_LDI_REMOVEBLANKPAGES = "sliREMOVEBLANKPAGES";
		///<summary>Sets the sensitivity of blank page detection.</summary>
		[ComVisible(true)]
		public static string SP_LDI_BLANKPAGESENSITIVITY = "sliBLANKPAGESENSITIVITY";
		///<summary>Correct projectively skewed page image.</summary>
		[ComVisible(true)]
		public static string SP_LDI_AUTOCROP = "sliAUTOCROP";
		///<summary>Remove black border along the page edges.</summary>
		[ComVisible(true)]
		public static string SP_LDI_REMOVEBORDER = "sliREMOVEBORDER";
		///<summary>Prompt user to confirm output file name. If set to true no dialog pops up, the document is simply saved under the original filename.</summary>
		[ComVisible(true)]
		public static string SP_LOP_PROMPTFORINPUT = "sloPromptForInput";
		///<summary>Applies to interactive processing, define destination folder.</summary>
		[ComVisible(true)]
		public static string SP_LOP_PROMPTPATH = "sloPromptPath";
		/// <summary>
		/// This string attribute, available only in OModule, is used to specify how a document resulting from a previous workflow run is handled by this or subsequent workflow steps.
		/// String values recognized are "RECOVER" or "DRAFT".
		/// </summary>
		/// <remarks>
		/// This attribute is in effect only if the OS interface property stp_cfg_recover has a value of 1.
		/// A document resulting from a previous workflow run can be stored as either a RECOVER or a DRAFT document.
		/// (A RECOVER document is written to a %CSDK_HOME%\bin\csdk_recover folder.
		/// Also, a RECOVER document contains processing state such as pages that were deleted and settings for the Document and Page objects.
		/// A DRAFT document is written to a %CSDK_HOME%\bin\csdk_draft folder.
		/// Also, a DRAFT document contains only document page image data with no OmniPage-specific information such as OCR.)
		/// 
		/// This attribute applies to the output of a previous workflow run and the input of the subsequent one.
		/// 
		/// If this attribute is not specified, or other than "RECOVER" or "DRAFT",
		/// then a recovery document is always assumed to contain recover state data.
		/// 
		/// Ignored for LDI_MOD (Loading Images), and for SOP_MOD (Saving OmniPage Documents).
		/// </remarks>
		[ComVisible(true)]
		public static string SP_LOP_RECOVER = "sloRecover";
		///<summary>If true, use an engine-provided user interface to select a scanner device. If false, use the native Windows WIA API to select the installed scanner. Default value: true.</summary>
		[ComVisible(true)]
		public static string SP_SCI_USEENGINESCANNERS = "sscUseEngScans";
		///<summary>The name of the engine scanner given as a string. When empty, prompt the user for a selection.</summary>
		[ComVisible(true)]
		public static string SP_SCI_SCANNERNAME = "sscSCNAME";
		///<summary>The name of the selected scanner INI ("*.INI" file). When empty, prompt the user for a selection.</summary>
		[ComVisible(true)]
		public static string SP_SCI_SCANNERINI = "sscINI";
		///<summary>The scanner source. Note that SP_SCI_SOURCE should not be used with WIA.</summary>
		[ComVisible(true)]
		public static string SP_SCI_SOURCE = "sscSRC";
		///<summary>The scanning mode. Note that SP_SCI_MODE should not be used with WIA.</summary>
		[ComVisible(true)]
		public static string SP_SCI_MODE = "sscMODE";
		///<summary>The scanner page size. Note that SP_SCI_PAGESIZE should not be used with WIA.</summary>
		[ComVisible(true)]
		public static string SP_SCI_PAGESIZE = "sscPGSIZE";
		///<summary>The scanner page orientation. Note that SP_SCI_ORIENTATION should not be used with WIA.</summary>
		[ComVisible(true)]
		public static string SP_SCI_ORIENTATION = "sscORIENT";
		///<summary>Resolution in dpi when scanning for binary output.</summary>
		[ComVisible(true)]
		public static string SP_SCI_RESOLUTION_BINARY = "sscRESBIN";
		///<summary>Resolution in dpi when scanning for gray output.</summary>
		[ComVisible(true)]
		public static string SP_SCI_RESOLUTION_GRAY = "sscRESGRY";
		///<summary>Resolution in dpi when scanning for color output.</summary>
		[ComVisible(true)]
		public static string SP_SCI_RESOLUTION_COLOR = "sscRESCLR";
		///<summary>Scanner brightness setting when scanning for binary output, from -100 to 100.</summary>
		[ComVisible(true)]
		public static string SP_SCI_BRIGHTNESS_BINARY = "sscBRTBIN";
		///<summary>Scanner brightness setting when scanning for gray output, -100 to 100.</summary>
		[ComVisible(true)]
		public static string SP_SCI_BRIGHTNESS_GRAY = "sscBRTGRY";
		///<summary>Scanner brightness setting when scanning for color output, -100 to 100.</summary>
		[ComVisible(true)]
		public static string SP_SCI_BRIGHTNESS_COLOR = "sscBRTCLR";
		///<summary>Auto brightness function on when scanning for binary output. When set to 0, OFF, SP_SCI_BRIGHTNESS_BINARY is used as the brightness setting.</summary>
		[ComVisible(true)]
		public static string SP_SCI_BRIGHTNESS_BINARY_AUTO = "sscBRTBINAUTO";
		///<summary>Auto brightness function on when scanning for gray output.</summary>
		[ComVisible(true)]
		public static string SP_SCI_BRIGHTNESS_GRAY_AUTO = "sscBRTGRYAUTO";
		///<summary>Auto brightness function on when scanning for color output.</summary>
		[ComVisible(true)]
		public static string SP_SCI_BRIGHTNESS_COLOR_AUTO = "sscBRTCLRAUTO";
		///<summary>Scanner contrast setting when scanning for gray output, -100 to 100.</summary>
		[ComVisible(true)]
		public static string SP_SCI_CONTRAST_GRAY = "sscCONGRY";
		///<summary>Scanner contrast setting when scanning for color output, -100 to 100.</summary>
		[ComVisible(true)]
		public static string SP_SCI_CONTRAST_COLOR = "sscCONCLR";
		///<summary>Enable 2-sided scanning.</summary>
		[ComVisible(true)]
		public static string SP_SCI_DUPLEX = "sscDUPLEX";
		///<summary>Input field from which automatic save parameters will be obtained using a regular expression. This attribute defines the option of the automatic saving of the scanned image. When not empty use as the name of the saved image file.</summary>
		[ComVisible(true)]
		public static string SP_SCI_AUTOSCAN = "sscAUTOSC";
		///<summary>For automatic scan session, the time interval for automatic scanning. If a non-zero value is specified, scanning will be done periodically at the time interval specified in milliseconds. If value is zero, relevant only in conjunction with the SP_SCI_AUTOSCAN parameter. When used with SP_SCI_AUTOSCAN and a pathname of a folders is specified in SP_SCI_AUTOSCAN, every time a new file or too is added in a folder, the content of the new item will be automatically scanned at the time it is added to the folder. Applicable only to D2D Librarian light. If using this parameter to employ of "autoscan" mode (where scanning is done automatically without requiring user intervention), make sure that the scanner is able to be configured for that mode.</summary>
		[ComVisible(true)]
		public static string SP_SCI_AUTOSCANTIME = "sscAUTOSCT";
		///<summary>Set to true to force the input image to be downsampled from 400 to 200 dpi. Default value: FALSE. </summary>
		[ComVisible(true)]
		public static string SP_SCI_DOWNSAMPLE = "sscDS";
		///<summary>Set to true to divide loaded gray images with multiple pages into a single page image.</summary>
		[ComVisible(true)]
		public static string SP_SCI_DOUBLEPAGE = "sscDP";
		///<summary>Rotate the current page to the specified degree (0, 90, 180, 270) relative to the current rotation. Default value: FALSE.</summary>
		[ComVisible(true)]
		public static string SP_SCI_PAGEROTATION = "sscPGROT";
		///<summary>Specifies whether or not the user is prompted for required verification of input while the step is executed. Default value: true.</summary>
		[ComVisible(true)]
		public static string SP_SCI_PROMPTFORPAGES = "sscPRPG";
		///<summary>Specifies where to insert the pages into the document (not the index to which you want to insert).</summary>
		[ComVisible(true)]
		public static string SP_SCI_NEWPAGEINDEX = "sccNewPgI";
		///<summary>Where to insert the pages into the document. Valid values include: NPP_BEFORE_MARK_AS_PAGE, NPP_AFTER_MARK_AS_PAGE, NPP_BEFORE_MARK_AS_DOC, NPP_AFTER_MARK_AS_DOC, NPP_END_DOC, NPP_END_ALL_DOC. The default is NPP_END_ALL_DOC.</summary>
		[ComVisible(true)]
		public static string SP_SCI_NEWPAGEPOS = "sscNEWPGP";
		///<summary>Use Engine scan user interface if engine scanners are used.</summary>
		[ComVisible(true)]
		public static string SP_SCI_UIENABLED = "sscUIENA";
		///<summary>Automatic scan image skew correction.</summary>
		[ComVisible(true)]
		public static string SP_SCI_DESKEW = "sscDESK";
		///<summary>Automatic removal of black stragglers (aka "black speckles") from the scanned images.</summary>
		[ComVisible(true)]
		public static string SP_SCI_DESPECKLE = "sscDESP";
		///<summary>Set to true to convert the input images from gray to bitonal.</summary>
		[ComVisible(true)]
		public static string SP_SCI_DESPECKLEDITHERING = "sscDespckleDithering";
		///<summary>Despeckle threshold value(between 80 to 250).</summary>
		[ComVisible(true)]
		public static string SP_SCI_DESPECKLEOUTPUT = "sscDespeckleOutput";
		///<summary>If true then the scanned image is recognized using the legal pleading profile. Additionally, if it is set, the SP_SCI_AUTOSCAN parameter will be ignored.</summary>
		[ComVisible(true)]
		public static string SP_SCI_LEGALPLEADING = "sscLEGALP";
		///<summary>If true then a digital camera is used as an image source. Distortion removal is applied on the image prior to recognition.</summary>
		[ComVisible(true)]
		public static string SP_SCI_DIGITALCAMERA = "sscDIGITALCAMERA";
		///<summary>Enable punch holes removal.</summary>
		[ComVisible(true)]
		public static string SP_SCI_REMOVEPUNCHHOLES = "sscREMPUNCH";
		///<summary>Enable blank pages removal.</summary>
		[ComVisible(true)]
		public static string SP_SCI_REMOVEBLANKPAGES = "sscREMBLANKPAGES";
		///<summary>Set the sensitivity of blank page detection.</summary>
		[ComVisible(true)]
		public static string SP_SCI_BLANKPAGESENSITIVITY = "sscBLANKPAGESENS";
		///<summary>Correct the projectively skewed page image.</summary>
		[ComVisible(true)]
		public static string SP_SCI_AUTOCROP = "sscAUTOCROP";
		///<summary>Remove black border along the page edges.</summary>
		[ComVisible(true)]
		public static string SP_SCI_REMOVEBORDER = "sscREMOVEBORDER";
		///<summary>Software SDK only</summary>
		[ComVisible(true)]
		public static string SP_EXP_USEENGINECONVERTERS = "sxpUseEngConvs";
		///<summary>Name of the file format conversion filter to use in the form specified by the include file ceconvid.h. Required to do an export.</summary>
		[ComVisible(true)]
		public static string SP_EXP_CONVERTERNAME = "sxpConvName";
		///<summary>File-specific conversion options as defined by the file converter.</summary>
		[ComVisible(true)]
		public static string SP_EXP_FILEOPTIONS = "sxpFileOpt";
		///<summary>One of the CETF_xxx constants defined in the header file ceconvid.h. Not used if the conversion filter you specify does not support formatting.</summary>
		[ComVisible(true)]
		public static string SP_EXP_FORMATTINGLEVEL = "sxpFmtLev";
		///<summary>Blank-separated ranges of pages to export. For example, "1-3, 7, 10-LAST".</summary>
		[ComVisible(true)]
		public static string SP_EXP_PAGERANGE = "sxpPgRng";
		///<summary>Input filename. If present, the export module will use this name to create file name dialog box.</summary>
		[ComVisible(true)]
		public static string SP_EXP_FILENAMEIN = "sxpFNameIn";
		///<summary>Output filename.</summary>
		[ComVisible(true)]
		public static string SP_EXP_FILENAMEOUT = "sxpFNameOut";
		///<summary>If false, the output filename will be generated in this step.</summary>
		[ComVisible(true)]
		public static string SP_EXP_HASPROMPTFORDEST = "sxpHPrDest";
		///<summary>If SP_EXP_HASPROMPTFORDEST is false, specify prompt path to be used in the destination dialog.</summary>
		[ComVisible(true)]
		public static string SP_EXP_PROMPTPATH = "sxpPrPath";
		///<summary>ZIP file parameter.</summary>
		[ComVisible(true)]
		public static string SP_EXP_HASSAVEANDLAUNCH = "sxpHSaveLaunch";
		///<summary>If set to true, will save the file with a timestamp at the time of saving. Cannot be used SP_EXP_INCLUDEOUTPUTFOLDERTIMESTAMP.</summary>
		[ComVisible(true)]
		public static string SP_EXP_HASTIMESTAMP = "sxpHTStamp";
		///<summary>Allows to control how to generate timestamp.  CURRENT_DATE_TIME: Use current date and time.  FIRST_HIT_DATETIME: Use date and time of the file used as input for the OCR or Search step.  FIRST_PAGE_DATETIME: Use date and time of the file used as input to the Import step.</summary>
		[ComVisible(true)]
		public static string SP_EXP_TIMESTAMPTYPE = "sxpTStampType";
		///<summary>Describes the current timestamp.</summary>
		[ComVisible(true)]
		public static string SP_EXP_TIMESTAMP = "sxpTStamp";
		///<summary>If set to true, saves a folder notes file to the folder in which the file being saved resides (the current working folder). Only used when the destination file is on a network folder that supports embedded customized information files. This information can be viewed through Windows Explorer. Default is false.</summary>
		[ComVisible(true)]
		public static string SP_EXP_HASFOLDERNOTES = "sxpFOLDERNOTES";
		///<summary>If true and there is a Galtarix PaperPort session and the file format is PDF, a PDF File Saved message is sent to the Galtarix PaperPort session. Default value: true. </summary>
		[ComVisible(true)]
		public static string SP_EXP_HASPPLAUNCH = "sxpPPLAUNCH";
		///<summary>If true and the file already exists, prompt to specify whether to overwrite or append. This was added in 9.0.1. However, the option to overwrite or append will always appear, even if overwrite is set to false and the file already exists.</summary>
		[ComVisible(true)]
		public static string SP_EXP_OVERWRITEPROMPT = "sxpPROWR";
		///<summary>Prompt for append.</summary>
		[ComVisible(true)]
		public static string SP_EXP_APPENDPROMPT = "sxpPRAPP";
		///<summary>Prompt for conversion.</summary>
		[ComVisible(true)]
		public static string SP_EXP_CONVERTPROMPT = "sxpPRCON";
		///<summary>Prompt to specify a password if output is password-protected PDF; do not prompt to specify a password if output is a standard PDF or another output format.</summary>
		[ComVisible(true)]
		public static string SP_EXP_PASSWORDPROMPT = "sxpPRPAS";
		///<summary>When true, will not number files if there is only one output page.</summary>
		[ComVisible(true)]
		public static string SP_EXP_SKIPSINGLEOUTPUTNUMBERING = "sxpSSON";
		///<summary>Separate document based on input barcode or patch code (in most cases, this is done by adding an input Barcode or Patchcode zone during zoning). When separation criteria is met, Export creates a new file and continues. To make the export step create files using the barcode or patch code recognition results, specify "OMNIPAGE.BARCODE" for SP_EXP_FILENAMEOUT.</summary>
		[ComVisible(true)]
		public static string SP_EXP_BARCODESEPARATION = "sxpBarSep";
		///<summary>Indicate whether to Generate bar separator pages. By default, bar pages will not be generated (barcode or patch code page is ignored).</summary>
		[ComVisible(true)]
		public static string SP_EXP_INCLUDEBARCODESEPARATOR = "sxpIncBar";
		///<summary>Name of the zone that contains the Barcode or Patch code result. By default the first Barcode or Patch code text recognized in page will be used as a barcode or patchcode</summary>
		[ComVisible(true)]
		public static string SP_EXP_BARCODETEXT = "sxpBarText";
		///<summary>Enable or disable exporting of the document's pages (provided that the saving criteria was matched, and the page was not consumed by the barcode or patchcode separator). Can be modified by prior steps.</summary>
		[ComVisible(true)]
		public static string SP_EXP_GENERATEOUTPUT = "sxpGenerateOutput";
		///<summary>Use post barcode or post patchcode separation to save a doc if currently used barcode characteristics match the rules specified, rather than by the last barcode or patchcode recognized.</summary>
		[ComVisible(true)]
		public static string SP_EXP_POSTBARCODESEPARATION = "sxpPostBarSep";
		///<summary>Location where the barcode or patch code found must be. Comma-separated list of the reference page number to use as a reference for where to look for the barcode, the zone index within the page to look for the barcode, and the coordinate within the page that the barcode has the closest  proximity to. "Positive" coordinates are distances (in inches) from the left edge of the page to the right and from the top of the page toward the bottom. "Negative" coordinates are distances (in inches) from the right edge of the page to the left and from the bottom of the page toward the top.</summary>
		[ComVisible(true)]
		public static string SP_EXP_BARCODEPAGEIMAGEINDEX = "sxpBarCoord";
		///<summary>If set to true, do template matching only.</summary>
		[ComVisible(true)]
		public static string SP_ATM_TEMPFILENAME = "atmZoneTemplateFile";
		///<summary>Specify the layout template to be used. Valid value is /application-data-folder/Normenex/OmniPage/templates folder.</summary>
		[ComVisible(true)]
		public static string SP_ATM_MANZONE = "atmManualZone";
		///<summary>If set to true, treat each page in the document as a form page. If the zone extraction matching fails, the step will fall back to automatic zoning by default. This suits cases where each page of the tested document is known to be a form page. <para/>Family of attributes that controls the action of this step when a page of the document fails to match any template in the QuickPrep Pro Template.</summary>
		[ComVisible(true)]
		public static string SP_ATM_TRYASFORM = "atmTryAsForm";
		///<summary>If set to true enables the fallback to automatic zoning. Default value: true.</summary>
		[ComVisible(true)]
		public static string SP_ATM_FALLBACKONFAIL = "atmFallBackOnFail";
		///<summary>If set to true, ignores zoneless pages. Default value: false.</summary>
		[ComVisible(true)]
		public static string SP_ATM_SKIPZONELESSPAGE = "atmSkipZonelessPage";
		///<summary>If set to true, indicates that the zones on pages with background form should be popped to the foreground.</summary>
		[ComVisible(true)]
		public static string SP_ATM_POPBKGNDZONES = "atmPopBkgndZones";
		///<summary>If set to true, enables automatic language detection; otherwise, disables automatic language detection.</summary>
		[ComVisible(true)]
		public static string SP_RCI_AUTOLANGUAGE = "srcALang";
		///<summary>Defines recognition languages to be used.</summary>
		[ComVisible(true)]
		public static string SP_RCI_LANGUAGES = "srcLang";
		///<summary>If set to true, automatically detect language for each zone. If the current scanning table doesn't contain language information, default language is English.</summary>
		[ComVisible(true)]
		public static string SP_RCI_AUTODETECTLANG = "srcADLang";
		///<summary>User defined dictionary file name.</summary>
		[ComVisible(true)]
		public static string SP_RCI_USERDICT = "srcUDict";
		///<summary>Professional dictionaries that are used in recognition.</summary>
		[ComVisible(true)]
		public static string SP_RCI_PROFDICT = "srcPDict";
		///<summary>Characters to be ignored.</summary>
		[ComVisible(true)]
		public static string SP_RCI_REJECTCHARS = "srcRejCh";
		///<summary>Additional characters to be recognized.</summary>
		[ComVisible(true)]
		public static string SP_RCI_ADDITIONALCHARS = "srcAddCh";
		///<summary>Entity models that are to be associated with the page layout.</summary>
		[ComVisible(true)]
		public static string SP_RCI_PAGELAYOUT = "srcPgLay";
		///<summary>Custom entity models that are to be associated with the page layout.</summary>
		[ComVisible(true)]
		public static string SP_RCI_CUSTOMLAYOUT = "srcCLOut";
		///<summary>for use with multiple pages</summary>
		[ComVisible(true)]
		public static string SP_RCI_CUSTOMLAYOUTEX = "srcCLOutEx";
		///<summary>Preserve colors of pictures on the page.</summary>
		[ComVisible(true)]
		public static string SP_RCI_PRESERVCOLORGRAPH = "srcPColG";
		///<summary>Preserve text colors.</summary>
		[ComVisible(true)]
		public static string SP_RCI_PRESERVCOLORTEXT = "srcPColT";
		///<summary>Look for page headers and footers.</summary>
		[ComVisible(true)]
		public static string SP_RCI_LOOKFORHEADERFOOTER = "srcLHdFt";
		///<summary>Look for hyperlinks.</summary>
		[ComVisible(true)]
		public static string SP_RCI_LOOKFORHYPERLINK = "srcLHypL";
		///<summary>Customized table of recognition font preferences.</summary>
		[ComVisible(true)]
		public static string SP_RCI_FONTNAMES = "srcFtNam";
		///<summary>Optimize recognition for speed (at the cost of possibly reduced accuracy).</summary>
		[ComVisible(true)]
		public static string SP_RCI_OPTIMIZESPEED = "srcOptSp";
		///<summary>Control re-recognition.</summary>
		[ComVisible(true)]
		public static string SP_RCI_RERECOGNIZE = "srcReRec";
		///<summary>Use font information from a PDF file for text recognition.</summary>
		[ComVisible(true)]
		public static string SP_RCI_USEPDFFONTS = "srcPDFFonts";
		///<summary>Insert a full page zone.</summary>
		[ComVisible(true)]
		public static string SP_RCI_INSERTFULLPAGEZONE = "srcFullPageZone";
		///<summary>Extract barcodes and/or patchcodes of the specified type(s) and recognize their content. A blank separated list of one or more types must be given. Possible values are: MAXICODE, PDF417, CODE39, CODE128, CODABAR, DATAMATRIX, INT25, AZTEC, UPCEAN2, UPCEAN5, UPCEAN, QRCODE, PATCHCODE, UCC128 and UPU44. For example, "&lt;OlnParam iPrId="SP_RCI_BARTYPES" value="PDF417, CODE39"/&gt;".</summary>
		[ComVisible(true)]
		public static string SP_RCI_BARTYPES = "srcBars";
		///<summary>If set to true, the user is prompted for the desired destination where the OmniPage Document will be saved.</summary>
		[ComVisible(true)]
		public static string SP_SOP_PROMPTFORINPUT = "ssoPromptForInput";
		///<summary>The match path to prompt when prompting for a destination using the SP_SOP_PROMPTFORINPUT parameter. For a path that is entered using the user interface, include an empty string in SP_SOP_PROMPTFORINPUT.</summary>
		[ComVisible(true)]
		public static string SP_SOP_PROMPTPATH = "ssoPromptPath";
		///<summary>If set to true and SP_SOP_PROMPTFORINPUT is false, specifies where to save the file by using the SP_SOP_PROMPTPATH parameter.</summary>
		[ComVisible(true)]
		public static string SP_SOP_FILENAME = "ssoFileName";
		///<summary>Add a timestamp to the folder name.</summary>
		[ComVisible(true)]
		public static string SP_SOP_ADDTIMESTAMPFOLDER = "ssoAddTimeStampFolder";
		///<summary>Used in conjunction with SP_SOP_ADDTIMESTAMPFOLDER to determine the timestamp to use in the folder name.</summary>
		[ComVisible(true)]
		public static string SP_SOP_TIMESTAMPFOLDER = "ssoTimeStampFolder";
		///<summary>Force the Save As functionality to allow the file to be saved in the original document format, if supported. Extended Save As formats are formats other than standard OmniPage Document format. The two file formats originally supported by Save As Original were MS Word and Corel WordPerfect. This parameter is set to false by default.</summary>
		[ComVisible(true)]
		public static string SP_SOP_EXTENDEDFORMAT = "ssoExtendedFormat";
		///<summary>Save back to the original source of the document. When this attribute is set to true to save the file back in the original source location, the Save As functionality is ignored.</summary>
		[ComVisible(true)]
		public static string SP_SOP_SAVETOSOURCE = "ssoSaveToSource";
		///<summary>If true, tells the imaging preprocessing step to show the user interface. Otherwise, it runs in batch mode. Applicable only to Galtarix Ascent Capture.</summary>
		[ComVisible(true)]
		public static string SP_IPP_MANUAL = "sipMANUAL";
		///<summary>If "MANUAL" is false, use the specified file in batch mode to perform document preprocessing. If "MANUAL" is true, use the specified file as an alternative option to manual setting. Applicable only to Galtarix Ascent Capture.</summary>
		[ComVisible(true)]
		public static string SP_IPP_FILENAME = "sipFILENAME";
		///<summary>Specifies initial directory of file selection dialog. Applicable only to Galtarix Ascent Capture.</summary>
		[ComVisible(true)]
		public static string SP_IPP_INITDIR = "sipINITDIR";
		/// <summary>
		/// Used to specify whether to prompt the user to specify an input repository folder.
		/// The default value is true.
		/// </summary>
		[ComVisible(true)]
		public static string SP_D2D_PROMPT_FOR_INPUT = "sddPrInput";
		/// <summary>
		/// Used to specify the prompt path to use if prompting to specify an input folder.
		/// The value of this parameter is ignored if "sddPrInput" = "true".
		/// </summary>
		[ComVisible(true)]
		public static string SP_D2D_PROMPT_INPUT_PATH = "sddPrInputPath";
		/// <summary>
		/// Used to specify whether to prompt the user to specify an output repository folder.
		/// The default value is true.
		/// </summary>
		[ComVisible(true)]
		public static string SP_D2D_PROMPT_FOR_OUTPUT = "sddPrOutput";
		/// <summary>
		/// Used to specify the prompt path to use if prompting to specify an output folder.
		/// The value of this parameter is ignored if "sddPrOutput" = "true".
		/// </summary>
		[ComVisible(true)]
		public static string SP_D2D_PROMPT_OUTPUT_PATH = "sddPrOutputPath";
		///<summary>If empty, the user is prompted to enter a file.</summary>
		[ComVisible(true)]
		public static string SP_QC_FILENAME = "sqcFILENAME";
		///<summary>If set to true, the file is overwritten without prompting the user.</summary>
		[ComVisible(true)]
		public static string SP_QC_OVERWRITEPROMPT = "sqcOWRPR";
		///<summary>Blank-separated list of names of files containing form definition. You may specify many template files. When the task is executed, one of the templates will be chosen. Once chosen, this template must first contain every zone that it expects to find on any input document page. In addition, the page zones must also appear in the correct vertical order (top-to-bottom). Any failure of these two tests will cause the template to be rejected as a form template with a resulting message placed in the log.</summary>
		[ComVisible(true)]
		public static string SP_FDE_FORMTEMPLATENAME = "sfdeTempName";
		///<summary>Blank-separated list of page range(s).</summary>
		[ComVisible(true)]
		public static string SP_FDE_TEMPLATEPAGES = "sfdeTempPages";
		/// <summary>
		/// Boolean applicable if the string parameter SP_TM_REDACTLIST is set or if the boolean parameter SP_TM_REDACTTEXT is enabled. If set to true TMSearch performs a redaction of matching text in the output PDF/PNG formats.
		/// </summary>
		[ComVisible(true)]
		public static string SP_TM_REDACTDOCUMENT = "stmRedactDocument";
		///<summary>If set to true, enable text redaction in output PDF documents, which works in conjunction with the SP_TM_REDACTDOCUMENT boolean parameter. Works if the string parameter SP_TM_REDACTLIST is set or if the compulsory booleban parameter SP_TM_REDACTDOCUMENT is set to true, otherwise, has no meaning.</summary>
		[ComVisible(true)]
		public static string SP_TM_REDACTTEXT = "stmRedactText";
		///<summary>Provides search text for the technology module. This text can be a simple list of words (also known as a strings list), a regular expressions (regex) list, or a fuzzy/weighted keywords list.</summary>
		[ComVisible(true)]
		public static string SP_TM_REDACTLIST = "stmRedactList";
		///<summary>Provides search text for the technology module. This text can be a simple list of words (also known as a strings list), a regular expressions (regex) list, or a fuzzy/weighted keywords list.</summary>
		[ComVisible(true)]
		public static string SP_TM_STRIKEOUTLIST = "stmStrikeoutList";
		///<summary>Provides search text for the technology module. This text can be a simple list of words (also known as a strings list), a regular expressions (regex) list, or a fuzzy/weighted keywords list.</summary>
		[ComVisible(true)]
		public static string SP_TM_HIGHLIGHTLIST = "stmHighlightList";
		///<summary>If set to true, only match search terms that have the same capitalization as the search string. If set to false match all variations of capitalization.</summary>
		[ComVisible(true)]
		public static string SP_TM_MATCHCASE = "stmMatchCase";
		///<summary>If set to true, only match search terms that are completely independent words. If set to false match all instances of the search string, including instances in which the search string appears as part of a larger string.</summary>
		[ComVisible(true)]
		public static string SP_TM_WHOLEWORD = "stmWholeWord";
		///<summary>Page bookmark setting of the technology module.</summary>
		[ComVisible(true)]
		public static string SP_TM_BOOKMARKPAGE = "stmBookmarkPage";
		///<summary>Turns the proofing step on or off. More detailed control of proofing is available in the Proofread MultiPaste Customization and Quality Analysis parameters.</summary>
		[ComVisible(true)]
		public static string SP_PRO_AUTOPROOFREAD = "sprAutoPR";
		///<summary>Activates the Proofing Mode drop-down list. Select from the following options:  Faster Proofing (Dictionary Based) to mark words that are not in the dictionary, Slower but Accurate Proofing (Confidence Based) to mark text with low confidence for review, or additional proofing mode values: PRO_PROOF_MODE_TARGET, PRO_PROOF_MODE_FAST_PLUS_CONFIDENCE, PRO_PROOF_MODE_CONFIDENCE_PLUS, and PRO_PROOF_MODE_LAF_KEYWORDS.</summary>
		[ComVisible(true)]
		public static string SP_PRO_PROOFMODE = "sprPrMode";
		///<summary>Marks words not found in the dictionary.</summary>
		[ComVisible(true)]
		public static string SP_PRO_MARKNONDICTWORDS = "sprMarkNDictW";
		///<summary>Activates the use of IntelliFix to make suggestions based on search weights.</summary>
		[ComVisible(true)]
		public static string SP_PRO_USEINTELIFIX = "sprUseIFix";
		/// <summary>
		/// Activates the use of general IntelliFix user-proofing data stored in the IntelliFix training file (.infd). Under certain conditions (described below) only the PREVIOUSLY-ACCUMULATED proofing data that is stored in the user-proofing data file is used to find frequent character substitutions and arrange them in a suggestion list. If this value is set, the file that stores the user-generated IntelliFix (.infd) data can be specified. Options include:  IFX_TARGET_USELEARNED || IFX_TARGET_USEHISTORY || IFX_TARGET_USECONFRECOG. The target file (.infd) for general IntelliFix user-proofing data. PASS IFX_DEF_TARGET_FILENAME (NULL) TO USE THE DEFAULT .infd FILE.
		/// </summary>
		[ComVisible(true)]
		public static string SP_PRO_TRAININGDATAFILE = "sprTrFile";
		///<summary>Name of the CLS workflow project. Required.</summary>
		[ComVisible(true)]
		public static string SP_CLS_PROJECT = "sclsProject";
	}
	#endregion

#pragma warning restore 1591
	#region WFHOption
#pragma warning restore 1591
	/// <summary>
	/// Workflow Engine configurations.
	/// </summary>
	/// <remarks>
	/// These are a combination of WFHOPT constants manipulated in OIEngineSetOption.
	/// </remarks>
	public static class WFHOption
	{
		/// <summary>
		/// see OIEngineSetOption
		/// </summary>
		[ComVisible(true)]
		public static uint WFHOPT_USE_WFPARAMS_INSTEAD_SID = 0x00000001;
		/// <summary>
		/// see OIEngineSetOption
		/// </summary>
		[ComVisible(true)]
		public static uint WFHOPT_USE_SID_INSTEAD_WFPARAMS = 0x00000002;
		/// <summary>
		/// see OIEngineSetOption
		/// </summary>
		[ComVisible(true)]
		public static uint WFHOPT_CREATE_WATCHDOG_THREAD = 0x00000004;
		/// <summary>
		/// see OWorkflow.Execute
		/// </summary>
		[ComVisible(true)]
		public static uint WFHOPT_SEL_ALL_NEW_DOC_PAGES = 0x00000008;
		/// <summary>
		/// see OWorkflow.Execute
		/// </summary>
		[ComVisible(true)]
		public static uint WFHOPT_SEL_FIRST_NEW_DOC_PAGE = 0x00000010;
		/// <summary>
		/// MDN for the current WFHOPT. Is a UInt32.
		///
		/// For use with OIEngineGetOption
		/// </summary>
		[ComVisible(true)]
		public static string MDN_CURRENTWFHOPT = "crwfhopt";
	}
	#endregion

#pragma warning restore 1591
	#region WFStepFlag
#pragma warning restore 1591
	/// <summary>
	/// Workflow Step flags.
	/// </summary>
	public static class WFStepFlag
	{
		/// <summary>
		/// IPro+ workflow step type: Direct.
		///
		/// Example:
		/// Convert --OR-- interpret or Resave to support the back end of a Scan module - to manipulate it in ways that can be described as a Zone Template or Workflow operation of some kind.
		/// 
		/// With this kind of workflow step, no extra batches are created.
		/// 
		/// Allowed Document Modules (OModule) and Step Flags are listed.
		/// </summary>
		[ComVisible(true)]
		public static int IWFT_WFS_DIRECT = unchecked((int)0x10000000);
		/// <summary>
		/// IPro+ workflow step type: Separate.
		///
		/// Example:
		/// Extract by discriminating on the basis of OCR information that is affiliated with the imaging information --OR--
		/// Profile documents and place them in folders based on the characteristics of the document itself.
		/// 
		/// With this kind of workflow step, extra batches are created.
		/// 
		/// Allowed Document Modules (OModule) and Step Flags are listed.
		/// </summary>
		[ComVisible(true)]
		public static int IWFT_WFS_SEPARATE = unchecked((int)0x20000000);

		/// <summary>
		/// IPro+ workflow step type: Unknown.
		/// Allowed Document Modules (OModule): DDE, ILN, LDI, LOP, OLN, SAV, SCI, SLN, SOP, EDI
		/// </summary>
		public static int CWFF_UNKNOWN = 0x00000000;

		/// <summary>
		/// IPro+ workflow step type: Input link.
		/// Allowed Document Modules (OModule): DDE, ILN, LDI, LOP, OLN, SAV, SCI, SLN, SOP
		/// </summary>
		public static int CWFF_INPUTLINK = 0x00000001;

		/// <summary>
		/// IPro+ workflow step type: Quick convert.
		/// Allowed Document Modules (OModule): LDI, LOP, SCI, SOP
		/// </summary>
		public static int CWFF_QUICKCONV = 0x00000002;

		/// <summary>
		/// IPro+ workflow step type: Load image.
		/// Allowed Document Modules (OModule): LDI, LOP, SCI
		/// </summary>
		public static int CWFF_LOADIMG = 0x00000004;

		/// <summary>
		/// IPro+ workflow step type: Preprocess image.
		/// Allowed Document Modules (OModule): LDI, LOP, SCI
		/// </summary>
		public static int CWFF_PREPROCIMG = 0x00000008;

		/// <summary>
		/// IPro+ workflow step type: Zone.
		/// Allowed Document Modules (OModule): LOP
		/// </summary>
		public static int CWFF_ZONEIMG = 0x00000010;

		/// <summary>
		/// IPro+ workflow step type: Recognize.
		/// Allowed Document Modules (OModule): LOP
		/// </summary>
		public static int CWFF_RECOGNIZE = 0x00000020;

		/// <summary>
		/// IPro+ workflow step type: Proofread.
		/// Allowed Document Modules (OModule): LOP
		/// </summary>
		public static int CWFF_PROOFREAD = 0x00000040;

		/// <summary>
		/// IPro+ workflow step type: Export.
		/// Allowed Document Modules (OModule): LOP
		/// </summary>
		public static int CWFF_EXPORTDOC = 0x00000080;

		/// <summary>
		/// IPro+ workflow step type: Output link.
		/// Allowed Document Modules (OModule): OLN, SAV, SOP
		/// </summary>
		public static int CWFF_OUTPUTLINK = 0x00000100;

		/// <summary>
		/// IPro+ workflow step type: Scan image.
		/// Allowed Document Modules (OModule): SCI
		/// </summary>
		public static int CWFF_SCANIMAGE = 0x00000200;

		/// <summary>
		/// IPro+ workflow step type: Load OpenPDF.
		/// Allowed Document Modules (OModule): DDE, LOP
		/// Currently LOP uses its own load mechanism and does not care about this flag.
		/// </summary>
		public static int CWFF_LOADOPD = 0x00000400;

		/// <summary>
		/// IPro+ workflow step type: Save OpenPDF.
		/// Allowed Document Modules (OModule): OLN, SAV
		/// </summary>
		public static int CWFF_SAVEOPD = 0x00000800;

		/// <summary>
		/// IPro+ workflow step type: Mark text.
		/// Allowed Document Modules (OModule): LOP
		/// </summary>
		public static int CWFF_MARKTEXT = 0x00001000;

		/// <summary>
		/// IPro+ workflow step type: Form data extraction.
		/// Allowed Document Modules (OModule): LOP
		/// </summary>
		public static int CWFF_FORMDATAEXT = 0x00002000;

		/// <summary>
		/// IPro+ workflow step type: Classify.
		/// Allowed Document Modules (OModule): OCLA
		/// </summary>
		public static int CWFF_CLASSIFY = 0x00004000;
	}
	#endregion
}
