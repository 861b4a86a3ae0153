using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDAS
    {
        RSDAS_NONE = 0,
        RSDAS_ADF_EMPTY,
        RSDAS_ADF_READY,
        RSDAS_ADF_JOBSEPARATOR,
        RSDAS_BACKSIDE_READY,
        RSDAS_TRANSP_NOTREADY,
        RSDAS_TRANSP_READY,
        RSDAS_NOTCONNECTED,
        RSDAS_COVEROPEN,
        RSDAS_ADF_PAPERJAM,
        RSDAS_ADF_DOUBLEFEED,
        RSDAS_ADF_BOTHLOADED,
        RSDAS_SPLIT_READY
    }
}
