/*
 * Names table retention choices from 0; R2_TR_NUMBEROF is 4, their count.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum R2_TABLES_RETENTION
    {
        R2_TR_NONE,
        R2_TR_RETAIN,
        R2_TR_TO_TABBED,
        R2_TR_TO_SPACES,
        R2_TR_NUMBEROF
    }
}
