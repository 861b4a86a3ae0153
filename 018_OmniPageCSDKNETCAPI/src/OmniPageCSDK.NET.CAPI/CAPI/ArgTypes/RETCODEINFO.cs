/*
 * Classifies return codes into a success value, a warning value and error categories by area.
 */
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum RETCODEINFO
    {
        /// <summary>
        /// Positive values from 2 up are error kinds, while 0 and 1 are not errors.
        /// </summary>
        RET_OK = 0,
        RET_WARNING = 1,
        RET_MEMORY_ERROR = 2,
        RET_FILE_ERROR = 3,
        RET_SCANNER_ERROR = 4,
        RET_IMAGE_ERROR = 5,
        RET_OCR_ERROR = 6,
        RET_TEXT_ERROR = 7,
        RET_OTHER_ERROR = 8,
        /// <summary>
        /// The only negative member, so ordering checks such as greater than RET_OK do not cover
        /// it.
        /// </summary>
        RET_UNKNOWN = -1

    }

}
