/*
 * Declares ZONEDATA as a struct without fields, so instances hold no data.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public struct ZONEDATA
    {
    }
}
