/*
 * Names PDF processing modes as implicit integers counting from 0, so member order fixes each
 * value.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum PDF_PROC_MODE
    {
        PDF_PM_AUTO,
        PDF_PM_NORMAL,
        PDF_PM_GRAPHICS_ONLY,
        PDF_PM_TEXT_ONLY,
        PDF_PM_TEXT_ONLY_EXT,
        PDF_PM_AS_IMAGE
    }
}
