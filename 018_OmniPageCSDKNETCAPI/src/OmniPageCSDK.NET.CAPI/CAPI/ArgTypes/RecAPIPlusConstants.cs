namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // Constants of RecAPI and RecAPIPlus under the names the Objects samples use.
    public static class RecAPIPlusConstants
    {
        public const int FT_FIRST = 0;
        public const int FT_LAST = -1;
    }
}
