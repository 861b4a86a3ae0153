/*
 * Named module indexes and an int constant for the bar module, each copied from KRECMODULES: bar
 * 3, OMR 4, matrix 16.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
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
}
