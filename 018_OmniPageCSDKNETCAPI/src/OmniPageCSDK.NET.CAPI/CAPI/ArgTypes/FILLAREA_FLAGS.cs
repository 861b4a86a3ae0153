/*
 * Area fill options: FILL_INSIDE (0), FILL_OUTSIDE (1) and FILL_FLEXIBLEBPS (2).
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum FILLAREA_FLAGS
    {
        FILL_INSIDE = 0,
        FILL_OUTSIDE = 1,
        FILL_FLEXIBLEBPS = 2
    }
}
