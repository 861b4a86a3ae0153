/*
 * Copies a native COM IStream into a managed MemoryStream; the managed-to-native direction is not
 * supported. COM methods are called by reading the object's vtable and taking a slot: Release at
 * 2, Read at 3. Reading takes 1024-byte chunks until a call reports zero bytes, then rewinds.
 * Errors are swallowed: cleanup returns quietly and reading returns null.
 */
#nullable disable
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers
{
    [SecuritySafeCritical]
    public class NativeIStreamMarshaler : ICustomMarshaler
    {
        [SuppressUnmanagedCodeSecurity]
        internal delegate UInt32 AddRefReleaseDelegate([In] IntPtr ptr);

        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ReadDelegate([In] IntPtr ptr, [In, Out] Byte[] arr, [In] UInt32 size, out UInt32 read);

        internal static ICustomMarshaler Marshaler = new NativeIStreamMarshaler();

        [SecuritySafeCritical]
        public void CleanUpManagedData(object ManagedObj)
        {
            return;
        }

        [SecuritySafeCritical]
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            if (pNativeData != IntPtr.Zero)
            {
                try
                {
                    // The first pointer in a COM object is its vtable; slot 2, after
                    // QueryInterface and AddRef, is Release, at offset 16 on 64-bit.
                    var releaseDele = Marshal.GetDelegateForFunctionPointer
                        <AddRefReleaseDelegate>(Marshal.ReadIntPtr(Marshal.ReadIntPtr(pNativeData) + (2 * Marshal.SizeOf<IntPtr>())));
                    releaseDele(pNativeData);
                    return;
                }
                catch
                {

                }
            }
            return;
        }

        [SecuritySafeCritical]
        public int GetNativeDataSize()
        {
            return -1;
        }

        [SecuritySafeCritical]
        public IntPtr MarshalManagedToNative(object ManagedObj)
            => throw new NotSupportedException();

        [SecuritySafeCritical]
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;

            try
            {
                // Slot 3, the first entry after the three IUnknown methods, is Read, at offset 24
                // on 64-bit.
                var readDele = Marshal.GetDelegateForFunctionPointer
                    <ReadDelegate>(Marshal.ReadIntPtr(Marshal.ReadIntPtr(pNativeData) + (3 * Marshal.SizeOf<IntPtr>())));
                const UInt32 BufferSize = 1024;
                Byte[] buffer = new Byte[BufferSize];
                UInt32 read = 0;

                MemoryStream ms = new MemoryStream();

                while (true)
                {
                    // The HRESULT is ignored; only a zero byte count ends the loop.
                    readDele(pNativeData, buffer, BufferSize, out read);
                    if (read == 0)
                        break;
                    ms.Write(buffer, 0, (Int32)read);
                    // Reset so that a call that leaves read unwritten stops the loop instead of
                    // repeating the last count.
                    read = 0;
                }
                ms.Position = 0;

                return ms;
            }
            catch
            {
                // Any failure drops the partly copied data and returns null.
                return null;
            }
        }

        [SecuritySafeCritical]
        public static ICustomMarshaler GetInstance(String cookie)
        {
            return Marshaler;
        }
    }
}
