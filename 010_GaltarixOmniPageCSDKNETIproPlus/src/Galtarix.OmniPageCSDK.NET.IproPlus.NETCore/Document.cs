/*
 * Wraps a native Document interface pointer as a .NET class. Every method and property forwards to
 * a p-prefixed member, passing pInterface as the first argument, and hands the returned HRESULT to
 * Marshal.ThrowExceptionForHR. A failure code therefore surfaces as an exception, and a success
 * code returns normally. Booleans cross the boundary as 16-bit values, -1 for true and 0 for
 * false, and object arguments travel inside a Variant that is cleared after the call. Returned
 * interface pointers become new ImageInfo, SettingManager, Statistics or SearchText wrappers, or
 * null when zero, and equality and hashing rest on UniqueID alone.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

    public partial class Document : CoClass
    {
        #region Methods

        /// <summary>
        /// Pages is an [Optional] object with no default value, so C# passes Type.Missing when it
        /// is omitted. That value is still converted to a Variant, and the native call decides
        /// which pages it selects. Embedded is sent as -1 for true and 0 for false.
        /// </summary>
        [SecuritySafeCritical]
        public void ApplyFormTemplate(String Name, bool Embedded, [Optional] object Pages)
        {
            // The managed object is converted before the call because the native member takes a
            // Variant, not an object.
            Variant Pages_ = Variant.ToVariant(Pages);
            // ThrowExceptionForHR throws only for failure HRESULTs, which are negative values. A
            // success code such as 0 or 1 returns without effect, so execution continues to Clear.
            Marshal.ThrowExceptionForHR((int)pApplyFormTemplate((IntPtr)pInterface, Name, (Embedded == true)?(short)-1:(short)0, Pages_));
            // Releases whatever the Variant built above holds, once the native call has returned
            // successfully.
            Pages_.Clear();
        }


        /// <summary>
        /// Stores a name plus an embedded flag, the same pair that GetTrainingData reads back. The
        /// flag is sent as -1 or 0.
        /// </summary>
        [SecuritySafeCritical]
        public void SetTrainingData(String Name, bool Embedded)
        {
            Marshal.ThrowExceptionForHR((int)pSetTrainingData((IntPtr)pInterface, Name, (Embedded == true)?(short)-1:(short)0));
        }


        /// <summary>
        /// Reads back the name and embedded flag held by the native document.
        /// </summary>
        [SecuritySafeCritical]
        public void GetTrainingData(out String Name, out bool Embedded)
        {
            // Receives the native 16-bit flag, which is converted to bool below.
            short Embedded_;
            Marshal.ThrowExceptionForHR((int)pGetTrainingData((IntPtr)pInterface, out Name, out Embedded_));
            // Only exactly -1 counts as true. A native 1, or any other nonzero value, becomes
            // false: Embedded_ = 1 gives Embedded = false, and Embedded_ = -1 gives true.
            Embedded = (Embedded_ == -1)? true: false;
        }


        /// <summary>
        /// Name and the flag arrive as plain out values, but SectionName arrives as a Variant. It
        /// must be converted to a managed object before that Variant is cleared.
        /// </summary>
        [SecuritySafeCritical]
        public void GetUserDictionary(out String Name, out bool Embedded, [Optional] out object SectionName)
        {
            short Embedded_;
            Variant SectionName_;
            // The three out arguments are filled by the native call. If the HRESULT check throws,
            // the caller never receives them.
            Marshal.ThrowExceptionForHR((int)pGetUserDictionary((IntPtr)pInterface, out Name, out Embedded_, out SectionName_));
            Embedded = (Embedded_ == -1)? true: false;
            // ToObject must run before Clear on the next line. Swapping the two would convert a
            // Variant that has already been cleared.
            SectionName = (SectionName_.ToObject());
            SectionName_.Clear();
        }


        /// <summary>
        /// Counterpart of GetUserDictionary. When SectionName is omitted it arrives as Type.Missing
        /// and is still wrapped in a Variant, so the native side always receives a Variant
        /// argument.
        /// </summary>
        [SecuritySafeCritical]
        public void SetUserDictionary(String Name, bool Embedded, [Optional] object SectionName)
        {
            Variant SectionName_ = Variant.ToVariant(SectionName);
            Marshal.ThrowExceptionForHR((int)pSetUserDictionary((IntPtr)pInterface, Name, (Embedded == true)?(short)-1:(short)0, SectionName_));
            SectionName_.Clear();
        }


        /// <summary>
        /// Pages is forwarded as a Variant exactly as given, and an omitted argument becomes
        /// Type.Missing. Any interpretation of the page selection happens in the native call, not
        /// here.
        /// </summary>
        [SecuritySafeCritical]
        public void Recognize([Optional] object Pages)
        {
            Variant Pages_ = Variant.ToVariant(Pages);
            Marshal.ThrowExceptionForHR((int)pRecognize((IntPtr)pInterface, Pages_));
            Pages_.Clear();
        }


        /// <summary>
        /// With every argument omitted, FileName is the empty string and Converter is null. The
        /// null Converter reaches the native call as IntPtr.Zero, and Pages becomes Type.Missing
        /// wrapped in a Variant.
        /// </summary>
        [SecuritySafeCritical]
        public void ConvertResults([Optional][DefaultParameterValue("")] String FileName,
        	[Optional][DefaultParameterValue(null)] Converter Converter, [Optional] object Pages)
        {
            Variant Pages_ = Variant.ToVariant(Pages);
            // A null Converter is sent as a zero pointer. Otherwise the Converter's own pInterface
            // is passed through unchanged, with no check of its state here.
            Marshal.ThrowExceptionForHR((int)pConvertResults((IntPtr)pInterface, FileName, (Converter == null)?IntPtr.Zero:Converter.pInterface, Pages_));
            Pages_.Clear();
        }


        /// <summary>
        /// Forwards only the file name; no Variant or interface-pointer conversion is involved.
        /// </summary>
        [SecuritySafeCritical]
        public void ExecuteWorkflow(String FileName)
        {
            Marshal.ThrowExceptionForHR((int)pExecuteWorkflow((IntPtr)pInterface, FileName));
        }


        /// <summary>
        /// The three weights are passed unchanged, with no range check in this method.
        /// GetDropoutColorWeights reads them back in the same Red, Green, Blue order.
        /// </summary>
        [SecuritySafeCritical]
        public void SetDropoutColorWeights(int Red, int Green, int Blue)
        {
            Marshal.ThrowExceptionForHR((int)pSetDropoutColorWeights((IntPtr)pInterface, Red, Green, Blue));
        }


        /// <summary>
        /// The out parameters are written directly by the native call. If ThrowExceptionForHR
        /// throws, the caller never sees them.
        /// </summary>
        [SecuritySafeCritical]
        public void GetDropoutColorWeights(out int Red, out int Green, out int Blue)
        {
            Marshal.ThrowExceptionForHR((int)pGetDropoutColorWeights((IntPtr)pInterface, out Red, out Green, out Blue));
        }


        /// <summary>
        /// A null Info is sent as a zero pointer, otherwise its pInterface is passed. Color is a
        /// uint forwarded unchanged.
        /// </summary>
        [SecuritySafeCritical]
        public void SetThumbnailImgInfo(ImageInfo Info, uint Color)
        {
            Marshal.ThrowExceptionForHR((int)pSetThumbnailImgInfo((IntPtr)pInterface, (Info == null)?IntPtr.Zero:Info.pInterface, Color));
        }


        /// <summary>
        /// Color is written straight through to the caller. The returned interface pointer is
        /// converted separately below.
        /// </summary>
        [SecuritySafeCritical]
        public void GetThumbnailImgInfo(out ImageInfo Info, out uint Color)
        {
            IntPtr Info_Intf;
            Marshal.ThrowExceptionForHR((int)pGetThumbnailImgInfo((IntPtr)pInterface, out Info_Intf, out Color));
            // A zero pointer yields null rather than a wrapper, so callers must check Info before
            // using it. A nonzero pointer becomes a new ImageInfo object on every call, even if
            // the native side returns the same pointer again.
            Info = (Info_Intf == IntPtr.Zero)? null: new ImageInfo(Info_Intf, false);
        }


        /// <summary>
        /// Unlike ConvertResults, the image argument comes first and the file name and Converter
        /// use ordinary C# defaults. Omitted values reach the native call as Type.Missing inside a
        /// Variant, the empty string and IntPtr.Zero.
        /// </summary>
        [SecuritySafeCritical]
        public void ProcessPages([Optional] object Images, String OutputFileName = "", Converter Converter = null)
        {
            // Images is wrapped before the call and cleared after it, following the same pattern
            // as Pages in Recognize.
            Variant Images_ = Variant.ToVariant(Images);
            Marshal.ThrowExceptionForHR((int)pProcessPages((IntPtr)pInterface, Images_, OutputFileName, (Converter == null)?IntPtr.Zero:Converter.pInterface));
            Images_.Clear();
        }


        /// <summary>
        /// Mirrors SetTrainingData: a name plus an embedded flag sent as -1 or 0.
        /// </summary>
        [SecuritySafeCritical]
        public void SetZoneTemplate(String Name, bool Embedded)
        {
            Marshal.ThrowExceptionForHR((int)pSetZoneTemplate((IntPtr)pInterface, Name, (Embedded == true)?(short)-1:(short)0));
        }


        /// <summary>
        /// Reads the pair stored by SetZoneTemplate, using the same rule that only an exact -1
        /// means true.
        /// </summary>
        [SecuritySafeCritical]
        public void GetZoneTemplate(out String Name, out bool Embedded)
        {
            short Embedded_;
            Marshal.ThrowExceptionForHR((int)pGetZoneTemplate((IntPtr)pInterface, out Name, out Embedded_));
            Embedded = (Embedded_ == -1)? true: false;
        }


        /// <summary>
        /// Both strings are filled by the native call for the given Type and Index. Index is not
        /// bounds-checked here, so an out-of-range value shows up only as a failure HRESULT turned
        /// into an exception.
        /// </summary>
        [SecuritySafeCritical]
        public void CDNameEx(CD_TYPE Type, int Index, out String Name, out String FullPath)
        {
            Marshal.ThrowExceptionForHR((int)pCDNameEx((IntPtr)pInterface, Type, Index, out Name, out FullPath));
        }


        /// <summary>
        /// Sends -1 for true and 0 for false. Nothing is returned apart from the HRESULT check.
        /// </summary>
        [SecuritySafeCritical]
        public void EnableUIMode(bool Enable)
        {
            Marshal.ThrowExceptionForHR((int)pEnableUIMode((IntPtr)pInterface, (Enable == true)?(short)-1:(short)0));
        }


        /// <summary>
        /// Although SettingManager is a ref parameter, its incoming value is never read. It is
        /// always overwritten, with a new SettingManager wrapper or with null when the native call
        /// returns a zero pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void GetSettingManager(ref SettingManager SettingManager)
        {
            IntPtr SettingManager_Intf;
            Marshal.ThrowExceptionForHR((int)pGetSettingManager((IntPtr)pInterface, out SettingManager_Intf));
            SettingManager = (SettingManager_Intf == IntPtr.Zero)? null: new SettingManager(SettingManager_Intf, false);
        }


        /// <summary>
        /// Two Document wrappers are equal when they report the same UniqueID, whether or not they
        /// are the same managed object. Anything that is not a Document, including null, is
        /// unequal.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            var other = obj as Document;
            // The as-cast yields null for both a null argument and a non-Document object, so this
            // one test rejects both.
            if ((other == null) || (other.UniqueID != UniqueID))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns UniqueID itself, the same value Equals compares. Documents that compare equal
        /// therefore produce equal hash codes.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode() { return UniqueID; }


        /// <summary>
        /// Each call wraps the returned pointer in a new Statistics object. A zero pointer gives
        /// null, so callers need a null check.
        /// </summary>
        [SecuritySafeCritical]
        public void GetStatistics(out Statistics Statistics)
        {
            IntPtr Statistics_Intf;
            Marshal.ThrowExceptionForHR((int)pGetStatistics((IntPtr)pInterface, out Statistics_Intf));
            Statistics = (Statistics_Intf == IntPtr.Zero)? null: new Statistics(Statistics_Intf, false);
        }


        /// <summary>
        /// Page, Position, Flags and WordEnvLen are forwarded unchanged, and WordList travels as a
        /// Variant. The incoming SearchText is never read and is replaced by the result.
        /// </summary>
        [SecuritySafeCritical]
        public void GetFindText(int Page, int Position, object WordList, FINDTEXTFLAG Flags, int WordEnvLen, ref SearchText SearchText)
        {
            Variant WordList_ = Variant.ToVariant(WordList);
            IntPtr SearchText_Intf;
            Marshal.ThrowExceptionForHR((int)pGetFindText((IntPtr)pInterface, Page, Position, WordList_, Flags, WordEnvLen, out SearchText_Intf));
            // The Variant is cleared before the result is wrapped, because the wrapping below uses
            // only the returned pointer.
            WordList_.Clear();
            // A zero pointer gives a null SearchText; otherwise a new wrapper is created for the
            // returned pointer.
            SearchText = (SearchText_Intf == IntPtr.Zero)? null: new SearchText(SearchText_Intf, false);
        }


        /// <summary>
        /// Unlike most getters in this class, this one returns the string directly instead of using
        /// an out parameter. The value is returned exactly as the native call produced it.
        /// </summary>
        [SecuritySafeCritical]
        public String GetDocumentProperty(DOCUMENT_PROPERTY Type)
        {
            String Value;
            Marshal.ThrowExceptionForHR((int)pGetDocumentProperty((IntPtr)pInterface, Type, out Value));
            return Value;
        }


        /// <summary>
        /// Value is passed unchanged. Reading it back uses GetDocumentProperty with the same Type.
        /// </summary>
        [SecuritySafeCritical]
        public void SetDocumentProperty(DOCUMENT_PROPERTY Type, String Value)
        {
            Marshal.ThrowExceptionForHR((int)pSetDocumentProperty((IntPtr)pInterface, Type, Value));
        }


        /// <summary>
        /// Takes nothing beyond the interface pointer, and its HRESULT is checked like every other
        /// call.
        /// </summary>
        [SecuritySafeCritical]
        public void CleanBuffers()
        {
            Marshal.ThrowExceptionForHR((int)pCleanBuffers((IntPtr)pInterface));
        }


        #endregion


        #region Properties

        /// <summary>
        /// The getter returns true only when the native flag is exactly -1. The setter writes -1
        /// for true and 0 for false.
        /// </summary>
        public bool Active
        {
            [SecuritySafeCritical]
            get
            {
                short Active;
                Marshal.ThrowExceptionForHR((int)pGetActive((IntPtr)pInterface, out Active));
                // Equivalent to Active == -1: a native 1 or 0 gives false, and only -1 gives true.
                if (Active != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetActive((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// A plain int pass-through in both directions. The setter does no range check of its own,
        /// so an unaccepted value surfaces only through the native HRESULT.
        /// </summary>
        public int AutoZoning_Column
        {
            [SecuritySafeCritical]
            get
            {
                int Column;
                Marshal.ThrowExceptionForHR((int)pGetAutoZoning_Column((IntPtr)pInterface, out Column));
                return Column;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetAutoZoning_Column((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Uses the same -1/0 boolean convention as Active.
        /// </summary>
        public bool AutoZoning_Form
        {
            [SecuritySafeCritical]
            get
            {
                short Form;
                Marshal.ThrowExceptionForHR((int)pGetAutoZoning_Form((IntPtr)pInterface, out Form));
                if (Form != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetAutoZoning_Form((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// Boolean like AutoZoning_Form, and read through its own native getter.
        /// </summary>
        public bool AutoZoning_FreeForm
        {
            [SecuritySafeCritical]
            get
            {
                short FreeForm;
                Marshal.ThrowExceptionForHR((int)pGetAutoZoning_FreeForm((IntPtr)pInterface, out FreeForm));
                if (FreeForm != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetAutoZoning_FreeForm((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// Unlike AutoZoning_Form and AutoZoning_FreeForm, this property and AutoZoning_Table are
        /// ints, so their values are forwarded as given.
        /// </summary>
        public int AutoZoning_Graphics
        {
            [SecuritySafeCritical]
            get
            {
                int Graphics;
                Marshal.ThrowExceptionForHR((int)pGetAutoZoning_Graphics((IntPtr)pInterface, out Graphics));
                return Graphics;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetAutoZoning_Graphics((IntPtr)pInterface, value));
            }
        }

        public int AutoZoning_Table
        {
            [SecuritySafeCritical]
            get
            {
                int Table;
                Marshal.ThrowExceptionForHR((int)pGetAutoZoning_Table((IntPtr)pInterface, out Table));
                return Table;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetAutoZoning_Table((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Shares the IMG_CONVERSION type with Conversion, but reads and writes through its own
        /// pGetBinarization and pSetBinarization pair.
        /// </summary>
        public IMG_CONVERSION Binarization
        {
            [SecuritySafeCritical]
            get
            {
                IMG_CONVERSION Mode;
                Marshal.ThrowExceptionForHR((int)pGetBinarization((IntPtr)pInterface, out Mode));
                return Mode;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetBinarization((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Brightness and BrightnessThreshold are separate int settings, each forwarded unchanged,
        /// with no clamping in these accessors.
        /// </summary>
        public int Brightness
        {
            [SecuritySafeCritical]
            get
            {
                int Value;
                Marshal.ThrowExceptionForHR((int)pGetBrightness((IntPtr)pInterface, out Value));
                return Value;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetBrightness((IntPtr)pInterface, value));
            }
        }

        public int BrightnessThreshold
        {
            [SecuritySafeCritical]
            get
            {
                int Threshold;
                Marshal.ThrowExceptionForHR((int)pGetBrightnessThreshold((IntPtr)pInterface, out Threshold));
                return Threshold;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetBrightnessThreshold((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Another -1/0 boolean: the getter maps only an exact -1 to true.
        /// </summary>
        public bool Check
        {
            [SecuritySafeCritical]
            get
            {
                short Check;
                Marshal.ThrowExceptionForHR((int)pGetCheck((IntPtr)pInterface, out Check));
                if (Check != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetCheck((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// Uses the same enum type as Binarization but a different native pair, so setting one
        /// property does not go through the other's accessor.
        /// </summary>
        public IMG_CONVERSION Conversion
        {
            [SecuritySafeCritical]
            get
            {
                IMG_CONVERSION Mode;
                Marshal.ThrowExceptionForHR((int)pGetConversion((IntPtr)pInterface, out Mode));
                return Mode;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetConversion((IntPtr)pInterface, value));
            }
        }

        public bool Correction
        {
            [SecuritySafeCritical]
            get
            {
                short Correction;
                Marshal.ThrowExceptionForHR((int)pGetCorrection((IntPtr)pInterface, out Correction));
                if (Correction != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetCorrection((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// The enum value crosses the boundary as is. An IMG_DECOMP value cast from an arbitrary
        /// int is not validated here and is passed to the native setter unchanged.
        /// </summary>
        public IMG_DECOMP DecompMethod
        {
            [SecuritySafeCritical]
            get
            {
                IMG_DECOMP Method;
                Marshal.ThrowExceptionForHR((int)pGetDecompMethod((IntPtr)pInterface, out Method));
                return Method;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetDecompMethod((IntPtr)pInterface, value));
            }
        }

        public FILLINGMETHOD DefaultFillingMethod
        {
            [SecuritySafeCritical]
            get
            {
                FILLINGMETHOD FillingMethod;
                Marshal.ThrowExceptionForHR((int)pGetDefaultFillingMethod((IntPtr)pInterface, out FillingMethod));
                return FillingMethod;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetDefaultFillingMethod((IntPtr)pInterface, value));
            }
        }

        public RECOGNITIONMODULE DefaultRecognitionModule
        {
            [SecuritySafeCritical]
            get
            {
                RECOGNITIONMODULE Engine;
                Marshal.ThrowExceptionForHR((int)pGetDefaultRecognitionModule((IntPtr)pInterface, out Engine));
                return Engine;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetDefaultRecognitionModule((IntPtr)pInterface, value));
            }
        }

        public IMG_DESKEW Deskew
        {
            [SecuritySafeCritical]
            get
            {
                IMG_DESKEW Value;
                Marshal.ThrowExceptionForHR((int)pGetDeskew((IntPtr)pInterface, out Value));
                return Value;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetDeskew((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Boolean setting with the usual -1/0 conversion in both directions.
        /// </summary>
        public bool DespeckleMode
        {
            [SecuritySafeCritical]
            get
            {
                short Mode;
                Marshal.ThrowExceptionForHR((int)pGetDespeckleMode((IntPtr)pInterface, out Mode));
                if (Mode != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetDespeckleMode((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        public bool DownSample
        {
            [SecuritySafeCritical]
            get
            {
                short DownSample;
                Marshal.ThrowExceptionForHR((int)pGetDownSample((IntPtr)pInterface, out DownSample));
                if (DownSample != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetDownSample((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        public bool FaxCorrection
        {
            [SecuritySafeCritical]
            get
            {
                short Fax;
                Marshal.ThrowExceptionForHR((int)pGetFaxCorrection((IntPtr)pInterface, out Fax));
                if (Fax != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetFaxCorrection((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// Read-only: only a getter exists, so this property cannot change the name.
        /// </summary>
        public String FileName
        {
            [SecuritySafeCritical]
            get
            {
                String Name;
                Marshal.ThrowExceptionForHR((int)pGetFileName((IntPtr)pInterface, out Name));
                return Name;
            }
        }

        /// <summary>
        /// The getter returns the native CHR_FILTER value directly, and the setter sends the enum
        /// unchanged.
        /// </summary>
        public CHR_FILTER Filter
        {
            [SecuritySafeCritical]
            get
            {
                CHR_FILTER Filter;
                Marshal.ThrowExceptionForHR((int)pGetFilter((IntPtr)pInterface, out Filter));
                return Filter;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetFilter((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// A string-typed setting with its own native pair, separate from the enum-typed Filter.
        /// The string is forwarded without any checks here.
        /// </summary>
        public String FilterPlus
        {
            [SecuritySafeCritical]
            get
            {
                String Filter;
                Marshal.ThrowExceptionForHR((int)pGetFilterPlus((IntPtr)pInterface, out Filter));
                return Filter;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetFilterPlus((IntPtr)pInterface, value));
            }
        }

        public bool FindBarZones
        {
            [SecuritySafeCritical]
            get
            {
                short Find;
                Marshal.ThrowExceptionForHR((int)pGetFindBarZones((IntPtr)pInterface, out Find));
                if (Find != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetFindBarZones((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// HNRBoxHeight, HNRBoxSpace and HNRBoxWidth are int pass-throughs. None of them validates
        /// sign or range in managed code.
        /// </summary>
        public int HNRBoxHeight
        {
            [SecuritySafeCritical]
            get
            {
                int Height;
                Marshal.ThrowExceptionForHR((int)pGetHNRBoxHeight((IntPtr)pInterface, out Height));
                return Height;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetHNRBoxHeight((IntPtr)pInterface, value));
            }
        }

        public int HNRBoxSpace
        {
            [SecuritySafeCritical]
            get
            {
                int Space;
                Marshal.ThrowExceptionForHR((int)pGetHNRBoxSpace((IntPtr)pInterface, out Space));
                return Space;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetHNRBoxSpace((IntPtr)pInterface, value));
            }
        }

        public int HNRBoxWidth
        {
            [SecuritySafeCritical]
            get
            {
                int Width;
                Marshal.ThrowExceptionForHR((int)pGetHNRBoxWidth((IntPtr)pInterface, out Width));
                return Width;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetHNRBoxWidth((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Boolean with the -1/0 convention; only an exact -1 read from the native side yields
        /// true.
        /// </summary>
        public bool HNRSpaceIncluded
        {
            [SecuritySafeCritical]
            get
            {
                short Included;
                Marshal.ThrowExceptionForHR((int)pGetHNRSpaceIncluded((IntPtr)pInterface, out Included));
                if (Included != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetHNRSpaceIncluded((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// The HNR_STYLE enum is forwarded unchanged in both directions.
        /// </summary>
        public HNR_STYLE HNRStyle
        {
            [SecuritySafeCritical]
            get
            {
                HNR_STYLE Style;
                Marshal.ThrowExceptionForHR((int)pGetHNRStyle((IntPtr)pInterface, out Style));
                return Style;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetHNRStyle((IntPtr)pInterface, value));
            }
        }

        public IMG_INVERT Inversion
        {
            [SecuritySafeCritical]
            get
            {
                IMG_INVERT Inversion;
                Marshal.ThrowExceptionForHR((int)pGetInversion((IntPtr)pInterface, out Inversion));
                return Inversion;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetInversion((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// KeepOCRImage and KeepOriginalImage are separate flags, each converted with the -1/0
        /// rule.
        /// </summary>
        public bool KeepOCRImage
        {
            [SecuritySafeCritical]
            get
            {
                short Image;
                Marshal.ThrowExceptionForHR((int)pGetKeepOCRImage((IntPtr)pInterface, out Image));
                if (Image != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetKeepOCRImage((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        public bool KeepOriginalImage
        {
            [SecuritySafeCritical]
            get
            {
                short Keep;
                Marshal.ThrowExceptionForHR((int)pGetKeepOriginalImage((IntPtr)pInterface, out Keep));
                if (Keep != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetKeepOriginalImage((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// The language string is passed through unchanged, and any parsing of its contents happens
        /// on the native side.
        /// </summary>
        public String LanguagePlus
        {
            [SecuritySafeCritical]
            get
            {
                String Languages;
                Marshal.ThrowExceptionForHR((int)pGetLanguagePlus((IntPtr)pInterface, out Languages));
                return Languages;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetLanguagePlus((IntPtr)pInterface, value));
            }
        }

        public bool LegalPleading
        {
            [SecuritySafeCritical]
            get
            {
                short Legal;
                Marshal.ThrowExceptionForHR((int)pGetLegalPleading((IntPtr)pInterface, out Legal));
                if (Legal != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetLegalPleading((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        public bool LookForHeaderFooter
        {
            [SecuritySafeCritical]
            get
            {
                short HeadFoot;
                Marshal.ThrowExceptionForHR((int)pGetLookForHeaderFooter((IntPtr)pInterface, out HeadFoot));
                if (HeadFoot != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetLookForHeaderFooter((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        public bool LookForHyperlinks
        {
            [SecuritySafeCritical]
            get
            {
                short Hyperlinks;
                Marshal.ThrowExceptionForHR((int)pGetLookForHyperlinks((IntPtr)pInterface, out Hyperlinks));
                if (Hyperlinks != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetLookForHyperlinks((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        public bool MORFax
        {
            [SecuritySafeCritical]
            get
            {
                short UseMOR;
                Marshal.ThrowExceptionForHR((int)pGetMORFax((IntPtr)pInterface, out UseMOR));
                if (UseMOR != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetMORFax((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// MissingSymbol and RejectionSymbol are string settings forwarded as given. Nothing here
        /// checks their length.
        /// </summary>
        public String MissingSymbol
        {
            [SecuritySafeCritical]
            get
            {
                String Symbol;
                Marshal.ThrowExceptionForHR((int)pGetMissingSymbol((IntPtr)pInterface, out Symbol));
                return Symbol;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetMissingSymbol((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Read-only flag that is true only for an exact -1. No setter exists on this property.
        /// </summary>
        public bool Modified
        {
            [SecuritySafeCritical]
            get
            {
                short Modified;
                Marshal.ThrowExceptionForHR((int)pGetModified((IntPtr)pInterface, out Modified));
                if (Modified != -1) { return false; } else { return true; }
            }
        }

        public bool NongriddedTableDetect
        {
            [SecuritySafeCritical]
            get
            {
                short Detect;
                Marshal.ThrowExceptionForHR((int)pGetNongriddedTableDetect((IntPtr)pInterface, out Detect));
                if (Detect != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetNongriddedTableDetect((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// Forwarded as given: a zero or negative count is not rejected here, so how it is handled
        /// depends on the native setter's HRESULT.
        /// </summary>
        public int OCRThreadCount
        {
            [SecuritySafeCritical]
            get
            {
                int OCRThreadCount;
                Marshal.ThrowExceptionForHR((int)pGetOCRThreadCount((IntPtr)pInterface, out OCRThreadCount));
                return OCRThreadCount;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetOCRThreadCount((IntPtr)pInterface, value));
            }
        }

        public bool OMRFill
        {
            [SecuritySafeCritical]
            get
            {
                short Fill;
                Marshal.ThrowExceptionForHR((int)pGetOMRFill((IntPtr)pInterface, out Fill));
                if (Fill != -1) { return false; } else { return true; }
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetOMRFill((IntPtr)pInterface, (value == true)?(short)-1:(short)0));
            }
        }

        /// <summary>
        /// OMRFrame and OMRSensitivity carry their enum values directly through their native getter
        /// and setter pairs.
        /// </summary>
        public OMR_FRAME OMRFrame
        {
            [SecuritySafeCritical]
            get
            {
                OMR_FRAME Frame;
                Marshal.ThrowExceptionForHR((int)pGetOMRFrame((IntPtr)pInterface, out Frame));
                return Frame;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetOMRFrame((IntPtr)pInterface, value));
            }
        }

        public OMR_SENSE OMRSensitivity
        {
            [SecuritySafeCritical]
            get
            {
                OMR_SENSE Sensitivity;
                Marshal.ThrowExceptionForHR((int)pGetOMRSensitivity((IntPtr)pInterface, out Sensitivity));
                return Sensitivity;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetOMRSensitivity((IntPtr)pInterface, value));
            }
        }

        public String RejectionSymbol
        {
            [SecuritySafeCritical]
            get
            {
                String Symbol;
                Marshal.ThrowExceptionForHR((int)pGetRejectionSymbol((IntPtr)pInterface, out Symbol));
                return Symbol;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetRejectionSymbol((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Enum pass-through with no conversion: the native value is returned as received.
        /// </summary>
        public IMG_RESENH ResEnhancement
        {
            [SecuritySafeCritical]
            get
            {
                IMG_RESENH Enh;
                Marshal.ThrowExceptionForHR((int)pGetResEnhancement((IntPtr)pInterface, out Enh));
                return Enh;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetResEnhancement((IntPtr)pInterface, value));
            }
        }

        /// <summary>
        /// Like the other enum properties, the getter returns the native RETAINCOLOR value directly
        /// and the setter sends it unchanged.
        /// </summary>
        public RETAINCOLOR RetainColors
        {
            [SecuritySafeCritical]
            get
            {
                RETAINCOLOR Colors;
                Marshal.ThrowExceptionForHR((int)pGetRetainColors((IntPtr)pInterface, out Colors));
                return Colors;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR((int)pSetRetainColors((IntPtr)pInterface, value));
            }
        }

        #endregion
    }
}
