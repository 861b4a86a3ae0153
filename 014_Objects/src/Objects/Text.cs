using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.Objects
{
    /// <summary>
    /// Determines the type of textual information
    /// </summary>
    public enum DCTextProcessorPhase
    {
        ORIGINAL_TEXT = 0,
        METAWORD_SEARCH = 1,
        PHRASE_SEARCH = 2,
        WORD_FILTERING = 3,
        STOPWORD_FILTERING = 4
    }

    /// <summary>
    /// Document classification method
    /// </summary>
    public enum DOCCLASSIFIER { DCCLFR_TEXT = 1, DCCLFR_LAYOUT = 2, DCCLFR_COMBINED = 3 }

    /// <summary>
    /// Open or closed project.
    /// </summary>
    public enum DCProjectType
    {
        DCPT_OPEN = 0,
        /// <summary>
        /// Takes the implicit value 1.
        /// </summary>
        DCPT_CLOSED
    };

    /// <summary>
    /// N-Gram weight for the DCStream.SetNgramWeight.
    /// </summary>
    public enum DCNGramWeight
    {
        /// <summary>
        /// None lies below Prohibited and the members after Prohibited count up implicitly. That
        /// makes Normal 1, Level1 2, Level2 3 and Mandatory 4.
        /// </summary>
        None = -1,

        /// <summary>
        /// The n-gram can not be used in the text processing. 
        /// </summary>
        Prohibited = 0,

        Normal,

        Level1,

        Level2,

        Mandatory
    }

    /// <summary>
    /// Values for the <see cref="DCVerificatedMatchGroup"/> <see cref="DCVerificatedMatchGroup.Status"/> property
    /// </summary>
    public enum DCMatchDecision
    {
        /// <summary>
        /// DCMD_UNDEFINED is 0, so an unset field or default(DCMatchDecision) reads as undefined.
        /// </summary>
        DCMD_UNDEFINED = 0,
        DCMD_CORRECT,
        DCMD_MISCLASSIFIED,
        DCMD_FALSE_NEGATIVE,
        DCMD_FALSE_POSITIVE,
        DCMD_REJECTED
    }
}
