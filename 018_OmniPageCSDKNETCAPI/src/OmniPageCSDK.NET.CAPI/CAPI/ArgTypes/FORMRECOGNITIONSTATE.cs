/*
 * Form recognition result: OK (0), not positioned (1) or data rule not matched (2); the remaining
 * names alias OK and data rule not matched.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum FORMRECOGNITIONSTATE
    {
        FRS_OK = 0,
        FRS_NOTPOSITIONED = 1,
        FRS_DATARULENOTMATCHED = 2,
        FFS_OK = FRS_OK,
        FORM_CORRECT = FRS_OK,
        FFS_INVALID = FRS_DATARULENOTMATCHED,
        FORM_ERROR = FRS_DATARULENOTMATCHED
    }
}
