/*
 * Declares the enums, structures and settings interface that the IproPlus wrapper exchanges with
 * the engine: flag sets for barcode types and character filters, numbered options, the
 * VARIANT_BOOL encoding, and key/value string pairs for classifier attributes and meta words.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;

    #region Enums
    public enum ACTIVEDOCMODE
    {
    }

    /// <summary>
    /// Each member is a single bit, so types combine with |: BAR_EAN13 | BAR_QR is 0x801.
    /// </summary>
    [Flags]
    public enum BAR_TYPE
    {
        BAR_EAN13 = 0x1,
        BAR_EAN8 = 0x2,
        BAR_UPC_A = 0x4,
        BAR_UPC_E = 0x8,
        BAR_ITF = 0x10,
        BAR_CODE39 = 0x20,
        BAR_CODE93 = 0x40,
        BAR_CODE128 = 0x80,
        BAR_CODABAR = 0x100,
        BAR_DATABAR = 0x200,
        BAR_PDF417 = 0x400,
        BAR_QR = 0x800
    }

    public enum BASIC_LANGUAGE_CHARSET
    {
    }

    public enum CD_TYPE
    {
        CD_UD = 0
    }

    public enum CELLBORDERSTYLE
    {
    }

    public enum CELLMAPPING
    {
        CM_IMAGE = 0,
        CM_TABLE = 1
    }

    public enum CHECKWORDRETURNCODE
    {
        CR_IF_NOT_CORRECT = 0,
        CR_IF_CORRECT = 1
    }

    /// <summary>
    /// FILTER_ALL is 0 and sets no bit, so testing a value with &amp; FILTER_ALL is always 0. The
    /// other members combine: FILTER_DIGIT | FILTER_UPPERCASE is 3.
    /// </summary>
    [Flags]
    public enum CHR_FILTER
    {
        FILTER_ALL = 0,
        FILTER_DIGIT = 1,
        FILTER_UPPERCASE = 2,
        FILTER_LOWERCASE = 4,
        FILTER_PLUS = 32
    }

    public enum CONTINENT
    {
    }

    public enum CONV_FILEOPTIONS
    {
    }

    public enum CONV_FORMATLEVEL
    {
        CONV_FORMAT_NONE = 0,
        CONV_FORMAT_RFP = 1,
        CONV_FORMAT_FLOWINGPAGE = 2,
        CONV_FORMAT_TRUEPAGE = 3,

        /// <summary>
        /// An alias with the same value, 1, as CONV_FORMAT_RFP, so either name may come back from
        /// ToString.
        /// </summary>
        CnvFormattingRFP = CONV_FORMAT_RFP
    }

    /// <summary>
    /// The members after the first count up from 0, so DCMD_CORRECT is 1 and DCMD_REJECTED is 5.
    /// </summary>
    public enum DCMatchDecision
    {
        DCMD_UNDEFINED = 0,
        DCMD_CORRECT,
        DCMD_MISCLASSIFIED,
        DCMD_FALSE_NEGATIVE,
        DCMD_FALSE_POSITIVE,
        DCMD_REJECTED
    }

    internal enum VARIANT_BOOL : short
    {
        /// <summary>
        /// A COM VARIANT_BOOL true has all 16 bits set, so a comparison with 1 never matches a true
        /// value.
        /// </summary>
        TRUE = -1,
        FALSE = 0
    }
    #endregion

    #region Structures
    public struct DCATTRIBUTE
    {
        /// <summary>
        /// Both fields are null until assigned.
        /// </summary>
        public string Key;
        public string Value;
    }

    public struct DCMETAWORD
    {
        public string Value;
        public string Pattern;
    }
    #endregion

    public interface IApplicationSettings
    {
        bool LocalSettings { get; set; }
    }
}
