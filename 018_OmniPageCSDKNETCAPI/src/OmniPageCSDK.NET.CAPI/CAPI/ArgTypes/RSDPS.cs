using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum RSDPS
    {
        RSDPS_CAMERA = 0,
        RSDPS_FLATBED = (1 << 0),
        RSDPS_SHEETFEED = (1 << 1),

        RSDPS_ADF_AUTO = (1 << 2),
        RSDPS_TRANSP_AUTO = (1 << 3),
        RSDPS_ADF = (1 << 4),
        RSDPS_TRANSP = (1 << 5),

        RSDPS_FLATBED_SPLIT = (1 << 17),

        RSDPS_ADF_AUTOLOAD = (1 << 8),
        RSDPS_ADF_SCANAHEAD = (1 << 9),
        RSDPS_ADF_SCANAHEAD_PAUSE = (1 << 16),
        RSDPS_ADF_REVERSEORDER = (1 << 10),
        RSDPS_ADF_JOBSEPARATOR = (1 << 11),
        RSDPS_ADFSTAT_AFTERSCAN = (1 << 12),
        RSDPS_ADF_PRELOAD = (1 << 13),
        RSDPS_ADF_UNLOAD = (1 << 14),
        RSDPS_ADF_RELOAD = (1 << 15),

        RSDPS_CAP = (RSDPS_FLATBED | RSDPS_SHEETFEED | RSDPS_ADF_AUTO | RSDPS_TRANSP_AUTO | RSDPS_ADF | RSDPS_TRANSP),
        RSDPS_CAPAD = (RSDPS_ADF_AUTO | RSDPS_ADF),
        RSDPS_CAPTR = (RSDPS_TRANSP_AUTO | RSDPS_TRANSP),
        RSDPS_CAPLD = (RSDPS_ADF_AUTOLOAD | RSDPS_ADF_SCANAHEAD),
        RSDPS_ACT = (RSDPS_ADF_PRELOAD | RSDPS_ADF_UNLOAD | RSDPS_ADF_RELOAD)

    }
}
