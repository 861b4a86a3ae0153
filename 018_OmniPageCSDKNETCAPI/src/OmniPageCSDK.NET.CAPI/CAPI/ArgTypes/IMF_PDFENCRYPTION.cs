/*
 * PDF security modes, from none (0) through standard, enhanced and the AES variants up to 5.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMF_PDFENCRYPTION
    {
        IMF_PDFSECURITY_NONE = 0,
        IMF_PDFSECURITY_STANDARD = 1,
        IMF_PDFSECURITY_ENHANCED = 2,
        IMF_PDFSECURITY_AES = 3,
        IMF_PDFSECURITY_AES256 = 4,
        IMF_PDFSECURITY_AES256X = 5
    }
}
