/*
 * Names page-break choices: never is 0, always 1, auto 2.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum R2_PAGEBREAKS
    {
        R2_PB_NEVER,
        R2_PB_ALWAYS,
        R2_PB_AUTO
    }
}
