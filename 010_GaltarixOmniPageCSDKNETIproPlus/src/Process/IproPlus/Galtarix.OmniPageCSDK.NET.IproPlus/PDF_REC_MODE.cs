/*
 * Names PDF recognition modes, numbered 0 to 2 in declaration order.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum PDF_REC_MODE
    {
        PDF_RM_ALWAYSRECOGNIZE,
        PDF_RM_MOSTLYGETTEXT,
        PDF_RM_ALWAYSGETTEXT
    }
}
