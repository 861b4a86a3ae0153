/*
 * Lays out a COM object as native code sees it: one vtable pointer.
 */
using System;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    internal struct CINTERFACE
    {
        public IntPtr pVTable;
    }
}
