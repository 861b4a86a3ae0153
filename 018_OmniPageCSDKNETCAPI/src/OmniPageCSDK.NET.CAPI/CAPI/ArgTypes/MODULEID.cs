/*
 * Module ids start at 0xC0 (192) and each later member is one more, so MID_FILE is 193 and the
 * last, MID_DC, is 223.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum MODULEID
    {
        MID_IPRO = 0xC0,
        MID_FILE,
        MID_MEM,
        MID_CHR,
        MID_API,
        MID_RSD,
        MID_IMF,
        MID_IMG,
        MID_PAGE,
        MID_MGR,
        MID_MOR,
        MID_BAR,
        MID_DOT,
        MID_OMR,
        MID_HNR,
        MID_RER,
        MID_SPL,
        MID_APIP,
        MID_BRA,
        MID_MAT,
        MID_RESERVED_P,
        MID_MTX,
        MID_FRX,
        MID_ASN,
        MID_MNG,
        MID_STSMN,
        MID_L_WARNINGS,
        MID_L_FATALERRORS,
        MID_DOCUMENT,
        MID_WORKFLOW,
        MID_LINK,
        MID_DC
    }
}
