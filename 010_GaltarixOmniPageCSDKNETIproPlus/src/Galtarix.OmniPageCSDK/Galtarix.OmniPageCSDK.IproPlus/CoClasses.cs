namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	
	/// <summary>
	/// The Document object is the main representation of the document to be recognized. It holds all its pages and represents the initial recognition task.
	/// </summary>
	public partial class Document
		: CoClass
	{
		/// <summary>
		/// Each Document keeps its own table of function pointers, filled from the native object's
		/// vtable in the constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new();
		/// <summary>
		/// Exposes the per-instance table to the CoClass base.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable => vtable;
		// A document that the ToolBoxes controls hand over as a COM object
		[SecuritySafeCritical]
		internal Document(object obj) : this(Marshal.GetIUnknownForObject(obj), false) { }

		[SecuritySafeCritical]
		internal Document(nint ptrinterface, bool addref)
		{
			// Stored before Initialize, because every wrapper method below passes this pointer as
			// the first native argument.
			pInterface = ptrinterface;
			// The returned cursor is where the Document-specific entries start; the reads below
			// depend on it being passed by ref so that each one moves it forward.
			IntPtr vtableptr = vtable.Initialize(pInterface, false);
			// Each ReadFunction call takes the next slot and advances vtableptr, so the order of
			// these reads must match the native interface's method order exactly. Inserting,
			// dropping or swapping a line binds every later delegate to the wrong native method,
			// and nothing checks the signatures at run time.
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref vtableptr);
			pGetFileName = vtable.ReadFunction<GetFileNameDelegate>(ref vtableptr);
			pGetModified = vtable.ReadFunction<GetModifiedDelegate>(ref vtableptr);
			pGetPages = vtable.ReadFunction<GetPagesDelegate>(ref vtableptr);
			pGetActivePage = vtable.ReadFunction<GetActivePageDelegate>(ref vtableptr);
			pGetRecognitionLanguages = vtable.ReadFunction<GetRecognitionLanguagesDelegate>(ref vtableptr);
			pGetBarcodeTypes = vtable.ReadFunction<GetBarcodeTypesDelegate>(ref vtableptr);
			pGetVerticalDictionaries = vtable.ReadFunction<GetVerticalDictionariesDelegate>(ref vtableptr);
			pGetWFHandler = vtable.ReadFunction<GetWFHandlerDelegate>(ref vtableptr);
			pSetConversion = vtable.ReadFunction<SetConversionDelegate>(ref vtableptr);
			pGetConversion = vtable.ReadFunction<GetConversionDelegate>(ref vtableptr);
			pSetBrightness = vtable.ReadFunction<SetBrightnessDelegate>(ref vtableptr);
			pGetBrightness = vtable.ReadFunction<GetBrightnessDelegate>(ref vtableptr);
			pSetBrightnessThreshold = vtable.ReadFunction<SetBrightnessThresholdDelegate>(ref vtableptr);
			pGetBrightnessThreshold = vtable.ReadFunction<GetBrightnessThresholdDelegate>(ref vtableptr);
			pSetBinarization = vtable.ReadFunction<SetBinarizationDelegate>(ref vtableptr);
			pGetBinarization = vtable.ReadFunction<GetBinarizationDelegate>(ref vtableptr);
			pSetInversion = vtable.ReadFunction<SetInversionDelegate>(ref vtableptr);
			pGetInversion = vtable.ReadFunction<GetInversionDelegate>(ref vtableptr);
			pSetResEnhancement = vtable.ReadFunction<SetResEnhancementDelegate>(ref vtableptr);
			pGetResEnhancement = vtable.ReadFunction<GetResEnhancementDelegate>(ref vtableptr);
			pSetFaxCorrection = vtable.ReadFunction<SetFaxCorrectionDelegate>(ref vtableptr);
			pGetFaxCorrection = vtable.ReadFunction<GetFaxCorrectionDelegate>(ref vtableptr);
			pSetDownSample = vtable.ReadFunction<SetDownSampleDelegate>(ref vtableptr);
			pGetDownSample = vtable.ReadFunction<GetDownSampleDelegate>(ref vtableptr);
			pSetRotation = vtable.ReadFunction<SetRotationDelegate>(ref vtableptr);
			pGetRotation = vtable.ReadFunction<GetRotationDelegate>(ref vtableptr);
			pSetDespeckleMode = vtable.ReadFunction<SetDespeckleModeDelegate>(ref vtableptr);
			pGetDespeckleMode = vtable.ReadFunction<GetDespeckleModeDelegate>(ref vtableptr);
			pSetDeskew = vtable.ReadFunction<SetDeskewDelegate>(ref vtableptr);
			pGetDeskew = vtable.ReadFunction<GetDeskewDelegate>(ref vtableptr);
			pSetSlope = vtable.ReadFunction<SetSlopeDelegate>(ref vtableptr);
			pGetSlope = vtable.ReadFunction<GetSlopeDelegate>(ref vtableptr);
			pSetDecompMethod = vtable.ReadFunction<SetDecompMethodDelegate>(ref vtableptr);
			pGetDecompMethod = vtable.ReadFunction<GetDecompMethodDelegate>(ref vtableptr);
			pSetNongriddedTableDetect = vtable.ReadFunction<SetNongriddedTableDetectDelegate>(ref vtableptr);
			pGetNongriddedTableDetect = vtable.ReadFunction<GetNongriddedTableDetectDelegate>(ref vtableptr);
			pSetAutoZoning_Column = vtable.ReadFunction<SetAutoZoning_ColumnDelegate>(ref vtableptr);
			pGetAutoZoning_Column = vtable.ReadFunction<GetAutoZoning_ColumnDelegate>(ref vtableptr);
			pSetAutoZoning_Table = vtable.ReadFunction<SetAutoZoning_TableDelegate>(ref vtableptr);
			pGetAutoZoning_Table = vtable.ReadFunction<GetAutoZoning_TableDelegate>(ref vtableptr);
			pSetAutoZoning_Graphics = vtable.ReadFunction<SetAutoZoning_GraphicsDelegate>(ref vtableptr);
			pGetAutoZoning_Graphics = vtable.ReadFunction<GetAutoZoning_GraphicsDelegate>(ref vtableptr);
			pSetAutoZoning_Form = vtable.ReadFunction<SetAutoZoning_FormDelegate>(ref vtableptr);
			pGetAutoZoning_Form = vtable.ReadFunction<GetAutoZoning_FormDelegate>(ref vtableptr);
			pSetMORFax = vtable.ReadFunction<SetMORFaxDelegate>(ref vtableptr);
			pGetMORFax = vtable.ReadFunction<GetMORFaxDelegate>(ref vtableptr);
			pSetDefaultFillingMethod = vtable.ReadFunction<SetDefaultFillingMethodDelegate>(ref vtableptr);
			pGetDefaultFillingMethod = vtable.ReadFunction<GetDefaultFillingMethodDelegate>(ref vtableptr);
			pSetLanguagePlus = vtable.ReadFunction<SetLanguagePlusDelegate>(ref vtableptr);
			pGetLanguagePlus = vtable.ReadFunction<GetLanguagePlusDelegate>(ref vtableptr);
			pSetFilter = vtable.ReadFunction<SetFilterDelegate>(ref vtableptr);
			pGetFilter = vtable.ReadFunction<GetFilterDelegate>(ref vtableptr);
			pSetFilterPlus = vtable.ReadFunction<SetFilterPlusDelegate>(ref vtableptr);
			pGetFilterPlus = vtable.ReadFunction<GetFilterPlusDelegate>(ref vtableptr);
			pSetHNRStyle = vtable.ReadFunction<SetHNRStyleDelegate>(ref vtableptr);
			pGetHNRStyle = vtable.ReadFunction<GetHNRStyleDelegate>(ref vtableptr);
			pSetHNRBoxHeight = vtable.ReadFunction<SetHNRBoxHeightDelegate>(ref vtableptr);
			pGetHNRBoxHeight = vtable.ReadFunction<GetHNRBoxHeightDelegate>(ref vtableptr);
			pSetHNRBoxWidth = vtable.ReadFunction<SetHNRBoxWidthDelegate>(ref vtableptr);
			pGetHNRBoxWidth = vtable.ReadFunction<GetHNRBoxWidthDelegate>(ref vtableptr);
			pSetHNRBoxSpace = vtable.ReadFunction<SetHNRBoxSpaceDelegate>(ref vtableptr);
			pGetHNRBoxSpace = vtable.ReadFunction<GetHNRBoxSpaceDelegate>(ref vtableptr);
			pSetHNRSpaceIncluded = vtable.ReadFunction<SetHNRSpaceIncludedDelegate>(ref vtableptr);
			pGetHNRSpaceIncluded = vtable.ReadFunction<GetHNRSpaceIncludedDelegate>(ref vtableptr);
			pSetTradeOff = vtable.ReadFunction<SetTradeOffDelegate>(ref vtableptr);
			pGetTradeOff = vtable.ReadFunction<GetTradeOffDelegate>(ref vtableptr);
			pSetOMRFill = vtable.ReadFunction<SetOMRFillDelegate>(ref vtableptr);
			pGetOMRFill = vtable.ReadFunction<GetOMRFillDelegate>(ref vtableptr);
			pSetOMRFrame = vtable.ReadFunction<SetOMRFrameDelegate>(ref vtableptr);
			pGetOMRFrame = vtable.ReadFunction<GetOMRFrameDelegate>(ref vtableptr);
			pSetOMRSensitivity = vtable.ReadFunction<SetOMRSensitivityDelegate>(ref vtableptr);
			pGetOMRSensitivity = vtable.ReadFunction<GetOMRSensitivityDelegate>(ref vtableptr);
			pSetCheck = vtable.ReadFunction<SetCheckDelegate>(ref vtableptr);
			pGetCheck = vtable.ReadFunction<GetCheckDelegate>(ref vtableptr);
			pSetCorrection = vtable.ReadFunction<SetCorrectionDelegate>(ref vtableptr);
			pGetCorrection = vtable.ReadFunction<GetCorrectionDelegate>(ref vtableptr);
			pSetSpellLanguage = vtable.ReadFunction<SetSpellLanguageDelegate>(ref vtableptr);
			pGetSpellLanguage = vtable.ReadFunction<GetSpellLanguageDelegate>(ref vtableptr);
			pSetDefaultRecognitionModule = vtable.ReadFunction<SetDefaultRecognitionModuleDelegate>(ref vtableptr);
			pGetDefaultRecognitionModule = vtable.ReadFunction<GetDefaultRecognitionModuleDelegate>(ref vtableptr);
			pSetMissingSymbol = vtable.ReadFunction<SetMissingSymbolDelegate>(ref vtableptr);
			pGetMissingSymbol = vtable.ReadFunction<GetMissingSymbolDelegate>(ref vtableptr);
			pSetRejectionSymbol = vtable.ReadFunction<SetRejectionSymbolDelegate>(ref vtableptr);
			pGetRejectionSymbol = vtable.ReadFunction<GetRejectionSymbolDelegate>(ref vtableptr);
			pSetWindowHandle = vtable.ReadFunction<SetWindowHandleDelegate>(ref vtableptr);
			pGetWindowHandle = vtable.ReadFunction<GetWindowHandleDelegate>(ref vtableptr);
			pSetLookForHeaderFooter = vtable.ReadFunction<SetLookForHeaderFooterDelegate>(ref vtableptr);
			pGetLookForHeaderFooter = vtable.ReadFunction<GetLookForHeaderFooterDelegate>(ref vtableptr);
			pSetLookForHyperlinks = vtable.ReadFunction<SetLookForHyperlinksDelegate>(ref vtableptr);
			pGetLookForHyperlinks = vtable.ReadFunction<GetLookForHyperlinksDelegate>(ref vtableptr);
			pSetKeepOriginalImage = vtable.ReadFunction<SetKeepOriginalImageDelegate>(ref vtableptr);
			pGetKeepOriginalImage = vtable.ReadFunction<GetKeepOriginalImageDelegate>(ref vtableptr);
			pSetOCRThreadCount = vtable.ReadFunction<SetOCRThreadCountDelegate>(ref vtableptr);
			pGetOCRThreadCount = vtable.ReadFunction<GetOCRThreadCountDelegate>(ref vtableptr);
			pSetRetainColors = vtable.ReadFunction<SetRetainColorsDelegate>(ref vtableptr);
			pGetRetainColors = vtable.ReadFunction<GetRetainColorsDelegate>(ref vtableptr);
			pSetKeepOCRImage = vtable.ReadFunction<SetKeepOCRImageDelegate>(ref vtableptr);
			pGetKeepOCRImage = vtable.ReadFunction<GetKeepOCRImageDelegate>(ref vtableptr);
			pOpen = vtable.ReadFunction<OpenDelegate>(ref vtableptr);
			pClose = vtable.ReadFunction<CloseDelegate>(ref vtableptr);
			pSave = vtable.ReadFunction<SaveDelegate>(ref vtableptr);
			pSetDefaults = vtable.ReadFunction<SetDefaultsDelegate>(ref vtableptr);
			pLoadSettings = vtable.ReadFunction<LoadSettingsDelegate>(ref vtableptr);
			pSaveSettings = vtable.ReadFunction<SaveSettingsDelegate>(ref vtableptr);
			pClearModified = vtable.ReadFunction<ClearModifiedDelegate>(ref vtableptr);
			pLoadImage = vtable.ReadFunction<LoadImageDelegate>(ref vtableptr);
			pScanImage = vtable.ReadFunction<ScanImageDelegate>(ref vtableptr);
			pLoadBitmap = vtable.ReadFunction<LoadBitmapDelegate>(ref vtableptr);
			pSaveImages = vtable.ReadFunction<SaveImagesDelegate>(ref vtableptr);
			pImagePreprocess = vtable.ReadFunction<ImagePreprocessDelegate>(ref vtableptr);
			pSetPreprocessTemplate = vtable.ReadFunction<SetPreprocessTemplateDelegate>(ref vtableptr);
			pGetPreprocessTemplate = vtable.ReadFunction<GetPreprocessTemplateDelegate>(ref vtableptr);
			pApplyPreprocessTemplate = vtable.ReadFunction<ApplyPreprocessTemplateDelegate>(ref vtableptr);
			pLocateZones = vtable.ReadFunction<LocateZonesDelegate>(ref vtableptr);
			pCDImport = vtable.ReadFunction<CDImportDelegate>(ref vtableptr);
			pCDExport = vtable.ReadFunction<CDExportDelegate>(ref vtableptr);
			pCDRemove = vtable.ReadFunction<CDRemoveDelegate>(ref vtableptr);
			pCDCount = vtable.ReadFunction<CDCountDelegate>(ref vtableptr);
			pCDName = vtable.ReadFunction<CDNameDelegate>(ref vtableptr);
			pCDSetData = vtable.ReadFunction<CDSetDataDelegate>(ref vtableptr);
			pCDGetData = vtable.ReadFunction<CDGetDataDelegate>(ref vtableptr);
			pApplyZoneTemplate = vtable.ReadFunction<ApplyZoneTemplateDelegate>(ref vtableptr);
			pApplyFormTemplate = vtable.ReadFunction<ApplyFormTemplateDelegate>(ref vtableptr);
			pSetTrainingData = vtable.ReadFunction<SetTrainingDataDelegate>(ref vtableptr);
			pGetTrainingData = vtable.ReadFunction<GetTrainingDataDelegate>(ref vtableptr);
			pGetUserDictionary = vtable.ReadFunction<GetUserDictionaryDelegate>(ref vtableptr);
			pSetUserDictionary = vtable.ReadFunction<SetUserDictionaryDelegate>(ref vtableptr);
			pRecognize = vtable.ReadFunction<RecognizeDelegate>(ref vtableptr);
			pConvertResults = vtable.ReadFunction<ConvertResultsDelegate>(ref vtableptr);
			pExecuteWorkflow = vtable.ReadFunction<ExecuteWorkflowDelegate>(ref vtableptr);
			pSetDropoutColorWeights = vtable.ReadFunction<SetDropoutColorWeightsDelegate>(ref vtableptr);
			pGetDropoutColorWeights = vtable.ReadFunction<GetDropoutColorWeightsDelegate>(ref vtableptr);
			pSetThumbnailImgInfo = vtable.ReadFunction<SetThumbnailImgInfoDelegate>(ref vtableptr);
			pGetThumbnailImgInfo = vtable.ReadFunction<GetThumbnailImgInfoDelegate>(ref vtableptr);
			pProcessPages = vtable.ReadFunction<ProcessPagesDelegate>(ref vtableptr);
			pSetZoneTemplate = vtable.ReadFunction<SetZoneTemplateDelegate>(ref vtableptr);
			pGetZoneTemplate = vtable.ReadFunction<GetZoneTemplateDelegate>(ref vtableptr);
			pGetWorkingFileName = vtable.ReadFunction<GetWorkingFileNameDelegate>(ref vtableptr);
			pCDNameEx = vtable.ReadFunction<CDNameExDelegate>(ref vtableptr);
			pGetTitle = vtable.ReadFunction<GetTitleDelegate>(ref vtableptr);
			pSetTitle = vtable.ReadFunction<SetTitleDelegate>(ref vtableptr);
			pEnableUIMode = vtable.ReadFunction<EnableUIModeDelegate>(ref vtableptr);
			pGetActive = vtable.ReadFunction<GetActiveDelegate>(ref vtableptr);
			pSetActive = vtable.ReadFunction<SetActiveDelegate>(ref vtableptr);
			pGetSettingManager = vtable.ReadFunction<GetSettingManagerDelegate>(ref vtableptr);
			pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref vtableptr);
			pSetUILang = vtable.ReadFunction<SetUILangDelegate>(ref vtableptr);
			pGetUILang = vtable.ReadFunction<GetUILangDelegate>(ref vtableptr);
			pGetStatistics = vtable.ReadFunction<GetStatisticsDelegate>(ref vtableptr);
			pGetFindText = vtable.ReadFunction<GetFindTextDelegate>(ref vtableptr);
			pGetDocumentProperty = vtable.ReadFunction<GetDocumentPropertyDelegate>(ref vtableptr);
			pSetDocumentProperty = vtable.ReadFunction<SetDocumentPropertyDelegate>(ref vtableptr);
			pGetZoningFlags = vtable.ReadFunction<GetZoningFlagsDelegate>(ref vtableptr);
			pSetZoningFlags = vtable.ReadFunction<SetZoningFlagsDelegate>(ref vtableptr);
			pGetLegalPleading = vtable.ReadFunction<GetLegalPleadingDelegate>(ref vtableptr);
			pSetLegalPleading = vtable.ReadFunction<SetLegalPleadingDelegate>(ref vtableptr);
			pGetSingleLanguageDetection = vtable.ReadFunction<GetSingleLanguageDetectionDelegate>(ref vtableptr);
			pSetSingleLanguageDetection = vtable.ReadFunction<SetSingleLanguageDetectionDelegate>(ref vtableptr);
			pCleanBuffers = vtable.ReadFunction<CleanBuffersDelegate>(ref vtableptr);
			pGetFindBarZones = vtable.ReadFunction<GetFindBarZonesDelegate>(ref vtableptr);
			pSetFindBarZones = vtable.ReadFunction<SetFindBarZonesDelegate>(ref vtableptr);
			pSetAutoZoning_FreeForm = vtable.ReadFunction<SetAutoZoning_FreeFormDelegate>(ref vtableptr);
			pGetAutoZoning_FreeForm = vtable.ReadFunction<GetAutoZoning_FreeFormDelegate>(ref vtableptr);
			// Only callers that do not already own a reference pass true. The object overload
			// passes false because Marshal.GetIUnknownForObject returns a pointer that already
			// carries a reference, and this wrapper takes over that reference.
			if (addref)
				vtable.pAddRef(pInterface);
			// The event helpers are given this wrapper, so they are built last, after the
			// interface pointer and every function pointer have been set.
			pIDocumentEvents = new IDocumentEvents(this);
			pIDocumentCheckEvents = new IDocumentCheckEvents(this);
		}
	
		/// <summary>
		/// The Engine that created this document object
		/// </summary>
		[SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			IntPtr retval_0;
			Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out retval_0));
			// The native getter hands back a pointer that already holds a reference, so the new
			// wrapper is created with addref false and owns that reference. A null pointer gives a
			// null Engine instead of a wrapper around nothing. If the HRESULT is a failure,
			// ThrowExceptionForHR throws before Engine is assigned.
			Engine = retval_0 == IntPtr.Zero ? null : new Engine(retval_0, false);
		}

		/// <summary>
		/// The collection of pages of the document
		/// </summary>
		[SecuritySafeCritical]
		public void GetPages(ref Pages Pages)
		{
			IntPtr retval_0;
			Marshal.ThrowExceptionForHR(pGetPages(pInterface, out retval_0));
			// Same ownership rule as GetEngine. Because Pages is a ref parameter, the caller's
			// previous value stays unchanged when the call throws, and it is replaced by null when
			// the native side returns a null pointer.
			Pages = retval_0 == IntPtr.Zero ? null : new Pages(retval_0, false);
		}

		/// <summary>
		/// A Page object that represents the document page which is visible in the OmniPage Viewer Control
		/// </summary>
		[SecuritySafeCritical]
		public void GetActivePage(ref Page ActivePage)
		{
			IntPtr retval_0;
			Marshal.ThrowExceptionForHR(pGetActivePage(pInterface, out retval_0));
			// A null pointer gives a null Page, which callers must handle.
			ActivePage = retval_0 == IntPtr.Zero ? null : new Page(retval_0, false);
		}

		/// <summary>
		/// The recognition languages of the document
		/// </summary>
		/// <param name="RecognitionLanguages">the property value [out,retval] IRecognitionLanguages*</param>
		[SecuritySafeCritical]
		public void GetRecognitionLanguages(ref RecognitionLanguages RecognitionLanguages)
		{
			IntPtr retval_0;
			Marshal.ThrowExceptionForHR(pGetRecognitionLanguages(pInterface, out retval_0));
			// The wrapper adopts the returned reference without an extra AddRef, in the same way
			// as the other getters.
			RecognitionLanguages = retval_0 == IntPtr.Zero ? null : new RecognitionLanguages(retval_0, false);
		}

		/// <summary>
		/// Setting that allows or disallows OmniPage to decode barcodes. The setting is applied to the document object.
		/// </summary>
		[SecuritySafeCritical]
		public void GetBarcodeTypes(ref BarcodeTypes BarcodeTypes)
		{
			IntPtr retval_0;
			Marshal.ThrowExceptionForHR(pGetBarcodeTypes(pInterface, out retval_0));
			// Null from the native side yields null, not an empty BarcodeTypes wrapper.
			BarcodeTypes = retval_0 == IntPtr.Zero ? null : new BarcodeTypes(retval_0, false);
		}

		/// <summary>
		/// The vertical dictionary object for defining user dictionaries at different levels
		/// </summary>
		/// <param name="VerticalDictionaries">the property value [out,retval] IVerticalDictionaries*</param>
		[SecuritySafeCritical]
		public void GetVerticalDictionaries(out VerticalDictionaries VerticalDictionaries)
		{
			IntPtr retval_0;
			Marshal.ThrowExceptionForHR(pGetVerticalDictionaries(pInterface, out retval_0));
			// The out parameter is set only when the HRESULT indicates success; on failure the
			// method throws.
			VerticalDictionaries = retval_0 == IntPtr.Zero ? null : new VerticalDictionaries(retval_0, false);
		}

		/// <summary>
		/// The WFHandler object is used for saving and retrieving workflow models.
		/// </summary>
		/// <param name="WFHandler">the property value [out,retval] IWFHandler*</param>
		[SecuritySafeCritical]
		public void GetWFHandler(out WFHandler WFHandler)
		{
			IntPtr retval_0;
			Marshal.ThrowExceptionForHR(pGetWFHandler(pInterface, out retval_0));
			// The returned reference is owned by the new WFHandler wrapper.
			WFHandler = retval_0 == IntPtr.Zero ? null : new WFHandler(retval_0, false);
		}

		/// <summary>
		/// Opens a document from a file
		/// </summary>
		[SecuritySafeCritical]
		public void Open(string DocName)
		{
			// Failure HRESULTs from the native Open surface as exceptions through
			// ThrowExceptionForHR.
			Marshal.ThrowExceptionForHR(pOpen(pInterface, DocName));
		}

		/// <summary>
		/// Closes an open document and releases associated memory
		/// </summary>
		[SecuritySafeCritical]
		public void Close()
		{
			// Close goes through the same interface pointer, and this wrapper does not release
			// that pointer here.
			Marshal.ThrowExceptionForHR(pClose(pInterface));
		}

		/// <summary>
		/// Saves the document. It can be saved as OMNIPAGE, BINARY or TEMPLATE type files
		/// </summary>
		/// <param name="DocName">[optional][in] VariantWrapper* documentation is uncertain</param>
		[SecuritySafeCritical]
		public void Save([Optional] object DocName)
		{
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_0 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(DocName);
			// The VARIANT built from DocName must stay valid until the native call returns, so
			// Clear comes after the call and not before it.
			Marshal.ThrowExceptionForHR(pSave(pInterface, marshal_0));
			// Clear runs only when ThrowExceptionForHR has not thrown.
			marshal_0.Clear();
		}

		/// <summary>
		/// Applies default settings to the current document
		/// </summary>
		[SecuritySafeCritical]
		public void SetDefaults()
		{
			// No arguments besides the interface pointer; any failure is raised as an exception.
			Marshal.ThrowExceptionForHR(pSetDefaults(pInterface));
		}

		/// <summary>
		/// Loads previously saved settings from a file
		/// </summary>
		[SecuritySafeCritical]
		public void LoadSettings(string SettingFile)
		{
			// The path is handed to the native side as is.
			Marshal.ThrowExceptionForHR(pLoadSettings(pInterface, SettingFile));
		}

		/// <summary>
		/// Saves current settings of the document into a non-volatile structured storage so that the settings can be loaded at a later time
		/// </summary>
		[SecuritySafeCritical]
		public void SaveSettings(string SettingFile)
		{
			// A failing save is reported as an exception from ThrowExceptionForHR.
			Marshal.ThrowExceptionForHR(pSaveSettings(pInterface, SettingFile));
		}

		/// <summary>
		/// Clears modified property of the document
		/// </summary>
		[SecuritySafeCritical]
		public void ClearModified()
		{
			// This method does not touch any managed state; it only forwards the call.
			Marshal.ThrowExceptionForHR(pClearModified(pInterface));
		}

		/// <summary>
		/// Loads image file for recognition. If FileName is empty then LoadImage shows 'Open File' dialog so that user can choose a file
		/// </summary>
		/// <param name="FileName">[in][defaultvalue("")] BSTR documentation is uncertain</param>
		/// <param name="InsertPos">[in][optional][defaultvalue(-1)] int documentation is uncertain</param>
		/// <param name="FirstPage">[out,retval] IPage** documentation is uncertain</param>
		[SecuritySafeCritical]
		public void LoadImage([Optional, DefaultParameterValue("")] string FileName, [Optional, DefaultParameterValue(-1)] int InsertPos, [Optional, DefaultParameterValue(-1)] int IMAGEINDEX, ref Page FirstPage)
		{
			IntPtr retval_0;
			// FileName, InsertPos and IMAGEINDEX are passed through unchanged; the defaults of -1
			// come from the parameter attributes, not from this code.
			Marshal.ThrowExceptionForHR(pLoadImage(pInterface, FileName, InsertPos, IMAGEINDEX, out retval_0));
			// A null pointer gives a null FirstPage.
			FirstPage = retval_0 == IntPtr.Zero ? null : new Page(retval_0, false);
		}

		/// <summary>
		/// Initiates scanning. If UsedScanner is null then new Scanner object is created for ScanImage to use
		/// </summary>
		/// <param name="UsedScanner">[in] IScanner* documentation is uncertain</param>
		/// <param name="InsertPos">[in][optional][defaultvalue(-1)] int documentation is uncertain</param>
		/// <param name="FirstPage">[out,retval] IPage** documentation is uncertain</param>
		[SecuritySafeCritical]
		public void ScanImage(Scanner UsedScanner, [Optional, DefaultParameterValue(-1)] int InsertPos, ref Page FirstPage)
		{
			IntPtr retval_0;
			// A null Scanner is passed as a null interface pointer. The summary states that the
			// native side then creates its own Scanner.
			Marshal.ThrowExceptionForHR(pScanImage(pInterface, UsedScanner == null ? IntPtr.Zero : UsedScanner.pInterface, InsertPos, out retval_0));
			// The first scanned page is wrapped without an extra AddRef.
			FirstPage = retval_0 == IntPtr.Zero ? null : new Page(retval_0, false);
		}

		/// <summary>
		/// Loads data of OmniPage bitmap object
		/// </summary>
		/// <param name="Bitmap">[in] IMemoryBitmap* documentation is uncertain</param>
		/// <param name="InsertPos">[in][optional][defaultvalue(-1)] int documentation is uncertain</param>
		/// <param name="Page">[out,retval] IPage** documentation is uncertain</param>
		[SecuritySafeCritical]
		public void LoadBitmap(MemoryBitmap Bitmap, [Optional, DefaultParameterValue(-1)] int InsertPos, ref Page Page)
		{
			IntPtr retval_0;
			// A null Bitmap is passed as a null interface pointer, and the native side decides how
			// to handle it.
			Marshal.ThrowExceptionForHR(pLoadBitmap(pInterface, Bitmap == null ? IntPtr.Zero : Bitmap.pInterface, InsertPos, out retval_0));
			// The returned page reference is adopted by the new Page wrapper. A null pointer
			// yields null.
			Page = retval_0 == IntPtr.Zero ? null : new Page(retval_0, false);
		}

		/// <summary>
		/// Saves image or images of the document
		/// </summary>
		/// <param name="FileName">[in] BSTR documentation is uncertain</param>
		/// <param name="Format">[in] IMF_FORMAT documentation is uncertain</param>
		/// <param name="MultiPage">[in][optional] VariantWrapper* documentation is uncertain</param>
		/// <param name="Range">[in][optional] VariantWrapper* documentation is uncertain</param>
		/// <param name="NumberingBase">[in][optional] VariantWrapper* documentation is uncertain</param>
		/// <param name="NumberingDigits">[in][optional] VariantWrapper* documentation is uncertain</param>
		/// <param name="IMAGEINDEX">[in][optional] VariantWrapper* documentation is uncertain</param>
		[SecuritySafeCritical]
		public void SaveImages(string FileName, IMF_FORMAT Format, [Optional] object MultiPage, [Optional] object Range, [Optional] object NumberingBase, [Optional] object NumberingDigits, [Optional] object IMAGEINDEX)
		{
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_3 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(MultiPage);
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_5 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Range);
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_6 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(NumberingBase);
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_7 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(NumberingDigits);
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_8 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(IMAGEINDEX);
			// All five optional arguments are converted to VARIANTs before the single native call.
			// They are then cleared one by one after the call has returned.
			Marshal.ThrowExceptionForHR(pSaveImages(pInterface, FileName, Format, marshal_3, marshal_5, marshal_6, marshal_7, marshal_8));
			marshal_3.Clear();
			marshal_5.Clear();
			marshal_6.Clear();
			marshal_7.Clear();
			marshal_8.Clear();
		}

		/// <summary>
		/// Performs image preprocessing
		/// </summary>
		/// <param name="Pages">[in][optional] VariantWrapper* documentation is uncertain</param>
		[SecuritySafeCritical]
		public void ImagePreprocess([Optional] object Pages)
		{
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_0 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Pages);
			// The optional Pages argument goes through Variant.ToVariant, so the native side
			// receives whatever VARIANT that conversion produces for an omitted or null value.
			Marshal.ThrowExceptionForHR(pImagePreprocess(pInterface, marshal_0));
			marshal_0.Clear();
		}

		/// <summary>
		/// Sets a preprocessing template
		/// </summary>
		/// <param name="Name">[in] BSTR documentation is uncertain</param>
		/// <param name="Embedded">[in] VARIANT_BOOL documentation is uncertain</param>
		[SecuritySafeCritical]
		public void SetPreprocessTemplate(string Name, bool Embedded)
		{
			// VARIANT_BOOL uses -1 for true and 0 for false, so true is sent as -1, not 1.
			Marshal.ThrowExceptionForHR(pSetPreprocessTemplate(pInterface, Name, Embedded ? (short)-1 : (short)0));
		}

		/// <summary>
		/// Gets current preprocessing template
		/// </summary>
		/// <param name="Name">[out] BSTR* documentation is uncertain</param>
		/// <param name="Embedded">[out] VARIANT_BOOL* documentation is uncertain</param>
		[SecuritySafeCritical]
		public void GetPreprocessTemplate(out string Name, out bool Embedded)
		{
			short embedded_0;
			Marshal.ThrowExceptionForHR(pGetPreprocessTemplate(pInterface, out Name, out embedded_0));
			// Only -1 is read as true. Any other value, including 1, comes back as false.
			Embedded = (embedded_0 == -1 ? 1 : 0) != 0;
		}

		/// <summary>
		/// Applies preprocessing template to document page(s)
		/// </summary>
		/// <param name="Name">[in] BSTR documentation is uncertain</param>
		/// <param name="Embedded">[in] VARIANT_BOOL documentation is uncertain</param>
		/// <param name="Pages">[in][optional] VariantWrapper* documentation is uncertain</param>
		[SecuritySafeCritical]
		public void ApplyPreprocessTemplate(string Name, bool Embedded, [Optional] object Pages)
		{
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_2 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Pages);
			// Embedded is converted to VARIANT_BOOL (-1 or 0) in the same way as
			// SetPreprocessTemplate.
			Marshal.ThrowExceptionForHR(pApplyPreprocessTemplate(pInterface, Name, Embedded ? (short)-1 : (short)0, marshal_2));
			marshal_2.Clear();
		}

		/// <summary>
		/// Runs Zoning on the document image
		/// </summary>
		/// <param name="Flags">[in][optional][defaultvalue(0)] long documentation is uncertain</param>
		/// <param name="Pages">[in][optional] VariantWrapper* documentation is uncertain</param>
		[SecuritySafeCritical]
		public void LocateZones([Optional, DefaultParameterValue(0)] int Flags, [Optional] object Pages)
		{
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_1 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Pages);
			// Flags defaults to 0 when the caller omits it.
			Marshal.ThrowExceptionForHR(pLocateZones(pInterface, Flags, marshal_1));
			marshal_1.Clear();
		}

		/// <summary>
		/// Imports collection data
		/// </summary>
		/// <param name="Type">[in] CD_TYPE documentation is uncertain</param>
		/// <param name="Name">[in] BSTR documentation is uncertain</param>
		/// <param name="FileName">[in] BSTR documentation is uncertain</param>
		[SecuritySafeCritical]
		public void CDImport(CD_TYPE Type, string Name, string FileName)
		{
			// Type selects which collection the import targets; Name and FileName are forwarded
			// unchanged.
			Marshal.ThrowExceptionForHR(pCDImport(pInterface, Type, Name, FileName));
		}

		/// <summary>
		/// Export collection data
		/// </summary>
		[SecuritySafeCritical]
		public void CDExport(CD_TYPE Type, string Name, string FileName)
		{
			// Same argument order as CDImport: type, name, then file name.
			Marshal.ThrowExceptionForHR(pCDExport(pInterface, Type, Name, FileName));
		}

		/// <summary>
		/// Removes pairs using supplied or default criteria
		/// </summary>
		[SecuritySafeCritical]
		public void CDRemove(CD_TYPE Type, string Name)
		{
			// Type and Name are forwarded unchanged; which pairs are removed is decided by the
			// native side.
			Marshal.ThrowExceptionForHR(pCDRemove(pInterface, Type, Name));
		}

		/// <summary>
		/// Returns number of pairs
		/// </summary>
		[SecuritySafeCritical]
		public int CDCount(CD_TYPE Type)
		{
			int retval_0;
			Marshal.ThrowExceptionForHR(pCDCount(pInterface, Type, out retval_0));
			// The count is returned only when the HRESULT indicates success; otherwise the method
			// throws.
			return retval_0;
		}

		/// <summary>
		/// Returns the name at the supplied index
		/// </summary>
		/// <param name="Index">[in] int documentation is uncertain</param>
		[SecuritySafeCritical]
		public string CDName(CD_TYPE Type, int Index)
		{
			string retval_0;
			Marshal.ThrowExceptionForHR(pCDName(pInterface, Type, Index, out retval_0));
			// The string comes back through the delegate's out parameter; a failing HRESULT throws
			// before it is returned.
			return retval_0;
		}

		/// <summary>
		/// Sets new data for a collection pair
		/// </summary>
		[SecuritySafeCritical]
		public void CDSetData(CD_TYPE Type, string Name, object Data)
		{
			/* Marshaling [in] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_2 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Data);
			// Data is converted to a VARIANT for the duration of the call and cleared afterward.
			Marshal.ThrowExceptionForHR(pCDSetData(pInterface, Type, Name, marshal_2));
			marshal_2.Clear();
		}

		/// <summary>
		/// Retrieves the value for a collection pair
		/// </summary>
		[SecuritySafeCritical]
		public object CDGetData(CD_TYPE Type, string Name)
		{
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant retval_0;
			/* Marshaling [out,retval] (VariantWrapper*) VARIANT to (object return value), type=(avalon) */
			Marshal.ThrowExceptionForHR(pCDGetData(pInterface, Type, Name, out retval_0));
			// The value is converted to a managed object before Clear, because clearing first
			// would discard the returned data.
			object retval_marshal_0 = retval_0.ToObject();
			// Clear runs only on the success path, after the value has been copied out by
			// ToObject.
			retval_0.Clear();
			return retval_marshal_0;
		}

		/// <summary>
		/// Applies zone template to document page(s)
		/// </summary>
		/// <param name="Name">[in] BSTR documentation is uncertain</param>
		/// <param name="Embedded">[in] VARIANT_BOOL documentation is uncertain</param>
		/// <param name="Pages">[in][optional] VariantWrapper* documentation is uncertain</param>
		[SecuritySafeCritical]
		public void ApplyZoneTemplate(string Name, bool Embedded, [Optional] object Pages)
		{
			/* Marshaling [in] [optional] VariantWrapper to [in] VARIANT, type=(avalon) */
			global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant marshal_2 = global::Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Pages);
			// Embedded is sent as VARIANT_BOOL -1 or 0. The Pages VARIANT is built from the
			// optional argument before the call and cleared after it.
			Marshal.ThrowExceptionForHR(pApplyZoneTemplate(pInterface, Name, Embedded ? (short)-1 : (short)0, marshal_2));
			marshal_2.Clear();
		}

	}
}
