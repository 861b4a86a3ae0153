/*
 * Enum with no named members, so it gets values only through casts.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum OUTCODEPAGETYPE
    {
    }
}
