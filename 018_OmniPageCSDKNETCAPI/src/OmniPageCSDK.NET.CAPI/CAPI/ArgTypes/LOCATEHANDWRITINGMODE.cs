/*
 * Two modes: 0 retains handwriting and is the default, 1 removes it.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum LOCATEHANDWRITINGMODE
    {
        LH_RETAIN_HANDWRITING = 0,
        LH_REMOVE_HANDWRITING = 1
    }
}
