namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // Constants of RecAPI and RecAPIPlus under the names the Objects samples use.
    public static class RecAPIConstants
    {
        public const int IMGF_FIRSTPAGE = 0;
        public const int IMGF_NEXTPAGE = -1;
        public const uint INFINITE = 0xFFFFFFFFu;
        public const int REC_WARNING_MODULES_NOT_INITIALIZED = (int)RECERR.API_INIT_WARN;
        public const int REC_W_ENGINEINITERROR = (int)RECERR.API_INIT_WARN;
        public const int RS_E_UNKNOWNSCANNER = unchecked((int)RECERR.RSD_NODRIVER);
        public const int RS_E_CANCEL = unchecked((int)RECERR.RSD_USER_CANCELLED);
    }

    public static class RecAPIPlusConstants
    {
        public const int FT_FIRST = 0;
        public const int FT_LAST = -1;
    }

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

    public static class ErrorValues
    {
        public const RECERR RECWAR_MODULESERRORS = RECERR.API_INIT_WARN;
    }

    public static class ErrorCode
    {
        public const RECERR WRN_RMODULES_NOT_INITIALIZED = RECERR.API_INIT_WARN;
    }

    public static class RecErrorCodes
    {
        public const RECERR kRecOK = RECERR.REC_OK;
        public const RECERR kRecOCRWarning = RECERR.API_INIT_WARN;
    }

    public static class RecErrorCode
    {
        public const RECERR RecWarnModuleInit = RECERR.API_INIT_WARN;
    }

    public enum ERROR_CODES
    {
        ERR_SCANNER_AVAILABLE = unchecked((int)RECERR.RSD_NA),
        ERR_CSDK_SCANNER_NOT_AVAILABLE = unchecked((int)RECERR.RSD_NODRIVER)
    }

    // indexes of the KRECMODULEINFO array
    public enum MODULEINDEX
    {
        MODULE_BAR = (int)KRECMODULES.INFO_BAR,
        MODULE_OMR = (int)KRECMODULES.INFO_OMR,
        MODULE_MATRIX = (int)KRECMODULES.INFO_MAT
    }

    public static class RecognitionModule
    {
        public const int RM_BAR = (int)KRECMODULES.INFO_BAR;
    }

    // LETTER.makeup flags
    public static class LineEndTypes
    {
        public const uint BF_LASTCHAROFLINE = 0x1000;
    }
}
