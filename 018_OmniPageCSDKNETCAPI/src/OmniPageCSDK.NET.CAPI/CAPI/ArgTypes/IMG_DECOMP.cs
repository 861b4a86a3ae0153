/*
 * IMG_DECOMP modes 0 to 3; ZONE, DIRECT and IDR_LEGACY alias three of them.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum IMG_DECOMP
    {
        DCM_AUTO = 0,
        DCM_LEGACY = 1,
        DCM_STANDARD = 2,
        DCM_FAST = 3,
        ZONE = DCM_AUTO,
        DIRECT = DCM_STANDARD,
        IDR_LEGACY = DCM_LEGACY
    }
}
