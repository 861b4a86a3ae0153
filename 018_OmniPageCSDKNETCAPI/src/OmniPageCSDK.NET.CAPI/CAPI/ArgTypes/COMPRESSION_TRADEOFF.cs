/*
 * Choice between fast compression (0) and advanced-quality compression (1).
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum COMPRESSION_TRADEOFF
    {
        COMPRESSION_TRADEOFF_FAST = 0,
        COMPRESSION_TRADEOFF_ADVANCED_QUALITY = 1
    }
}
