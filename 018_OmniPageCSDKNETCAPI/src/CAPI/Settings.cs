/*
 * Reads and writes engine setting values through setting handles and picks the typed engine call
 * from the setting's STSTYPES. The static part holds handle tables for fixed setting names, filled
 * by InitHandles and InitHandlesPlus, along with helpers that read a setting's type and default
 * values. The instance part acts on the settings collection whose ID was given to the constructor.
 * Bools are carried as integers in both directions: non-zero reads as true, and true is written as
 * 1. Engine errors become SettingException, and a type or value that does not fit becomes
 * SettingTypeException.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
namespace Galtarix.OmniPageCSDK.CAPI
{
	public sealed class Settings
	{
		// handles of the settings behind DefaultValues, looked up once the engine is initialized
		private static readonly string[] names =
		{
			"Kernel.OcrMgr.TimeOut", "Kernel.Decomp.NonGriddedTableDetect", "Kernel.Decomp.ForceSingleColumn",
			"Kernel.Decomp.PageDescription", "Kernel.Img.Downsample", "Kernel.Img.KeepOriginalImage", "Kernel.Img.FaxCorrection",
			"Kernel.Img.Thumbnail.BitsPerPixel", "Kernel.Img.Thumbnail.Width", "Kernel.Img.Thumbnail.Height",
			"Kernel.Img.Thumbnail.Color", "Kernel.Img.Binarization", "Kernel.Img.Brightness", "Kernel.Img.Threshold",
			"Kernel.Img.Inversion", "Kernel.Img.Deskew", "Kernel.Img.Slope", "Kernel.Img.Rotation", "Kernel.Img.LineOrder",
			"Kernel.Img.Padding", "Kernel.Img.RGBOrder", "Kernel.Img.StretchMode", "Kernel.Img.ResEnhancement",
			"Kernel.Img.Despeckle", "Kernel.Img.Conversion", "Kernel.Decomp.Method", "Kernel.OcrMgr.DefaultRM",
			"Kernel.Img.DropoutColorWeights.Red", "Kernel.Img.DropoutColorWeights.Green", "Kernel.Img.DropoutColorWeights.Blue",
			"Kernel.OcrMgr.TradeOff", "Kernel.OcrMgr.DefaultFillingMethod", "Kernel.Img.RetainColor", "Kernel.OMR.Fill",
			"Kernel.OMR.Frame", "Kernel.OMR.Sense", "Kernel.HNR.Style", "Kernel.HNR.Box.Width", "Kernel.HNR.Box.Depth",
			"Kernel.HNR.Box.Height", "Kernel.HNR.SpaceInclusion", "Kernel.Imf.JPG.Quality", "Kernel.BarTypes", "Kernel.UILanguage",
			"Kernel.DTxt.PDF.TagInfo", "Kernel.Chr.DefaultFilter", "Kernel.OcrMgr.TrainingFile", "Kernel.Languages",
			"Kernel.Languages.LanguagesPlus", "Kernel.Chr.FilterPlus", "Kernel.DTxt.Format", "Kernel.Chr.Rejected",
			"Kernel.Chr.Missing", "Kernel.OcrMgr.Spell", "Kernel.OcrMgr.SpellLanguage", "Kernel.Imf.JPG.GrayQualityMult",
			"Kernel.Imf.JPG2K.QualityModeIsSlopeThrBased", "Kernel.Imf.JPG2K.AlternativeCfg", "Kernel.Imf.JPG2K.ColorSlopeThrMin",
			"Kernel.Imf.JPG2K.ColorSlopeThrMax", "Kernel.Imf.JPG2K.GraySlopeThrMin", "Kernel.Imf.JPG2K.GraySlopeThrMax",
			"Kernel.Imf.JPG.CodingFlags", "Kernel.OcrMgr.ThreadCount", "Kernel.Imf.WMP.Quality", "Kernel.OcrMgr.PDF.RecognitionMode",
			"Kernel.OcrMgr.PDF.ProcessingMode", "Kernel.Imf.PDF.Encryption", "Kernel.DTxt.PDF.BWImageQuality",
			"Kernel.DTxt.PDF.ColorImageQuality", "Kernel.DTxt.PDF.MRCLevel", "Kernel.Imf.PDF.Compatibility"
		};
		/// <summary>
		/// The handles for these names are filled separately, by InitHandlesPlus.
		/// </summary>
		private static readonly string[] namesPlus =
		{
			"APIPlus.OutputLevel", "APIPlus.OutputFormat", "APIPlus.HPageSaveFlags", "APIPlus.DocFormatterMode"
		};
		/// <summary>
		/// Index i of each handle array belongs to the name at index i; every entry stays
		/// IntPtr.Zero until the matching Init method runs.
		/// </summary>
		internal static IntPtr[] handles = new IntPtr[names.Length];
		internal static IntPtr[] handlesPlus = new IntPtr[namesPlus.Length];

		/// <summary>
		/// The settings collection ID passed to each instance read and write.
		/// </summary>
		private readonly int _sid;

		public Settings(int sid)
		{
			_sid = sid;
		}

		/// <summary>
		/// Overwrites every slot of handles each time it runs.
		/// </summary>
		internal static void InitHandles()
		{
			LookUp(names, handles);
		}

		internal static void InitHandlesPlus()
		{
			LookUp(namesPlus, handlesPlus);
		}

		// a setting that the engine does not have keeps a null handle
		private static void LookUp(string[] settingNames, IntPtr[] settingHandles)
		{
			for (int i = 0; i < settingNames.Length; i++)
			{
				IntPtr handle;
				bool hasSetting;
				// This overload gets IntPtr.Zero as its first argument. A failed call and a
				// missing setting both leave the slot at zero, so one absent name does not stop
				// the loop.
				if (RecAPI.kRecSettingGetHandle(IntPtr.Zero, settingNames[i], out handle, out hasSetting) != RECERR.REC_OK || !hasSetting)
					handle = IntPtr.Zero;
				settingHandles[i] = handle;
			}
		}

		private static void Check(RECERR rc)
		{
			if (rc != RECERR.REC_OK)
				throw new SettingException(rc);
		}

		/// <summary>
		/// Unlike LookUp, an engine error throws SettingException and a missing setting throws
		/// NoSettingException, so the handle that is returned is one the engine has.
		/// </summary>
		internal static IntPtr GetStrictSettingHandle(string settingName)
		{
			IntPtr handle;
			bool hasSetting;
			Check(RecAPI.kRecSettingGetHandle(settingName, out handle, out hasSetting));
			if (!hasSetting)
				throw new NoSettingException();
			return handle;
		}

		internal static STSTYPES GetSettingType(IntPtr settingHandle)
		{
			STSTYPES settingType = STSTYPES.STS_UNDEFINED;
			Check(RecAPI.kRecSettingGetType(settingHandle, ref settingType));
			return settingType;
		}

		private static bool[] ToBool(int[] values)
		{
			// Any non-zero integer maps to true, so 2 and -1 both read as true.
			return Array.ConvertAll(values, value => value != 0);
		}

		private static int[] FromBool(bool[] values)
		{
			return Array.ConvertAll(values, value => value ? 1 : 0);
		}

		internal static int GetIntegerDefault(IntPtr settingHandle)
		{
			int value;
			Check(RecAPI.kRecSettingGetIntDefault(settingHandle, out value));
			return value;
		}

		internal static bool GetBoolDefault(IntPtr settingHandle)
		{
			// The bool default is derived from the integer default: 0 gives false and any other
			// value gives true.
			return GetIntegerDefault(settingHandle) != 0;
		}

		internal static double GetDoubleDefault(IntPtr settingHandle)
		{
			double value = 0;
			Check(RecAPI.kRecSettingGetDoubleDefault(settingHandle, ref value));
			return value;
		}

		internal static string GetStringDefault(IntPtr settingHandle)
		{
			string value = null;
			Check(RecAPI.kRecSettingGetStringDefault(settingHandle, ref value));
			return value;
		}

		internal static string GetUnicodeStringDefault(IntPtr settingHandle)
		{
			string value = null;
			Check(RecAPI.kRecSettingGetUStringDefault(settingHandle, ref value));
			return value;
		}

		internal static int[] GetIntegerArrayDefault(IntPtr settingHandle)
		{
			int[] value;
			Check(RecAPI.kRecSettingGetIntArrayDefault(settingHandle, out value));
			return value;
		}

		internal static bool[] GetBoolArrayDefault(IntPtr settingHandle)
		{
			// Example: an integer default of [0, 2, 1] becomes [false, true, true].
			return ToBool(GetIntegerArrayDefault(settingHandle));
		}

		internal static double[] GetDoubleArrayDefault(IntPtr settingHandle)
		{
			double[] value = null;
			Check(RecAPI.kRecSettingGetDoubleArrayDefault(settingHandle, ref value));
			return value;
		}

		internal static int GetIntegerArrayElementDefault(IntPtr settingHandle, int index)
		{
			int value;
			// index is not range-checked here; the engine's result goes through Check.
			Check(RecAPI.kRecSettingGetIntArrayDefaultAt(settingHandle, index, out value));
			return value;
		}

		internal static bool GetBoolArrayElementDefault(IntPtr settingHandle, int index)
		{
			return GetIntegerArrayElementDefault(settingHandle, index) != 0;
		}

		internal static double GetDoubleArrayElementDefault(IntPtr settingHandle, int index)
		{
			double value = 0;
			Check(RecAPI.kRecSettingGetDoubleArrayDefaultAt(settingHandle, index, ref value));
			return value;
		}

		public object GetValue(IntPtr settingHandle, STSTYPES settingType)
		{
			// Enum, int and bool settings share one integer read and only bool is converted, so an
			// enum comes back as a boxed int, not as an enum type.
			switch (settingType)
			{
				case STSTYPES.STS_ENUM:
				case STSTYPES.STS_INT:
				case STSTYPES.STS_BOOL:
					int intValue;
					Check(RecAPI.kRecSettingGetInt(_sid, settingHandle, out intValue));
					if (settingType == STSTYPES.STS_BOOL)
						return intValue != 0;
					return intValue;
				case STSTYPES.STS_DOUBLE:
					double doubleValue = 0;
					Check(RecAPI.kRecSettingGetDouble(_sid, settingHandle, ref doubleValue));
					return doubleValue;
				case STSTYPES.STS_STRING:
				case STSTYPES.STS_USTRING:
					string stringValue = null;
					// Both string kinds return a string; the type only chooses between the plain
					// and the Unicode engine call.
					if (settingType == STSTYPES.STS_STRING)
						Check(RecAPI.kRecSettingGetString(_sid, settingHandle, ref stringValue));
					else
						Check(RecAPI.kRecSettingGetUString(_sid, settingHandle, ref stringValue));
					return stringValue;
				case STSTYPES.STS_ARRAY_INT:
				case STSTYPES.STS_ARRAY_ENUM:
				case STSTYPES.STS_ARRAY_BOOL:
				case STSTYPES.STS_SET:
					int[] intValues;
					Check(RecAPI.kRecSettingGetIntArray(_sid, settingHandle, out intValues));
					// A set is treated as an array of flags and returned as bool[], like a bool
					// array; int and enum arrays stay int[].
					if (settingType == STSTYPES.STS_ARRAY_BOOL || settingType == STSTYPES.STS_SET)
						return ToBool(intValues);
					return intValues;
				case STSTYPES.STS_ARRAY_DOUBLE:
					double[] doubleValues = null;
					Check(RecAPI.kRecSettingGetDoubleArray(_sid, settingHandle, ref doubleValues));
					return doubleValues;
			}
			// Reached for any type the switch does not handle, STS_UNDEFINED among them.
			throw new SettingTypeException(settingType.ToString());
		}

		public void SetValue(IntPtr settingHandle, STSTYPES settingType, object value)
		{
			switch (settingType)
			{
				case STSTYPES.STS_ENUM:
				case STSTYPES.STS_INT:
					// Accepts an int or any enum and converts it with Convert.ToInt32; other
					// types, such as long, fall through to the exception after the switch.
					if (value is int || value is Enum)
					{
						Check(RecAPI.kRecSettingSetInt(_sid, settingHandle, Convert.ToInt32(value)));
						return;
					}
					break;
				case STSTYPES.STS_BOOL:
					// Only a real bool is accepted, so an int 0 or 1 is rejected for a bool
					// setting.
					if (value is bool)
					{
						Check(RecAPI.kRecSettingSetInt(_sid, settingHandle, (bool)value ? 1 : 0));
						return;
					}
					break;
				case STSTYPES.STS_DOUBLE:
					if (value is double)
					{
						Check(RecAPI.kRecSettingSetDouble(_sid, settingHandle, (double)value));
						return;
					}
					break;
				case STSTYPES.STS_STRING:
					if (value is string)
					{
						Check(RecAPI.kRecSettingSetString(_sid, settingHandle, (string)value));
						return;
					}
					break;
				case STSTYPES.STS_USTRING:
					if (value is string)
					{
						Check(RecAPI.kRecSettingSetUString(_sid, settingHandle, (string)value));
						return;
					}
					break;
				case STSTYPES.STS_ARRAY_INT:
				case STSTYPES.STS_ARRAY_ENUM:
				case STSTYPES.STS_ARRAY_BOOL:
				case STSTYPES.STS_SET:
					// All four array kinds accept bool[] or int[]; a bool[] is turned into 1 and 0
					// first, so a set can be written from an int[] and an int array from a bool[].
					int[] intValues = value is bool[] ? FromBool((bool[])value) : value as int[];
					if (intValues != null)
					{
						// The length must match the engine's array size exactly before anything is
						// written; for example, a 3-element array for a 4-element setting throws
						// IncorrectArrayLengthException.
						CheckArrayLength(settingHandle, intValues.Length);
						Check(RecAPI.kRecSettingSetIntArray(_sid, settingHandle, intValues));
						return;
					}
					break;
				case STSTYPES.STS_ARRAY_DOUBLE:
					if (value is double[])
					{
						CheckArrayLength(settingHandle, ((double[])value).Length);
						Check(RecAPI.kRecSettingSetDoubleArray(_sid, settingHandle, (double[])value));
						return;
					}
					break;
				// An unknown type throws at once with only the type name; a value of the wrong
				// type breaks out of the switch to the two-argument exception below.
				default:
					throw new SettingTypeException(settingType.ToString());
			}
			// A null value is reported as "null" because it has no runtime type to name.
			throw new SettingTypeException(settingType.ToString(), value == null ? "null" : value.GetType().ToString());
		}

		private static void CheckArrayLength(IntPtr settingHandle, int length)
		{
			int size;
			// The size is requested by handle alone, without the collection ID.
			Check(RecAPI.kRecSettingGetSizeOfArray(settingHandle, out size));
			if (size != length)
				throw new IncorrectArrayLengthException();
		}

		/// <summary>
		/// Takes the type before the handle, the reverse of GetValue; index goes to the engine
		/// unchecked.
		/// </summary>
		public object GetArrayElementValue(STSTYPES settingType, IntPtr settingHandle, int index)
		{
			switch (settingType)
			{
				case STSTYPES.STS_ARRAY_INT:
				case STSTYPES.STS_ARRAY_ENUM:
				case STSTYPES.STS_ARRAY_BOOL:
				case STSTYPES.STS_SET:
					int intValue;
					Check(RecAPI.kRecSettingGetIntArrayAt(_sid, settingHandle, index, out intValue));
					// Elements of a set or bool array come back as bool, and int and enum elements
					// as boxed int.
					if (settingType == STSTYPES.STS_ARRAY_BOOL || settingType == STSTYPES.STS_SET)
						return intValue != 0;
					return intValue;
				case STSTYPES.STS_ARRAY_DOUBLE:
					double doubleValue = 0;
					Check(RecAPI.kRecSettingGetDoubleArrayAt(_sid, settingHandle, index, ref doubleValue));
					return doubleValue;
			}
			throw new SettingTypeException(settingType.ToString());
		}

		public void SetArrayElementValue(STSTYPES settingType, IntPtr settingHandle, object value, int index)
		{
			switch (settingType)
			{
				case STSTYPES.STS_ARRAY_INT:
				case STSTYPES.STS_ARRAY_ENUM:
					// No length check is made for element writes; the index is passed to the
					// engine as given.
					if (value is int || value is Enum)
					{
						Check(RecAPI.kRecSettingSetIntArrayAt(_sid, settingHandle, index, Convert.ToInt32(value)));
						return;
					}
					break;
				case STSTYPES.STS_ARRAY_BOOL:
				case STSTYPES.STS_SET:
					// Only a bool is accepted for an element of a bool array or set, and it is
					// written as 1 or 0.
					if (value is bool)
					{
						Check(RecAPI.kRecSettingSetIntArrayAt(_sid, settingHandle, index, (bool)value ? 1 : 0));
						return;
					}
					break;
				case STSTYPES.STS_ARRAY_DOUBLE:
					if (value is double)
					{
						Check(RecAPI.kRecSettingSetDoubleArrayAt(_sid, settingHandle, index, (double)value));
						return;
					}
					break;
				default:
					throw new SettingTypeException(settingType.ToString());
			}
			// A value of the wrong type ends here and is reported with its runtime type name.
			throw new SettingTypeException(settingType.ToString(), value == null ? "null" : value.GetType().ToString());
		}
	}
}
