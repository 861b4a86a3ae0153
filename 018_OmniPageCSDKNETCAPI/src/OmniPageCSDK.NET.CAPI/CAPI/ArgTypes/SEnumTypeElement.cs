/*
 * Pair of a string id and its integer value.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public struct SEnumTypeElement
    {
        public string id;
        public int val;
    }
}
