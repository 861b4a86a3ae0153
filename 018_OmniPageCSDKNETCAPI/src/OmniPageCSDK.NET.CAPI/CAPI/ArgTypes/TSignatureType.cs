/*
 * Signature type choice where 0 means none and 1 and 2 name signature kinds.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum TSignatureTypevalues
    {
        R2ID_SIGTYPENONE = 0,
        R2ID_SIGTYPEPPKLITE = 1,
        R2ID_SIGTYPEVERISIGN = 2
    }
}
