/*
 * Declares, inside the partial Document class, one internal delegate type for each native entry
 * point listed here. Each delegate mirrors an unmanaged function that takes the interface pointer
 * as its first argument and returns an int status. Strings cross the boundary through the
 * NativeBstrMarshaler custom marshaler, and variant arguments go through NativeMarshalers.Variant.
 * Object results come back as raw IntPtr values rather than wrapped objects. Every delegate is
 * hidden from editor completion and marked to skip the unmanaged-code security stack walk. The
 * signatures keep no state, but each must match its native function argument for argument, because
 * a mismatch is not caught at compile time.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security;

    public partial class Document : CoClass
    {
        /// <summary>
        /// Three results come back from one call: the name as a string converted by the custom
        /// marshaler, a short Embedded value, and the section name as a Variant. All three are out
        /// parameters, so only the native side writes them, and the int return is the only status
        /// channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetUserDictionaryDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] out string Name, out short Embedded, out NativeMarshalers.Variant SectionName);

        /// <summary>
        /// The vertical dictionaries object arrives as a bare IntPtr, not a managed wrapper. Any
        /// wrapping or reference handling of that pointer therefore happens outside this signature.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetVerticalDictionariesDelegate([In] IntPtr pInterface, out IntPtr VerticalDictionaries);

        /// <summary>
        /// Uses the same out-IntPtr shape as the vertical dictionaries getter, so the handler also
        /// comes back as an unwrapped native pointer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetWFHandlerDelegate([In] IntPtr pInterface, out IntPtr WFHandler);

        /// <summary>
        /// The handle is received as IntPtr rather than int, so it keeps the full pointer width in
        /// both 32-bit and 64-bit processes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetWindowHandleDelegate([In] IntPtr pInterface, out IntPtr Handle);

        /// <summary>
        /// The native string written to FileName is turned into a managed string by
        /// NativeBstrMarshaler when the call returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetWorkingFileNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] out string FileName);

        /// <summary>
        /// Returns a Name and Embedded pair. SetPreprocessTemplateDelegate takes the same pair of
        /// types in the opposite direction, as inputs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetZoneTemplateDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] out string Name, out short Embedded);

        /// <summary>
        /// Flags is a plain 32-bit out value, and this signature gives it no further
        /// interpretation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetZoningFlagsDelegate([In] IntPtr pInterface, out int Flags);

        /// <summary>
        /// Pages is passed as a Variant, so whatever variant content the caller builds reaches the
        /// native side as is. LocateZonesDelegate and RecognizeDelegate take the same Variant Pages
        /// argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ImagePreprocessDelegate([In] IntPtr pInterface, [In] NativeMarshalers.Variant Pages);

        /// <summary>
        /// The bitmap is handed over as a raw pointer together with an int insert position. The
        /// resulting page comes back as another raw pointer through Page.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int LoadBitmapDelegate([In] IntPtr pInterface, [In] IntPtr Bitmap, [In] int InsertPos, out IntPtr Page);

        /// <summary>
        /// Argument order is FileName, InsertPos, IMAGEINDEX, then the FirstPage output. Swapping
        /// the two int arguments would still compile but would send each value to the wrong native
        /// parameter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int LoadImageDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string FileName, [In] int InsertPos, [In] int IMAGEINDEX, out IntPtr FirstPage);

        /// <summary>
        /// Takes one marshaled string, the settings file. SaveSettingsDelegate has the identical
        /// shape, so the two can only be told apart by which native function they are bound to.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int LoadSettingsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string SettingFile);

        /// <summary>
        /// Flags comes before Pages here, which is the reverse of the order a reader might expect
        /// from ImagePreprocessDelegate and RecognizeDelegate, where Pages is the only argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int LocateZonesDelegate([In] IntPtr pInterface, [In] int Flags, [In] NativeMarshalers.Variant Pages);

        /// <summary>
        /// Open takes the document name as a marshaled string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int OpenDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string DocName);

        /// <summary>
        /// Mixes three marshaling styles in one call: Images as a Variant, OutputFileName through
        /// the string marshaler, and Converter as a raw pointer the caller must supply.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ProcessPagesDelegate([In] IntPtr pInterface, [In] NativeMarshalers.Variant Images, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string OutputFileName, [In] IntPtr Converter);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int RecognizeDelegate([In] IntPtr pInterface, [In] NativeMarshalers.Variant Pages);

        /// <summary>
        /// Unlike OpenDelegate, Save takes DocName as a Variant rather than a string, so callers
        /// must build a Variant even when they only want to pass a name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SaveDelegate([In] IntPtr pInterface, [In] NativeMarshalers.Variant DocName);

        /// <summary>
        /// Eight parameters: the file name, an IMF_FORMAT value, and five trailing Variants in a
        /// fixed order, MultiPage, Range, NumberingBase, NumberingDigits, IMAGEINDEX. Because all
        /// five share one type, a reordering would compile silently.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SaveImagesDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string FileName, [In] IMF_FORMAT Format, [In] NativeMarshalers.Variant MultiPage, [In] NativeMarshalers.Variant Range, [In] NativeMarshalers.Variant NumberingBase, [In] NativeMarshalers.Variant NumberingDigits, [In] NativeMarshalers.Variant IMAGEINDEX);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SaveSettingsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string SettingFile);

        /// <summary>
        /// Follows the same pattern as LoadBitmapDelegate and LoadImageDelegate: a source pointer,
        /// an int insert position, and the first resulting page returned as a raw pointer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ScanImageDelegate([In] IntPtr pInterface, [In] IntPtr UsedScanner, [In] int InsertPos, out IntPtr FirstPage);

        /// <summary>
        /// From here on, most setters take the interface pointer plus a single value. The value's
        /// managed width (short, int or an enum) must equal the native parameter width, or the
        /// native side reads the wrong number of bytes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetActiveDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// The column setting is an int, while the form and free-form zoning setters that follow
        /// take a short. The widths differ even though the names are parallel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetAutoZoning_ColumnDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetAutoZoning_FormDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetAutoZoning_FreeFormDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetAutoZoning_GraphicsDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetAutoZoning_TableDelegate([In] IntPtr pInterface, [In] int value);

        /// <summary>
        /// Enum parameters such as IMG_CONVERSION marshal as the enum's underlying integral type.
        /// SetConversionDelegate uses the same enum for a separate setting.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetBinarizationDelegate([In] IntPtr pInterface, [In] IMG_CONVERSION value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetBrightnessDelegate([In] IntPtr pInterface, [In] int value);

        /// <summary>
        /// Brightness threshold is a plain int, separate from the brightness value set through
        /// SetBrightnessDelegate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetBrightnessThresholdDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetCheckDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetConversionDelegate([In] IntPtr pInterface, [In] IMG_CONVERSION value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetCorrectionDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// Passes an IMG_DECOMP enum value by value, with no output beyond the int status.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDecompMethodDelegate([In] IntPtr pInterface, [In] IMG_DECOMP value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDefaultFillingMethodDelegate([In] IntPtr pInterface, [In] FILLINGMETHOD value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDefaultRecognitionModuleDelegate([In] IntPtr pInterface, [In] RECOGNITIONMODULE value);

        /// <summary>
        /// SetDefaults takes only the interface pointer. It is the one setter here with no value
        /// argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDefaultsDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDeskewDelegate([In] IntPtr pInterface, [In] IMG_DESKEW value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDespeckleModeDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// Combines an enum selector, DOCUMENT_PROPERTY, with a marshaled string. A single native
        /// function therefore sets many properties, each chosen by Type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDocumentPropertyDelegate([In] IntPtr pInterface, [In] DOCUMENT_PROPERTY Type, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string Value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDownSampleDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// The three colour weights are separate ints in Red, Green, Blue order. Passing them in
        /// another order compiles but assigns the wrong weights.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDropoutColorWeightsDelegate([In] IntPtr pInterface, [In] int Red, [In] int Green, [In] int Blue);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetFaxCorrectionDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetFilterDelegate([In] IntPtr pInterface, [In] CHR_FILTER value);

        /// <summary>
        /// The string-based counterpart of SetFilterDelegate, which takes a CHR_FILTER enum. The
        /// two setters accept different argument types.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetFilterPlusDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetFindBarZonesDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// The HNR box height, space and width setters all take an int, while
        /// SetHNRSpaceIncludedDelegate takes a short and SetHNRStyleDelegate takes an HNR_STYLE
        /// enum.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetHNRBoxHeightDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetHNRBoxSpaceDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetHNRBoxWidthDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetHNRSpaceIncludedDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetHNRStyleDelegate([In] IntPtr pInterface, [In] HNR_STYLE value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetInversionDelegate([In] IntPtr pInterface, [In] IMG_INVERT value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetKeepOCRImageDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetKeepOriginalImageDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// The language is passed as a string here, while SetSpellLanguageDelegate takes a
        /// LANGUAGES enum.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetLanguagePlusDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetLegalPleadingDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetLookForHeaderFooterDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetLookForHyperlinksDelegate([In] IntPtr pInterface, [In] short value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetMORFaxDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// The missing symbol is supplied as a marshaled string, as is the rejection symbol in
        /// SetRejectionSymbolDelegate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetMissingSymbolDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetNongriddedTableDetectDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// The thread count is a plain int, and nothing in this signature limits its range.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetOCRThreadCountDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetOMRFillDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// The OMR frame and sensitivity setters take the enums OMR_FRAME and OMR_SENSE, while
        /// SetOMRFillDelegate takes a short.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetOMRFrameDelegate([In] IntPtr pInterface, [In] OMR_FRAME value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetOMRSensitivityDelegate([In] IntPtr pInterface, [In] OMR_SENSE value);

        /// <summary>
        /// Name and Embedded are inputs here, matching the pair that GetZoneTemplateDelegate
        /// returns as outputs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetPreprocessTemplateDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string Name, [In] short Embedded);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetRejectionSymbolDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeMarshalers.NativeBstrMarshaler))] string value);

        /// <summary>
        /// The resolution enhancement, colour retention and rotation setters each pass one enum
        /// value (IMG_RESENH, RETAINCOLOR, IMG_ROTATE).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetResEnhancementDelegate([In] IntPtr pInterface, [In] IMG_RESENH value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetRetainColorsDelegate([In] IntPtr pInterface, [In] RETAINCOLOR value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetRotationDelegate([In] IntPtr pInterface, [In] IMG_ROTATE value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetSingleLanguageDetectionDelegate([In] IntPtr pInterface, [In] short value);

        /// <summary>
        /// Slope is a plain int, with no range enforced at this boundary.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetSlopeDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetSpellLanguageDelegate([In] IntPtr pInterface, [In] LANGUAGES value);

        /// <summary>
        /// Info is a raw pointer, and Color is a 32-bit unsigned value. ComAliasName only labels
        /// Color as stdole.OLE_COLOR for COM tooling and does not change how it is marshaled.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetThumbnailImgInfoDelegate([In] IntPtr pInterface, [In] IntPtr Info, [In, ComAliasName("stdole.OLE_COLOR")] uint Color);
    }
}
