/*
 * RecERROR and RecError differ only in letter case. Together they hold the initialization warning
 * and two scanner codes.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // RECERR values under other names
    public static class RecERROR
    {
        public const RECERR REC_WARN = RECERR.API_INIT_WARN;
    }

    public static class RecError
    {
        public const RECERR REC_INIT_MODULE_WARNING = RECERR.API_INIT_WARN;
        public const RECERR REC_SCANDRV_NOT_PRESENT = RECERR.RSD_NODRIVER;
        public const RECERR REC_SCAN_NOT_AVAILABLE = RECERR.RSD_NOTCAPABLE;
    }
}
