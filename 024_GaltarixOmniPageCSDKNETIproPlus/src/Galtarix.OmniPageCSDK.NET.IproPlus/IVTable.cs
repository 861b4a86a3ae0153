/*
 * Setters for the seven slots that open a dual COM vtable, three from IUnknown and four from
 * IDispatch, each taking a function pointer.
 */
using System;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    internal interface IVTable
    {
        void SetQueryInterface(IntPtr ptr);

        void SetAddRef(IntPtr ptr);

        void SetRelease(IntPtr ptr);

        void SetGetTypeInfoCount(IntPtr ptr);

        void SetGetTypeInfo(IntPtr ptr);

        void SetGetIDsOfNames(IntPtr ptr);

        void SetInvoke(IntPtr ptr);
    }
}
