/*
 * Declares an interface for setting the IUnknown slot pointers, and the CLSCTX context flags used
 * when calling CoCreateInstance.
 */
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

    internal enum CLSCTX : uint
    {
        CLSCTX_INPROC_SERVER = 1,
        CLSCTX_INPROC_HANDLER = 2,
        CLSCTX_LOCAL_SERVER = 4
    }
}
