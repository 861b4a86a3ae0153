/*
 * Output formatting levels 0 to 3; OL_DEFAULT and OUTPUT_MAINTAIN both equal OL_TRUEPAGE.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum OUTPUTLEVEL
    {
        OL_NOFORMAT = 0,
        OL_RETAINFONT = 1,
        OL_FLOWINGPAGE = 2,
        OL_TRUEPAGE = 3,
        OL_RFP = OL_RETAINFONT,
        OL_FORMATTED = OL_FLOWINGPAGE,
        OL_DEFAULT = OL_TRUEPAGE,
        OUTPUT_MAINTAIN = OL_TRUEPAGE
    }
}
