/*
 * PDF opening display modes. The value 0 leaves the setting unchanged, and 1 to 6 name specific
 * panels or views.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum TPDFOpenDisplayModeValues
    {
        /// <summary>
        /// Unlike R2ID_PDF_ODM_NONE (1), this value 0 asks for no change rather than for an empty
        /// panel.
        /// </summary>
        R2ID_PDF_ODM_DONOT_CHANGE = 0,
        R2ID_PDF_ODM_NONE = 1,
        R2ID_PDF_ODM_OUTLINE = 2,
        R2ID_PDF_ODM_THUMBNAIL = 3,
        R2ID_PDF_ODM_FULL_SCREEN = 4,
        R2ID_PDF_ODM_VISIBLE_OC = 5,
        R2ID_PDF_ODM_ATTACHMENTS = 6
    }
}
