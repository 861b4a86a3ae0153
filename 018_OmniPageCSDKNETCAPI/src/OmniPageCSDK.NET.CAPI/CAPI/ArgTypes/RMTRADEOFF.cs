/*
 * Speed against accuracy setting running from 0 for accurate to 2 for fast.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum RMTRADEOFF
    {
        TO_ACCURATE,
        RMT_BEST_QUALITY = TO_ACCURATE,
        TO_BALANCED,
        /// <summary>
        /// Shares the value 1 with TO_BALANCED, so the default is the middle setting.
        /// </summary>
        RMT_DEFAULT = TO_BALANCED,
        TO_FAST
    }
}
