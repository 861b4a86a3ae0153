namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // RECERR values under other names
    public static class RecErrorCodes
    {
        public const RECERR kRecOK = RECERR.REC_OK;
        public const RECERR kRecOCRWarning = RECERR.API_INIT_WARN;
    }
}
