namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // RECERR values under other names
    public static class ErrorValues
    {
        public const RECERR RECWAR_MODULESERRORS = RECERR.API_INIT_WARN;
    }
}
