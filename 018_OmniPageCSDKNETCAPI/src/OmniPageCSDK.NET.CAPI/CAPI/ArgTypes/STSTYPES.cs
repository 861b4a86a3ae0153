/*
 * Value type codes for settings, numbered in sequence from 0. Array and set types have alias names
 * that reuse the same numbers.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum STSTYPES
    {
        STS_UNDEFINED = 0,

        STS_ENUM,
        STS_INT,
        STS_DOUBLE,
        STS_BOOL,
        STS_STRING,
        STS_USTRING,
        STS_ARRAY_INT,
        /// <summary>
        /// Equals STS_ARRAY_INT (7). STS_ARRAY_DOUBLE then continues at 8, so each alias leaves no
        /// gap in the numbering.
        /// </summary>
        STS_INT_ARRAY = STS_ARRAY_INT,
        STS_ARRAY_DOUBLE,
        STS_ARRAY_ENUM,
        STS_ENUM_ARRAY = STS_ARRAY_ENUM,
        STS_ARRAY_BOOL,
        STS_BOOL_ARRAY = STS_ARRAY_BOOL,
        STS_SET,
        STS_ENUM_BOOL_ARRAY = STS_SET,
        /// <summary>
        /// The last value, 12, following STS_SET at 11.
        /// </summary>
        STS_REF
    }
}
