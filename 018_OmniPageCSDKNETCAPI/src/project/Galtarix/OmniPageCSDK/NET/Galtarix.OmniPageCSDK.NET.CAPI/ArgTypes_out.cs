/*
 * Flag and choice enums plus one native-layout struct that carry settings and results across the
 * interop boundary: page layout detection, PDF password and permission options, preprocessing
 * results, processing stage identifiers and output retention choices. Several enums are bit fields
 * meant to be OR-ed together, and the rest rely on implicit sequential values.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes {
    /// <summary>
    /// Bits are grouped by byte: columns in the low byte (LZ_COLUMN_MASK), tables in the second,
    /// graphics in the third, with LZ_FORM and LZ_FREEFORM above them; for example PD_DEFAULT = 0x4
    /// | 0x400 | 0x40000 = 0x40404.
    /// </summary>
    [Flags]
    public enum PAGEDESCRIPTION : uint
    {
        LZ_COLUMN_MASK = 0xff,
        PD_DEFAULT = LZ_COLUMN_AUTO | LZ_TABLE_AUTO | LZ_GRAPHICS_AUTO,
        /// <summary>
        /// Has the same value as PD_DEFAULT, so the two names are interchangeable when compared.
        /// </summary>
        PD_PAGELAYOUT_NEW = LZ_COLUMN_AUTO | LZ_TABLE_AUTO | LZ_GRAPHICS_AUTO,
        /// <summary>
        /// Sets only the table byte (0x200); the column and graphics bytes stay zero.
        /// </summary>
        PD_TABLESONLY = LZ_TABLE_ONE,
        LZ_COLUMN_NO = 0x1,
        LZ_COLUMN_ONE = 0x2,
        LZ_COLUMN_AUTO = 0x4,
        LZ_COLUMN_FIND = 0x8,
        LZ_TABLE_MASK = 0xff00,
        LZ_TABLE_NO = 0x100,
        LZ_TABLE_ONE = 0x200,
        LZ_TABLE_AUTO = 0x400,
        LZ_GRAPHICS_MASK = 0xff0000,
        LZ_GRAPHICS_NO = 0x10000,
        LZ_GRAPHICS_ONE = 0x20000,
        LZ_GRAPHICS_AUTO = 0x40000,
        LZ_FORM = 0x1000000,
        LZ_FREEFORM = 0x2000000
    };

    [Flags]
    public enum PDF_PASSWORD_MODE : uint {
        PASSWORD_8BIT_RAW = 0x80000000,
        PASSWORD_READ = 0x40000000,
        /// <summary>
        /// Contains the PASSWORD_WRITE_USER bit (0x30000000 &amp; 0x20000000 is nonzero), so a
        /// HasFlag(PASSWORD_WRITE_USER) test is also true for owner mode.
        /// </summary>
        PASSWORD_WRITE_OWNER = 0x30000000,
        PASSWORD_WRITE_USER = 0x20000000,
        PASSWORD_MAKE_SEARCHABLE = 0x08000000,
        PASSWORD_APPEND_PAGE = 0x04000000,
        /// <summary>
        /// A mask over the low four bits rather than a single flag, so it holds a value from 0 to
        /// 15.
        /// </summary>
        PASSWORD_ENCRYPTION_FIELD = 0x0f
    }

    public enum PDF_PROC_MODE {
        PDF_PM_AUTO,
        PDF_PM_NORMAL,
        PDF_PM_GRAPHICS_ONLY,
        PDF_PM_TEXT_ONLY,
        PDF_PM_TEXT_ONLY_EXT,
        PDF_PM_AS_IMAGE
    }

    public enum PDF_REC_MODE {
        PDF_RM_ALWAYSRECOGNIZE,
        PDF_RM_MOSTLYGETTEXT,
        PDF_RM_ALWAYSGETTEXT
    }

    [Flags]
    public enum PDF_RESTRICTIONS {
        PDF_NO_PRINT = 0x100,
        PDF_NO_HIPRINT = 0x200,
        PDF_NO_COPY = 0x400,
        PDF_NO_EXTRACTTEXT = 0x800,
        PDF_NO_EXTRACTPAGES = 0x1000,
        PDF_NO_CHANGE = 0x2000,
        PDF_NO_ASSEMBLE = 0x4000,
        PDF_NO_ACROFORM = 0x8000,
        PDF_NO_ANNOT = 0x10000
    }

    [Flags]
    internal enum PHOLE_FLAGS
    {
        PHOLE_DETECT = 0x01,
        PHOLE_REMOVE = 0x02
    }

    /// <summary>
    /// Sequential layout with 2-byte packing keeps the field order and alignment fixed for the
    /// native side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    [SecuritySafeCritical]
    public struct PREPROC_INFO {
        public IMG_ROTATE Rotation; // 0º, 90º, 180º, 270º.
        public int Slope;          // after deskewing

        public PREPROC_INFO_FLAGS Flags; // flags (fax correction; inverted; 3D-deskewed; is_image_straightened; halftone detected)

        /// <summary>
        /// Marshalled inline as eight doubles rather than as a pointer to an array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public double[] Matrix;     // deskewing matrix
    }

    [Flags]
    public enum PREPROC_INFO_FLAGS
    {
        PREPROC_INFO_FAXCORRECTION  = 0x01,
        PREPROC_INFO_INVERSION      = 0x02,
        PREPROC_INFO_3DDESKEW       = 0x04,
        PREPROC_INFO_STRAIGHTENED   = 0x08,
        /// <summary>
        /// Values combine, for example inversion plus halftone gives 0x12.
        /// </summary>
        PREPROC_INFO_HALFTONE       = 0x10,
    };

    public enum PROCESSID
    {
        /// <summary>
        /// Later members take implicit consecutive values up to 11, so inserting or reordering
        /// members shifts every following value.
        /// </summary>
        PID_IMGINPUT=0,
        PID_IMGSAVE,
        PID_IMGPREPROCESS,
        PID_DECOMPOSITION,
        PID_RECOGNITION1,
        PID_RECOGNITION2,
        PID_RECOGNITION3,
        PID_SPELLING,
        PID_FORMATTING,
        PID_WRITEFOUTDOC,
        PID_CONVERTIMG,
        PID_SCANNER_WARMUP
    }

    /// <summary>
    /// Processing mode choices.
    /// </summary>
    public enum PROCESSING_MODE
    {
        PROCESSING_NORMAL = 0,
        PROCESSING_BOOK = 1
    }

    /// <summary>
    /// Notes what type of headers/footers will be retained in the output document.
    /// </summary>
    public enum R2_HEADERS_RETENTION
    {
        R2_HR_NONE = 0,
        R2_HR_AUTO = 1,
        R2_HR_BOXES = 2,
        R2_HR_TABBEDBOX = 3,
        R2_HR_TABBED = 4,
        R2_HR_CONVERT = 5,
        /// <summary>
        /// Equals the count of the members before it.
        /// </summary>
        R2_HR_NUMBEROF = 6
    }

    /// <summary>
    /// Notes how page breaks in the original will be treated.
    /// </summary>
    public enum R2_PAGEBREAKS
    {
        R2_PB_NEVER = 0,
        R2_PB_ALWAYS = 1,
        R2_PB_AUTO = 2
    }

    public enum R2_PICTURES_BPP
    {
        /// <summary>
        /// Members are numbered implicitly from 0 to 3.
        /// </summary>
        R2_BPP_ORIGINAL=0,
        R2_BPP_BLACKANDWHITE,
        R2_BPP_GRAYSCALE,
        R2_BPP_24BPP
    }

    public enum R2_PICTURES_DPI
    {
        R2_DPI_NONE=0,
        R2_DPI_ORIGINAL,
        /// <summary>
        /// Holds the ordinal 2, not the number 72; the values of the DPI members run 0 to 6.
        /// </summary>
        R2_DPI_72,
        R2_DPI_100,
        R2_DPI_150,
        R2_DPI_200,
        R2_DPI_300
    }

    /// <summary>
    /// Notes what type of tables will be retained in the output document.
    /// </summary>
    public enum R2_TABLES_RETENTION
    {
        R2_TR_NONE =    0,
        R2_TR_RETAIN,
        R2_TR_TO_TABBED,
        R2_TR_TO_SPACES,
        /// <summary>
        /// Takes the implicit value 4, the count of the members before it.
        /// </summary>
        R2_TR_NUMBEROF
    }
}
