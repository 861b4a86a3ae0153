/*
 * Converts arrays of DCMETAWORD entries, each holding a Value and a Pattern string, to and from a
 * native SAFEARRAY of NativeDCMETAWORD structs. Both strings travel as BSTR pointers inside each
 * struct, and NativeSafeArrayMarshaler packs and unpacks the outer array. Native cleanup walks the
 * elements and frees both BSTRs in each before releasing the array, so it matches the layout that
 * MarshalManagedToNative builds.
 */
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    [SecuritySafeCritical]
    internal class DCMETAWORDArrayMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// A single shared instance; the marshaler keeps no per-call state.
        /// </summary>
        internal static ICustomMarshaler Marshaler = new DCMETAWORDArrayMarshaler();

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
            // The count bounds the loop, and the element size is the step between consecutive
            // structs in the locked data.
            int count = NativeSafeArrayMarshaler.SafeArrayGetElemcount(pNativeData);
            int size = NativeSafeArrayMarshaler.SafeArrayGetElemsize(pNativeData);
            IntPtr dataPtr = IntPtr.Zero;
            NativeSafeArrayMarshaler.SafeArrayAccessData(pNativeData, out dataPtr);
            // The two offsets locate the Value and Pattern pointers inside each element; for
            // example, element 3 with a 16-byte stride has base data + 48.
            IntPtr keyOffset = (IntPtr)Marshal.OffsetOf<NativeDCMETAWORD>("Value");
            IntPtr valueOffset = (IntPtr)Marshal.OffsetOf<NativeDCMETAWORD>("Pattern");
            try
            {
                for (int i = 0; i < count; i++)
                {
                    IntPtr pEntry = dataPtr + (int)keyOffset;
                    IntPtr pString = Marshal.ReadIntPtr(pEntry);
                    // Frees the Value BSTR and nulls its slot so no freed pointer stays behind.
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
                // Unlocks the data only when access returned a pointer, and always before the
                // array itself is destroyed.
                if (dataPtr != IntPtr.Zero)
                {
                    NativeSafeArrayMarshaler.SafeArrayUnaccessData(pNativeData);
                }
            }
            // Releasing the array last keeps the element memory readable while the strings are
            // being freed.
            NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pNativeData);
        }

        [SecuritySafeCritical]
        public int GetNativeDataSize()
        {
            // -1 signals that no fixed native size applies.
            return -1;
        }

        [SecuritySafeCritical]
        public IntPtr MarshalManagedToNative(object ManagedObj)
        {
            DCMETAWORD[] dictionary = ManagedObj as DCMETAWORD[];
            if (dictionary == null)
            {
                // A null argument, or one of another type, yields a null pointer rather than an
                // empty array.
                return IntPtr.Zero;
            }
            NativeDCMETAWORD[] array = new NativeDCMETAWORD[dictionary.Length];
            int i = 0;
            foreach (DCMETAWORD org in dictionary)
            {
                array[i].Value = NativeBstrMarshaler.GetInstance(null).MarshalManagedToNative(org.Value);
                array[i].Pattern = NativeBstrMarshaler.GetInstance(null).MarshalManagedToNative(org.Pattern);
                i++;
            }
            // The filled struct array, now holding BSTR pointers, is packed into a SAFEARRAY.
            return NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(array);
        }

        [SecuritySafeCritical]
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // A null pointer, or data that does not unpack to NativeDCMETAWORD[], gives a null
            // result.
            NativeDCMETAWORD[] nativereuslt = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(pNativeData) as NativeDCMETAWORD[];
            if (nativereuslt == null)
            {
                return null;
            }
            DCMETAWORD[] result = new DCMETAWORD[nativereuslt.Length];
            int i = 0;
            foreach (NativeDCMETAWORD org in nativereuslt)
            {
                result[i].Value = NativeBstrMarshaler.GetInstance(null).MarshalNativeToManaged(org.Value) as string;
                result[i].Pattern = NativeBstrMarshaler.GetInstance(null).MarshalNativeToManaged(org.Pattern) as string;
                i++;
            }
            return result;
        }

        [SecuritySafeCritical]
        public static ICustomMarshaler GetInstance(string cookie)
        {
            // The cookie is not used; every request receives the same instance.
            return Marshaler;
        }
    }
}
