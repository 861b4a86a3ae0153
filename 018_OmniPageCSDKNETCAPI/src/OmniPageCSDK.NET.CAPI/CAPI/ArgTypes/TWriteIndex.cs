/*
 * Index output choice numbered 0 for none, 1 for simple and 2 for frame.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum TWriteIndex
    {
        HWI_NO = 0,
        HWI_SIMPLE,
        HWI_FRAME
    }
}
