/*
 * Formatter modes as bit values: 1, 2, 4, 8, 16 and 32 each switch one feature. 3 joins the two
 * style consolidations, 47 is 1+2+4+8+32, and 255 sets the low eight bits. There is no [Flags]
 * attribute.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum DocFormatter_Mode
    {
        DFM_Lite = 0,
        DFM_CharacterStyleConsolidation = 1,
        DFM_ParagraphStyleConsolidation = 2,
        DFM_StyleConsolidation = 3,
        DFM_HeaderFooter = 4,
        DFM_CrossrefFind = 8,
        DFM_MarginConsolidation = 16,
        DFM_HeadingConsolidation = 32,
        DFM_Essay = 47,
        DFM_Full = 255,
        DF_MODE_ESSAY = DFM_Essay,
        DF_MODE_STYLES = DFM_StyleConsolidation,
        DF_MODE_HEADINGS = DFM_HeadingConsolidation,
        DF_MODE_HEADERSFOOTERS = DFM_HeaderFooter,
        DF_MODE_FOOTNOTES = DFM_CrossrefFind
    }
}
