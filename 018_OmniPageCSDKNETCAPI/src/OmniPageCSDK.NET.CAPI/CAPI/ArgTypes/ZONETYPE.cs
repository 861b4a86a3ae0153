/*
 * Zone types numbered in sequence. Page and recognition aliases share 0 with WT_FLOW, and ZT_TABLE
 * shares 1 with WT_TABLE.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum ZONETYPE
    {
        WT_FLOW = 0,
        ZT_PAGE = WT_FLOW,
        ZT_RECOGN = WT_FLOW,
        WT_TABLE,
        ZT_TABLE = WT_TABLE,
        /// <summary>
        /// Counting resumes after the aliases, so this is 2 and WT_RIGHTTEXT ends at 8.
        /// </summary>
        WT_GRAPHIC,
        WT_AUTO,
        WT_IGNORE,
        WT_FORM,
        WT_VERTTEXT,
        WT_LEFTTEXT,
        WT_RIGHTTEXT
    }
}
