/*
 * Names the recognition modules as consecutive integers, with several aliases sharing a value.
 * RM_FLAGS derives its bit positions from these numbers, so inserting or reordering members moves
 * those flags too.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum RECOGNITIONMODULE
    {
        RM_AUTO,
        RM_DEFAULT = RM_AUTO,
        MODULE_OPTIMAL = RM_AUTO,
        RM_ALPHA_THEN_EVERYTHING = RM_AUTO,
        /// <summary>
        /// Counting resumes after the aliases of 0, so this is 1 and RM_OMNIFONT_MOR is 2.
        /// </summary>
        RM_OMNIFONT_MTX,
        OCR1 = RM_OMNIFONT_MTX,
        RM_OMNIFONT_MOR,
        OCRSIM = RM_OMNIFONT_MOR,
        RM_DOT,
        RM_BAR,
        RM_OMR,
        RM_HNR,
        RM_RER,
        RM_BRA,
        RM_MAT,
        RM_RESERVED_P,
        RM_OMNIFONT_PLUS2W,
        RM_OMNIFONT_FRX,
        RM_OMNIFONT_PLUS3W,
        RM_ASIAN,
        RM_RESERVED_M,
        RM_RESERVED_A,
        RM_ARABIC,
        /// <summary>
        /// Evaluates to 18, one past RM_ARABIC (17), so it counts the distinct module values rather
        /// than naming a module.
        /// </summary>
        RM_SIZE
    }
}
