/*
 * Byte-sized space kinds from 0 to 4, so the value fits in one byte of native data.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum SPACETYPE : byte
    {
        SPC_SPACE = 0,
        SPC_TAB,
        SPC_LEADERDOT,
        SPC_LEADERLINE,
        SPC_LEADERHYPHEN
    }
}
