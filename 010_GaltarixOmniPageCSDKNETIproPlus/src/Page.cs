/*
 * Wraps one native page object, reached through a COM-style interface pointer, and exposes its
 * operations as .NET methods and properties. The constructor walks the interface's function table
 * once and binds each slot in turn to a typed delegate stored in a field. Every later member
 * passes pInterface as the first argument to one of those delegates, and
 * Marshal.ThrowExceptionForHR turns a failing HRESULT into an exception. Results come back in a
 * few shapes: interface pointers wrapped in new wrapper objects that take over the returned
 * reference, short flags where -1 means true, strings and arrays through custom marshalers, and
 * Variant values that are converted and cleared around each call. Equality and hashing both use
 * the native unique ID, so two wrappers for the same page compare equal.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// Each instance owns one interface pointer, stored in pInterface, and one VTable. Every member
    /// below passes that same pointer to the native side, so a wrapper can only be used while the
    /// native page behind it is alive.
    /// </summary>
    public class Page : CoClass
    {
        /// <summary>
        /// There is one delegate field per native function slot. Each is assigned once in the
        /// constructor and never reassigned in this class, and the attributes hide the fields from
        /// IntelliSense and the debugger's variable views. The slot a delegate is bound to is
        /// decided by the order of the reads in the constructor, not by the order of these
        /// declarations.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetPageNumberDelegate pGetPageNumber;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetActiveDelegate pGetActive;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetPreprocessedDelegate pGetPreprocessed;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetRecognizedDelegate pGetRecognized;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetImageDelegate pGetImage;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetUserZonesDelegate pGetUserZones;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetOCRZonesDelegate pGetOCRZones;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetStatisticsDelegate pGetStatistics;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetDocumentDelegate pGetDocument;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetFrameCountDelegate pGetFrameCount;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CharactersDelegate pCharacters;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CharacterArrayDelegate pCharacterArray;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.SetSelectedDelegate pSetSelected;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetSelectedDelegate pGetSelected;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.SetNoteDelegate pSetNote;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetNoteDelegate pGetNote;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.SetFindAdditionalZonesDelegate pSetFindAdditionalZones;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetFindAdditionalZonesDelegate pGetFindAdditionalZones;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.SaveImageDelegate pSaveImage;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.SaveImageAreaDelegate pSaveImageArea;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.RemoveLinesDelegate pRemoveLines;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.ImagePreprocessDelegate pImagePreprocess;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.ApplyPreprocessTemplateDelegate pApplyPreprocessTemplate;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.ApplyZoneTemplateDelegate pApplyZoneTemplate;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.ApplyFormTemplateDelegate pApplyFormTemplate;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.SaveFormTemplateDelegate pSaveFormTemplate;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.RecommendUserZoneDelegate pRecommendUserZone;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.LocateZonesDelegate pLocateZones;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CreateFormTemplateDelegate pCreateFormTemplate;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.RecognizeDelegate pRecognize;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.ConvertResultsDelegate pConvertResults;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CDRemoveDelegate pCDRemove;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CDCountDelegate pCDCount;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CDNameDelegate pCDName;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CDSetDataDelegate pCDSetData;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CDGetDataDelegate pCDGetData;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CopyPageDelegate pCopyPage;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.MovePageDelegate pMovePage;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.DetectFillingMethodDelegate pDetectFillingMethod;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.DetectDropoutColorWeightsDelegate pDetectDropoutColorWeights;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetFrameInfoDelegate pGetFrameInfo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.ConvertToDirectTXTDelegate pConvertToDirectTXT;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetKeepZoneOrderDelegate pGetKeepZoneOrder;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.SetKeepZoneOrderDelegate pSetKeepZoneOrder;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetBookmarkedDelegate pGetBookmarked;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.SetBookmarkedDelegate pSetBookmarked;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetStateDelegate pGetState;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetUniqueIDDelegate pGetUniqueID;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetBackgroundZonesDelegate pGetBackgroundZones;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetRealTimeZoneManagerDelegate pGetRealTimeZoneManager;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetPreprocessInfoDelegate pGetPreprocessInfo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetLanguageDelegate pGetLanguage;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.CheckFormTemplateDelegate pCheckFormTemplate;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetClassificationInfoDelegate pGetClassificationInfo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetClassificationProjectDelegate pGetClassificationProject;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page.GetAppliedTemplateDelegate pGetAppliedTemplate;
        /// <summary>
        /// This is the function table for this instance. The constructor calls Initialize on it
        /// before any delegate is read, and takes pAddRef from it when asked to add a reference.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// Returns the table the constructor filled, through the member that CoClass declares as
        /// overridable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get
            {
                return this.vtable;
            }
        }

        /// <summary>
        /// Binds this wrapper to an existing native interface pointer. The addref argument decides
        /// ownership. Pass true when the caller keeps its own reference and this wrapper needs
        /// another one. Pass false when the wrapper takes over a reference the native side already
        /// counted; every getter in this class does this with the pointers it receives.
        /// </summary>
        [SecuritySafeCritical]
        internal Page(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // Initialize returns the address that the first ReadFunction call reads from. The
            // false argument is passed through to VTable unchanged.
            IntPtr pVT = this.vtable.Initialize(this.pInterface, false);
            // Each ReadFunction call takes the slot that pVT points at and advances pVT through
            // the ref, so these reads bind slots strictly in sequence. Inserting, removing or
            // reordering any line shifts every later delegate onto the wrong native function. For
            // example, swapping this line with the next would make PageNumber call the function
            // that belongs to Active.
            this.pGetPageNumber = this.vtable.ReadFunction<Page.GetPageNumberDelegate>(ref pVT);
            this.pGetActive = this.vtable.ReadFunction<Page.GetActiveDelegate>(ref pVT);
            this.pGetPreprocessed = this.vtable.ReadFunction<Page.GetPreprocessedDelegate>(ref pVT);
            this.pGetRecognized = this.vtable.ReadFunction<Page.GetRecognizedDelegate>(ref pVT);
            this.pGetImage = this.vtable.ReadFunction<Page.GetImageDelegate>(ref pVT);
            this.pGetUserZones = this.vtable.ReadFunction<Page.GetUserZonesDelegate>(ref pVT);
            this.pGetOCRZones = this.vtable.ReadFunction<Page.GetOCRZonesDelegate>(ref pVT);
            this.pGetStatistics = this.vtable.ReadFunction<Page.GetStatisticsDelegate>(ref pVT);
            this.pGetEngine = this.vtable.ReadFunction<Page.GetEngineDelegate>(ref pVT);
            this.pGetDocument = this.vtable.ReadFunction<Page.GetDocumentDelegate>(ref pVT);
            this.pGetFrameCount = this.vtable.ReadFunction<Page.GetFrameCountDelegate>(ref pVT);
            this.pCharacters = this.vtable.ReadFunction<Page.CharactersDelegate>(ref pVT);
            this.pCharacterArray = this.vtable.ReadFunction<Page.CharacterArrayDelegate>(ref pVT);
            this.pSetSelected = this.vtable.ReadFunction<Page.SetSelectedDelegate>(ref pVT);
            this.pGetSelected = this.vtable.ReadFunction<Page.GetSelectedDelegate>(ref pVT);
            this.pSetNote = this.vtable.ReadFunction<Page.SetNoteDelegate>(ref pVT);
            this.pGetNote = this.vtable.ReadFunction<Page.GetNoteDelegate>(ref pVT);
            this.pSetFindAdditionalZones = this.vtable.ReadFunction<Page.SetFindAdditionalZonesDelegate>(ref pVT);
            this.pGetFindAdditionalZones = this.vtable.ReadFunction<Page.GetFindAdditionalZonesDelegate>(ref pVT);
            this.pSaveImage = this.vtable.ReadFunction<Page.SaveImageDelegate>(ref pVT);
            this.pSaveImageArea = this.vtable.ReadFunction<Page.SaveImageAreaDelegate>(ref pVT);
            this.pRemoveLines = this.vtable.ReadFunction<Page.RemoveLinesDelegate>(ref pVT);
            this.pImagePreprocess = this.vtable.ReadFunction<Page.ImagePreprocessDelegate>(ref pVT);
            this.pApplyPreprocessTemplate = this.vtable.ReadFunction<Page.ApplyPreprocessTemplateDelegate>(ref pVT);
            this.pApplyZoneTemplate = this.vtable.ReadFunction<Page.ApplyZoneTemplateDelegate>(ref pVT);
            this.pApplyFormTemplate = this.vtable.ReadFunction<Page.ApplyFormTemplateDelegate>(ref pVT);
            this.pSaveFormTemplate = this.vtable.ReadFunction<Page.SaveFormTemplateDelegate>(ref pVT);
            this.pRecommendUserZone = this.vtable.ReadFunction<Page.RecommendUserZoneDelegate>(ref pVT);
            this.pLocateZones = this.vtable.ReadFunction<Page.LocateZonesDelegate>(ref pVT);
            this.pCreateFormTemplate = this.vtable.ReadFunction<Page.CreateFormTemplateDelegate>(ref pVT);
            this.pRecognize = this.vtable.ReadFunction<Page.RecognizeDelegate>(ref pVT);
            this.pConvertResults = this.vtable.ReadFunction<Page.ConvertResultsDelegate>(ref pVT);
            this.pCDRemove = this.vtable.ReadFunction<Page.CDRemoveDelegate>(ref pVT);
            this.pCDCount = this.vtable.ReadFunction<Page.CDCountDelegate>(ref pVT);
            this.pCDName = this.vtable.ReadFunction<Page.CDNameDelegate>(ref pVT);
            this.pCDSetData = this.vtable.ReadFunction<Page.CDSetDataDelegate>(ref pVT);
            this.pCDGetData = this.vtable.ReadFunction<Page.CDGetDataDelegate>(ref pVT);
            this.pCopyPage = this.vtable.ReadFunction<Page.CopyPageDelegate>(ref pVT);
            this.pMovePage = this.vtable.ReadFunction<Page.MovePageDelegate>(ref pVT);
            this.pDetectFillingMethod = this.vtable.ReadFunction<Page.DetectFillingMethodDelegate>(ref pVT);
            this.pDetectDropoutColorWeights = this.vtable.ReadFunction<Page.DetectDropoutColorWeightsDelegate>(ref pVT);
            this.pGetFrameInfo = this.vtable.ReadFunction<Page.GetFrameInfoDelegate>(ref pVT);
            this.pConvertToDirectTXT = this.vtable.ReadFunction<Page.ConvertToDirectTXTDelegate>(ref pVT);
            this.pGetKeepZoneOrder = this.vtable.ReadFunction<Page.GetKeepZoneOrderDelegate>(ref pVT);
            this.pSetKeepZoneOrder = this.vtable.ReadFunction<Page.SetKeepZoneOrderDelegate>(ref pVT);
            this.pGetBookmarked = this.vtable.ReadFunction<Page.GetBookmarkedDelegate>(ref pVT);
            this.pSetBookmarked = this.vtable.ReadFunction<Page.SetBookmarkedDelegate>(ref pVT);
            this.pGetState = this.vtable.ReadFunction<Page.GetStateDelegate>(ref pVT);
            this.pGetUniqueID = this.vtable.ReadFunction<Page.GetUniqueIDDelegate>(ref pVT);
            this.pGetBackgroundZones = this.vtable.ReadFunction<Page.GetBackgroundZonesDelegate>(ref pVT);
            this.pGetRealTimeZoneManager = this.vtable.ReadFunction<Page.GetRealTimeZoneManagerDelegate>(ref pVT);
            this.pGetPreprocessInfo = this.vtable.ReadFunction<Page.GetPreprocessInfoDelegate>(ref pVT);
            this.pGetLanguage = this.vtable.ReadFunction<Page.GetLanguageDelegate>(ref pVT);
            this.pCheckFormTemplate = this.vtable.ReadFunction<Page.CheckFormTemplateDelegate>(ref pVT);
            this.pGetClassificationInfo = this.vtable.ReadFunction<Page.GetClassificationInfoDelegate>(ref pVT);
            this.pGetClassificationProject = this.vtable.ReadFunction<Page.GetClassificationProjectDelegate>(ref pVT);
            this.pGetAppliedTemplate = this.vtable.ReadFunction<Page.GetAppliedTemplateDelegate>(ref pVT);
            // The extra reference is taken only after all slots are bound, using the pAddRef that
            // the same table supplies.
            if (addref)
            {
                this.vtable.pAddRef(this.pInterface);
            }
        }

        /// <summary>
        /// The incoming value of Image is ignored and always replaced. A null native pointer gives
        /// null; any other pointer gives a new Image wrapper built with addref false, so that
        /// wrapper owns the reference the native call returned. Each call builds a fresh wrapper,
        /// so two calls give two distinct .NET objects.
        /// </summary>
        [SecuritySafeCritical]
        public void GetImage(ref Image Image)
        {
            IntPtr ptr;
            // ThrowExceptionForHR throws for a failure HRESULT and returns for success codes, so
            // the assignment below runs only when the native call succeeded.
            Marshal.ThrowExceptionForHR(this.pGetImage(this.pInterface, out ptr));
            Image = (ptr == IntPtr.Zero) ? null : new Image(ptr, false);
        }

        /// <summary>
        /// Uses the same pattern as GetImage. The ref argument is overwritten, a null pointer
        /// becomes null, and a non-null pointer is wrapped without adding another reference.
        /// </summary>
        [SecuritySafeCritical]
        public void GetUserZones(ref UserZones UserZones)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetUserZones(this.pInterface, out ptr));
            UserZones = (ptr == IntPtr.Zero) ? null : new UserZones(ptr, false);
        }

        /// <summary>
        /// Wraps the OCR zone collection pointer the same way GetImage wraps its image. The
        /// caller's previous value is discarded, even when the result is null.
        /// </summary>
        [SecuritySafeCritical]
        public void GetOCRZones(ref OCRZones OCRZones)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetOCRZones(this.pInterface, out ptr));
            OCRZones = (ptr == IntPtr.Zero) ? null : new OCRZones(ptr, false);
        }

        /// <summary>
        /// Wraps the statistics pointer. As with the other ref getters here, whatever the caller
        /// passed in is overwritten.
        /// </summary>
        [SecuritySafeCritical]
        public void GetStatistics(ref Statistics Statistics)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetStatistics(this.pInterface, out ptr));
            Statistics = (ptr == IntPtr.Zero) ? null : new Statistics(ptr, false);
        }

        /// <summary>
        /// Takes out rather than ref, so the caller need not initialise the variable. Otherwise the
        /// pointer is wrapped exactly as in GetImage, with the new Engine owning the returned
        /// reference.
        /// </summary>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptr));
            Engine = (ptr == IntPtr.Zero) ? null : new Engine(ptr, false);
        }

        /// <summary>
        /// Like GetEngine, this uses out. A null pointer gives null; any other pointer gives a new
        /// Document wrapper built without an extra reference.
        /// </summary>
        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetDocument(this.pInterface, out ptr));
            Document = (ptr == IntPtr.Zero) ? null : new Document(ptr, false);
        }

        /// <summary>
        /// Both selectors are converted to Variants before the call and cleared after it, which
        /// releases whatever the Variants hold. When a caller omits an optional argument, C# passes
        /// Type.Missing, and Variant.ToVariant decides how that is encoded for the native side.
        /// </summary>
        [SecuritySafeCritical]
        public void Characters([Optional] object OCRZoneIndex, [Optional] object CellNumber, ref Characters Characters)
        {
            Variant variant = Variant.ToVariant(OCRZoneIndex);
            Variant variant2 = Variant.ToVariant(CellNumber);
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pCharacters(this.pInterface, variant, variant2, out ptr));
            // The Variants are cleared only after the native call has returned, because the callee
            // reads them during the call. Clearing them earlier would hand it released data.
            variant.Clear();
            variant2.Clear();
            // The wrapper is built last, after both Variants are cleared, using the same null
            // check and ownership rule as the other pointer getters.
            Characters = (ptr == IntPtr.Zero) ? null : new Characters(ptr, false);
        }

        /// <summary>
        /// Takes the same optional selectors as Characters but returns a plain array produced by
        /// the array marshaler. No wrapper object or reference count is involved in the result.
        /// </summary>
        [SecuritySafeCritical]
        public IPROCHARACTER[] CharacterArray([Optional] object OCRZoneIndex, [Optional] object CellNumber)
        {
            Variant variant = Variant.ToVariant(OCRZoneIndex);
            Variant variant2 = Variant.ToVariant(CellNumber);
            IPROCHARACTER[] array;
            Marshal.ThrowExceptionForHR(this.pCharacterArray(this.pInterface, variant, variant2, out array));
            variant.Clear();
            variant2.Clear();
            return array;
        }

        /// <summary>
        /// Append is converted to the native boolean convention: -1 for true and 0 for false.
        /// IMAGEINDEX defaults to II_CURRENT, and FileName is sent as a BSTR through the custom
        /// marshaler.
        /// </summary>
        [SecuritySafeCritical]
        public void SaveImage(string FileName, IMF_FORMAT Format, IMAGEINDEX IMAGEINDEX = Galtarix.OmniPageCSDK.IproPlus.IMAGEINDEX.II_CURRENT, bool Append = false)
        {
            Marshal.ThrowExceptionForHR(this.pSaveImage(this.pInterface, FileName, Format, IMAGEINDEX, Append ? ((short) (-1)) : ((short) 0)));
        }

        /// <summary>
        /// Rect is passed by reference to match the native signature, which takes the rectangle by
        /// address. Append is encoded as -1 or 0, as in SaveImage.
        /// </summary>
        [SecuritySafeCritical]
        public void SaveImageArea(string FileName, IMF_FORMAT Format, ref IPRORECT Rect, IMAGEINDEX IMAGEINDEX = Galtarix.OmniPageCSDK.IproPlus.IMAGEINDEX.II_CURRENT, bool Append = false)
        {
            Marshal.ThrowExceptionForHR(this.pSaveImageArea(this.pInterface, FileName, Format, ref Rect, IMAGEINDEX, Append ? ((short) (-1)) : ((short) 0)));
        }

        /// <summary>
        /// Calls the native operation and wraps the result object it reports. RemovedLines is null
        /// when the native pointer is null, and otherwise a new wrapper that owns the returned
        /// reference.
        /// </summary>
        [SecuritySafeCritical]
        public void RemoveLines(out RemovedLines RemovedLines)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pRemoveLines(this.pInterface, out ptr));
            RemovedLines = (ptr == IntPtr.Zero) ? null : new RemovedLines(ptr, false);
        }

        /// <summary>
        /// Returns nothing. A failure shows up only as an exception raised from the HRESULT.
        /// </summary>
        [SecuritySafeCritical]
        public void ImagePreprocess()
        {
            Marshal.ThrowExceptionForHR(this.pImagePreprocess(this.pInterface));
        }

        /// <summary>
        /// The four template methods that follow share one shape: Name crosses as a BSTR through
        /// the custom marshaler, and Embedded is sent as -1 for true or 0 for false.
        /// </summary>
        [SecuritySafeCritical]
        public void ApplyPreprocessTemplate(string Name, bool Embedded)
        {
            Marshal.ThrowExceptionForHR(this.pApplyPreprocessTemplate(this.pInterface, Name, Embedded ? ((short) (-1)) : ((short) 0)));
        }

        /// <summary>
        /// Same encoding as ApplyPreprocessTemplate. Only the native slot that is called differs.
        /// </summary>
        [SecuritySafeCritical]
        public void ApplyZoneTemplate(string Name, bool Embedded)
        {
            Marshal.ThrowExceptionForHR(this.pApplyZoneTemplate(this.pInterface, Name, Embedded ? ((short) (-1)) : ((short) 0)));
        }

        /// <summary>
        /// Same encoding as the other template methods. Embedded true becomes -1 and false becomes
        /// 0.
        /// </summary>
        [SecuritySafeCritical]
        public void ApplyFormTemplate(string Name, bool Embedded)
        {
            Marshal.ThrowExceptionForHR(this.pApplyFormTemplate(this.pInterface, Name, Embedded ? ((short) (-1)) : ((short) 0)));
        }

        /// <summary>
        /// Uses the same Name and Embedded encoding as the apply methods, but calls the save slot.
        /// </summary>
        [SecuritySafeCritical]
        public void SaveFormTemplate(string Name, bool Embedded)
        {
            Marshal.ThrowExceptionForHR(this.pSaveFormTemplate(this.pInterface, Name, Embedded ? ((short) (-1)) : ((short) 0)));
        }

        /// <summary>
        /// Sends the point (x, y) and receives two results: the rectangle through the out
        /// parameter, and the zone type, which becomes the return value. On a failing HRESULT the
        /// method throws instead of returning.
        /// </summary>
        [SecuritySafeCritical]
        public ZONETYPE RecommendUserZone(int x, int y, out IPRORECT Rect)
        {
            ZONETYPE zonetype;
            Marshal.ThrowExceptionForHR(this.pRecommendUserZone(this.pInterface, x, y, out Rect, out zonetype));
            return zonetype;
        }

        /// <summary>
        /// Flags is passed through unchanged. When the caller gives none, the default 0 is sent.
        /// </summary>
        [SecuritySafeCritical]
        public void LocateZones(int Flags = 0)
        {
            Marshal.ThrowExceptionForHR(this.pLocateZones(this.pInterface, Flags));
        }

        [SecuritySafeCritical]
        public void CreateFormTemplate()
        {
            Marshal.ThrowExceptionForHR(this.pCreateFormTemplate(this.pInterface));
        }

        [SecuritySafeCritical]
        public void Recognize()
        {
            Marshal.ThrowExceptionForHR(this.pRecognize(this.pInterface));
        }

        /// <summary>
        /// A null Converter is sent as a zero pointer. Otherwise the converter's own pInterface is
        /// passed without adding a reference, so the Converter object must stay alive until this
        /// call returns.
        /// </summary>
        [SecuritySafeCritical]
        public void ConvertResults(string FileName = "", Converter Converter = null)
        {
            Marshal.ThrowExceptionForHR(this.pConvertResults(this.pInterface, FileName, (Converter == null) ? IntPtr.Zero : Converter.pInterface));
        }

        /// <summary>
        /// The CD methods address entries by a CD_TYPE plus either a name (CDRemove, CDSetData,
        /// CDGetData) or an index (CDName). CDCount reports how many entries of a type exist, so a
        /// caller can list entries by pairing CDCount with CDName.
        /// </summary>
        [SecuritySafeCritical]
        public void CDRemove(CD_TYPE Type, string Name)
        {
            Marshal.ThrowExceptionForHR(this.pCDRemove(this.pInterface, Type, Name));
        }

        /// <summary>
        /// Returns the count exactly as the native side reports it. The count is not cached.
        /// </summary>
        [SecuritySafeCritical]
        public int CDCount(CD_TYPE Type)
        {
            int num;
            Marshal.ThrowExceptionForHR(this.pCDCount(this.pInterface, Type, out num));
            return num;
        }

        /// <summary>
        /// Index is passed through unchanged. The name comes back as a BSTR, which the marshaler
        /// turns into a managed string.
        /// </summary>
        [SecuritySafeCritical]
        public string CDName(CD_TYPE Type, int Index)
        {
            string str;
            Marshal.ThrowExceptionForHR(this.pCDName(this.pInterface, Type, Index, out str));
            return str;
        }

        /// <summary>
        /// Data is converted to a Variant for the call and cleared once the native side has
        /// returned.
        /// </summary>
        [SecuritySafeCritical]
        public void CDSetData(CD_TYPE Type, string Name, object Data)
        {
            Variant variant = Variant.ToVariant(Data);
            Marshal.ThrowExceptionForHR(this.pCDSetData(this.pInterface, Type, Name, variant));
            variant.Clear();
        }

        /// <summary>
        /// The returned Variant is converted to a managed object first and cleared only afterwards,
        /// so the object handed back no longer depends on the Variant's native storage. Reversing
        /// these two steps would convert a value that has already been cleared.
        /// </summary>
        [SecuritySafeCritical]
        public object CDGetData(CD_TYPE Type, string Name)
        {
            Variant variant;
            Marshal.ThrowExceptionForHR(this.pCDGetData(this.pInterface, Type, Name, out variant));
            object obj2 = variant.ToObject();
            variant.Clear();
            return obj2;
        }

        /// <summary>
        /// A null Document is sent as a zero pointer; otherwise that document's own pointer is
        /// passed without adding a reference. An omitted PageIndex arrives as Type.Missing and is
        /// converted by Variant.ToVariant.
        /// </summary>
        [SecuritySafeCritical]
        public void CopyPage(Document Document, [Optional] object PageIndex)
        {
            Variant variant = Variant.ToVariant(PageIndex);
            Marshal.ThrowExceptionForHR(this.pCopyPage(this.pInterface, (Document == null) ? IntPtr.Zero : Document.pInterface, variant));
            variant.Clear();
        }

        /// <summary>
        /// Handles its arguments exactly as CopyPage does. The two methods differ only in which
        /// native slot they call.
        /// </summary>
        [SecuritySafeCritical]
        public void MovePage(Document Document, [Optional] object PageIndex)
        {
            Variant variant = Variant.ToVariant(PageIndex);
            Marshal.ThrowExceptionForHR(this.pMovePage(this.pInterface, (Document == null) ? IntPtr.Zero : Document.pInterface, variant));
            variant.Clear();
        }

        [SecuritySafeCritical]
        public void DetectFillingMethod()
        {
            Marshal.ThrowExceptionForHR(this.pDetectFillingMethod(this.pInterface));
        }

        /// <summary>
        /// Returns three weights through out parameters. Rect travels by address, and CSImgIndex
        /// selects the image, defaulting to II_CURRENT.
        /// </summary>
        [SecuritySafeCritical]
        public void DetectDropoutColorWeights(out int WRed, out int WGreen, out int WBlue, ref IPRORECT Rect, IMAGEINDEX CSImgIndex = IMAGEINDEX.II_CURRENT)
        {
            Marshal.ThrowExceptionForHR(this.pDetectDropoutColorWeights(this.pInterface, out WRed, out WGreen, out WBlue, ref Rect, CSImgIndex));
        }

        /// <summary>
        /// Index and Image are passed through unchanged. The frame description comes back through
        /// an out parameter and is returned directly.
        /// </summary>
        [SecuritySafeCritical]
        public IPROFRAME GetFrameInfo(int Index, IMAGEINDEX Image = IMAGEINDEX.II_CURRENT)
        {
            IPROFRAME iproframe;
            Marshal.ThrowExceptionForHR(this.pGetFrameInfo(this.pInterface, Index, Image, out iproframe));
            return iproframe;
        }

        [SecuritySafeCritical]
        public void ConvertToDirectTXT(string FileName, DTXTOUTPUTFORMATS Format)
        {
            Marshal.ThrowExceptionForHR(this.pConvertToDirectTXT(this.pInterface, FileName, Format));
        }

        /// <summary>
        /// Compares by the native UniqueID rather than by reference, so two wrappers built by
        /// separate calls for the same page are equal. Any argument that is not a Page, including
        /// null, gives false. Otherwise the comparison makes two native calls and throws if either
        /// one fails.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            Page page = obj as Page;
            return ((page != null) && (page.UniqueID == this.UniqueID));
        }

        /// <summary>
        /// Uses the same UniqueID as Equals, so equal pages always share a hash code. The value is
        /// fetched from the native side on every call, so it is stable only as long as the native
        /// ID is.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            return this.UniqueID;
        }

        /// <summary>
        /// Uses out, like GetEngine. A null pointer gives null, and a non-null pointer becomes a
        /// new wrapper that owns the returned reference.
        /// </summary>
        [SecuritySafeCritical]
        public void GetBackgroundZones(out BackgroundZones BackgroundZones)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetBackgroundZones(this.pInterface, out ptr));
            BackgroundZones = (ptr == IntPtr.Zero) ? null : new BackgroundZones(ptr, false);
        }

        /// <summary>
        /// Returns the string the native side produces, converted from a BSTR by the custom
        /// marshaler.
        /// </summary>
        [SecuritySafeCritical]
        public string CheckFormTemplate()
        {
            string str;
            Marshal.ThrowExceptionForHR(this.pCheckFormTemplate(this.pInterface, out str));
            return str;
        }

        /// <summary>
        /// Returns three results: two numbers through out parameters, and the string as the return
        /// value.
        /// </summary>
        [SecuritySafeCritical]
        public string GetClassificationProject(out int Confidence, out int ClassCount)
        {
            string str;
            Marshal.ThrowExceptionForHR(this.pGetClassificationProject(this.pInterface, out Confidence, out ClassCount, out str));
            return str;
        }

        /// <summary>
        /// Inside this method, PageNumber names the out parameter, which hides the property of the
        /// same name. Confidence and PageNumber are filled by the native call, and the string
        /// becomes the return value.
        /// </summary>
        [SecuritySafeCritical]
        public string GetAppliedTemplate(out int Confidence, out int PageNumber)
        {
            string str;
            Marshal.ThrowExceptionForHR(this.pGetAppliedTemplate(this.pInterface, out Confidence, out PageNumber, out str));
            return str;
        }

        /// <summary>
        /// Read-only. A native -1 maps to true and every other value maps to false; for example, 0
        /// gives false and 1 also gives false.
        /// </summary>
        public bool Active
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetActive(this.pInterface, out num));
                return (num == -1);
            }
        }

        /// <summary>
        /// Writes send -1 for true and 0 for false, and reads accept only -1 as true, so a value
        /// written here reads back unchanged.
        /// </summary>
        public bool Bookmarked
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetBookmarked(this.pInterface, out num));
                return (num == -1);
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetBookmarked(this.pInterface, value ? ((short) (-1)) : ((short) 0)));
            }
        }

        /// <summary>
        /// Each read calls the native side and builds a new array through the custom array
        /// marshaler, so repeated reads allocate repeatedly.
        /// </summary>
        public DOCCLASSIFICATIONINFO[] ClassificationInfo
        {
            [SecuritySafeCritical]
            get
            {
                DOCCLASSIFICATIONINFO[] docclassificationinfoArray;
                Marshal.ThrowExceptionForHR(this.pGetClassificationInfo(this.pInterface, out docclassificationinfoArray));
                return docclassificationinfoArray;
            }
        }

        /// <summary>
        /// Uses the same -1 or 0 convention as Bookmarked in both directions. Nothing is cached on
        /// the managed side.
        /// </summary>
        public bool FindAdditionalZones
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetFindAdditionalZones(this.pInterface, out num));
                return (num == -1);
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetFindAdditionalZones(this.pInterface, value ? ((short) (-1)) : ((short) 0)));
            }
        }

        /// <summary>
        /// Each read queries the native page; the value is not stored here.
        /// </summary>
        public int FrameCount
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                Marshal.ThrowExceptionForHR(this.pGetFrameCount(this.pInterface, out num));
                return num;
            }
        }

        /// <summary>
        /// Setter sends -1 or 0. The getter treats only -1 as true, so any other value reads as
        /// false.
        /// </summary>
        public bool KeepZoneOrder
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetKeepZoneOrder(this.pInterface, out num));
                return (num == -1);
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetKeepZoneOrder(this.pInterface, value ? ((short) (-1)) : ((short) 0)));
            }
        }

        /// <summary>
        /// The array is rebuilt from the native safe array by NativeSafeArrayMarshaler on every
        /// read.
        /// </summary>
        public LANGUAGES[] Language
        {
            [SecuritySafeCritical]
            get
            {
                LANGUAGES[] languagesArray;
                Marshal.ThrowExceptionForHR(this.pGetLanguage(this.pInterface, out languagesArray));
                return languagesArray;
            }
        }

        /// <summary>
        /// The setter sends the string through the BSTR marshaler, and the getter returns a newly
        /// marshalled string on each read.
        /// </summary>
        public string Note
        {
            [SecuritySafeCritical]
            get
            {
                string str;
                Marshal.ThrowExceptionForHR(this.pGetNote(this.pInterface, out str));
                return str;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetNote(this.pInterface, value));
            }
        }

        /// <summary>
        /// Fetched from the native side on each read rather than stored in the wrapper.
        /// </summary>
        public int PageNumber
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                Marshal.ThrowExceptionForHR(this.pGetPageNumber(this.pInterface, out num));
                return num;
            }
        }

        /// <summary>
        /// Returns the PREPROCINFO value that the native side writes through its out parameter.
        /// </summary>
        public PREPROCINFO PreprocessInfo
        {
            [SecuritySafeCritical]
            get
            {
                PREPROCINFO preprocinfo;
                Marshal.ThrowExceptionForHR(this.pGetPreprocessInfo(this.pInterface, out preprocinfo));
                return preprocinfo;
            }
        }

        /// <summary>
        /// Read-only flag; only a native -1 reads as true.
        /// </summary>
        public bool Preprocessed
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetPreprocessed(this.pInterface, out num));
                return (num == -1);
            }
        }

        /// <summary>
        /// Read-only flag with the same -1 convention as Preprocessed.
        /// </summary>
        public bool Recognized
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetRecognized(this.pInterface, out num));
                return (num == -1);
            }
        }

        /// <summary>
        /// Readable and writable flag. Writes send -1 or 0, and only -1 reads back as true.
        /// </summary>
        public bool Selected
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetSelected(this.pInterface, out num));
                return (num == -1);
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetSelected(this.pInterface, value ? ((short) (-1)) : ((short) 0)));
            }
        }

        /// <summary>
        /// Returns the raw int the native side reports. No bits are decoded here.
        /// </summary>
        public int State
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                Marshal.ThrowExceptionForHR(this.pGetState(this.pInterface, out num));
                return num;
            }
        }

        /// <summary>
        /// This is the identity that Equals and GetHashCode rely on. Every read is a native call
        /// and can throw.
        /// </summary>
        public int UniqueID
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                Marshal.ThrowExceptionForHR(this.pGetUniqueID(this.pInterface, out num));
                return num;
            }
        }

        /// <summary>
        /// The delegates below describe the native function signatures. Each returns an HRESULT as
        /// int and takes the interface pointer first. SuppressUnmanagedCodeSecurity makes code
        /// access security skip its stack walk when the delegate calls unmanaged code. Strings use
        /// NativeBstrMarshaler, so managed strings cross as BSTRs in both directions.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ApplyFormTemplateDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name, [In] short Embedded);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ApplyPreprocessTemplateDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name, [In] short Embedded);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ApplyZoneTemplateDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name, [In] short Embedded);

        /// <summary>
        /// Count is a plain out int. No custom marshaler is needed here.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CDCountDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, out int Count);

        /// <summary>
        /// Data is an out Variant that the caller must convert and then clear, as CDGetData does.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CDGetDataDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name, out Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Data);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CDNameDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In] int Index, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42"), Out] out string Name);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CDRemoveDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name);

        /// <summary>
        /// Data is passed in as a Variant, which CDSetData builds before the call and clears after
        /// it.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CDSetDataDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name, [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Data);

        /// <summary>
        /// The output array is produced by IPROCHARACTERArrayMarshaler rather than by the BSTR or
        /// safe-array marshalers used elsewhere in this class.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CharacterArrayDelegate([In] IntPtr pInterface, [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant OCRZoneIndex, [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant CellNumber, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.IPROCHARACTERArrayMarshaler"), Out] out IPROCHARACTER[] CharacterArray);

        /// <summary>
        /// Returns an interface pointer that Characters wraps with addref false.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CharactersDelegate([In] IntPtr pInterface, [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant OCRZoneIndex, [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant CellNumber, out IntPtr Characters);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CheckFormTemplateDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42"), Out] out string XML);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ConvertResultsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName, [In] IntPtr Converter);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ConvertToDirectTXTDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName, [In] DTXTOUTPUTFORMATS Format);

        /// <summary>
        /// Document is a raw interface pointer, or zero when the managed argument is null.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CopyPageDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant PageIndex);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int CreateFormTemplateDelegate([In] IntPtr pInterface);

        /// <summary>
        /// WRed, WGreen and WBlue are pure outputs. Rect is marked [In] and passed by address as an
        /// input.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int DetectDropoutColorWeightsDelegate([In] IntPtr pInterface, out int WRed, out int WGreen, out int WBlue, [In] ref IPRORECT Rect, [In] IMAGEINDEX CSImgIndex);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int DetectFillingMethodDelegate([In] IntPtr pInterface);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetActiveDelegate([In] IntPtr pInterface, out short Active);

        /// <summary>
        /// Two ints and one BSTR come back through out parameters. The wrapper returns the string.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetAppliedTemplateDelegate([In] IntPtr pInterface, out int Confidence, out int PageNumber, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42"), Out] out string Template);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetBackgroundZonesDelegate([In] IntPtr pInterface, out IntPtr BackgroundZones);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetBookmarkedDelegate([In] IntPtr pInterface, out short Bookmark);

        /// <summary>
        /// The info array is built by DOCCLASSIFICATIONINFOArrayMarshaler from the native output.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetClassificationInfoDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.DOCCLASSIFICATIONINFOArrayMarshaler"), Out] out DOCCLASSIFICATIONINFO[] Info);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetClassificationProjectDelegate([In] IntPtr pInterface, out int Confidence, out int ClassCount, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42"), Out] out string Project);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetFindAdditionalZonesDelegate([In] IntPtr pInterface, out short Find);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetFrameCountDelegate([In] IntPtr pInterface, out int FrameCount);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetFrameInfoDelegate([In] IntPtr pInterface, [In] int Index, [In] IMAGEINDEX Image, out IPROFRAME FrameInfo);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetImageDelegate([In] IntPtr pInterface, out IntPtr Image);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetKeepZoneOrderDelegate([In] IntPtr pInterface, out short Keep);

        /// <summary>
        /// Language arrives as a native safe array, which NativeSafeArrayMarshaler converts to
        /// LANGUAGES values.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetLanguageDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42"), Out] out LANGUAGES[] Language);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetNoteDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42"), Out] out string Note);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetOCRZonesDelegate([In] IntPtr pInterface, out IntPtr OCRZones);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetPageNumberDelegate([In] IntPtr pInterface, out int Number);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetPreprocessedDelegate([In] IntPtr pInterface, out short Preprocessed);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetPreprocessInfoDelegate([In] IntPtr pInterface, out PREPROCINFO Info);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetRealTimeZoneManagerDelegate();

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetRecognizedDelegate([In] IntPtr pInterface, out short Recognized);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetSelectedDelegate([In] IntPtr pInterface, out short Selected);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetStateDelegate([In] IntPtr pInterface, out int Flags);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetStatisticsDelegate([In] IntPtr pInterface, out IntPtr Statistics);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetUniqueIDDelegate([In] IntPtr pInterface, out int UniqueID);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetUserZonesDelegate([In] IntPtr pInterface, out IntPtr UserZones);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ImagePreprocessDelegate([In] IntPtr pInterface);

        /// <summary>
        /// Flags crosses as a plain int. LocateZones supplies 0 when the caller passes nothing.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int LocateZonesDelegate([In] IntPtr pInterface, [In] int Flags);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int MovePageDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant PageIndex);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int RecognizeDelegate([In] IntPtr pInterface);

        /// <summary>
        /// Rect and ZONETYPE are both outputs. The wrapper returns the zone type and passes Rect
        /// straight back to its caller.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int RecommendUserZoneDelegate([In] IntPtr pInterface, [In] int x, [In] int y, out IPRORECT Rect, out ZONETYPE ZONETYPE);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int RemoveLinesDelegate([In] IntPtr pInterface, out IntPtr RemovedLines);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SaveFormTemplateDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name, [In] short Embedded);

        /// <summary>
        /// Rect is passed by address, and Append uses the short -1 or 0 encoding.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SaveImageAreaDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName, [In] IMF_FORMAT Format, [In] ref IPRORECT Rect, [In] IMAGEINDEX IMAGEINDEX, [In] short Append);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SaveImageDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName, [In] IMF_FORMAT Format, [In] IMAGEINDEX IMAGEINDEX, [In] short Append);

        /// <summary>
        /// The Set delegates take their flag as short. The wrappers always send -1 or 0.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetBookmarkedDelegate([In] IntPtr pInterface, [In] short value);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetFindAdditionalZonesDelegate([In] IntPtr pInterface, [In] short value);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetKeepZoneOrderDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// value is marshalled to a BSTR for the duration of the call.
        /// </summary>
        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetNoteDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string value);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SetSelectedDelegate([In] IntPtr pInterface, [In] short value);
    }
}
