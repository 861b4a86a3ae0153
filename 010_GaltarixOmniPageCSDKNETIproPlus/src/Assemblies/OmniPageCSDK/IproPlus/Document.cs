/*
 * Declares part of the Document wrapper over a native OCR document interface. It holds two kinds
 * of types: public callback signatures that client code implements to hear about document events,
 * and internal signatures that describe native calls. Each internal delegate takes the native
 * interface pointer first and returns an int status. Any value or object it produces comes back
 * through out parameters: strings pass through NativeBstrMarshaler, objects come back as raw
 * IntPtr values, and flags travel as Int16. Only type declarations appear here, with no method
 * bodies.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security;
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

    /// <summary>
    /// Properties and methods to access an individual document.
    /// </summary>
    public partial class Document : CoClass
    {
        /// <summary>
        /// Notifies your program before a new document declared with the Document.LoadEx method (LoadEx=TRUE) on page 3-14 is opened...provides 
        /// a chance to ask the user if they want to continue.
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="UniqueID"></param>
        /// <param name="CanContinue"></param>
        public delegate void CanContinueHandler(Document Document, int UniqueID, ref bool CanContinue);

        /// <summary>
        /// Notifies your program of a chance to validate the New word produced by OCR.
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="Zone"></param>
        /// <param name="Page"></param>
        /// <param name="Word"></param>
        /// <param name="Opinion"></param>
        public delegate void CheckHandler(Document Document, int Page, int Zone, string Word, ref CHECKWORDRETURNCODE Opinion);

        /// <summary>
        /// Notifies your program that the indicated document has been closed.
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="UniqueID"></param>
        public delegate void DocumentClosedHandler(Document Document, int UniqueID);

        /// <summary>
        /// Notifies your program that the indicated document has been loaded.
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="UniqueID"></param>
        public delegate void DocumentLoadedHandler(Document Document, int UniqueID); 

        /// <summary>
        /// Notifies your program that the indicated document has been saved.
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="UniqueID"></param>
        public delegate void DocumentSavedHandler(Document Document, int UniqueID);

        /// <summary>
        /// EditorBrowsable(Never) hides this delegate from editor completion.
        /// SuppressUnmanagedCodeSecurity skips the runtime's stack-walk permission check on calls
        /// made through it. Every internal delegate below carries the same pair of attributes. This
        /// one takes nothing but the interface pointer, so the call acts on the whole document with
        /// no further input.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CleanBuffersDelegate([In] IntPtr pInterface);

        /// <summary>
        /// Counterpart to GetModifiedDelegate, which reads the Int16 modified flag. This call takes
        /// no arguments beyond the interface pointer and returns only a status.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ClearModifiedDelegate([In] IntPtr pInterface);

        /// <summary>
        /// The int result is the only outcome reported, because there is no out parameter. A caller
        /// has to check that value to notice a failed close.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CloseDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ConvertResultsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName, [In] IntPtr Converter, [In] Variant Pages);

        /// <summary>
        /// Enable is Int16 rather than bool. The default bool marshaling for delegates produces a
        /// 4-byte value, so using the 16-bit type keeps the argument at the width the native side
        /// reads.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int EnableUIModeDelegate([In] IntPtr pInterface, [In] Int16 Enable);

        /// <summary>
        /// Only a file name goes in, and the int status is the only thing that comes back. There is
        /// no out parameter for any workflow output.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ExecuteWorkflowDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName);

        /// <summary>
        /// The getters share one shape: the interface pointer goes in, the value comes back through
        /// an out parameter, and the int result is the status. Read the out value only after
        /// checking that status.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetActiveDelegate([In] IntPtr pInterface, out Int16 IsActive);

        /// <summary>
        /// The interface pointer comes back as a plain IntPtr, with no wrapping or reference
        /// counting done by the marshaler. The caller is responsible for turning it into a managed
        /// object and for managing its lifetime.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetActivePageDelegate([In] IntPtr pInterface, out IntPtr ActivePage);

        /// <summary>
        /// The auto-zoning getters do not share one type. Column, graphics and table use Int32,
        /// while form and free-form use Int16. Using the wrong delegate for a slot would read the
        /// out value at the wrong width.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetAutoZoning_ColumnDelegate([In] IntPtr pInterface, out Int32 AutoZoning);

        /// <summary>
        /// Int16 out, unlike the Int32 column setting above.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetAutoZoning_FormDelegate([In] IntPtr pInterface, out Int16 AutoZoning);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetAutoZoning_FreeFormDelegate([In] IntPtr pInterface, out Int16 AutoZoning);

        /// <summary>
        /// Int32 out, matching the column and table getters rather than the form and free-form
        /// ones.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetAutoZoning_GraphicsDelegate([In] IntPtr pInterface, out Int32 AutoZoning);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetAutoZoning_TableDelegate([In] IntPtr pInterface, out Int32 AutoZoning);

        /// <summary>
        /// Returns a raw pointer, under the same ownership rule as GetActivePageDelegate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetBarcodeTypesDelegate([In] IntPtr pInterface, out IntPtr BarcodeTypes);

        /// <summary>
        /// Uses the same IMG_CONVERSION out type as GetConversionDelegate but is declared as a
        /// separate delegate type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetBinarizationDelegate([In] IntPtr pInterface, out IMG_CONVERSION Conversion);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetBrightnessDelegate([In] IntPtr pInterface, out Int32 Brightness);

        /// <summary>
        /// A separate Int32 value from the plain brightness getter above. Each has its own delegate
        /// and out parameter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetBrightnessThresholdDelegate([In] IntPtr pInterface, out Int32 BrightnessThreshold);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCheckDelegate([In] IntPtr pInterface, out Int16 Check);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetConversionDelegate([In] IntPtr pInterface, out IMG_CONVERSION Conversion);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCorrectionDelegate([In] IntPtr pInterface, out Int16 Correction);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDecompMethodDelegate([In] IntPtr pInterface, out IMG_DECOMP DecompMethod);

        /// <summary>
        /// The parameter is named after its own enum type. C# accepts this because the type in the
        /// signature is resolved before the name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDefaultFillingMethodDelegate([In] IntPtr pInterface, out FILLINGMETHOD FILLINGMETHOD);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDefaultRecognitionModuleDelegate([In] IntPtr pInterface, out RECOGNITIONMODULE RECOGNITIONMODULE);

        /// <summary>
        /// The image-processing getters here (deskew, inversion, resolution enhancement, rotation,
        /// decompression) each return their own enum type by out, not a shared integer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDeskewDelegate([In] IntPtr pInterface, out IMG_DESKEW Deskew);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDespeckleModeDelegate([In] IntPtr pInterface, out Int16 DespeckleMode);

        /// <summary>
        /// The only getter here that takes a selector: Type chooses which document property is
        /// read. Whatever the property, the result comes back as a string through the BSTR
        /// marshaler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDocumentPropertyDelegate([In] IntPtr pInterface, [In] DOCUMENT_PROPERTY Type, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDownSampleDelegate([In] IntPtr pInterface, out Int16 DownSample);

        /// <summary>
        /// Returns three values in one call, in red, green, blue order. All three are Int32, so a
        /// caller that binds the outs in the wrong order still compiles and silently mixes up the
        /// channels.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetDropoutColorWeightsDelegate([In] IntPtr pInterface, out Int32 Red, out Int32 Green, out Int32 Blue);

        /// <summary>
        /// Out pointer with the same ownership rule as the other IntPtr getters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFaxCorrectionDelegate([In] IntPtr pInterface, out Int16 FaxCorrection);

        /// <summary>
        /// The file name comes back through the custom BSTR marshaler, which converts it on return.
        /// This depends on the same exact assembly identity as the other string parameters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFileNameDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string FileName);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFilterDelegate([In] IntPtr pInterface, out CHR_FILTER Filter);

        /// <summary>
        /// Returns the filter as a string, whereas GetFilterDelegate returns the CHR_FILTER enum.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFilterPlusDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Filter);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFindBarZonesDelegate([In] IntPtr pInterface, out Int16 FindBarZones);

        /// <summary>
        /// Inputs are a starting Page and Position, the word list as a Variant, FINDTEXTFLAG flags
        /// and WordEnvLen. The result comes back through SearchText as a raw pointer. Every input
        /// is passed by value, so nothing on the caller's side is advanced by the call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFindTextDelegate([In] IntPtr pInterface, [In] Int32 Page, [In] Int32 Position, [In] Variant WordList, [In] FINDTEXTFLAG Flags, [In] Int32 WordEnvLen, out IntPtr SearchText);

        /// <summary>
        /// Box height, space and width each come from their own call, and no getter here returns
        /// them together.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetHNRBoxHeightDelegate([In] IntPtr pInterface, out Int32 BoxHeight);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetHNRBoxSpaceDelegate([In] IntPtr pInterface, out Int32 BoxSpace);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetHNRBoxWidthDelegate([In] IntPtr pInterface, out Int32 BoxWidth);

        /// <summary>
        /// Int16 flag with the out parameter named v.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetHNRSpaceIncludedDelegate([In] IntPtr pInterface, out Int16 v);

        /// <summary>
        /// HNR_STYLE enum out, read separately from the box dimensions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetHNRStyleDelegate([In] IntPtr pInterface, out HNR_STYLE Style);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetInversionDelegate([In] IntPtr pInterface, out IMG_INVERT Inversion);

        /// <summary>
        /// Int16 flag. The original-image getter below has the same shape, but each is a separate
        /// native slot.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetKeepOCRImageDelegate([In] IntPtr pInterface, out Int16 Keep);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetKeepOriginalImageDelegate([In] IntPtr pInterface, out Int16 Keep);

        /// <summary>
        /// Returns the language setting as a string, next to GetSpellLanguageDelegate and
        /// GetUILangDelegate, which return the LANGUAGES enum.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetLanguagePlusDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Language);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetLegalPleadingDelegate([In] IntPtr pInterface, out Int16 LegalPleading);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetLookForHeaderFooterDelegate([In] IntPtr pInterface, out Int16 LookFor);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetLookForHyperlinksDelegate([In] IntPtr pInterface, out Int16 LookFor);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetMORFaxDelegate([In] IntPtr pInterface, out Int16 MORFax);

        /// <summary>
        /// The symbol comes back as a string rather than a char. GetRejectionSymbolDelegate uses
        /// the same shape.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetMissingSymbolDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Symbol);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetModifiedDelegate([In] IntPtr pInterface, out Int16 Modified);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetNongriddedTableDetectDelegate([In] IntPtr pInterface, out Int16 Detect);

        /// <summary>
        /// Int32 count read through an out parameter. The range of the value is decided by the
        /// native side.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetOCRThreadCountDelegate([In] IntPtr pInterface, out Int32 Count);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetOMRFillDelegate([In] IntPtr pInterface, out Int16 Fill);

        /// <summary>
        /// The OMR getters mix an Int16 fill flag with the OMR_FRAME and OMR_SENSE enums.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetOMRFrameDelegate([In] IntPtr pInterface, out OMR_FRAME Frame);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetOMRSensitivityDelegate([In] IntPtr pInterface, out OMR_SENSE Sensitivity);

        /// <summary>
        /// The pages collection comes back as a raw pointer, with the same ownership rule as the
        /// other IntPtr getters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetPagesDelegate([In] IntPtr pInterface, out IntPtr Pages);

        /// <summary>
        /// Two outputs from one native call: the template Name as a string and an Int16 Embedded
        /// flag. Both are written together, so they describe the same template.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetPreprocessTemplateDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name, out Int16 Embedded);

        /// <summary>
        /// The languages collection is returned as a raw pointer rather than the string that
        /// GetLanguagePlusDelegate returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetRecognitionLanguagesDelegate([In] IntPtr pInterface, out IntPtr RecognitionLanguages);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetRejectionSymbolDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Symbol);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetResEnhancementDelegate([In] IntPtr pInterface, out IMG_RESENH ResEnhancement);

        /// <summary>
        /// RETAINCOLOR enum out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetRetainColorsDelegate([In] IntPtr pInterface, out RETAINCOLOR Color);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetRotationDelegate([In] IntPtr pInterface, out IMG_ROTATE Rotation);

        /// <summary>
        /// Returns the setting manager as an unwrapped pointer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetSettingManagerDelegate([In] IntPtr pInterface, out IntPtr SettingManager);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetSingleLanguageDetectionDelegate([In] IntPtr pInterface, out Int16 LanguageDetection);

        /// <summary>
        /// Int32 slope value out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetSlopeDelegate([In] IntPtr pInterface, out Int32 Slope);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetSpellLanguageDelegate([In] IntPtr pInterface, out LANGUAGES Language);

        /// <summary>
        /// Returns statistics as a pointer, not a struct. Reading them takes a further step on the
        /// returned object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetStatisticsDelegate([In] IntPtr pInterface, out IntPtr Statistics);

        /// <summary>
        /// Info comes back as a pointer. Color comes back as a UInt32 tagged with the
        /// stdole.OLE_COLOR alias, which is a COM color value, not a System.Drawing.Color.
        /// Converting it is left to the caller.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetThumbnailImgInfoDelegate([In] IntPtr pInterface, out IntPtr Info, [Out, ComAliasName("stdole.OLE_COLOR")] out UInt32 Color);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetTitleDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Title);

        /// <summary>
        /// RMTRADEOFF enum out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetTradeOffDelegate([In] IntPtr pInterface, out RMTRADEOFF TradeOff);

        /// <summary>
        /// Same two-output shape as GetPreprocessTemplateDelegate: a Name string plus an Int16
        /// Embedded flag from one call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetTrainingDataDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name, out Int16 Embedded);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetUILangDelegate([In] IntPtr pInterface, out LANGUAGES UILang);

        /// <summary>
        /// Int32 out, the same width as the UniqueID parameter of the public event handlers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetUniqueIDDelegate([In] IntPtr pInterface, out Int32 ID);

        /// <summary>
        /// Looks up one entry by CD_TYPE category and Index and returns its Name as a string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CDNameDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In] Int32 Index, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name);

        /// <summary>
        /// Same lookup as CDNameDelegate, with a second string out, FullPath. Each out passes
        /// through its own NativeBstrMarshaler instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CDNameExDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In] Int32 Index, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Name, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string FullPath);

        /// <summary>
        /// Identifies the entry by Name within a CD_TYPE, whereas the name getters above address
        /// entries by Index.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CDRemoveDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name);

        /// <summary>
        /// Writes Data as a Variant under Name within a CD_TYPE. There is no out parameter, so
        /// success is known only from the int result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CDSetDataDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name, [In] Variant Data);

    }
}
