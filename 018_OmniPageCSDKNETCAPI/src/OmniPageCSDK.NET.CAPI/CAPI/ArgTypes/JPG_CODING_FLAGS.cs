/*
 * A Flags enum with no named bits; combinations come only from casts.
 */
using System;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [Flags]
    public enum JPG_CODING_FLAGS
    {
    }
}
