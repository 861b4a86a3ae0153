/*
 * Defines option sets for PDF output settings. Each enum is tagged with a type converter built on
 * itself, and each member carries Description text as a readable label. Most members take implicit
 * values counting up from the previous one, so inserting a member in the middle renumbers the
 * members after it.
 */
using Galtarix.OmniPageCSDK.IproPlus;
using Galtarix.OmniPageCSDK.IproPlus.JobDesign;
using System.ComponentModel;

namespace ConvertToPDF.Design
{
    [TypeConverter(typeof(CustomizedEnumConverter<PDFVIEWSELECTION>))]
    public enum PDFVIEWSELECTION
    {
        [Description("Default mode")]
        PDFVIEWSELECTION_DEFAULT = 0,
        [Description("PDF reader")]
        PDFVIEWSELECTION_PDFREADER,
        [Description("Internet browser")]
        PDFVIEWSELECTION_INTERNETBROWSER,
    }

    [TypeConverter(typeof(CustomizedEnumConverter<PDFFORMSTYPE>))]
    public enum PDFFORMSTYPE
    {
        [Description("FDF")]
        PDFFORMSTYPE_FDF = 0,
        [Description("PDF")]
        PDFFORMSTYPE_PDF,
        [Description("HTML")]
        PDFFORMSTYPE_HTML,
        [Description("XML")]
        PDFFORMSTYPE_XML,
    }

    /// <summary>
    /// Values do not follow declaration order: PDF 1.5 is 0, PDF 1.6 is 16, PDF/A-1b is 1, and
    /// PDF/A-2b follows PDF/A-1b implicitly as 2.
    /// </summary>
    [TypeConverter(typeof(CustomizedEnumConverter<PDFVERSION>))]
    public enum PDFVERSION
    {
        [Description("PDF 1.5")]
        PDFVERSION_PDF_15 = 0,

        [Description("PDF 1.6")]
        PDFVERSION_PDF_16 = 16,
        [Description("PDF/A-1b (ISO 19005-1:2005)")]
        PDFVERSION_PDF_A_1 = 1,

        [Description("PDF/A-2b (ISO 19005-2:2011)")]
        PDFVERSION_PDF_A_2,
    }

    /// <summary>
    /// Each numeric value equals its DPI, so 300 DPI is stored as 300 and casting yields the
    /// resolution directly.
    /// </summary>
    [TypeConverter(typeof(CustomizedEnumConverter<PDFIMAGERESOLUTION>))]
    public enum PDFIMAGERESOLUTION
    {
        [Description("75 DPI")]
        PDFIMAGERESOLUTION_DPI_75 = 75,
        [Description("150 DPI")]
        PDFIMAGERESOLUTION_DPI_150 = 150,
        [Description("300 DPI")]
        PDFIMAGERESOLUTION_DPI_300 = 300,
        [Description("600 DPI")]
        PDFIMAGERESOLUTION_DPI_600 = 600,
        [Description("1200 DPI")]
        PDFIMAGERESOLUTION_DPI_1200 = 1200,
    }

    /// <summary>
    /// Implicit numbering runs 0 to 2 in listed order.
    /// </summary>
    [TypeConverter(typeof(CustomizedEnumConverter<PDFPRINTING>))]
    public enum PDFPRINTING
    {
        [Description("Not permitted")]
        PDFPRINTING_NOT_PERMITTED = 0,
        [Description("Low resolution (150 dpi)")]
        PDFPRINTING_LOW_RESOLUTION,
        [Description("High resolution")]
        PDFPRINTING_HIGH_RESOLUTION,
    }

    /// <summary>
    /// Implicit numbering gives 0 through 4 in listed order, with "Any except extracting pages" as
    /// 4.
    /// </summary>
    [TypeConverter(typeof(CustomizedEnumConverter<PDFCHANGES>))]
    public enum PDFCHANGES
    {
        [Description("Not permitted")]
        PDFCHANGES_NOT_PERMITTED = 0,
        [Description("Inserting, deleting and rotating pages")]
        PDFCHANGES_INSERT_DELETE_ROTATE,
        [Description("Filling in form fields")]
        PDFCHANGES_FILL,
        [Description("Commenting, filling in form fields")]
        PDFCHANGES_COMMENT_FILL,
        [Description("Any except extracting pages")]
        PDFCHANGES_ANY,
    }
}
