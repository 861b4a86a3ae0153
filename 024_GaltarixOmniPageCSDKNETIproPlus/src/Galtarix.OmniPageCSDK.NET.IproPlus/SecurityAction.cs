/*
 * Security action codes numbered from 2: Assert is 3 and Deny is 4, continuing up to RequestRefuse
 * at 10.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    internal enum SecurityAction
    {
        Demand = 2,
        Assert,
        Deny,
        PermitOnly = 5,
        LinkDemand,
        InheritanceDemand,
        RequestMinimum,
        RequestOptional,
        RequestRefuse
    }
}
