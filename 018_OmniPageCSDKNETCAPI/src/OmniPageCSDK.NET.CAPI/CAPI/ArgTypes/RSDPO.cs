/*
 * Portrait is 1 and landscape is 2. The enum has no Flags attribute, so the combination 3 has no
 * name.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum RSDPO
    {
        RSDPO_PORTRAIT = (1 << 0),
        RSDPO_LANDSCAPE = (1 << 1)

    }
}
