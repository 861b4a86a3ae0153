/*
 * Names picture resolution choices from 0; note R2_DPI_72 is 2, not 72.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    public enum R2_PICTURES_DPI
    {
        R2_DPI_NONE,
        R2_DPI_ORIGINAL,
        R2_DPI_72,
        R2_DPI_100,
        R2_DPI_150,
        R2_DPI_200,
        R2_DPI_300
    }
}
