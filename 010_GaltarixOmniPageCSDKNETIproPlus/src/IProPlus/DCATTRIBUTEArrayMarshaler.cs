/*
 * Converts arrays of DCATTRIBUTE key/value string pairs to and from a native SAFEARRAY of
 * NativeDCATTRIBUTE structs for interop calls. Outbound, each Key and Value becomes a BSTR pointer
 * and NativeSafeArrayMarshaler packs the struct array; inbound, the array is unpacked and each
 * BSTR is read back as a string. CleanUpNativeData frees every per-element BSTR before releasing
 * the array itself, so it must be given what MarshalManagedToNative produced.
 */
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    [SecuritySafeCritical]
    internal class DCATTRIBUTEArrayMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// One stateless instance serves every call and is returned by GetInstance.
        /// </summary>
        internal static ICustomMarshaler Marshaler = new DCATTRIBUTEArrayMarshaler();

        [SecuritySafeCritical]
        public void CleanUpManagedData(object ManagedObj)
        {
        }

        [SecuritySafeCritical]
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
            {
                return;
            }
            // The native element stride, read here, is what moves the cursor from one element to
            // the next.
            int count = NativeSafeArrayMarshaler.SafeArrayGetElemcount(pNativeData);
            int size = NativeSafeArrayMarshaler.SafeArrayGetElemsize(pNativeData);
            IntPtr dataPtr = IntPtr.Zero;
            NativeSafeArrayMarshaler.SafeArrayAccessData(pNativeData, out dataPtr);
            // Field offsets within one element: with a stride of 16, element 2 starts at data +
            // 32, and its Value pointer sits at that base plus the Value offset.
            IntPtr keyOffset = (IntPtr)Marshal.OffsetOf<NativeDCATTRIBUTE>("Key");
            IntPtr valueOffset = (IntPtr)Marshal.OffsetOf<NativeDCATTRIBUTE>("Value");
            try
            {
                for (int i = 0; i < count; i++)
                {
                    IntPtr pEntry = dataPtr + (int)keyOffset;
                    IntPtr pString = Marshal.ReadIntPtr(pEntry);
                    // Frees this element's Key BSTR, then clears the slot so no freed pointer is
                    // left in the array.
                    NativeBstrMarshaler.GetInstance(null).CleanUpNativeData(pString);
                    Marshal.WriteIntPtr(pEntry, IntPtr.Zero);
                    pEntry = dataPtr + (int)valueOffset;
                    pString = Marshal.ReadIntPtr(pEntry);
                    NativeBstrMarshaler.GetInstance(null).CleanUpNativeData(pString);
                    Marshal.WriteIntPtr(pEntry, IntPtr.Zero);
                    dataPtr += size;
                }
            }
            finally
            {
                // Access is released only if it produced a data pointer, and it is released before
                // the array is cleaned up.
                if (dataPtr != IntPtr.Zero)
                {
                    NativeSafeArrayMarshaler.SafeArrayUnaccessData(pNativeData);
                }
            }
            // The strings are freed first because the element memory they are read from is gone
            // once the array is released.
            NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pNativeData);
        }

        [SecuritySafeCritical]
        public int GetNativeDataSize()
        {
            // -1 tells the runtime that this marshaler has no fixed native size.
            return -1;
        }

        [SecuritySafeCritical]
        public IntPtr MarshalManagedToNative(object ManagedObj)
        {
            DCATTRIBUTE[] dictionary = ManagedObj as DCATTRIBUTE[];
            if (dictionary == null)
            {
                // Null, or an argument that is not a DCATTRIBUTE[], becomes a null pointer; an
                // empty array still yields an empty native array.
                return IntPtr.Zero;
            }
            NativeDCATTRIBUTE[] array = new NativeDCATTRIBUTE[dictionary.Length];
            int i = 0;
            foreach (DCATTRIBUTE org in dictionary)
            {
                array[i].Key = NativeBstrMarshaler.GetInstance(null).MarshalManagedToNative(org.Key);
                array[i].Value = NativeBstrMarshaler.GetInstance(null).MarshalManagedToNative(org.Value);
                i++;
            }
            return NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(array);
        }

        [SecuritySafeCritical]
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // If the unpacked result is not a NativeDCATTRIBUTE[], the method returns null.
            NativeDCATTRIBUTE[] nativereuslt = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(pNativeData) as NativeDCATTRIBUTE[];
            if (nativereuslt == null)
            {
                return null;
            }
            DCATTRIBUTE[] result = new DCATTRIBUTE[nativereuslt.Length];
            int i = 0;
            foreach (NativeDCATTRIBUTE org in nativereuslt)
            {
                result[i].Key = NativeBstrMarshaler.GetInstance(null).MarshalNativeToManaged(org.Key) as string;
                result[i].Value = NativeBstrMarshaler.GetInstance(null).MarshalNativeToManaged(org.Value) as string;
                i++;
            }
            return result;
        }

        [SecuritySafeCritical]
        public static ICustomMarshaler GetInstance(string cookie)
        {
            // The cookie is ignored; the runtime calls this static method to obtain the marshaler.
            return Marshaler;
        }
    }
}
