/*
 * Static NativeBstrMarshaler instance keeps this assembly referencing the marshaler assembly.
 */
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

internal static class ForcedAssemblyReference
{
    internal static NativeBstrMarshaler nativebstrmarshaler = new NativeBstrMarshaler();
}
