/*
 * Proofing result flags, each a separate bit, so one value can carry several; suspect word plus
 * reject character gives 0x5.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    // enumerators
    [System.Runtime.InteropServices.Guid("84387577-9963-4333-ACD7-14493E03625B")]
    [System.Flags()]
    public enum TECPROOFRESULTS
    {
        TEC_PROOF_SUSPECTWORD = 0x1,
        TEC_PROOF_NONDICTWORD = 0x2,
        TEC_PROOF_REJECTCHAR = 0x4,
        TEC_PROOF_SUSPECTCHAR = 0x8,
    }
}
