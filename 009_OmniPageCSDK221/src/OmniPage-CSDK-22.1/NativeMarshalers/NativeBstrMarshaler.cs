/*
 * Converts between managed strings and native BSTRs: strings are encoded to bytes and passed to
 * SysAllocStringByteLen, and native BSTRs are measured with SysStringByteLen, copied out and
 * decoded. The character width depends on the platform, UTF-16 on Windows and UTF-32 elsewhere,
 * and both directions read the same IsWindows flag. BSTRs are released in CleanUpNativeData
 * through SysFreeString, and GetInstance returns one shared instance whatever the cookie.
 */
#nullable disable
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers
{
    [SecuritySafeCritical]
    public class NativeBstrMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// Set once per instance; picks the byte encoding for both directions, so a string encoded
        /// here decodes back the same way.
        /// </summary>
        internal bool IsWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        internal static ICustomMarshaler Marshaler = new NativeBstrMarshaler();

        [DllImport("oleaut32.dll", EntryPoint = "SysFreeString")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void SysFreeString(IntPtr bstr);

        [DllImport("oleaut32.dll", EntryPoint = "SysAllocStringByteLen")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr SysAllocStringByteLen(Byte[] str, Int32 len);

        [DllImport("oleaut32.dll", EntryPoint = "SysStringByteLen")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern UInt32 SysStringByteLen(IntPtr bstr);

        [SecuritySafeCritical]
        public void CleanUpManagedData(object ManagedObj)
        {
            return;
        }

        [SecuritySafeCritical]
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            SysFreeString(pNativeData);
        }

        [SecuritySafeCritical]
        public int GetNativeDataSize()
        {
            return -1;
        }

        [SecuritySafeCritical]
        public IntPtr MarshalManagedToNative(object ManagedObj)
        {
            // A null string becomes a null BSTR pointer, and any argument that is not a string is
            // rejected.
            if (ManagedObj == null)
                return IntPtr.Zero;
            if (!(ManagedObj is String))
                throw new ArgumentException();

            Byte[] arr;
            if (IsWindows)
                arr = System.Text.Encoding.Unicode.GetBytes((String)ManagedObj);
            else
                arr = System.Text.Encoding.UTF32.GetBytes((String)ManagedObj);
            
            // SysAllocStringByteLen takes a byte count, not a character count: "ab" gives 4 bytes
            // on Windows and 8 with UTF-32.
            return SysAllocStringByteLen(arr, arr.Length);
        }

        [SecuritySafeCritical]
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            // SysStringByteLen reports the length in bytes, so the buffer holds exactly the
            // encoded data that is decoded below.
            Byte[] arr = new Byte[SysStringByteLen(pNativeData)];
            Marshal.Copy(pNativeData, arr, 0, arr.Length);

            String str;
            if (IsWindows)
                str = System.Text.Encoding.Unicode.GetString(arr);
            else
                str = System.Text.Encoding.UTF32.GetString(arr);

            return str;
        }

        [SecuritySafeCritical]
        public static ICustomMarshaler GetInstance(String cookie)
        {
            return Marshaler;
        }
    }
}
