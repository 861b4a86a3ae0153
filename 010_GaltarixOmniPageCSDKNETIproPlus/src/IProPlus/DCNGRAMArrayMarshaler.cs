/*
 * Converts arrays of DCNGRAM records to and from a native SAFEARRAY of NativeDCNGRAM structs. Each
 * record carries a nested string array in Words, a Value string and plain numeric fields: Weight,
 * the left/top/right/bottom box, driftCX/driftCY and groupID. Words is marshaled as its own
 * SAFEARRAY and Value as a BSTR, while the numbers are copied field by field. CleanUpNativeData
 * mirrors this layout: it frees the nested array and the BSTR in each element, then releases the
 * outer array.
 */
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    [SecuritySafeCritical]
    internal class DCNGRAMArrayMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// One stateless, shared instance, returned by GetInstance.
        /// </summary>
        internal static ICustomMarshaler Marshaler = new DCNGRAMArrayMarshaler();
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
            // The element count bounds the walk, and the size is the stride between structs in the
            // locked buffer.
            int count = NativeSafeArrayMarshaler.SafeArrayGetElemcount(pNativeData);
            int size = NativeSafeArrayMarshaler.SafeArrayGetElemsize(pNativeData);
            IntPtr dataPtr = IntPtr.Zero;
            NativeSafeArrayMarshaler.SafeArrayAccessData(pNativeData, out dataPtr);
            // Offsets of the two pointer fields inside one element; with a 40-byte stride, element
            // 1's Words pointer is at data + 40 + that offset.
            IntPtr keyOffset = (IntPtr)Marshal.OffsetOf<NativeDCNGRAM>("Words");
            IntPtr valueOffset = (IntPtr)Marshal.OffsetOf<NativeDCNGRAM>("Value");
            try
            {
                for (int i = 0; i < count; i++)
                {
                    IntPtr pEntry = dataPtr + (int)keyOffset;
                    IntPtr pString = Marshal.ReadIntPtr(pEntry);
                    // Words holds a nested SAFEARRAY rather than a BSTR, so it is released through
                    // the safe-array marshaler; the slot is then nulled.
                    NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pString);
                    Marshal.WriteIntPtr(pEntry, IntPtr.Zero);
                    pEntry = dataPtr + (int)valueOffset;
                    pString = Marshal.ReadIntPtr(pEntry);
                    // Value is a BSTR and is freed through the BSTR marshaler; the numeric fields
                    // own no memory and need no cleanup.
                    NativeBstrMarshaler.GetInstance(null).CleanUpNativeData(pString);
                    Marshal.WriteIntPtr(pEntry, IntPtr.Zero);
                    dataPtr += size;
                }
            }
            finally
            {
                // The lock is released only when access gave a pointer, and before the outer array
                // is destroyed.
                if (dataPtr != IntPtr.Zero)
                {
                    NativeSafeArrayMarshaler.SafeArrayUnaccessData(pNativeData);
                }
            }
            // The outer array goes last so every element stays readable while its nested data is
            // freed.
            NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pNativeData);
        }

        [SecuritySafeCritical]
        public int GetNativeDataSize()
        {
            // -1 indicates that no fixed native size applies.
            return -1;
        }

        [SecuritySafeCritical]
        public IntPtr MarshalManagedToNative(object ManagedObj)
        {
            DCNGRAM[] dictionary = ManagedObj as DCNGRAM[];
            if (dictionary == null)
            {
                // Null or a non-DCNGRAM[] argument yields a null pointer.
                return IntPtr.Zero;
            }
            NativeDCNGRAM[] array = new NativeDCNGRAM[dictionary.Length];
            int i = 0;
            foreach (DCNGRAM org in dictionary)
            {
                // Each record's word list becomes its own SAFEARRAY, nested inside the outer array
                // built at the end of the method.
                array[i].Words = NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(org.Words);
                array[i].Value = NativeBstrMarshaler.GetInstance(null).MarshalManagedToNative(org.Value);

                // These value fields need no conversion and are copied as they are.
                array[i].Weight = org.Weight;
                array[i].left = org.left;
                array[i].top = org.top;
                array[i].right = org.right;
                array[i].bottom = org.bottom;
                array[i].driftCX = org.driftCX;
                array[i].driftCY = org.driftCY;
                array[i].groupID = org.groupID;
                i++;
            }
            return NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(array);
        }

        [SecuritySafeCritical]
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // The outer array is unpacked first; if the result is not NativeDCNGRAM[], the method
            // returns null.
            NativeDCNGRAM[] nativereuslt = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(pNativeData) as NativeDCNGRAM[];
            if (nativereuslt == null)
            {
                return null;
            }
            DCNGRAM[] result = new DCNGRAM[nativereuslt.Length];
            int i = 0;
            foreach (NativeDCNGRAM org in nativereuslt)
            {
                // The nested array is read back as string[]; any other result type leaves Words
                // null.
                result[i].Words = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(org.Words) as string[];
                result[i].Value = NativeBstrMarshaler.GetInstance(null).MarshalNativeToManaged(org.Value) as string;

                result[i].Weight = org.Weight;
                result[i].left = org.left;
                result[i].top = org.top;
                result[i].right = org.right;
                result[i].bottom = org.bottom;
                result[i].driftCX = org.driftCX;
                result[i].driftCY = org.driftCY;
                result[i].groupID = org.groupID;
                i++;
            }
            return result;
        }

        [SecuritySafeCritical]
        public static ICustomMarshaler GetInstance(string cookie)
        {
            // The cookie is ignored, and the same instance is returned every time.
            return Marshaler;
        }
    }
}
