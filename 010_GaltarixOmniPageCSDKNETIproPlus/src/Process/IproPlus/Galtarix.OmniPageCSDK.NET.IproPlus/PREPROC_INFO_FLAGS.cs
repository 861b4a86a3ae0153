/*
 * Bit flags that combine by OR, so PREPROC_INFO_INVERSION | PREPROC_INFO_HALFTONE is 18; no member
 * names the value 0.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;

    [Flags]
    public enum PREPROC_INFO_FLAGS
    {
        PREPROC_INFO_FAXCORRECTION = 1,
        PREPROC_INFO_INVERSION = 2,
        PREPROC_INFO_3DDESKEW = 4,
        PREPROC_INFO_STRAIGHTENED = 8,
        PREPROC_INFO_HALFTONE = 16
    }
}
