namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum RMTRADEOFF
    {
        TO_ACCURATE,
        TO_BALANCED,
        TO_FAST
    }
}
