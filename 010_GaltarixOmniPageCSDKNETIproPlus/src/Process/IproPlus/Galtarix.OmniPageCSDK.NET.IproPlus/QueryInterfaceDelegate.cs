/*
 * Delegate types shaped like the native IUnknown QueryInterface, AddRef and Release methods, each
 * taking the interface pointer first, with the unmanaged-code security stack walk suppressed.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [SuppressUnmanagedCodeSecurityAttribute]
    internal delegate int QueryInterfaceDelegate([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject);

    [SuppressUnmanagedCodeSecurityAttribute]
    internal delegate uint AddRefReleaseDelegate([In] IntPtr ptr);
}
