/*
 * Wraps one engine settings collection, known to the engine by the settingID that
 * kRecCreateSettingsCollection returns, and exposes its values as typed properties and methods.
 * Most properties read or write a named setting through the inherited string indexer and cast the
 * stored integer to or from an enum. Others call a dedicated engine function with settingID. The
 * instance members of CodePages, SpellLanguages and BarTypes reach the collection through its
 * settingID or its indexer on each access, so they see its current values. UserDictionary creates
 * a collection of its own for editing a dictionary and deletes it again in Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// A settings collection of the engine: the root node of the setting tree seen through one settings ID.
	/// A collection made from a parent inherits the parent's values until it sets its own.
	/// </summary>
	public class SettingCollection : SettingNode, IDisposable
	{
		/// <summary>
		/// Set on the first Dispose so that the engine collection is deleted only once; later calls
		/// return at once.
		/// </summary>
		bool disposed;

		[SecuritySafeCritical]
		public SettingCollection(SettingCollection parent = null)
		{
			// A null parent is passed to the engine as -1; otherwise only the parent's settingID
			// is passed, and no reference to the parent object is kept.
			settingID = RecAPI.kRecCreateSettingsCollection(parent == null ? -1 : parent.settingID);
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			if (disposed)
				return;
			// The flag is set before the engine call, so if the deletion fails and Check throws, a
			// second Dispose does not try again.
			disposed = true;
			CSDKException.Check(RecAPI.kRecDeleteSettingsCollection(settingID));
		}

		public Languages Languages
		{
			[SecuritySafeCritical]
			get
			{
				// A new wrapper object is built on every read, so two reads give two distinct
				// instances over the same collection.
				return new Languages(this);
			}
		}

		public OutputFormats OutputFormats
		{
			[SecuritySafeCritical]
			get
			{
				return new OutputFormats(this);
			}
		}

		public CodePages CodePages
		{
			[SecuritySafeCritical]
			get
			{
				// The returned CodePages stores only this collection and asks the engine for the
				// current code page each time it is read.
				return new CodePages(this);
			}
		}

		public SpellLanguages SpellLanguages
		{
			[SecuritySafeCritical]
			get
			{
				return new SpellLanguages(this);
			}
		}

		public BarTypes BarTypes
		{
			[SecuritySafeCritical]
			get
			{
				return new BarTypes(this);
			}
		}

		/// <summary>
		/// The enum-typed properties below all follow one pattern: the named setting holds an
		/// integer, the getter casts it to the enum and the setter casts back. A stored number that
		/// is not one of the enum's named values comes back as an unnamed enum value, not as an
		/// error.
		/// </summary>
		public DTXTOUTPUTFORMATS DTXTOutputformat
		{
			[SecuritySafeCritical]
			get { return (DTXTOUTPUTFORMATS)this["Kernel.DTxt.Format"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.DTxt.Format"].IntValue = (int)value; }
		}

		public CHR_FILTER DefaultFilter
		{
			[SecuritySafeCritical]
			get { return (CHR_FILTER)this["Kernel.Chr.DefaultFilter"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Chr.DefaultFilter"].IntValue = (int)value; }
		}

		/// <summary>
		/// Unlike its neighbours, this value is a string setting and is passed through without
		/// conversion.
		/// </summary>
		public string FilterPlus
		{
			[SecuritySafeCritical]
			get { return this["Kernel.Chr.FilterPlus"].StringValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Chr.FilterPlus"].StringValue = value; }
		}

		public RECOGNITIONMODULE DefaultRecognitionModule
		{
			[SecuritySafeCritical]
			get { return (RECOGNITIONMODULE)this["Kernel.OcrMgr.DefaultRM"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.OcrMgr.DefaultRM"].IntValue = (int)value; }
		}

		public RMTRADEOFF RMTradeoff
		{
			[SecuritySafeCritical]
			get { return (RMTRADEOFF)this["Kernel.OcrMgr.TradeOff"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.OcrMgr.TradeOff"].IntValue = (int)value; }
		}

		public IMG_DECOMP DecompositionMethod
		{
			[SecuritySafeCritical]
			get { return (IMG_DECOMP)this["Kernel.Decomp.Method"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Decomp.Method"].IntValue = (int)value; }
		}

		public PAGEDESCRIPTION PageDescription
		{
			[SecuritySafeCritical]
			get { return (PAGEDESCRIPTION)this["Kernel.Decomp.PageDescription"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Decomp.PageDescription"].IntValue = (int)value; }
		}

		/// <summary>
		/// Stored as the character's UTF-16 code: setting 'A' writes 65, and reading casts the
		/// integer back to char.
		/// </summary>
		public char RejectionSymbol
		{
			[SecuritySafeCritical]
			get { return (char)this["Kernel.Chr.Rejected"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Chr.Rejected"].IntValue = value; }
		}

		public IMG_CONVERSION ImageConversionMode
		{
			[SecuritySafeCritical]
			get { return (IMG_CONVERSION)this["Kernel.Img.Conversion"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Img.Conversion"].IntValue = (int)value; }
		}

		/// <summary>
		/// No range check is made on this side; the integer goes to the setting as given, and the
		/// same holds for ImageThreshold.
		/// </summary>
		public int ImageBrightness
		{
			[SecuritySafeCritical]
			get { return this["Kernel.Img.Brightness"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Img.Brightness"].IntValue = value; }
		}

		public int ImageThreshold
		{
			[SecuritySafeCritical]
			get { return this["Kernel.Img.Threshold"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Img.Threshold"].IntValue = value; }
		}

		public IMG_DESKEW ImageDeskew
		{
			[SecuritySafeCritical]
			get { return (IMG_DESKEW)this["Kernel.Img.Deskew"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Img.Deskew"].IntValue = (int)value; }
		}

		public IMG_ROTATE ImageRotation
		{
			[SecuritySafeCritical]
			get { return (IMG_ROTATE)this["Kernel.Img.Rotation"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Img.Rotation"].IntValue = (int)value; }
		}

		public IMG_INVERT ImageInvert
		{
			[SecuritySafeCritical]
			get { return (IMG_INVERT)this["Kernel.Img.Inversion"].IntValue; }
			[SecuritySafeCritical]
			set { this["Kernel.Img.Inversion"].IntValue = (int)value; }
		}

		/// <summary>
		/// Read-only here; the signed integer is cast to uint, so a stored -1 would read as
		/// 4294967295.
		/// </summary>
		public uint TimeOut
		{
			[SecuritySafeCritical]
			get { return (uint)this["Kernel.OcrMgr.TimeOut"].IntValue; }
		}

		/// <summary>
		/// Uses dedicated engine calls instead of the setting indexer, and each engine result goes
		/// through Check.
		/// </summary>
		public string UserDictionary
		{
			[SecuritySafeCritical]
			get
			{
				string filename;
				CSDKException.Check(RecAPI.kRecGetUserDictionary(settingID, out filename));
				return filename;
			}
			[SecuritySafeCritical]
			set
			{
				CSDKException.Check(RecAPI.kRecSetUserDictionary(settingID, value));
			}
		}

		/// <summary>
		/// Write-only, as are the next three properties: the engine call is made at once and no
		/// value is kept on the managed side, so there is nothing to read back.
		/// </summary>
		public COMPRESSION_TRADEOFF CompressionTradeoff
		{
			[SecuritySafeCritical]
			set { CSDKException.Check(RecAPI.kRecSetCompressionTradeoff(settingID, value)); }
		}

		public int CompressionLevel
		{
			[SecuritySafeCritical]
			set { CSDKException.Check(RecAPI.kRecSetCompressionLevel(settingID, value)); }
		}

		public uint ImfLoadFlags
		{
			[SecuritySafeCritical]
			set { CSDKException.Check(RecAPI.kRecSetImfLoadFlags(settingID, value)); }
		}

		/// <summary>
		/// Applies a named group of settings (e.g. "Archive2PDF") to this collection.
		/// </summary>
		public string Profile
		{
			[SecuritySafeCritical]
			set { CSDKException.Check(RecAPI.kRecUseProfile(settingID, value)); }
		}

		/// <summary>
		/// Each read asks the engine for a fresh STATISTIC of this collection.
		/// </summary>
		public STATISTIC Statistics
		{
			[SecuritySafeCritical]
			get
			{
				STATISTIC statistic;
				CSDKException.Check(RecAPI.kRecGetStatistics(settingID, out statistic));
				return statistic;
			}
		}

		/// <summary>
		/// Static, because the engine call takes no settings ID, so the result does not depend on
		/// any collection.
		/// </summary>
		public static string UILanguage
		{
			[SecuritySafeCritical]
			get
			{
				string language;
				CSDKException.Check(RecAPI.kRecGetUILang(out language));
				return language;
			}
		}

		[SecuritySafeCritical]
		public void SetDefaults()
		{
			SetToDefault(true);
		}

		[SecuritySafeCritical]
		public void SetImageFormat(IMG_LINEORDER lineorder, IMG_PADDING padding, IMG_RGBORDER rgborder)
		{
			CSDKException.Check(RecAPI.kRecSetImgFormat(settingID, lineorder, padding, rgborder));
		}

		[SecuritySafeCritical]
		public void GetOmrParams(out bool fill, out OMR_FRAME frame, out OMR_SENSE sense)
		{
			// Fill is read as a bool, and frame and sense as integers cast to their enums;
			// SetOmrParams writes the same three keys in the same order.
			fill = this["Kernel.OMR.Fill"].BoolValue;
			frame = (OMR_FRAME)this["Kernel.OMR.Frame"].IntValue;
			sense = (OMR_SENSE)this["Kernel.OMR.Sense"].IntValue;
		}

		[SecuritySafeCritical]
		public void SetOmrParams(bool fill, OMR_FRAME frame, OMR_SENSE sense)
		{
			this["Kernel.OMR.Fill"].BoolValue = fill;
			this["Kernel.OMR.Frame"].IntValue = (int)frame;
			this["Kernel.OMR.Sense"].IntValue = (int)sense;
		}

		/// <summary>
		/// files == null: the pages come from the selected scanner.
		/// </summary>
		[SecuritySafeCritical]
		public void ProcessPages(string outputFile, string[] files)
		{
			CSDKException.Check(RecAPIPlus.RecProcessPagesEx(settingID, outputFile, files, null));
		}

		[SecuritySafeCritical]
		public void ProcessPDFFormPages(string outputFile, string[] files, string templateFile, string pageRange)
		{
			// The engine call takes the arguments in a different order from this method's
			// parameters: template file, page range and files come before the output file.
			CSDKException.Check(RecAPIPlus.RecProcessFormPagesPDF(settingID, templateFile, pageRange, files, outputFile));
		}

		[SecuritySafeCritical]
		public void ExecuteWorkflow(string workflowFile)
		{
			CSDKException.Check(RecAPIPlus.RecExecuteWorkflow(settingID, workflowFile));
		}

		[SecuritySafeCritical]
		public void GetRPPErrorList(out RPPERROR[] errors)
		{
			// The engine call takes no settingID, so this method does not tie the error list to
			// this collection.
			CSDKException.Check(RecAPIPlus.RecGetRPPErrorList(out errors));
		}

		[SecuritySafeCritical]
		public void Convert2DTXT(string fileName, Page[] pages)
		{
			// Page.Locked receives the pages and a callback that takes their handles; the
			// conversion runs inside that callback with this collection's settingID.
			Page.Locked(pages, handles => RecAPI.kRecConvert2DTXT(settingID, handles, fileName));
		}

		[SecuritySafeCritical]
		public void MakePagesSearchable(string pdfFile, Page[] pages, IMAGEINDEX imageindex, int fromPage)
		{
			// fromPage and imageindex are passed to the engine unchanged, inside the same
			// Page.Locked callback pattern as Convert2DTXT.
			Page.Locked(pages, handles => RecAPI.kRecMakePagesSearchable(settingID, pdfFile, fromPage, handles, imageindex));
		}
	}

	/// <summary>
	/// Enumerating this object yields every code page name the engine reports, not only the current
	/// one.
	/// </summary>
	public class CodePages : IEnumerable
	{
		internal SettingCollection settings;

		[SecuritySafeCritical]
		internal CodePages(SettingCollection settings)
		{
			this.settings = settings;
		}

		public string Current
		{
			[SecuritySafeCritical]
			get
			{
				string name;
				CSDKException.Check(RecAPI.kRecGetCodePage(settings.settingID, out name));
				return name;
			}
			[SecuritySafeCritical]
			set
			{
				CSDKException.Check(RecAPI.kRecSetCodePage(settings.settingID, value));
			}
		}

		public static string[] CodePageNames
		{
			[SecuritySafeCritical]
			get
			{
				string[] names;
				// Static and independent of the collection; each read fetches a fresh array from
				// the engine.
				CSDKException.Check(RecAPI.kRecGetAllCodePages(out names));
				return names;
			}
		}

		[SecuritySafeCritical]
		public IEnumerator GetEnumerator()
		{
			// Each enumeration queries the engine again through CodePageNames.
			return CodePageNames.GetEnumerator();
		}

		[SecuritySafeCritical]
		public void ConvertCodePageToUnicode(byte[] chars, ref UIntPtr length, out char unicode)
		{
			// length is passed by ref so that the engine can update it; its width follows the
			// pointer size of the process.
			CSDKException.Check(RecAPI.kRecConvertCodePage2Unicode(settings.settingID, chars, ref length, out unicode));
		}

		[SecuritySafeCritical]
		public void ConvertUnicodeToCodePage(char unicode, ref byte[] chars)
		{
			// chars is taken by ref, but the engine call writes it as an out argument, so any
			// array passed in is replaced rather than filled.
			CSDKException.Check(RecAPI.kRecConvertUnicode2CodePage(settings.settingID, unicode, out chars));
		}
	}

	public class SpellLanguages
	{
		internal SettingCollection settings;

		[SecuritySafeCritical]
		internal SpellLanguages(SettingCollection settings)
		{
			this.settings = settings;
		}

		public bool Spell
		{
			[SecuritySafeCritical]
			get { return settings["Kernel.OcrMgr.Spell"].BoolValue; }
			[SecuritySafeCritical]
			set { settings["Kernel.OcrMgr.Spell"].BoolValue = value; }
		}

		public LANGUAGES Current
		{
			[SecuritySafeCritical]
			get { return (LANGUAGES)settings["Kernel.OcrMgr.SpellLanguage"].IntValue; }
			[SecuritySafeCritical]
			set { settings["Kernel.OcrMgr.SpellLanguage"].IntValue = (int)value; }
		}

		/// <summary>
		/// Static: the list comes from the engine and does not depend on any collection.
		/// </summary>
		public static LANGUAGES[] Languages
		{
			[SecuritySafeCritical]
			get
			{
				LANGUAGES[] languages;
				CSDKException.Check(RecAPI.kRecGetAllSpellLanguages(out languages));
				return languages;
			}
		}
	}

	public class BarTypes
	{
		internal SettingCollection settings;

		[SecuritySafeCritical]
		internal BarTypes(SettingCollection settings)
		{
			this.settings = settings;
		}

		/// <summary>
		/// Converts between the engine's per-type enable array and a list of enabled types, where
		/// each array index is a BAR_TYPE value.
		/// </summary>
		public BAR_TYPE[] Current
		{
			[SecuritySafeCritical]
			get
			{
				BAR_ENA[] barena;
				CSDKException.Check(RecAPI.kRecGetBarTypes(settings.settingID, out barena));
				List<BAR_TYPE> list = new List<BAR_TYPE>();
				// Example: if the engine returns [DISABLED, ENABLED, ENABLED], the result holds
				// the types whose values are 1 and 2.
				for (int i = 0; i < barena.Length; i++)
					if (barena[i] == BAR_ENA.BAR_ENABLED)
						list.Add((BAR_TYPE)i);
				return list.ToArray();
			}
			[SecuritySafeCritical]
			set
			{
				BAR_ENA[] barena;
				// The current array is read first to get its length from the engine; every entry
				// is then cleared, so any type missing from value ends up disabled.
				CSDKException.Check(RecAPI.kRecGetBarTypes(settings.settingID, out barena));
				for (int i = 0; i < barena.Length; i++)
					barena[i] = BAR_ENA.BAR_DISABLED;
				foreach (BAR_TYPE type in value)
					barena[(int)type] = BAR_ENA.BAR_ENABLED;
				CSDKException.Check(RecAPI.kRecSetBarTypes(settings.settingID, barena));
			}
		}

		[SecuritySafeCritical]
		public static string GetName(BAR_TYPE type)
		{
			string name;
			CSDKException.Check(RecAPI.kRecGetBarTypeName(type, out name));
			return name;
		}
	}

	/// <summary>
	/// A user dictionary opened for editing in a settings collection of its own.
	/// filename == null: a new, empty dictionary.
	/// </summary>
	public class UserDictionary : IDisposable
	{
		/// <summary>
		/// The private collection created by the constructor and used only for dictionary calls; it
		/// is null after Dispose.
		/// </summary>
		SettingCollection settings;

		[SecuritySafeCritical]
		public UserDictionary(string filename)
		{
			settings = new SettingCollection();
			CSDKException.Check(RecAPI.kRecOpenUD(settings.settingID, filename));
		}

		[SecuritySafeCritical]
		public void Add(string item, int attributes)
		{
			CSDKException.Check(RecAPI.kRecAddItemUD(settings.settingID, item, (uint)attributes));
		}

		[SecuritySafeCritical]
		public void Save(string filename, UDSAVESTYLE style)
		{
			CSDKException.Check(RecAPI.kRecSaveUDas(settings.settingID, filename, style));
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			if (settings == null)
				return;
			// The dictionary is closed first, without checking the result, and then the collection
			// is deleted; clearing the field makes repeated Dispose calls do nothing.
			RecAPI.kRecCloseUD(settings.settingID);
			settings.Dispose();
			settings = null;
		}
	}
}
