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
}
