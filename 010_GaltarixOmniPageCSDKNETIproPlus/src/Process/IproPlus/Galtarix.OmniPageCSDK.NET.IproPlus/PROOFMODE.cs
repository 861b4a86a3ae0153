/*
 * Names edit and proofread modes as 0 and 1, tagged with a Guid.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System.Runtime.InteropServices;

    [Guid("6580BA7D-1134-46C9-9784-14C7A69F3781")]
    public enum PROOFMODE
    {
        PROOFMODE_EDIT,
        PROOFMODE_PROOFREAD
    }
}
