/*
 * Four anchor modes numbered 0 to 3, so REF_ANCHOR_4 has the value 3, not 4.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum REF_ANCHOR_MODE
    {
        REF_ANCHOR_0,
        REF_ANCHOR_1,
        REF_ANCHOR_2,
        REF_ANCHOR_4
    }
}
