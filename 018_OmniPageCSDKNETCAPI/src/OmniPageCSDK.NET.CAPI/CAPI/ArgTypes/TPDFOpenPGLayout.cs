/*
 * PDF opening page layouts. The value 0 leaves the layout unchanged, and 1 to 6 pick single,
 * column or two-page views.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum TPDFOpenPGLayoutValues
    {
        R2ID_PDF_OPGL_DONOT_CHANGE = 0,
        R2ID_PDF_OPGL_SINGLEPAGE = 1,
        R2ID_PDF_OPGL_ONECOLUMN = 2,
        R2ID_PDF_OPGL_TWOCOLUMNLEFT = 3,
        R2ID_PDF_OPGL_TWOCOLUMNRIGHT = 4,
        R2ID_PDF_OPGL_TWOPAGELEFT = 5,
        R2ID_PDF_OPGL_TWOPAGERIGHT = 6
    }
}
