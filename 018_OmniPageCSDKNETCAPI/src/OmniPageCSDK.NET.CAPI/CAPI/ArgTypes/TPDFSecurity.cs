/*
 * PDF encryption choices numbered 0 for none up to 4 for AES-256.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum TPDFSecurityValues
    {
        R2ID_PDFSECURITYNONE = 0,
        R2ID_PDFSECURITY40BITS = 1,
        R2ID_PDFSECURITY128BITS = 2,
        R2ID_PDFSECURITYAES = 3,
        R2ID_PDFSECURITYAES256 = 4
    }
}
