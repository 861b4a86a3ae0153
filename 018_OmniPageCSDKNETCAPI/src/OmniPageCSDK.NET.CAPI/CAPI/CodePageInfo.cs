/*
 * Pairs a code page description string with its OUTCODEPAGETYPE classification.
 */
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.CAPI
{
    public struct CodePageInfo
    {
        public string description;
        public OUTCODEPAGETYPE type;
    }

}
