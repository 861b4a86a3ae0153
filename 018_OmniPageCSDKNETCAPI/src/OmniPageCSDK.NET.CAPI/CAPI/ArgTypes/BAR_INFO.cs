/*
 * Managed description of a bar with its flags, numeric id and name, declared without any layout
 * attribute.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public struct BAR_INFO
    {
        public uint BarFlags;
        public int BarID;
        public string BarName;
    }
}
