namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // RECERR values under other names
    public static class RecErrorCode
    {
        public const RECERR RecWarnModuleInit = RECERR.API_INIT_WARN;
    }
}
