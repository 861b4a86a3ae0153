namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // RECERR values under other names
    public static class ErrorCode
    {
        public const RECERR WRN_RMODULES_NOT_INITIALIZED = RECERR.API_INIT_WARN;
    }
}
