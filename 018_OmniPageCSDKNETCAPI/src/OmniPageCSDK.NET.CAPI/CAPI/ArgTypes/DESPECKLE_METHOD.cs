/*
 * Gives the despeckle method choices fixed integer values.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum DESPECKLE_METHOD
    {
        DESPECKLE_AUTO = 0,
        DESPECKLE_NORMAL = 1,
        DESPECKLE_INVERSE = 2,
        DESPECKLE_HALFTONE = 3,
        DESPECKLE_MEDIAN = 4,
        DESPECKLE_SMOOTHEDGE = 5,
        DESPECKLE_PEPPER = 8,
        DESPECKLE_SALT = 16,
        /// <summary>
        /// Equals PEPPER (8) bitwise-or SALT (16), that is 24, both bits set.
        /// </summary>
        DESPECKLE_PEPPERANDSALT = 24
    }
}
