using Galtarix.OmniPageCSDK.ArgTypes;
namespace Galtarix.OmniPageCSDK.CAPI
{
	/// <summary>The by-index accessible collection of all recognition settings with the values from the default settings file.</summary>
	public sealed class DefaultValues
	{
		/// <summary>
		/// Reads a default straight from the engine by switching on the setting type and boxing the
		/// result. STS_ENUM shares the integer path and STS_SET shares the bool-array path, so an
		/// enum default comes back as a boxed int rather than an enum value, and callers must cast
		/// it themselves.
		/// </summary>
		internal static object GetDefaultValue(System.IntPtr settingHandle, STSTYPES settingType)
		{
			switch(settingType)
			{
				case STSTYPES.STS_ENUM:
				case STSTYPES.STS_INT:
					return Settings.GetIntegerDefault(settingHandle);
				case STSTYPES.STS_BOOL:
					return Settings.GetBoolDefault(settingHandle);
				case STSTYPES.STS_DOUBLE:
					return Settings.GetDoubleDefault(settingHandle);
				case STSTYPES.STS_STRING:
					return Settings.GetStringDefault(settingHandle);
				case STSTYPES.STS_USTRING:
					return Settings.GetUnicodeStringDefault(settingHandle);
				case STSTYPES.STS_ARRAY_BOOL:
				case STSTYPES.STS_SET:
					return Settings.GetBoolArrayDefault(settingHandle);
				case STSTYPES.STS_ARRAY_DOUBLE:
					return Settings.GetDoubleArrayDefault(settingHandle);
				case STSTYPES.STS_ARRAY_INT:
				case STSTYPES.STS_ARRAY_ENUM:
					return Settings.GetIntegerArrayDefault(settingHandle);
			}
			// Any type without a case above, including a value added to STSTYPES later, ends in
			// SettingTypeException carrying the type name instead of returning a null default.
			throw new SettingTypeException(settingType.ToString());
		}

		/// <summary>
		/// Only array-shaped types have per-element defaults. A scalar type such as STS_INT or
		/// STS_STRING falls through to the exception even when index is 0. Range checking of index
		/// is left to the Settings element readers.
		/// </summary>
		internal static object GetDefaultArrayValue(System.IntPtr settingHandle, STSTYPES settingType, int index)
		{
			switch(settingType)
			{
				case STSTYPES.STS_ARRAY_INT:
				case STSTYPES.STS_ARRAY_ENUM:
					return Settings.GetIntegerArrayElementDefault(settingHandle, index);
				case STSTYPES.STS_ARRAY_BOOL:
				case STSTYPES.STS_SET:
					return Settings.GetBoolArrayElementDefault(settingHandle, index);
				case STSTYPES.STS_ARRAY_DOUBLE:
					return Settings.GetDoubleArrayElementDefault(settingHandle, index);
			}
			throw new SettingTypeException(settingType.ToString());
		}

		/// <summary>A by-name  access to the's settings.</summary>
		/// <value> Gets the specified value as an unboxed type whose type is based on the actual data type of the setting. </value>
		public object this[Setting setting]
		{
			get 
			{
				// Uses the type cached in the Setting when it was built, so this path makes no
				// type query to the engine.
				return setting.Default;
			}
		}

		/// <summary>A by-name and array position access to a specified setting.</summary>
		/// <value> Gets the specified value in the array index for a setting as an unboxed type whose type is based on the actual data type of the setting.</value>
		public object this[Setting setting, int index]
		{
			get 
			{
				return setting.GetElementDefault(index);
			}
		}

		/// <summary>A by-name access to the's settings.</summary>
		/// <value>Gets the specified value as an unboxed type whose type is based on the actual data type of the setting.</value>
		public object this[string settingName]
		{
			get 
			{
				// Both the handle and the type are resolved again on every call. Keep a Setting
				// instead when the same default is read repeatedly.
				System.IntPtr settingHandle = Settings.GetStrictSettingHandle(settingName);
				STSTYPES settingType = Settings.GetSettingType(settingHandle);
				return GetDefaultValue(settingHandle, settingType);
			}
		}

		/// <summary>A by-name and array position access to a specified setting.</summary>
		/// <value>Gets the specified value in the array index for a setting as an unboxed type whose type is based on the actual data type of the setting.</value>
		public object this[string settingName, int index]
		{
			get 
			{
				System.IntPtr settingHandle = Settings.GetStrictSettingHandle(settingName);
				STSTYPES settingType = Settings.GetSettingType(settingHandle);
				return GetDefaultArrayValue(settingHandle, settingType, index);
			}
		}

		/// <summary>A by-handle access to the's settings.</summary>
		/// <value>Gets the specified value as an unboxed type whose type is based on the actual data type of the setting.</value>
		public object this[System.IntPtr settingHandle]
		{
			get 
			{
				// Unlike the Setting indexer, the type is queried from the engine on each call
				// before dispatching.
				STSTYPES settingType = Settings.GetSettingType(settingHandle);
				return GetDefaultValue(settingHandle, settingType);
			}
		}

		/// <summary>A by-handle and array position  access to a specified setting.</summary>
		/// <value>Gets the specified value in the array index for a setting as an unboxed type whose type is based on the actual data type of the setting.</value>
		public object this[System.IntPtr settingHandle, int index]
		{
			get 
			{
				STSTYPES settingType = Settings.GetSettingType(settingHandle);
				return GetDefaultArrayValue(settingHandle, settingType, index);
			}
		}

		/// <summary>The  default for the TimeOut recognition setting.</summary>
		public uint TimeOut
		{
			// Each typed property below is bound to a fixed slot in Settings.handles. The slots
			// are not in property order (DefaultFilter uses 45, DropoutColorWeights uses 27 to
			// 29), so any change to that table's layout means checking every index here. In an
			// unchecked context the uint cast reinterprets the bits, so a default of -1 reads as
			// 4294967295.
			get { return (uint)Settings.GetIntegerDefault(Settings.handles[0]); }
		}

		/// <summary>The  default for the NonGriddedTableDetection recognition setting.</summary>
		public bool NonGriddedTableDetection
		{
			get { return Settings.GetBoolDefault(Settings.handles[1]); }
		}

		/// <summary>The  default for the ForceSingleColumn recognition setting.</summary>
		public bool ForceSingleColumn
		{
			get { return Settings.GetBoolDefault(Settings.handles[2]); }
		}

		/// <summary>The default for the PageDescription recognition setting.</summary>
		public Galtarix.OmniPageCSDK.ArgTypes.PAGEDESCRIPTION PageDescription
		{
			// The engine holds enum settings as integers, and the cast does no validation. A value
			// outside PAGEDESCRIPTION comes through as an unnamed enum value instead of failing.
			// The same holds for every enum property below.
			get { return (Galtarix.OmniPageCSDK.ArgTypes.PAGEDESCRIPTION)Settings.GetIntegerDefault(Settings.handles[3]); }
		}

		/// <summary>The  default for the ImageDownsample recognition setting.</summary>
		public bool ImageDownsample
		{
			get { return Settings.GetBoolDefault(Settings.handles[4]); }
		}

		/// <summary>The  default for the Preserve Original Image recognition setting.</summary>
		public bool PreserveOriginalImage
		{
			get { return Settings.GetBoolDefault(Settings.handles[5]); }
		}

		/// <summary>The  default for the FaxCorrection recognition setting.</summary>
		public bool FaxCorrection
		{
			get { return Settings.GetBoolDefault(Settings.handles[6]); }
		}

		/// <summary>The  default for the ThumbnailImageInfo recognition setting.</summary>
		public Galtarix.OmniPageCSDK.ArgTypes.IMG_INFO ThumbnailImageInfo
		{
			get
			{
				// Assembled from three separate settings in slots 7, 8 and 9. Any IMG_INFO field
				// not assigned here keeps its zero default.
				Galtarix.OmniPageCSDK.ArgTypes.IMG_INFO imageInformation = new Galtarix.OmniPageCSDK.ArgTypes.IMG_INFO();
				// Narrowing to ushort keeps only the low 16 bits, so a default of 65544 would
				// become 8.
				imageInformation.BitsPerPixel = (ushort)Settings.GetIntegerDefault(Settings.handles[7]);
				imageInformation.Size.cx = Settings.GetIntegerDefault(Settings.handles[8]);
				imageInformation.Size.cy = Settings.GetIntegerDefault(Settings.handles[9]);
				return imageInformation;
			}
		}

		/// <summary>The  default for the ThumbnailColor recognition setting.</summary>
		public uint ThumbnailColor
		{
			get { return (uint)Settings.GetIntegerDefault(Settings.handles[10]); }
		}	


		/// <summary>The Default for the BinarizationMode General Settings setting</summary>
		public IMG_CONVERSION BinarizationMode
		{
			get
			{
				return (IMG_CONVERSION)Settings.GetIntegerDefault(Settings.handles[11]);
			}
		}


		/// <summary>The Default for the Brightness General Settings setting</summary>
		public int Brightness
		{			
			get
			{
				return Settings.GetIntegerDefault(Settings.handles[12]);
			}
		}

		/// <summary>The Default for the Threshold General Settings setting</summary>
		public int Threshold
		{			
			get	
			{
				return Settings.GetIntegerDefault(Settings.handles[13]);
			}
		}

		/// <summary>The Default for the Invert General Settings setting</summary>
		public IMG_INVERT InversionMode
		{			
			get
			{
				return (IMG_INVERT)Settings.GetIntegerDefault(Settings.handles[14]);
			}			
		}

		/// <summary>The Default for the Deskew General Settings setting</summary>
		public IMG_DESKEW DeskewMode
		{			
			get	
			{
				return (IMG_DESKEW)Settings.GetIntegerDefault(Settings.handles[15]);
			}
		}

		/// <summary>The Default for the Slope General Settings setting</summary>
		public int Slope
		{		
			get	
			{	
				return Settings.GetIntegerDefault(Settings.handles[16]);
			}
		}

		/// <summary>The Default for the Rotation General Settings setting</summary>
		public IMG_ROTATE RotationMode
		{
			
			get
			{
				return (IMG_ROTATE)Settings.GetIntegerDefault(Settings.handles[17]);
			}
			
		}
		
		/// <summary>The Default for the LineOrder Settings setting</summary>
		public IMG_LINEORDER LineOrder
		{
			get	
			{
				return (IMG_LINEORDER)Settings.GetIntegerDefault(Settings.handles[18]);
			}
		}

		/// <summary>The Default for the Padding Advanced Settings setting</summary>
		public IMG_PADDING Padding
		{
			get
			{
				return (IMG_PADDING)Settings.GetIntegerDefault(Settings.handles[19]);
			}
		}

		/// <summary>The Default for the RGBOrder Settings setting</summary>
		public IMG_RGBORDER RGBOrder
		{
			get	
			{
				return (IMG_RGBORDER)Settings.GetIntegerDefault(Settings.handles[20]);
			}
		}
		
		/// <summary>The Default for the StretchMode General Settings setting</summary>
		public IMG_STRETCHMODE StretchMode
		{
			get	
			{
				return (IMG_STRETCHMODE)Settings.GetIntegerDefault(Settings.handles[21]);
			}
		}

		/// <summary>The Default for the ResolutionEnhancement Advanced Settings setting</summary>
		public IMG_RESENH ResolutionEnhancementMode
		{
			get	
			{
				return (IMG_RESENH)Settings.GetIntegerDefault(Settings.handles[22]);
			}
		}

		/// <summary>The Default for the Despeckle General Settings setting</summary>
		public bool Despeckle
		{
			get
			{
				return Settings.GetBoolDefault(Settings.handles[23]);
			}
		}

		/// <summary>The Default for the ConversionMode Advanced Settings setting</summary>			
		public IMG_CONVERSION ConversionMode
		{					
			get
			{
				return (IMG_CONVERSION)Settings.GetIntegerDefault(Settings.handles[24]);	 
			}
		}
			
		/// <summary>The Default for the DecompositionMode Advanced Settings setting</summary>
		public IMG_DECOMP DecompositionMode
		{
			get
			{		
				return (IMG_DECOMP)Settings.GetIntegerDefault(Settings.handles[25]);
			}
		}

		/// <summary>The Default for the DefaultRecognitionModule Recognition Settings setting</summary>
		public RECOGNITIONMODULE DefaultRecognitionModule
		{
			get
			{
				return (RECOGNITIONMODULE)Settings.GetIntegerDefault(Settings.handles[26]);
			}
		}


		/// <summary>The Default for the DefaultFilter Recognition Settings setting</summary>
		public CHR_FILTER DefaultFilter
		{
			get
			{	
				return (CHR_FILTER)Settings.GetIntegerDefault(Settings.handles[45]);
			}
		}

		/// <summary>The Default for the TrainingFileName Recognition Settings setting</summary>
		public string TrainingFileName
		{
			get
			{
				return Settings.GetStringDefault(Settings.handles[46]);
			}
		}
		
			
		/// <summary>The Default for the DropoutColorWeights General Settings setting</summary>
		public Galtarix.OmniPageCSDK.CAPI.RGBWeights DropoutColorWeights
		{			
			get 
			{
				// Declared without new, so all three fields must be assigned before the struct can
				// be returned. If a field is added to RGBWeights, this getter will not compile
				// until that field is filled here too.
				Galtarix.OmniPageCSDK.CAPI.RGBWeights dropoutColorWeights;
				dropoutColorWeights.red = Settings.GetIntegerDefault(Settings.handles[27]);
				dropoutColorWeights.green = Settings.GetIntegerDefault(Settings.handles[28]);
				dropoutColorWeights.blue = Settings.GetIntegerDefault(Settings.handles[29]);
				return dropoutColorWeights;
			}
		}

		
		/// <summary>The Default for the TradeOff Recognition Settings setting</summary>
		public RMTRADEOFF TradeOff
		{
			get
			{
				return (RMTRADEOFF)(Settings.GetIntegerDefault(Settings.handles[30]));
			}
		}


		/// <summary>The Default for the DefaultFillingMethod Recognition Settings setting</summary>		
		public FILLINGMETHOD DefaultFillingMethod
		{
			get	
			{
				return (FILLINGMETHOD)Settings.GetIntegerDefault(Settings.handles[31]);			
			}
		}
			
		/// <summary>The Default for the PdfTagInfo Recognition Settings setting</summary>
		public bool PdfTagInfo
		{
			get
			{
				return Settings.GetBoolDefault(Settings.handles[44]);
			}
		}

		/// <summary>The Default for the RetainColor Output Settings setting</summary>	
		public RETAINCOLOR RetainColor
		{
			get
			{
				return (RETAINCOLOR)(Settings.GetIntegerDefault(Settings.handles[32]));			
			}			
		}

		/// <summary>The Default for the OMRFill Recognition Settings setting</summary>	
		public bool OMRFill
		{			
			get
			{
				return Settings.GetBoolDefault(Settings.handles[33]);			
			}
		}
			
		/// <summary>The Default for the OMRFrame Recognition Settings setting</summary>	
		public OMR_FRAME OMRFrame
		{
			get
			{
				return (OMR_FRAME)(Settings.GetIntegerDefault(Settings.handles[34]));			
			}			
		}

		/// <summary>The Default for the OMRSense Recognition Settings setting</summary>	
		public OMR_SENSE OMRSense
		{
			get
			{
				return (OMR_SENSE)Settings.GetIntegerDefault(Settings.handles[35]);	
			}			
		}

		/// <summary>The Default for the HNRStyle Recognition Settings setting</summary>	
		public HNR_STYLE HNRStyle
		{
			get
			{	
				return (HNR_STYLE)Settings.GetIntegerDefault(Settings.handles[36]);			
			}
		}

		/// <summary>The Default for the HNRBoxData Recognition Settings setting</summary>	
		public HNR_BOXDATA HNRBoxData
		{
			// values order: width, height, depth
			get 
			{
                // The arguments are read from slots 37, 39 and 38 in that order. Slot 39 supplies
                // the second constructor argument and slot 38 the third. Reordering the calls to
                // follow slot order changes which value lands in which dimension.
                return new HNR_BOXDATA(Settings.GetIntegerDefault(Settings.handles[37]), Settings.GetIntegerDefault(Settings.handles[39]), Settings.GetIntegerDefault(Settings.handles[38]));
			}
		}
			
		/// <summary>The Default for the HNRSpaceInclusion Recognition Settings setting</summary>	
		public bool HNRSpaceInclusion
		{
			get 
			{	
				return Settings.GetBoolDefault(Settings.handles[40]);
			}
		}

		/// <summary> The Default for the JPGQuality setting </summary>
		public int JPGQuality
		{
			get
			{
				return Settings.GetIntegerDefault(Settings.handles[41]);
			}
		}

		/// <summary> The Default for the JPGGrayQualityMult setting </summary>
		public double JPGGrayQualityMult
		{
			get
			{
				// This is the only typed property read through the double reader. Its slot must
				// hold a double-typed setting.
				return Settings.GetDoubleDefault(Settings.handles[55]);
			}
		}

		/// <summary> The Default for the JP2KQualityModeIsSlopeThrBased setting </summary>
		public bool JP2KQualityModeIsSlopeThrBased
		{
			get
			{
				return Settings.GetBoolDefault(Settings.handles[56]);
			}
		}

		/// <summary> The Default for the JP2KAlternativeCfg setting </summary>
		public bool JP2KAlternativeCfg
		{
			get
			{
				return Settings.GetBoolDefault(Settings.handles[57]);
			}
		}

		/// <summary> The Default for the JP2KColorSlopeThrMin setting </summary>
		public int JP2KColorSlopeThrMin
		{
			get
			{
				return Settings.GetIntegerDefault(Settings.handles[58]);
			}
		}

		/// <summary> The Default for the JP2KColorSlopeThrMax setting </summary>
		public int JP2KColorSlopeThrMax
		{
			get
			{
				return Settings.GetIntegerDefault(Settings.handles[59]);
			}
		}

		/// <summary> The Default for the JP2KGraySlopeThrMin setting </summary>
		public int JP2KGraySlopeThrMin
		{
			get
			{
				return Settings.GetIntegerDefault(Settings.handles[60]);
			}
		}

		/// <summary> The Default for the JP2KGraySlopeThrMax setting </summary>
		public int JP2KGraySlopeThrMax
		{
			get
			{
				return Settings.GetIntegerDefault(Settings.handles[61]);
			}
		}

		/// <summary> The Default for the JPGCodingFlags setting </summary>
		public JPG_CODING_FLAGS JPGCodingFlags
		{
			get
			{
				return (JPG_CODING_FLAGS)Settings.GetIntegerDefault(Settings.handles[62]);
			}
		}

		/// <summary> The Default for the WMPQuality setting </summary>
		public int WMPQuality
		{
			get
			{
				return Settings.GetIntegerDefault(Settings.handles[64]);
			}
		}

		/// <summary> The Default for the PDFRecognitionMode setting </summary>
		public PDF_REC_MODE PDFRecognitionMode
		{
			get
			{
				return (PDF_REC_MODE)Settings.GetIntegerDefault(Settings.handles[65]);
			}
		}

		/// <summary> The Default for the PDFProcessingMode setting </summary>
		public PDF_PROC_MODE PDFProcessingMode
		{
			get
			{
				return (PDF_PROC_MODE)Settings.GetIntegerDefault(Settings.handles[66]);
			}
		}

		/// <summary> The Default for the PDFEncryption setting </summary>
		public IMF_PDFENCRYPTION PDFEncryption
		{
			get
			{
				return (IMF_PDFENCRYPTION)Settings.GetIntegerDefault(Settings.handles[67]);
			}
		}

		/// <summary> The Default for the DTxtPDFBWImageQuality setting </summary>
		public IMF_IMAGEQUALITY DTxtPDFBWImageQuality
		{
			get
			{
				return (IMF_IMAGEQUALITY)Settings.GetIntegerDefault(Settings.handles[68]);
			}
		}

		/// <summary> The Default for the DTxtPDFColorImageQuality setting </summary>
		public IMF_IMAGEQUALITY DTxtPDFColorImageQuality
		{
			get
			{
				return (IMF_IMAGEQUALITY)Settings.GetIntegerDefault(Settings.handles[69]);
			}
		}

		/// <summary> The Default for the DTxtMRCLevel setting </summary>
		public IMF_MRCLEVEL DTxtMRCLevel
		{
			get
			{
				return (IMF_MRCLEVEL)Settings.GetIntegerDefault(Settings.handles[70]);
			}
		}

		/// <summary> The Default for the PDFCompatibility setting </summary>
		public IMF_PDFCOMPATIBILITY PDFCompatibility
		{
			get
			{
				return (IMF_PDFCOMPATIBILITY)Settings.GetIntegerDefault(Settings.handles[71]);
			}
		}

		/// <summary> The Default for the DocFormatterMode setting </summary>
		public DocFormatter_Mode DocFormatterMode
		{
			get
			{
				// DocFormatterMode, OutputLevel, HPAGESaveFlags and OutputFormat read from the
				// separate Settings.handlesPlus table. Its indices 0 to 3 are independent of
				// Settings.handles.
				return (DocFormatter_Mode)Settings.GetIntegerDefault(Settings.handlesPlus[3]);
			}
		}

		/// <summary>The Default for barcode zone types Setting</summary>
		public bool[] BarTypes
		{
			get
			{
				// Returns the whole default array in one call. Use the index-taking indexers to
				// read a single element.
				return Settings.GetBoolArrayDefault(Settings.handles[42]);
			}
		}

		/// <summary>The Default for the UILanguage Document Conversion Settings</summary>
		public string UILanguage
		{
			get
			{
				return Settings.GetStringDefault(Settings.handles[43]);			
			}
		}

		/// <summary> The Default for the OCRThreadCount setting </summary>
		public int OCRThreadCount
		{
			get
			{
				return Settings.GetIntegerDefault(Settings.handles[63]);
			}
		}

		/// <summary>The Default for OutputLevel</summary>
		public OUTPUTLEVEL OutputLevel
		{
			get
			{
				return (OUTPUTLEVEL)Settings.GetIntegerDefault(Settings.handlesPlus[0]);
			}
		}

		/// <summary>The Default for HPAGE save flags</summary>
		public HPAGESaveFlags HPAGESaveFlags
		{
			get
			{
				return (HPAGESaveFlags)Settings.GetIntegerDefault(Settings.handlesPlus[2]);
			}
		}
	
		/// <summary>The Default for the Languages Recognition Settings setting</summary>
		public bool[] Languages
		{
			get
			{
				return Settings.GetBoolArrayDefault(Settings.handles[47]);
			}
		}

		/// <summary>The Default for the LanguagesPlus Recognition Settings setting</summary>
		public string LanguagesPlus
		{
			get
			{
				// LanguagesPlus and FilterPlus use the Unicode string reader, while
				// TrainingFileName, UILanguage and OutputFormat use the plain one. Keep each
				// property on the reader that GetDefaultValue would pick for that setting's type.
				return Settings.GetUnicodeStringDefault(Settings.handles[48]);
			}
		}

		/// <summary>The Default for the FilterPlus Recognition Settings setting</summary>
		public string FilterPlus
		{
			get
			{
				return Settings.GetUnicodeStringDefault(Settings.handles[49]);
			}
		}

		/// <summary>The Default for the DTXTFormat Output Settings setting</summary>
		public DTXTOUTPUTFORMATS DTXTFormat	
		{
			get	
			{
				return (DTXTOUTPUTFORMATS)(Settings.GetIntegerDefault(Settings.handles[50]));
			}			
		}

		/// <summary>The Default for the RejectedSymbol Output Settings setting</summary>
		public char RejectedSymbol
		{
			get
			{
				// The cast keeps the low 16 bits of the integer as a UTF-16 code unit, so a
				// default of 65 gives 'A'. In an unchecked context, values above 0xFFFF are
				// truncated rather than rejected.
				return (char)(Settings.GetIntegerDefault(Settings.handles[51]));
			}
		}

		/// <summary>The Default for the MissingSymbol Output Settings setting</summary>
		public char MissingSymbol
		{
			get	
			{
				return (char)(Settings.GetIntegerDefault(Settings.handles[52]));
			}
		}

		/// <summary>The Default for the Spell Output Settings setting</summary>
		public bool Spell
		{
			get	
			{
				return Settings.GetBoolDefault(Settings.handles[53]);	
			}
		}

		/// <summary>The Default for the SpellLanguage Output Settings setting</summary>
		public LANGUAGES SpellLanguage
		{
			get	
			{
				return (LANGUAGES)(Settings.GetIntegerDefault(Settings.handles[54]));			
			}
		}

		/// <summary>The Default for the OutputFormat File Manager Settings setting</summary>
		public string OutputFormat
		{
			get
			{
				return Settings.GetStringDefault(Settings.handlesPlus[1]);
			}
		}
	}

	/// <summary>Specifies relative weights of color components to determine how on-screen colors are converted to grayscale</summary>
	public struct RGBWeights
	{
		/// <summary>Weight for red</summary>
		public int red;
		/// <summary>Weight for green</summary>
		public int green;
		/// <summary>Weight for blue</summary>
		public int blue;

		/// <summary>Constructs RGBWeights struct members</summary>
		/// <param name="r">Value for red</param>
		/// <param name="g">Value for green</param>
		/// <param name="b">Value for blue</param>
		public RGBWeights(int r, int g, int b)
		{
			// Fields are assigned as given; no range or sum is enforced on the weights.
			red = r;
			green = g;
			blue = b;
		}
	}
}
