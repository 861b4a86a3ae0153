namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.Resources;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Runtime.Versioning;
	using System.Security.Principal;
	using System.Security;
    
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;	

	#region Enums
	#if !COMPACT_FRAMEWORK
    [Guid("CBA3FD6F-C43A-4B24-B05C-8CA248C33722")]
    public enum HELPTOPIC
    {
        HT_WFA_LOADIMGDLG = 0,
        HT_WFA_SCANIMGDLG = 1,
        HT_WFA_OPENOPDDLG = 2,
        HT_WFA_ENHANCEIMGDLG = 3,
        HT_WFA_ZONEIMGDLG = 4,
        HT_WFA_RECOGNIZEDLG = 5,
        HT_WFA_PROOFDLG = 6,
        HT_WFA_SAVEDLG = 7,
        HT_WFA_SENDMAILDLG = 8,
        HT_WFA_SAVEOPDDLG = 9,
        HT_WFA_FONTMATCHINGDLG = 10,
        HT_WFA_BROWSEFOLDERDLG = 11,
        HT_WFW_PDFPASSWORDDLG = 12,
        HT_WFW_SCANDOUBLESIDEDDLG = 13,
        HT_WFW_SCANFLATBEDDLG = 14,
        HT_WFW_IMGENHANCEMENT = 15,
        HT_WFW_IMGENHANCEMENT_Tools = 16,
        HT_WFW_IMGENHANCEMENT_OCR = 17,

        HT_TEC_VIEW = 18,
        HT_TEC_FONTDLG = 19,
        HT_TEC_PARAGRAPHDLG = 20,
        HT_TEC_TABSDLG = 21,
        HT_TEC_BORDERSDLG = 22,
        HT_TEC_SHADINGDLG = 23,
        HT_TEC_SHADOWDLG = 24,
        HT_TEC_DROPCAPDLG =25,
        HT_TEC_STYLEDLG = 26,
        HT_TEC_NEWSTYLEDLG = 27,
        HT_TEC_FINDDLG = 28,
        HT_TEC_REPLACEDLG = 29,
        HT_TEC_TTSDLG = 30,
        HT_TEC_HLINKDLG = 31,
        HT_TEC_LINKFILEDLG = 32,
        HT_TEC_LANGUAGEDLG = 33,
        HT_TEC_FORMATLINEDLG = 34,
        HT_TEC_BULLETSDLG = 35,
        HT_TEC_NUMBERINGDLG = 36,
        HT_TEC_CUSTOMBULDLG = 37,
        HT_TEC_CUSTOMNUMDLG = 38,
        HT_TEC_FORMPROPS_SIZEPOSDLG = 39,
        HT_TEC_FORMPROPS_FILLTEXTDLG = 40,
        HT_TEC_FORMPROPS_COMBDLG = 41,
        HT_TEC_FORMPROPS_COMBELDLG = 42,
        HT_TEC_FORMPROPS_CHECKBOXDLG = 43,
        HT_TEC_FORMPROPS_CIRCLETEXTDLG = 44,
        HT_TEC_FORMPROPS_TABLECOLDLG = 45,
        HT_TEC_FORMPROPS_TABLEROWDLG = 46,
        HT_TEC_EDITPICTUREWITHDLG = 47,
        HT_TEC_OCRPROOFREADERDLG = 48,
        HT_TEC_TRAINCHARDLG = 49,
        HT_TEC_CHECKTRAININGDLG = 50,
        HT_TEC_EDITTRAININGDLG = 51,
        HT_TEC_APPLYTRAININGDLG = 52,
        HT_TEC_CHARACTERMAPDLG = 53,

        HT_IVC_VIEW = 54,

        HT_TVC_VIEW = 55,

        HT_DMC_VIEW = 56,
        HT_DMC_EDITNOTEDLG = 57,
        HT_DMC_GOTOPAGEDLG = 58,

        HT_SPC_SCANNERPROPSDLG = 59,
        HT_SPC_SCANNERPROPSDLG_GENERAL = 60,
        HT_SPC_SCANNERPROPSDLG_ADVANCED = 61,
        HT_SPC_SCANNERPROPSDLG_CUSTOMPS = 62,

        HT_CMC_CONVOPTIONSDLG = 63,
        HT_CMC_SAVECONVERTERDLG = 64,
        HT_CMC_LAUNCHWITHDLG = 65
    }
    
    [Guid("908AE50B-A188-4FF4-B43D-3A41E0002FB5")]
    public enum HELPTYPE
    {
        HLPT_TOPIC = 0,
        HLPT_CONTEXT = 1
    }
    
    public enum HNR_STYLE
    {
        STYLE_EURO = 0,
        STYLE_US = 1
    }
    
    public enum IMAGEINDEX
    {
        ORIGINAL = II_ORIGINAL,
        IMAGE_INVERTED_PREPROCESSED = II_CURRENT,
        IG_WINMEMIMG = II_CURRENT,
        IMDI_UNZONED = II_CURRENT,

        II_UNDEFINED = -1,
        II_BGLAYER = 0,
        II_ORIGINAL = 1,		//original image
        II_CURRENT = 2,			//current image
        II_BW = 3,				//B&W image for OCR
        II_OCR = 4,				//image used during last OCR
        II_THUMBNAIL = 5,		//page thumbnail
        II_OUTPUT = 6,			//OCR zones graphics
        II_HANDPRINT_BW = 7,	//image with handwriting used during last OCR
        II_SIZE = 8,
        II_RESERVED1 = 100,
        II_RESERVED2 = 101
    }
    
    public enum IMF_FORMAT
    {
        FF_TIFF_CLASSF = FF_TIFG31,
        FF_TIFFG4 = FF_TIFG4,
        IF_MULTIPAGE_DCX = FF_DCX,
        IMF_DCX = FF_DCX,
        FF_BMP = FF_BMP_NO,
        FF_TIFF = FF_TIF,
        IF_SINGLEPAGE_TIFF = FF_TIF,
        IMF_TIF = FF_TIF,
        IMF_TIFF = FF_TIF,
        IMFF_AUTODETECT = FF_TIF,

        FF_TIFNO = 0,        //File types.
        FF_TIFPB = 1,
        FF_TIFHU = 2,
        FF_TIFG31 = 3,
        FF_TIFG32 = 4,
        FF_TIFG4 = 5,
        FF_TIFLZW = 6,
        FF_PCX = 7,
        FF_DCX = 8,
        FF_SIM = 9,
        FF_BMP_NO = 10,
        FF_BMP_RLE8 = 11,
        FF_BMP_RLE4 = 12,
        FF_AWD = 13,
        FF_JPG_SUPERB = 14,  //just copy of FF_JPG_LOSSLESS
        FF_JPG_LOSSLESS = 14,
        FF_JPG_GOOD = 15,
        FF_JPG_MIN = 16,
        FF_PDA = 17,         //PD50 archive
        FF_PNG = 18,
        FF_XIFF = 19,
        FF_GIF = 20,
        FF_MAX_LOSSLESS = 21,
        FF_MAX_GOOD = 22,
        FF_MAX_MIN = 23,
        FF_PGX = 24,

        FF_PDF_MIN = 25,
        FF_PDF_GOOD = 26,
        FF_PDF_SUPERB = 27,
        FF_PDF_LOSSLESS = 27,
        FF_PDF_MRC_MIN = 28,
        FF_PDF_MRC_GOOD = 29,
        FF_PDF_MRC_SUPERB = 30,
        FF_PDF_MRC_LOSSLESS = 30,
        FF_TIFJPGNEW = 31,

        FF_JPG2K_SUPERB = 32,  //just copy of FF_JPG2K_LOSSLESS
        FF_JPG2K_LOSSLESS = 32,
        FF_JPG2K_GOOD = 33,
        FF_JPG2K_MIN = 34,

        FF_JBIG2_LOSSLESS = 35,
        FF_JBIG2_LOSSY = 36,

        FF_XPS = 37,

        FF_WMP = 38,

        FF_JBIG = 39,

        FF_OPG = 40,

        FF_PDF = 41,
        FF_PDF_MRC = 42,

        FF_JPG = 43,
        FF_JPG2K = 44,
        FF_TIF = 45,

        FF_SIZE = 46
    }

    public enum IMF_IMAGEQUALITY
    {
		IMF_IMAGEQUALITY_MIN = 0,
		IMF_IMAGEQUALITY_GOOD = 1,
		IMF_IMAGEQUALITY_SUPERB = 2,
		IMF_IMAGEQUALITY_LOSSLESS = 2
    }

    public enum IMF_MRCLEVEL
    {
	    IMF_MRCLEVEL_NO = 0,
	    IMF_MRCLEVEL_MIN = 1,
	    IMF_MRCLEVEL_GOOD = 2,
	    IMF_MRCLEVEL_SUPERB = 3,
        IMF_MRCLEVEL_LOSSLESS = 3
    }

    public enum IMF_PDFCOMPATIBILITY
    {
	    IMF_PDF_FORCESIZE = 0,
	    IMF_PDF_FORCEQUALITY = 1,
	    IMF_PDF15 =         2,
	    IMF_PDF14 =         3,
	    IMF_PDF13 =         4,
	    IMF_PDF12 =         5,
	    IMF_PDF11 =         6,
	    IMF_PDF10 =         7,
	    IMF_PDFA =          8,
	    IMF_PDFA1B =        8,
	    IMF_PDF16 =         9,
	    IMF_PDF17 =         10,
	    IMF_PDFA2B =        11,
	    IMF_PDFA2U =        12,
	    IMF_PDFA1A =        13,
	    IMF_PDFA2A =        14,

	    IMF_PDFA3B =        15,
	    IMF_PDFA3U =        16,
	    IMF_PDFA3A =        17,

	    IMF_PDF20 =         18,
	    IMF_PDFUA1 =        19,
	    IMF_PDFUA2 =        20,

	    IMF_PDFA4 =         21,
	    IMF_PDFA4E =        22,
	    IMF_PDFA4F =        23
    }

    public enum IMF_PDFENCRYPTION
    {
		IMF_PDFSECURITY_NONE = 0,
		IMF_PDFSECURITY_STANDARD = 1,
		IMF_PDFSECURITY_ENHANCED = 2,
		IMF_PDFSECURITY_AES = 3,
		IMF_PDFSECURITY_AES256 = 4,
		IMF_PDFSECURITY_AES256X = 5
    }
    
    public enum IMG_COMPRESSION
    {
        COMPRESS_TIFHU = 0,
        COMPRESS_TIFG31 = 1,
        COMPRESS_TIFG32 = 2,
        COMPRESS_TIFG4 = 3,
        COMPRESS_JPEG = 4,
        COMPRESS_JPG2K = 5,
        COMPRESS_SIZE = 6
    }
    
    public enum IMG_CONVERSION
    {
        CNV_AUTO = 0,
        CNV_SET = 1,
        CNV_NO = 2,
        CNV_GLOBAL = 3,
        CNV_GRAY = 4
    }
    
    public enum IMG_DECOMP
    {
        DCM_AUTO = 0,
		DCM_LEGACY = 1,
		DCM_STANDARD = 2,
        DCM_FAST = 3
    }
    
    public enum IMG_DESKEW
    {
        DSK_2D = DSK_AUTO,
        DSK_AUTO = 0,
        DSK_NO = 1,
        DSK_SET = 2,
        DSK_3D = 3,
        DSK_AUTO3D = 4
    }
    
    public enum IMG_FLAGS
    {
        IMG_FLAGS_CAMERAIMAGE = 0,
        IMG_FLAGS_NORESOLUTION = 1
    }
    
    public enum IMG_INVERT
    {
        INV_NO = 0,
        INV_YES = 1,
        INV_AUTO = 2
    }

    public enum IMG_LINEORDER
    {
        TOP_DOWN = 0,
        BOTTOM_UP = 1
    }
    
    public enum IMG_PADDING
    {
        PAD_BYTEBOUNDARY = 1,
        PAD_WORDBOUNDARY = 2,
        PAD_DWORDBOUNDARY = 4
    }

    public enum IMG_RESENH
    {
        RE_NO = 0,
        RE_YES = 1,
        RE_LEGACY = 2,
        RE_STANDARD = 3,
        RE_AUTO = 4
    }
    
    public enum IMG_RGBORDER
    {
        COLOR_RGB = 0,
        COLOR_BGR = 1,
        COLOR_BGRA = 2,
        COLOR_ARGB = 3
    }
    
    public enum IMG_ROTATE
    {
        ROT_AUTO = 0,
        ROT_NO = 1,
        ROT_RIGHT = 2,
        ROT_DOWN = 3,
        ROT_LEFT = 4,
        ROT_FLIPPED = 129,
        ROT_RIGHT_FLIPPED = 130,
        ROT_DOWN_FLIPPED = 131,
        ROT_LEFT_FLIPPED = 132
    }
    
    public enum IMG_SCREENCAPTURE
    {
        SCR_NO = 0,
        SCR_AUTO = 1,
        SCR_YES = 2
    }
    
    public enum IMG_STRETCHMODE
    {
        STRETCH_DELETE = 0,
        STRETCH_OR = 1,
        STRETCH_AND = 2,
        STRETCH_AVG = 3
    }
    
    [Guid("A19320AF-CFAF-4661-9566-2AA953BEC288")]
    public enum ITEMATTRIBUTE
    {
        UD_FIXED = WALITERAL,
        IATTR_REGEXP = WAREGEXP,

        WALITERAL = 0,
        WAREGEXP = 1
    }

    [Guid("866B5553-CA63-478E-AA57-2AA1317899AD")]
    public enum IWFTYPE
    {
        WFTYPE_INPUTFILE = IWFT_LOADIMAGE,
        WFT_LOADIMAGE = IWFT_LOADIMAGE,
        IW_LOAD = IWFT_LOADIMAGE,
        WFTYPE_LOADIMAGE = IWFT_LOADIMAGE,
        IWFT_LOAD = IWFT_LOADIMAGE,
        IWFT_RECOGNIZE_CC = IWFT_LOADIMAGE,
        IWF_ISIS_FULL = IWFT_LOADIMAGE,
        WFTYPE_MANUAL = IWFT_LOADIMAGE,
        CWFT_LOADIMG = IWFT_LOADIMAGE,
        IW_SCAN = IWFT_SCANIMAGE,
        WFTYPE_SCANIMAGE = IWFT_SCANIMAGE,
        IWFT_SCAN_RECOGNIZE_CCR = IWFT_SCANIMAGE,
        CWFT_LOADOPD = IWFT_LOADOPD,
        CWFT_SAVEOPD = IWFT_SAVEOPD,
        IWF_SINGLE_PAGE_RECOGNIZE = IWFT_RECOGNIZE,
        WFTYPE_RECOGNIZE = IWFT_RECOGNIZE,
        CWFT_RECOGNIZE = IWFT_RECOGNIZE,
        IWF_PAGES_CONVERT = IWFT_EXPORT,
        WFTYPE_CONVERTONLY = IWFT_EXPORT,
        IW_CONVERT = IWFT_RECEXPORT,
        WFTYPE_FULLTEXT = IWFT_RECEXPORT,
        IWFT_RECOGNIZE_CCR = IWFT_RECEXPORT,
        WFTYPE_RECOGNIZEANDCONVERT = IWFT_RECEXPORT,
        WFT_ROC_EXP = IWFT_AUTOPROCLOAD,
        IW_RECOGNIZE = IWFT_AUTOPROCLOAD,
        IWFT_BITMAP_TO_TEXT = IWFT_AUTOPROCLOAD,
        IWFT_RECOGNIZE_CCRW = IWFT_AUTOPROCLOAD,
        WFTYPE_FORMFIELDONLY = IWFT_AUTOPROCLOAD,
        IW_SCAN_RECOGNIZE = IWFT_AUTOPROCSCAN,

        IWFT_UNKNOWN = 0,
        IWFT_LOADIMAGE = 1,
        IWFT_SCANIMAGE = 2,
        IWFT_LOADOPD = 3,
        IWFT_SAVEOPD = 4,
        IWFT_RECOGNIZE = 5,
        IWFT_PROOF = 6,
        IWFT_EXPORT = 7,
        IWFT_PREPROCESS = 8,
        IWFT_RECEXPORT = 9,
        IWFT_AUTOPROCLOAD = 10,
        IWFT_AUTOPROCSCAN = 11,
        IWFT_MANUALZONE = 12,
        IWFT_ZONETEMPLATE = 13,
        IWFT_QUICKCONV = 14,
        IWFT_QUICKCONVLOAD = 15,
        IWFT_QUICKCONVSCAN = 16,
        IWFT_MARKTEXT = 17,
        IWFT_FORMDATAEXT = 18,
        IWFT_CLASSIFY = 19,
        IWFT_SIZE = 20
    }
    
    public enum JPG_ORIENTATION
    {
        JPG_ORIENTATION_IGNOREEXIF = 0,
        JPG_ORIENTATION_USEEXIF = 1
    }
    
    public enum JPG_RESOLUTION
    {
        JPG_RES_USEDEFAULTDPI = 0,
        JPG_RES_USEEXIF = 1
    }

    public enum KERNELAPICONSTANTS
    {
        RECAPI_VERSION = 2210,
        UNICODE_REJECTED = 0xfffd,
        UNICODE_MISSING = 0xfffc,
        
        BF_BAR_1D = 0x0001,
        BF_BAR_2D = 0x0002,
        BF_BAR_POSTAL = 0x0004,
        BF_BAR_OTHER = 0x0008,
        BF_BAR_DEPRECATED = 0x1000,
        BF_BAR_NOTSUPPORTED = 0x2000,
        
        REC_UNDEF_COLOR = 0x01000000,                  /* undefined rgb color*/
        REC_TRANSPARENT_COLOR = 0x02000000,            /* not to use rgb color*/
        REC_DEFAULT_COLOR = unchecked((int)0x80000000),/* default color from System control Panel*/
        REC_DEFAULT_BGCOLOR = unchecked((int)0x81000000),  /* default bg from  System control Panel */
        REC_BLACK = 0x00000000,                        /* default color black*/
        REC_WHITE = 0x00FFFFFF,                         /* default color white*/
        
        CHK_LANGDICT_PROHIBIT = 0x00000001,
        CHK_USERDICT_PROHIBIT = 0x00000002,
        CHK_CHECKCBF_PROHIBIT = 0x00000004,
        CHK_VERTDICT_PROHIBIT = 0x00000008,
        CHK_IGNORE_WHITESPACE = 0x00000010,
        CHK_IGNORE_CASE = 0x00000020,
        CHK_PASS_LINES = 0x00000040,
        CHK_CORRECTION_DISABLED = 0x00000080,
        CHK_INCLUDE_PUNCTUATION = 0x00000100,
        CHK_CORRECT_PROPERNAMES = 0x00000200,

        CHK_LANGDICT_USED = 0x00010000,
        CHK_USERDICT_USED = 0x00020000,
        CHK_CHECKCBF_USED = 0x00040000,
        CHK_VERTDICT_USED = 0x00080000,
        CHK_UNUSED_BITS = unchecked((int)0xfff0f000),
        
        MAXSECTNAMELEN = 16,
        MAX_ZONE_LANGUAGES = 2,
        
        R_NO_ITALIC = 0x00000001,
        R_ITALIC = 0x00000002,
        R_NO_BOLD = 0x00000004,
        R_BOLD = 0x00000008,
        R_SANSSERIF = 0x00000010,
        R_SERIF = 0x00000020,
        R_PROPORTIONAL = 0x00000040,
        R_MONOSPACED = 0x00000080,
        R_SMALLCAPS = 0x00000100,
        R_UNDERLINE = 0x00000200,
        R_STRIKETHROUGH = 0x00000400,
        R_SUBSCRIPT = 0x00000800,
        R_SUPERSCRIPT = 0x00001000,
        R_DROPCAP = 0x00002000,
        R_POPCAP = 0x00004000,
        R_INVERTED = 0x00008000,
        
        RR_BULLET = 0x00000001,
        RR_SOFTHYPHEN = 0x00000004,
        RH_OCRENGINE_MASK = 0x000003E0,
        RH_OCRTYPE_MASK = 0x00007C00,
        RH_GTMTCH = 0x00008000,
        RR_CONFIDENT_CHAR = 0x00010000,
        RR_DISABLED_CHAR = 0x00020000,
        RR_VOTED_CHAR = 0x00040000,
        RR_NOISY_CHAR = 0x00080000,
        RR_EXPANDED = 0x00100000,
        RH_MANGO_ISOLATED_CH = 0x00200000,
        RH_LA_INTERNAL = 0x00400000,
        RH_LA_EXTERNAL = 0x00800000,
        RR_PDMERGE_CHAR = 0x00800000,
        RH_BARTYPE_MASK = 0x3F000000,
        RR_DICTIONARY_WORD = 0x40000000,
        RR_SMALLCAPS_TALL = unchecked((int)0x80000000),
        
        R_ENDOFLINE = 0x00000001,
        R_ENDOFPARA = 0x00000002,
        R_ENDOFWORD = 0x00000004,
        R_ENDOFZONE = 0x00000008,
        R_ENDOFPAGE = 0x00000010,
        R_ENDOFCELL = 0x00000020,
        R_ENDOFROW = 0x00000040,
        R_INTABLE = 0x00000080,
        R_TEXT_DIR_MASK = 0x00000700,
        R_TEXT_ORIENT_MASK = 0x00000300,
        R_NORMTEXT = 0x00000000,
        R_VERTTEXT = 0x00000100,
        R_LEFTTEXT = 0x00000200,
        R_RIGHTTEXT = 0x00000300,
        R_RTLTEXT = 0x00000400,
        R_ENDOFLINE_CR = 0x00004000,
        R_ENDOFLINE_LF = 0x00008000,
        
        SPC_SPACE = 0,
        SPC_TAB = 1,
        SPC_LEADERDOT = 2,
        SPC_LEADERLINE = 3,
        SPC_LEADERHYPHEN = 4,
        
        RE_SUSPECT_WORD = 0x00000080,
        RE_SUSPECT_THR = 0x00000040,
        
        LZX_OMNIFONT = 0x00000001,
        LZX_HANDPRINT = 0x00000002,
        LZX_BARCODE = 0x00000004,
        LZ_COLUMN_MASK = 0x000000FF,
        LZ_COLUMN_NO = 0x00000001,
        LZ_COLUMN_ONE = 0x00000002,
        LZ_COLUMN_AUTO = 0x00000004,
        LZ_COLUMN_FIND = 0x00000008,
        LZ_TABLE_MASK = 0x0000FF00,
        LZ_TABLE_NO = 0x00000100,
        LZ_TABLE_ONE = 0x00000200,
        LZ_TABLE_AUTO = 0x00000400,
        LZ_GRAPHICS_MASK = 0x00FF0000,
        LZ_GRAPHICS_NO = 0x00010000,
        LZ_GRAPHICS_ONE = 0x00020000,
        LZ_GRAPHICS_AUTO = 0x00040000,
        LZ_FORM = 0x01000000,
        LZ_FREEFORM = 0x02000000,
        
        PHOLE_DETECT = 0x00000001,
        PHOLE_REMOVE = 0x00000002,
        
        CROP_CLEARMARGIN = 0x00000001,
        
        CONVIMG_PALETTE = 0x00000001,
        CONVIMG_ERRDIFF = 0x00000002,
        
        LF_HVMASK = 0x00000003,
        LF_HORZ = 0x00000001,
        LF_VERT = 0x00000002,
        
        MAXCPNAMELEN = 32,
        DICTDESCLEN = 64,
        MAXUDITEMLEN = 64,
        UI_LITERAL = 0,
        UI_REGEXP = 0x00000001,

        IMGF_READ = 0x00000000,
        IMGF_RDWR = 0x00000002,
        
        IMF_PDF_AS_IMAGE = 0x00000001,
        IMF_PDF_NO_TAGS =  0x00000002,
        
        IMGF_NEXTPAGE = unchecked((int)0xFFFFFFFF),
        IMGF_FIRSTPAGE = 0x00000000,
        
        CCM_CP_CURRENT = 0x00000001,
        CCM_CP_UTF8 = 0x00000002,
        CCM_CP_ANSI = 0x00000003,
        CCM_CONV_CHAR = 0x00000010,
        CCM_CONV_STRING = 0x00000020,
        
        IMGF_SCANNER = unchecked((int)0xFFFFFFFF),
        IMGF_MEMORY = unchecked((int)0xFFFFFFFE)
    }

    public enum KRECMODULES
    {
        INFO_API = 0,
        INFO_MOR = 1,
        INFO_DOT = 2,
        INFO_BAR = 3,
        INFO_OMR = 4,
        INFO_HNR = 5,
        INFO_DCM = 6,
        INFO_IMG = 7,
        INFO_IMF = 8,
        INFO_CHR = 9,
        INFO_DTXT = 10,
        INFO_SPL = 11,
        INFO_RSD = 12,
        INFO_RER = 13,
        INFO_MGR = 14,
        INFO_MTX = 15,
        INFO_MAT = 16,
        INFO_RESERVED_P = 17,
        INFO_PLUS2W = 18,
        INFO_FRX = 19,
        INFO_PLUS3W = 20,
        INFO_ASN = 21,
        INFO_XOCR = 22,
        INFO_LFR = 23,
		INFO_ASP = 24,
		INFO_ARA = 25,
        INFO_SIZE = 26
    }

    public enum LANGUAGES
    {
        LANG_ALL = -1024,
        LANG_ALL_LATIN = -1023,
        LANG_ALL_ASIAN = -1022,
        LANG_START = -3,
        LANG_UD = -3,
        LANG_AUTO = -2,
        LANG_NO = -1,
        LANG_ENG = 0,
        LANG_GER = 1,
        LANG_FRE = 2,
        LANG_DUT = 3,
        LANG_NOR = 4,
        LANG_SWE = 5,
        LANG_FIN = 6,
        LANG_DAN = 7,
        LANG_ICE = 8,
        LANG_POR = 9,
        LANG_SPA = 10,
        LANG_CAT = 11,
        LANG_GAL = 12,
        LANG_ITA = 13,
        LANG_MAL = 14,
        LANG_GRE = 15,
        LANG_POL = 16,
        LANG_CZH = 17,
        LANG_SLK = 18,
        LANG_HUN = 19,
        LANG_SLN = 20,
        LANG_CRO = 21,
        LANG_ROM = 22,
        LANG_ALB = 23,
        LANG_TUR = 24,
        LANG_EST = 25,
        LANG_LAT = 26,
        LANG_LIT = 27,
        LANG_ESP = 28,
        LANG_SRL = 29,
        LANG_SRB = 30,
        LANG_MAC = 31,
        LANG_MOL = 32,
        LANG_BUL = 33,
        LANG_BEL = 34,
        LANG_UKR = 35,
        LANG_RUS = 36,
        LANG_CHE = 37,
        LANG_KAB = 38,
        LANG_AFR = 39,
        LANG_AYM = 40,
        LANG_BAS = 41,
        LANG_BEM = 42,
        LANG_BLA = 43,
        LANG_BRE = 44,
        LANG_BRA = 45,
        LANG_BUG = 46,
        LANG_CHA = 47,
        LANG_CHU = 48,
        LANG_COR = 49,
        LANG_CRW = 50,
        LANG_ESK = 51,
        LANG_FAR = 52,
        LANG_FIJ = 53,
        LANG_FRI = 54,
        LANG_FRU = 55,
        LANG_GLI = 56,
        LANG_GLS = 57,
        LANG_GAN = 58,
        LANG_GUA = 59,
        LANG_HAN = 60,
        LANG_HAW = 61,
        LANG_IDO = 62,
        LANG_IND = 63,
        LANG_INT = 64,
        LANG_KAS = 65,
        LANG_KAW = 66,
        LANG_KIK = 67,
        LANG_KON = 68,
        LANG_KPE = 69,
        LANG_KUR = 70,
        LANG_LTN = 71,
        LANG_LUB = 72,
        LANG_LUX = 73,
        LANG_MLG = 74,
        LANG_MLY = 75,
        LANG_MLN = 76,
        LANG_MAO = 77,
        LANG_MAY = 78,
        LANG_MIA = 79,
        LANG_MIN = 80,
        LANG_MOH = 81,
        LANG_NAH = 82,
        LANG_NYA = 83,
        LANG_OCC = 84,
        LANG_OJI = 85,
        LANG_PAP = 86,
        LANG_PID = 87,
        LANG_PRO = 88,
        LANG_QUE = 89,
        LANG_RHA = 90,
        LANG_ROY = 91,
        LANG_RUA = 92,
        LANG_RUN = 93,
        LANG_SAM = 94,
        LANG_SAR = 95,
        LANG_SHO = 96,
        LANG_SIO = 97,
        LANG_SMI = 98,
        LANG_SML = 99,
        LANG_SMN = 100,
        LANG_SMS = 101,
        LANG_SOM = 102,
        LANG_SOT = 103,
        LANG_SUN = 104,
        LANG_SWA = 105,
        LANG_SWZ = 106,
        LANG_TAG = 107,
        LANG_TAH = 108,
        LANG_TIN = 109,
        LANG_TON = 110,
        LANG_TUN = 111,
        LANG_VIS = 112,
        LANG_WEL = 113,
        LANG_WEN = 114,
        LANG_WOL = 115,
        LANG_XHO = 116,
        LANG_ZAP = 117,
        LANG_ZUL = 118,
        LANG_JPN = 119,
        LANG_CHS = 120,
        LANG_CHT = 121,
        LANG_KRN = 122,
        LANG_THA = 123,
        LANG_ARA = 124,
        LANG_HEB = 125,
        LANG_VIE = 126,
        LANG_SIZE = 127
    }

    [Guid("E28B6B66-54AF-470C-83BE-D67024D068BE")]
    public enum LINKTYPE
    {
        LINKTYPE_INPUT = 0,
        LINKTYPE_OUTPUT = 1
    }

    public enum LOCATEHANDWRITINGMODE
    {
         LH_RETAIN_HANDWRITING = 0,
         LH_REMOVE_HANDWRITING = 1
    }
    
    [Guid("E78212FB-FF0D-46BC-ADFE-028A279946D6")]
    public enum MODULESTATUS
    {
        MODULE_OK = 0,
        MODULE_INITERROR = 1,
        MODULE_MISSING = 2,
        MODULE_START = 3,
        MODULE_UNLOAD = 4
    }
    
    [Guid("7AC32535-C206-4348-B085-340BF769DB0F")]
    public enum NEWPAGEPOS
    {
        NPP_AFTER_LAST = 0,
        NPP_AFTER_CURRENT = 1,
        NPP_BEFORE_CURRENT = 2,
        NPP_BEFORE_FIRST = 3,
        NPP_FIX_POS = 4
    }

    public enum OMR_FRAME
    {
        FRAME_AUTO = 0,
        FRAME_NO = 1,
        FRAME_YES = 2
    }
    
    public enum OMR_SENSE
    {
        SENSE_NORMAL = 0,
        SENSE_LOW = 1,
        SENSE_LOWER = 2,
        SENSE_LOWEST = 3
    }
    
    [Guid("D5B4C97D-41ED-4289-9598-597B1678F6BB")]
    public enum PAGELAYOUT
    {
        PAGELAYOUT_AUTO = 0,
        PAGELAYOUT_SINGLECOLUMN_NOTABLE = 1,
        PAGELAYOUT_MULTICCOLUMN_NOTABLE = 2,
        PAGELAYOUT_SINGLECOLUMN_WITHTABLE = 3,
        PAGELAYOUT_SPREADSHEET = 4,
        PAGELAYOUT_FORM = 5,
        PAGELAYOUT_LEGAL = 6,
        PAGELAYOUT_CUSTOM = 7,
        PAGELAYOUT_TEMPLATE = 8,
        PAGELAYOUT_BARCODE = 9,
        PAGELAYOUT_EXTENDEDCUSTOM = 10,
        PAGELAYOUT_FREEFORM = 11
    }

    [Flags]
    [Guid("1985B105-774F-4569-B62F-CC7D958D2611")]
    public enum PAGESTATE
    {
        PS_ANY = PS_NONE,
        ALL_MASK = PS_NONE,
        IS_PAGE_EMPTY = PS_NONE,
        PAGE_ST_NONE = PS_NONE,
        IPP_EMPTY = PS_NONE,
        PS_NEW = PS_NONE,
        PGS_UNRECOGNIZED = PS_NONE,
        PAGE_ST_STARTED = PS_LOADED,
        PGS_RECOGNIZED = PS_RECOGNIZED,
        IPP_UZ_AUTO = PS_HAS_ZONES,
        PS_DETECTED = PS_HAS_ZONES,
        PS_LOCATED = PS_HAS_ZONES,
        PGS_LOCATED = PS_HAS_ZONES,
        PS_ONLYACTIVE = PS_ACTIVE,

        PS_NONE = 0,
        PS_LOADED = 1,
        PS_RECOGNIZED = 2,
        PS_PGFORMATTED = 4,
        PS_DOCFORMATTED = 8,
        PS_EXPORTED = 16,
        PS_EXPORTNEEDED = 32,
        PS_PREPROCESSED = 64,
        PS_FORMDATA_EXTRACTED = 128,
        PS_HAS_ZONES = 256,
        PS_HAS_TEXT = 512,
        PS_ZONES_EDITED = 1024,
        PS_TEXT_EDITED = 2048,
        PS_PROOFED = 4096,
        PS_VISITED = 8192,
        PS_NEEDSPELL = 16384,
        PS_FAZ = 32768,
        PS_KEEPZONEODER = 65536,
        PS_SELECTED = 131072,
        PS_ACTIVE = 262144,
        PS_NEEDREDACT = 524288,
        PS_BOOKMARKED = 1048576,
        PS_ACTIVELOCK = 2097152,
        PS_HAS_NOTE = 4194304,
        PS_ALL = -1
    }
	#endif
	#endregion
	#region Structs
	#if !COMPACT_FRAMEWORK 
    [Guid("00C69B14-FF9E-4709-B197-8A87B9F57154")]
    public struct IPRORECT
    {
        public int top;
        public int left;
        public int Width;
        public int Height;
    }
    
    public struct IPROCHARACTER
    {
        public int left;
        public int top;
        public int Width;
        public int Height;
        public int Code;
        public int BaseLine;
        public int Confidence;
        public int FontSize;
        public int Font;
        public int Data;
        public int Language;
        public int Language2;
        [ComAliasName("stdole.OLE_COLOR")]
        public uint ForeColor;
        [ComAliasName("stdole.OLE_COLOR")]
        public uint BackColor;
        public int SpaceCount;
        public int SpaceType;
        public short[] Guesses;
        public string[] Suggestions;
        public bool CertainWord;
        public int padding;
    }
    
    [Guid("B8717440-B893-427E-ADDE-03E44F002365")]
    public struct IPROFRAME
    {
        public int top;
        public int left;
        public int Width;
        public int Height;
        [ComAliasName("stdole.OLE_COLOR")]
        public uint BackColor;
        [ComAliasName("stdole.OLE_COLOR")]
        public uint leftcolor;
        [ComAliasName("stdole.OLE_COLOR")]
        public uint topcolor;
        [ComAliasName("stdole.OLE_COLOR")]
        public uint rightcolor;
        [ComAliasName("stdole.OLE_COLOR")]
        public uint bottomcolor;
        public byte leftstyle;
        public byte topstyle;
        public byte rightstyle;
        public byte bottomstyle;
        public byte leftwidth;
        public byte topwidth;
        public byte rightwidth;
        public byte bottomwidth;
    }
    
    [Guid("7B4CB225-CE64-4B52-BFE7-33BB2BFAD6CF")]
    public struct IPROPOINT
    {
        public int x;
        public int y;
    }
    
    [Guid("72E85A04-2465-4FA1-AF50-1D080D55C160")]
    public struct IPROSIZE
    {
        public int cx;
        public int cy;
    }
	#endif
	#endregion
	#region NativeDelegates
	#if !COMPACT_FRAMEWORK 
	[SuppressUnmanagedCodeSecurity]
    internal delegate int NextDelegate([In] IntPtr ptr, [In] uint celt, [Out] out Variant var, out ulong fetched);
	#endif
	#endregion
	#region Structures
	
	

    [Guid("7562BB6D-7FD5-4EE9-ABFA-2BEFBA993D4D")]
    internal struct NativeWFPARAMETER
    {
	   public IntPtr Name;
        public Variant Value;
    }
    
    [Guid("0399AB9A-F517-4D92-BE5E-ABB147F72A53")]
    internal struct NativeDCMETAWORD
    {
	   public IntPtr Value;
        public IntPtr Pattern;
    }
    
    [Guid("FE2F2FA7-773D-4124-8E32-C46C041F6FFC")]
    internal struct NativeDCATTRIBUTE
    {
	   public IntPtr Key;
        public IntPtr Value;
    }
    
    [Guid("B19A4821-E955-45C1-86C5-A3A9CAE51D28")]
    internal struct NativeDCNGRAM
    {
	   public IntPtr Words;
        public IntPtr Value;
        public DCNGRAMWEIGHTS Weight;
        public int left;
        public int top;
        public int right;
        public int bottom;
        public int driftCX;
        public int driftCY;
        public int groupID;
    }
    
    [Guid("7B02F913-E895-4D41-AA6E-9D2732871C20")]
    internal struct NativeDOCCLASSIFICATIONINFO
    {
	   public IntPtr ClassName;
        public int ConfidenceLevel;
    }
    #endregion
}
