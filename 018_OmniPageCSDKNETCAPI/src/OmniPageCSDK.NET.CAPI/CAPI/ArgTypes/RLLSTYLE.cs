/*
 * Line style values from 0 for none through 5 for other, declared as RLSTYLE.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum RLSTYLE
    {
        LS_NO,
        LS_SOLID,
        LS_DOUBLE,
        LS_DASHED,
        LS_DOTTED,
        LS_OTHER
    }
}
