namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System.Runtime.InteropServices;

    [Guid("FCA09A4C-2781-4105-BCED-6BC2D9B496D0")]
    public enum PROPERTYTYPE
    {
        PROPERTY_BOOL = 1,
        PROPERTY_STRING,
        PROPERTY_LONG,
        PROPERTY_DOUBLE,
        PROPERTY_ENUM,
        PROPERTY_GROUP
    }
}
