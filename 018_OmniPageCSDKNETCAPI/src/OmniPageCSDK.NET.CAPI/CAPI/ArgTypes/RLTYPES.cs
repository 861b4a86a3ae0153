/*
 * Classifies a ruling line by role, from 0 for undefined to 6 for junk.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum RLTYPES
    {
        LT_UNDEFINED,
        LT_RULE,
        LT_UNDERLINE,
        LT_LEADER,
        LT_SPLITTER,
        LT_FRAME,
        LT_JUNK
    }
}
