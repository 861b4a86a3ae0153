/*
 * Int copies of two scanner RECERR codes, cast with unchecked.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum ERROR_CODES
    {
        ERR_SCANNER_AVAILABLE = unchecked((int)RECERR.RSD_NA),
        ERR_CSDK_SCANNER_NOT_AVAILABLE = unchecked((int)RECERR.RSD_NODRIVER)
    }
}
