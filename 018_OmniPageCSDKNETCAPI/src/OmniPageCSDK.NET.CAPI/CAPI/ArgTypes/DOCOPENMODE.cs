/*
 * Document open mode, either create (0) or read-only (1); the other names alias these two values.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum DOCOPENMODE
    {
        DOC_CREATE = 0,
        DOC_READONLY = 1,
        DOCUMENT_NEW = DOC_CREATE,
        DOM_CREATE = DOC_CREATE,
        IFL_READ_ONLY = DOC_READONLY
    }
}
