using System;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.IproPlus.OCRService
{
    interface IVTable
    {
        void SetQueryInterface(IntPtr ptr);
        void SetAddRef(IntPtr ptr);
        void SetRelease(IntPtr ptr);
    }

    internal delegate int QueryInterfaceDelegate(
        [In] IntPtr ptr,
        [In] ref Guid guid,
        [Out] out IntPtr pvObject);

    internal delegate uint AddRefReleaseDelegate(
        [In] IntPtr ptr);
}
