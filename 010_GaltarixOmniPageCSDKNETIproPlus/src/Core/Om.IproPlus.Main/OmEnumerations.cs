/*
 * Declares the enumerations, flag sets, two small structs and two delegate types used by an OCR,
 * scanning and document-export wrapper. There are no methods and no shared state: plain enums
 * number their members implicitly from zero, and [Flags] enums assign one bit per option. Those
 * flag sets also define composite mask members that OR several option bits together, so a
 * capability word can be tested with a single AND. Many enums declare alias members that share a
 * numeric value with another member, so different names convert to the same integer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum RETAINCOLOR
    {
        RETAINCOLOR_NO,//Default, automatically removes background color from black and white images.
        RETAINCOLOR_YES,//Keep the background color of an image.
        RETAINCOLOR_INVERTED//Keep the background colour and invert it.
    }

    public enum RLSTYLE
    {
        LS_NO,//No underlining was recognized
        LS_SOLID,//Single underlining
        LS_DOUBLE,//Double underlining
        LS_DASHED,//Dashed underlining
        LS_DOTTED,//Dotted underlining
        LS_OTHER//Other underlining style
    }

    public enum RMTRADEOFF
    {
        TO_ACCURATE,//Works like former RMD_NORMAL and focuses on a high recognition quality.
        TO_BALANCED,//Works like former RMD_FAST and is a compromise of recognition quality and speed.
        TO_FAST//Works like a faster, basic version of RMD_FAST, aimed for the fastest processing.
    }

    /// <summary>
    /// No member is zero, so default(RM_FLAGS) has no name and prints as 0. Options combine by OR,
    /// for example MTX_FLAG|MOR_FLAG is 0x0006.
    /// </summary>
    [Flags]
    public enum RM_FLAGS//This enumeration is used in the OCRSETTINGS structure. Specifies the recognition item types to be recognized.
    {
        MTX_FLAG=0x0002,//Use the matrix recognition module.
        MOR_FLAG=0x0004,//Use the morphological recognition module.
        DOT_FLAG=0x0008,//Find and recognize dots.
        BAR_FLAG=0x0010,//Find and recognize bar codes.
        OMR_FLAG=0x0020,//Find and recognize OMR marks.
        HNR_FLAG=0x0040,//Unattended handwriting recognition.
        RER_FLAG=0x0080,//Recognize Rule lines.
        MAT_FLAG=0x0200,//Combine the Matrix and Morphological recognition modules. Best recognition results.
        PLUS_FLAG=0x2000,//Extra Table Line Finding, Low Quality Zone Removal, Background Color Detection
        ASN_FLAG=0x4000,//Use hint where to look for zones.
        ARA_FLAG=0x20000//Automatically correct picture rotation.
    };

    [Flags]
    public enum RSDAF//Advanced features
    {
        RSDAF_CHECKADF=0x0001,//real check for used ADF
        RSDAF_SETUITOPMOST=0x0002,//setting dialogs topmost
        RSDAF_PALETTESUPPORT=0x0004,
        RSDAF_COMPRESSEDIMAGES=0x0008,
        RSDAF_IMAGEFILES=0x0010  //source supports "scan to file path" mode
    }

    /// <summary>
    /// The ADF status values run implicitly from 0 to 11. RSDAS_SPLIT_READY is pinned at 12, which
    /// is the same value the implicit numbering would have given it.
    /// </summary>
    public enum RSDAS//ADF STATUS
    {
        RSDAS_NONE,
        RSDAS_ADF_EMPTY,
        RSDAS_ADF_READY,
        RSDAS_ADF_JOBSEPARATOR,
        RSDAS_BACKSIDE_READY,
        RSDAS_TRANSP_NOTREADY,
        RSDAS_TRANSP_READY,
        RSDAS_NOTCONNECTED,
        RSDAS_COVEROPEN,
        RSDAS_ADF_PAPERJAM,
        RSDAS_ADF_DOUBLEFEED,
        RSDAS_ADF_BOTHLOADED,
        RSDAS_SPLIT_READY = 12
    }

    [Flags]
    public enum RSDDX
    {
        /// <summary>
        /// RSDDX_SINGLE and RSDDX_SIMPLEX are both 1, and RSDDX_DUPLEX_MERGE and
        /// RSDDX_DUPLEX_MERGE_BOOK are both 256. Enum.ToString does not reliably say which alias
        /// name it returns for such a value.
        /// </summary>
        RSDDX_SINGLE = 1,
        RSDDX_SIMPLEX = 1,
        RSDDX_DUPLEX_PAGE = 2,
        RSDDX_DUPLEX_BOOK = 4,
        RSDDX_DUPLEX_FLIP_BOOK = 16,
        RSDDX_DUPLEX_FLIP_TABLET = 32,
        RSDDX_DUPLEX_MERGE = 256,
        RSDDX_DUPLEX_MERGE_BOOK = 256,
        RSDDX_DUPLEX_MERGE_TABLET = 512,
        /// <summary>
        /// The masks are ORs of option bits. RSDDX_CAP is 1|2|4 = 7, RSDDX_CAPFL is 1|16|32 = 49,
        /// RSDDX_CAPMG is 1|256|512 = 769, and RSDDX_CAPALL is 7+16+32+256+512 = 823.
        /// </summary>
        RSDDX_CAP = 7,
        RSDDX_CAPFL = 49,
        RSDDX_CAPMG = 769,
        RSDDX_CAPALL = 823,
        /// <summary>
        /// 0x80000000 does not fit in an int, so unchecked turns it into the sign bit
        /// (int.MinValue). Any word with this bit set is therefore negative.
        /// </summary>
        RSDDX_DOUBLE_PAGE = unchecked((int)0x80000000),
    }

    [Flags]
    public enum RSDII
    {
        RSDII_BW = 0x0001,
        RSDII_HT = 0x0002,
        RSDII_GRAY4 = 0x0004,
        RSDII_GRAY8 = 0x0008,
        RSDII_COLOR1 = 0x0010,
        RSDII_COLORHT = 0x0020,
        RSDII_COLOR4 = 0x0040,
        RSDII_COLOR8 = 0x0080,
        RSDII_AUTO = 0x0100,
        RSDII_PACKED = 0x1000,
        RSDII_BYTES = 0x2000,
        RSDII_LINES = 0x4000,
        RSDII_PAGES = 0x8000,
        /// <summary>
        /// RSDII_CAP (0x01ff) covers the nine pixel-type bits from RSDII_BW to RSDII_AUTO.
        /// RSDII_CAPPIX (0xf000) covers the four transfer bits from RSDII_PACKED to RSDII_PAGES.
        /// </summary>
        RSDII_CAP = 0x01ff,
        RSDII_CAPPIX = 0xf000,

        RSD_GRAY2 = RSDII_BW,
        RSD_GRAY16 = RSDII_GRAY4,
        DRII_GRAY8 = RSDII_GRAY8,
        RSD_GRAY256 = RSDII_GRAY8,
        C_COLOR24 = RSDII_COLOR8,
        rsdiiColour = RSDII_COLOR8,
        /// <summary>
        /// Because rsdiiUnknown is zero, it means that no bits are set, and HasFlag(rsdiiUnknown)
        /// is true for every value.
        /// </summary>
        rsdiiUnknown = 0,
    }

    [Flags]
    public enum RSDLC
    {
        RSDLC_WHITE = 0x0001,
        RSDLC_RED = 0x0002,
        RSDLC_GREEN = 0x0004,
        RSDLC_BLUE = 0x0008,
        RSDLC_CYAN = 0x0010,
        RSDLC_MAGENTA = 0x0020,
        RSDLC_YELLOW = 0x0040,
        /// <summary>
        /// RSDLC_CAP is 0x007f, which is the seven colour bits from 0x01 to 0x40 ORed together.
        /// </summary>
        RSDLC_CAP = 0x007f,

        DRLC_REMOVE_RED = RSDLC_RED,
    }

    [Flags]
    public enum RSDOR
    {
        RSDOR_NORMAL = 0x0001,
        RSDOR_MIRROR = 0x0002,
        RSDOR_ROTATE90 = 0x0004,
        RSDOR_ROTATE180 = 0x0008,
        RSDOR_ROTATE270 = 0x0010,
        RSDOR_AUTO = 0x0020,
        /// <summary>
        /// RSDOR_CAPROT is 0x01|0x04|0x08|0x10 = 0x1D, which covers normal orientation plus the
        /// three rotations but leaves out mirror (0x02) and auto (0x20). RSDOR_CAP (0x3F) covers
        /// all six bits.
        /// </summary>
        RSDOR_CAPROT = 0x001D,
        RSDOR_CAP = 0x003F,
    }

    /// <summary>
    /// There is no zero member, so a default RSDPO value matches neither portrait nor landscape.
    /// </summary>
    public enum RSDPO
    {
        RSDPO_PORTRAIT = 0x0001, //Portrait orientation
        RSDPO_LANDSCAPE = 0x0002  //Landscape orientation
    }

    public enum RSDPP
    {
        /// <summary>
        /// RSDPP_FIRST and RSDPP_MIXED share the value -4. The special sizes run from -4 to -1, so
        /// RSDPP_A0 falls to 0 and RSDPP_A4 to 4.
        /// </summary>
        RSDPP_FIRST = -4,//for future use only
        RSDPP_MIXED = -4,//Different page sizes in cluster.
        RSDPP_AUTO = -3,//Automatic detection (SmartScan only).
        RSDPP_CUSTOM = -2,//abstract custom size
        RSDPP_SCNMAX = -1,//largest size supported by the scanner.
        RSDPP_A0,
        RSDPP_A1,
        RSDPP_A2,
        RSDPP_A3,
        RSDPP_A4,
        RSDPP_A5,
        RSDPP_A6,
        RSDPP_A7,
        RSDPP_A8,
        RSDPP_B0,
        RSDPP_B1,
        RSDPP_B2,
        RSDPP_B3,
        RSDPP_B4,
        RSDPP_B5,
        RSDPP_B6,
        RSDPP_B7,
        RSDPP_B8,
        RSDPP_C0,
        RSDPP_C1,
        RSDPP_C2,
        RSDPP_C3,
        RSDPP_C4,
        RSDPP_C5,
        RSDPP_C6,
        RSDPP_C7,
        RSDPP_C8,
        RSDPP_C65,
        RSDPP_C76,
        RSDPP_DL,
        RSDPP_B0JIS,
        RSDPP_B1JIS,
        RSDPP_B2JIS,
        RSDPP_B3JIS,
        RSDPP_B4JIS,
        RSDPP_B5JIS,
        RSDPP_B6JIS,
        RSDPP_B7JIS,
        RSDPP_B8JIS,
        RSDPP_A,
        RSDPP_B,
        RSDPP_C,
        RSDPP_D,
        RSDPP_E,
        RSDPP_STATEMENT,
        RSDPP_INVOICE,
        RSDPP_EXECUTIVE,
        RSDPP_LETTER,
        RSDPP_FOLIO,
        RSDPP_LEGAL,
        RSDPP_LEDGER,
        RSDPP_TABLOID,
        RSDPP_DLETTER,
        RSDPP_PERSONAL,
        RSDPP_MONARCH,
        RSDPP_COM9,
        RSDPP_COM10,
        RSDPP_COM11,
        RSDPP_COM12,
        RSDPP_COM14,
        RSDPP_COUPON,
        RSDPP_USBCARD,
        RSDPP_BCARD,
        RSDPP_JBCARD,
        RSDPP_USCHECK,
        RSDPP_PCHECK,
        RSDPP_BCHECK,
        /// <summary>
        /// Counting on from A0 = 0, the last named size RSDPP_BCHECK is 66 and RSDPP_LAST is 67.
        /// Inserting a size in the middle renumbers every size after it.
        /// </summary>
        RSDPP_LAST//for checking correct values only
    }

    [Flags]
    public enum RSDPS//scanner capabilities
    {
        /// <summary>
        /// RSDPS_CAMERA is zero, so it cannot be detected with an AND test. It is simply the case
        /// where no source bits are set.
        /// </summary>
        RSDPS_CAMERA = 0x0000,		// Scanning is performed from camera
        RSDPS_FLATBED = 0x0001,		// Flatbed scanner
        RSDPS_SHEETFEED = 0x0002,         // Sheet Feeder scanner
        RSDPS_ADF_AUTO = 0x0004,
        RSDPS_TRANSP_AUTO = 0x0008,
        RSDPS_ADF = 0x0010,
        RSDPS_TRANSP = 0x0020,
        RSDPS_FLATBED_SPLIT = 0x20000,
        RSDPS_ADF_AUTOLOAD = 0x0100,
        RSDPS_ADF_SCANAHEAD = 0x0200,
        RSDPS_ADF_SCANAHEAD_PAUSE = 0x010000,
        RSDPS_ADF_REVERSEORDER = 0x0400,
        RSDPS_ADF_JOBSEPARATOR = 0x0800,
        RSDPS_ADFSTAT_AFTERSCAN = 0x1000,
        RSDPS_ADF_PRELOAD = 0x2000,
        RSDPS_ADF_UNLOAD = 0x4000,
        RSDPS_ADF_RELOAD = 0x8000,
        /// <summary>
        /// RSDPS_CAP (0x3f) spans the bits from 0x01 to 0x20. RSDPS_CAPAD (0x14) is ADF_AUTO|ADF
        /// and RSDPS_CAPTR (0x28) is TRANSP_AUTO|TRANSP. RSDPS_CAPLD (0x300) is AUTOLOAD|SCANAHEAD
        /// and RSDPS_ACT (0xE000) is PRELOAD|UNLOAD|RELOAD. RSDPS_FLATBED_SPLIT and
        /// RSDPS_ADF_SCANAHEAD_PAUSE lie outside every mask.
        /// </summary>
        RSDPS_CAP = 0x003f,
        RSDPS_CAPAD = 0x0014,
        RSDPS_CAPTR = 0x0028,
        RSDPS_CAPLD = 0x0300,
        RSDPS_ACT = 0xE000,

        DRPS_ADF_PAD = RSDPS_ADF_AUTO,
        DRPS_ADF = RSDPS_ADF,
    }

    [Flags]
    public enum RSDRS
    {
        RSDRS_75 = 0x0001,
        RSDRS_100 = 0x0002,
        RSDRS_150 = 0x0004,
        RSDRS_200 = 0x0008,
        RSDRS_240 = 0x0010,
        RSDRS_300 = 0x0020,
        RSDRS_400 = 0x0040,
        RSDRS_500 = 0x0080,
        RSDRS_600 = 0x0100,
        RSDRS_800 = 0x0200,
        RSDRS_1200 = 0x0400,
        RSDRS_1600 = 0x0800,
        RSDRS_2400 = 0x1000,
        RSDRS_3200 = 0x2000,
        RSDRS_4800 = 0x4000,
        RSDRS_6400 = 0x8000,
        RSDRS_9600 = 0x10000,
        /// <summary>
        /// 0x1FFFF is seventeen bits, one for each resolution from 75 to 9600, so a
        /// supported-resolution word ANDed with it keeps only named resolutions.
        /// </summary>
        RSDRS_CAP = 0x1FFFF
    }

    // rsScanDestType constants
    [Flags]
    public enum RSDST
    {
        RSDST_IMMEDIATE = 0x0001,
        RSDST_UI_ALWAYS = 0x0010,
        /// <summary>
        /// RSDST_UI_SHOW and RSDST_UI_HIDE are aliases for 0x10 and 0x20. RSDST_CAPUI (0xf0) is the
        /// sum of the four UI bits, and RSDST_CAPTR (0x700) is NATIVE|MEMORY|FILE.
        /// </summary>
        RSDST_UI_SHOW = RSDST_UI_ALWAYS,
        RSDST_UI_NEVER = 0x0020,
        RSDST_UI_HIDE = RSDST_UI_NEVER,
        RSDST_UI_ONCE = 0x0040,
        RSDST_UI_KEEP = 0x0080,
        RSDST_NATIVE = 0x0100,
        RSDST_MEMORY = 0x0200,
        RSDST_FILE = 0x0400,
        RSDST_CAP = 0x0001,
        RSDST_CAPUI = 0x00f0,
        RSDST_CAPTR = 0x0700,
    }

    /// <summary>
    /// The Guid attribute gives the type a fixed COM identity. A default instance has Size RSDPP_A0
    /// (0) and an Orientation of 0, which is not a named RSDPO value.
    /// </summary>
    [Guid("06C1A81D-EBD5-434E-A5F5-98E22A087E24")]
    public struct RSDSUPPORTEDPAPER
    {
        public RSDPP Size;
        public RSDPO Orientation;
    }

    [Flags]
    public enum RSDWZ
    {
        RSDWZ_TOPMOST = 0x0001,//display wizard always topmost
        RSDWZ_SILENT = 0x0002,//silent Run with! internal/external DEB
        RSDWZ_SILENT_FORCED = 0x0004,//forced silent Run DEB (not allowed)
        RSDWZ_NOSAFEMODE = 0x0008,//use real DEB values allow configure use ADF
        RSDWZ_STISELECT = 0x0010,
        RSDWZ_NOHINTEDITOR = 0x0020,
        RSDWZ_NOTESTS = 0x0040,
        RSDWZ_BASICTEST = 0x0080,
        RSDWZ_ADDITIONALTESTS = 0x0100,
        RSDWZ_SET_DEFAULT = 0x0200,
        RSDWZ_DONTSAVE_INIFILE = 0x0400,
        RSDWZ_SAVE_RSDII = 0x0800,
        RSDWZ_REMOTE = 0x1000,
        /// <summary>
        /// As with RSDDX_DOUBLE_PAGE, unchecked maps 0x80000000 onto the int sign bit.
        /// </summary>
        RSDWZ_OLD_WIZARD = unchecked((int)0x80000000),
    }

    [Guid("CCBDE9DF-C643-4991-858A-7352C77A9CCC")]
    public enum RUNPAGE
    {
        RP_ALL,
        RP_SELECT,
        RP_ACTIVE,
        RP_RECOGNIZED,
        RP_UNRECOGNIZED,

        /// <summary>
        /// RUN_INHERIT converts to the same 0 as RP_ALL, and RUNONLYACTIVEPAGE to the same 2 as
        /// RP_ACTIVE.
        /// </summary>
        RUN_INHERIT = RP_ALL,
        RUNONLYACTIVEPAGE = RP_ACTIVE
    }

    /// <summary>
    /// On .NET Framework, SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code
    /// permission stack walk on each call through this delegate. The delegate takes one pointer,
    /// passed in only, and returns an int. It has no access modifier, so it is internal to the
    /// assembly.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    delegate int ResetDelegate([In] IntPtr ptr);

    [Guid("B8913739-7E36-4635-90BF-AA3449E693D8")]
    public enum SCCFG_LOC
    {
        SCCFG_APPDATA = 0,
        SCCFG_ALLUSER = 1,
        SCCFG_INSTALL = 2,
    }

    [Flags]
    public enum STSAPICONSTANTS
    {
        STSFLG_DEFAULT       = 0,
        /// <summary>
        /// Each setting flag is one shift of 1, giving values from 1 to 1024.
        /// </summary>
        STSFLG_HIDDEN        = (1 << 0), //hidden from user view
        STSFLG_INFO          = (1 << 1), //information only. Not supposed to be modified at all
        STSFLG_DONTSAVE      = (1 << 2),
        STSFLG_GLOBAL        = (1 << 3), //Global setting flag.
        STSFLG_ENCRYPT       = (1 << 4), //encrypted data
        STSFLG_USER          = (1 << 5),
        STSFLG_BITFIELD      = (1 << 6), //bit field settings
        STSFLG_STAYINPENDING = (1 << 7),
        STSFLG_CLONEDBIT     = (1 << 8),
        STSFLG_DONTSETTODEFAULT = (1 << 9),
        STSFLG_SLINK         = (1 << 10),

        STSFLG_NOTSESSIONSAFE = STSFLG_GLOBAL,
        /// <summary>
        /// STSFLG_CLONED is 256|32 = 288, and STSFLG_RESERVED is 256|128|32 = 416.
        /// STSFLG_NOTSESSIONSAFE is the same bit as STSFLG_GLOBAL (8), and CRITICAL_NONE equals
        /// STSFLG_DEFAULT (0).
        /// </summary>
        STSFLG_CLONED         = (1 << 8) | (1 << 5),
        STSFLG_RESERVED       = (1 << 8) | (1 << 7) | (1 << 5),

        CRITICAL_NONE = STSFLG_DEFAULT,
    }

    public enum STSTYPES
    {
        STS_UNDEFINED,
        STS_ENUM,
        STS_INT,
        STS_DOUBLE,
        STS_BOOL,
        STS_STRING,
        STS_USTRING,
        STS_ARRAY_INT,
        STS_ARRAY_DOUBLE,
        STS_ARRAY_ENUM,
        STS_ARRAY_BOOL,
        STS_SET,
        STS_REF,

        /// <summary>
        /// The STSTYPE_ names share values with STS_ members, for example STSTYPE_STRARRAY is 6,
        /// the value of STS_USTRING. Two alias names therefore cannot both appear as case labels in
        /// one switch.
        /// </summary>
        STSTYPE_INTEGER = STS_INT,
        STSTYPE_DOUBLE = STS_DOUBLE,
        STSTYPE_BOOL = STS_BOOL,
        STSTYPE_STR = STS_STRING,
        STSTYPE_STRARRAY = STS_USTRING,
        STSTYPE_INTARRAY = STS_ARRAY_INT
    }

    /// <summary>
    /// A parameterless counterpart to ResetDelegate that returns an int, with the same stack-walk
    /// suppression and internal visibility.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    delegate int SkipDelegate();

    public enum TColorQValues
    {
        R2ID_PDFCOLORQUALITY_MIN,
        R2ID_PDFCOLORQUALITY_GOOD,
        R2ID_PDFCOLORQUALITY_LOSLESS,
    }

    public enum TMRCTypeValues
    {
        R2ID_PDFMRC_NO,
        R2ID_PDFMRC_MIN,
        R2ID_PDFMRC_GOOD,
        R2ID_PDFMRC_LOSLESS,
        R2ID_PDFMRC_LEVEL
    }

    public enum TPDFCompatibTypeValues
    {
        R2ID_FORCESIZE,
        R2ID_FORCEQUALITY,
        R2ID_PDF15,
        R2ID_PDF14,
        R2ID_PDF13,
        R2ID_PDF12,
        R2ID_PDF11,
        R2ID_PDF10,
        R2ID_PDFA,
        /// <summary>
        /// R2ID_PDFA1B shares 8 with R2ID_PDFA. Implicit numbering continues from that value, so
        /// R2ID_PDF16 is 9 and R2ID_PDFA4F is 23. The numbers therefore do not follow PDF version
        /// order.
        /// </summary>
        R2ID_PDFA1B = R2ID_PDFA,
        R2ID_PDF16,
        R2ID_PDF17,
        R2ID_PDFA2B,
        R2ID_PDFA2U,
        R2ID_PDFA1A,
        R2ID_PDFA2A,
        R2ID_PDFA3B,
        R2ID_PDFA3U,
        R2ID_PDFA3A,
        R2ID_PDF20,
        R2ID_PDFUA1,
        R2ID_PDFUA2,
        R2ID_PDFA4,
        R2ID_PDFA4E,
        R2ID_PDFA4F,
    }

    public enum TPDFOpenDisplayModeValues
    {
        R2ID_PDF_ODM_DONOT_CHANGE,
        R2ID_PDF_ODM_NONE,
        R2ID_PDF_ODM_OUTLINE,
        R2ID_PDF_ODM_THUMBNAIL,
        R2ID_PDF_ODM_FULL_SCREEN,
        R2ID_PDF_ODM_VISIBLE_OC,
        R2ID_PDF_ODM_ATTACHMENTS,
    }

    public enum TPDFOpenPGLayoutValues
    {
        R2ID_PDF_OPGL_DONOT_CHANGE,
        R2ID_PDF_OPGL_SINGLEPAGE,
        R2ID_PDF_OPGL_ONECOLUMN,
        R2ID_PDF_OPGL_TWOCOLUMNLEFT,
        R2ID_PDF_OPGL_TWOCOLUMNRIGHT,
        R2ID_PDF_OPGL_TWOPAGELEFT,
        R2ID_PDF_OPGL_TWOPAGERIGHT
    }

    public enum TPDFSecurityValues
    {
        R2ID_PDFSECURITYNONE,
        R2ID_PDFSECURITY40BITS,
        R2ID_PDFSECURITY128BITS,
        R2ID_PDFSECURITYAES,
        R2ID_PDFSECURITYAES256,
        R2ID_PDFSECURITYAES256X,
    }

    public enum TSignatureTypevalues
    {
        R2ID_SIGTYPENONE,
        R2ID_SIGTYPEPPKLITE,
        R2ID_SIGTYPEVERISIGN,
    }

    public enum TWriteIndex
    {
        HWI_NO,
        HWI_SIMPLE,
        HWI_FRAME
    }

    public enum UDSAVESTYLE
    {
        UDSS_INTERNAL,
        UDSS_ORIGINAL,
        UDSS_TEXT,
        UDSS_UNICODE_TEXT
    }

    [Guid("283A1A99-D3DA-4077-8316-52C90793BCF3")]
    public enum UISTEP_IVMODE
    {
        IVM_UNKNOWN,
        IVM_MPROC_THIS,
        IVM_CANCEL_THIS,
        IVM_MPROC_ALL,
        IVM_CANCEL_ALL,
        /// <summary>
        /// IVM_SIZE is 5, the count of members declared before it.
        /// </summary>
        IVM_SIZE
    }

    /// <summary>
    /// This enum has no access modifier, so it is internal to the assembly. Its values run from
    /// URT_NONE = 0 to URT_DELETEALLTABLELINE = 21.
    /// </summary>
    [Guid("28031955-AE8C-4BF4-BA02-A90D6113BE23")]
    enum UNDOREDOTYPE
    {
        URT_NONE,
        URT_REMOVEPAGE,
        URT_MOVEPAGE,
        URT_INSERTPAGE,
        URT_FINDADDITIONALZONES,
        URT_DELETEZONE,
        URT_FORMATTERCMD,
        URT_CHANGETABLELINE,
        URT_ZONESHAPECHANGE,
        URT_CONTENTCHANGE,
        URT_ZONETYPECHANGE,
        URT_NEWZONE,
        URT_ADDRECT,
        URT_SUBRECT,
        URT_NEWHORIZONTALTABLELINE,
        URT_NEWVERTICALTABLELINE,
        URT_MOVEHORIZONTALTABLELINE,
        URT_MOVEVERTICALTABLELINE,
        URT_DELETEHORIZONTALTABLELINE,
        URT_DELETEVERTICALTABLELINE,
        URT_DELETEALLTABLELINEREMOVECELLS,
        URT_DELETEALLTABLELINE,
    }

    [Guid("84BA0DAF-CDCE-4673-9BBC-EF9458237D86")]
    public enum WFEXEC_STATE
    {
        WFES_UNKNOWN,
        WFES_INVALIDWF,
        WFES_INACTIVE,
        WFES_ACTIVE,
        WFES_PAUSED,
        WFES_STOPPED,
        WFES_CANCELLED,
        WFES_CANCELLING,
        WFES_PAUSING,
        WFES_WAITINGFORUSER,
        WFES_FAILURE,
        /// <summary>
        /// WFES_SIZE is 11, the count of members declared before it.
        /// </summary>
        WFES_SIZE,
    }

    [Guid("87271588-6530-487F-9DC6-542D434B80BE")]
    public enum WFORIGIN
    {
        WO_UNKNOWN,
        WO_USERDEFINED,
        WO_INSTANT,
        /// <summary>
        /// WO_SIZE is 3, the count of members declared before it.
        /// </summary>
        WO_SIZE
    }

    /// <summary>
    /// Pairs a name with an untyped value. A default instance has a null Name and a null Value, and
    /// any value type stored in Value is boxed.
    /// </summary>
    public struct WFPARAMETER
    {
        public string     Name;
        public object     Value;
    }

    [Guid("BFBF7152-87FB-49A0-8B41-E75F0C3BCA84")]
    public enum WFPROCMODE
    {
        WPM_UNKNOWN,
        WPM_FLAT_MODE,
        WPM_REAL_MODE,
        WPM_LINEAR_MODE,
        WPM_SIZE,

        /// <summary>
        /// Every alias below WPM_SIZE (4) converts to 1, the value of WPM_FLAT_MODE, so none of
        /// them can be told apart after conversion.
        /// </summary>
        WFMODE_SAFE = WPM_FLAT_MODE,
        WFM_ALL = WPM_FLAT_MODE,
        WF_PROC_NONE = WPM_FLAT_MODE,
        WFPM_SYNC = WPM_FLAT_MODE,
        IWFM_SYNC = WPM_FLAT_MODE,
        IWFM_ASYNC = WPM_FLAT_MODE,
        WFP_SYNCHRON = WPM_FLAT_MODE,
        WF_PM_SAVE = WPM_FLAT_MODE,
        WFPROCMODE_SYNC = WPM_FLAT_MODE,
        WFXM_NONE = WPM_FLAT_MODE
    }

    [Flags]
    [Guid("2EB7E54C-1F8E-4060-81AA-BA1B285F239C")]
    public enum WFSEVERITY
    {
        /// <summary>
        /// C# allows an enum member to refer to one declared later, so this alias takes the value 4
        /// from WFS_ERROR.
        /// </summary>
        WFSEV_WF_ERROR = WFS_ERROR,

        WFS_UNKNOWN = 0x00,
        WFS_INFO = 0x01,
        WFS_WARNING = 0x02,
        WFS_ERROR = 0x04,
        /// <summary>
        /// WFS_ALL is INFO|WARNING|ERROR = 1|2|4 = 7, so ANDing any severity word with it keeps
        /// only the three named bits.
        /// </summary>
        WFS_ALL = 0x07
    }

    [Guid("BF35B342-8429-4961-9EE7-CF8A0E8DEB2E")]
    public enum WFSTEP_TYPE
    {
        /// <summary>
        /// The step types are numbered implicitly from 0 (WFSTEP_UNKNOWN) to 14
        /// (WFSTEP_FORMDATAEXT), so adding a member in the middle shifts every later value.
        /// </summary>
        WFSTEP_UNKNOWN,
        WFSTEP_LOADIMAGE,
        WFSTEP_OPENOPD,
        WFSTEP_SCANIMAGE,
        WFSTEP_EXPORTDOC,
        WFSTEP_ZONETEMP,
        WFSTEP_RECOGNIZE,
        WFSTEP_SAVEOPD,
        WFSTEP_PROOF,
        WFSTEP_IMGPREPROCESS,
        WFSTEP_DOCTODOC,
        WFSTEP_QUICKCONVERT,
        WFSTEP_LOADCAMERAIMAGE,
        WFSTEP_MARKTEXT,
        WFSTEP_FORMDATAEXT
    }

    public enum ZONETYPE
    {
        /// <summary>
        /// The zone types run implicitly from WT_FLOW = 0 to WT_RIGHTTEXT = 8.
        /// </summary>
        WT_FLOW,
        WT_TABLE,
        WT_GRAPHIC,
        WT_AUTO,
        WT_IGNORE,
        WT_FORM,
        WT_VERTTEXT,
        WT_LEFTTEXT,
        WT_RIGHTTEXT
    }
}
