/*
 * Picks normal or book processing, stored as 0 and 1.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum PROCESSING_MODE
    {
        PROCESSING_NORMAL,
        PROCESSING_BOOK
    }
}
