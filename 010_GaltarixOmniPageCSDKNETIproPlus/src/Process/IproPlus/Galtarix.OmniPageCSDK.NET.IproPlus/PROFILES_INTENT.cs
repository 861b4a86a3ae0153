/*
 * Names profile intents as integers counting from 0 in declaration order.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum PROFILES_INTENT
    {
        PI_Default,
        PI_Indexing,
        PI_Archiving,
        PI_UnstructuredText,
        PI_TabulatedData,
        PI_DataExtraction,
        PI_FormatRetention,
        PI_ContentReuse,
        PI_EditableCopy,
        PI_BarcodeReading,
        PI_FormCreation,
        PI_DocClassify,
        PI_MakePDFSearchable,
        /// <summary>
        /// Equals 13, the count of the members before it, because values count from 0.
        /// </summary>
        PI_SIZE
    }
}
