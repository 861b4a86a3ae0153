/*
 * Variant mirrors the native OLE VARIANT layout so that values can cross between managed code and
 * native code that takes or returns VARIANT pointers. ToObject reads the vt tag in TypeUnion,
 * picks the overlapping union member it names and boxes it, while ToVariant goes the other way
 * from a boxed managed value. Strings and arrays go through NativeBstrMarshaler and
 * NativeSafeArrayMarshaler, which allocate native memory that the variant then holds. Clear hands
 * such a variant to VariantClear so that memory is released.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers
{
   using System;
   using System.Runtime.InteropServices;
   using System.Security;

   /// <summary>
   /// Abstraction transferring Variant data.
   /// </summary>
   [StructLayout(LayoutKind.Explicit)]
   [SecuritySafeCritical]
   public struct Variant
   {
      // ---------------------------------------------------------------------------------------
      // Public variables
      // ---------------------------------------------------------------------------------------
      // Pointers can not be used in generics and structs that work with generics.
      // Typed pointers are defined as IntPtr instead.

      /// <summary>
      /// Union type.
      /// </summary>
      [FieldOffset(0)]
      public TypeUnion typeUnion;

      /// <summary>
      /// Decimal value.
      /// </summary>
      [FieldOffset(0)]
      public decimal decVal;

      /// <summary>
      /// VariantClear from oleaut32 frees what the variant owns, such as a BSTR, a SAFEARRAY or an
      /// interface reference, and resets it to VT_EMPTY.
      /// </summary>
      [DllImport("oleaut32.dll")]
      [SuppressUnmanagedCodeSecurity]
      internal static extern void VariantClear(IntPtr pvarg);

      /// <summary>
      /// Converts native Variant to managed object.
      /// </summary>
      /// <returns>Managed object.</returns>
      [SecuritySafeCritical]
      public object ToObject()
      {
         // VT_ARRAY is a flag combined with the element type, for example VT_I4 | VT_ARRAY, so it
         // must be tested before the switch, whose cases match only plain tags.
         if ((this.typeUnion.vt & (ushort)VARENUM.VT_ARRAY) == (ushort)VARENUM.VT_ARRAY)
         {
            return NativeSafeArrayMarshaler.Marshaler.MarshalNativeToManaged(this.typeUnion.unionTypes.parray);
         }
         else
         {
            // A tag not listed below, such as VT_CY, VT_DATE, VT_RECORD or any VT_BYREF
            // combination, reaches the default case and throws.
            switch ((VARENUM)this.typeUnion.vt)
            {
               case VARENUM.VT_EMPTY:
               case VARENUM.VT_NULL:
                  return null;
               case VARENUM.VT_I1:
                  return this.typeUnion.unionTypes.bVal;
               case VARENUM.VT_UI1:
                  return this.typeUnion.unionTypes.cVal;
               case VARENUM.VT_I2:
                  return this.typeUnion.unionTypes.iVal;
               case VARENUM.VT_UI2:
                  return this.typeUnion.unionTypes.uiVal;
               case VARENUM.VT_I4:
                  return this.typeUnion.unionTypes.lVal;
               case VARENUM.VT_UI4:
                  return this.typeUnion.unionTypes.ulVal;
               case VARENUM.VT_INT:
                  return this.typeUnion.unionTypes.intVal;
               case VARENUM.VT_UINT:
                  return this.typeUnion.unionTypes.uintVal;
               case VARENUM.VT_ERROR:
                  return this.typeUnion.unionTypes.scode;
               case VARENUM.VT_I8:
                  return this.typeUnion.unionTypes.llVal;
               case VARENUM.VT_UI8:
                  return this.typeUnion.unionTypes.ullVal;
               case VARENUM.VT_R4:
                  return this.typeUnion.unionTypes.fltVal;
               case VARENUM.VT_R8:
                  return this.typeUnion.unionTypes.dblVal;
               case VARENUM.VT_BOOL:
                  // Only VARIANT_TRUE (-1) maps to true, so a boolVal of 1 comes back as false.
                  return this.typeUnion.unionTypes.boolVal == -1;
               case VARENUM.VT_BSTR:
                  return NativeBstrMarshaler.Marshaler.MarshalNativeToManaged(this.typeUnion.unionTypes.bstrVal);
               case VARENUM.VT_UNKNOWN:
                  // The interface pointer is returned as a raw IntPtr, not wrapped in a runtime
                  // callable wrapper, and this code does not change its reference count.
                  return this.typeUnion.unionTypes.punkVal;
               case VARENUM.VT_DISPATCH:
                  return this.typeUnion.unionTypes.pdispVal;
               case VARENUM.VT_DECIMAL:
                  // For VT_DECIMAL the decimal spans the whole 16-byte struct, overlaying vt and
                  // the reserved words, so it is read from decVal rather than from unionTypes.
                  return this.decVal;
               default:
                  throw new System.NotImplementedException();
            }
         }
      }

      /// <summary>
      /// Converts native Variant to managed object using given pointer to native Variant.
      /// </summary>
      /// <param name="pvarg">Pointer to native Variant.</param>
      /// <returns>Managed object.</returns>
      [SecuritySafeCritical]
      public static object ToObject(IntPtr pvarg)
      {
         // A null pointer gives null, the same result as VT_EMPTY or VT_NULL.
         if (pvarg == IntPtr.Zero)
         {
            return null;
         }

         // The native VARIANT is copied into a managed value before conversion, and this method
         // does not free the native memory behind the pointer.
         return Marshal.PtrToStructure<Variant>(pvarg).ToObject();
      }

      /// <summary>
      /// Converts managed object to native Variant.
      /// </summary>
      /// <param name="obj">Object to be marshaled.</param>
      /// <returns>Native Variant.</returns>
      [SecuritySafeCritical]
      public static Variant ToVariant(object obj)
      {
         // default(Variant) zeroes every byte, so a type matching no branch below, for example
         // char or DateTime, comes back as VT_EMPTY rather than throwing.
         Variant var = default(Variant);
         var.typeUnion.vt = (ushort)VARENUM.VT_EMPTY;

         if (obj == null)
         {
            return var;
         }

         var type = obj.GetType();

         if (type.IsArray)
         {
            // The element type of the new SAFEARRAY is whatever the marshaler chose, so it is
            // queried back and ORed with VT_ARRAY to form the tag.
            var.typeUnion.unionTypes.parray = NativeSafeArrayMarshaler.Marshaler.MarshalManagedToNative(obj);
            NativeSafeArrayMarshaler.SafeArrayGetVartype(var.typeUnion.unionTypes.parray, out VARENUM vt);
            var.typeUnion.vt = (ushort)((ushort)vt | (ushort)VARENUM.VT_ARRAY);
         }
         else if (type.IsValueType)
         {
            // The checks are exact type tests on the boxed value, so a boxed enum never matches
            // int and reaches its own branch further down.
            if (obj is sbyte)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_I1;
               var.typeUnion.unionTypes.bVal = (sbyte)obj;
            }
            else if (obj is byte)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_UI1;
               var.typeUnion.unionTypes.cVal = (byte)obj;
            }
            else if (obj is short)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_I2;
               var.typeUnion.unionTypes.iVal = (short)obj;
            }
            else if (obj is ushort)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_UI2;
               var.typeUnion.unionTypes.uiVal = (ushort)obj;
            }
            else if (obj is int)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_I4;
               var.typeUnion.unionTypes.lVal = (int)obj;
            }
            else if (obj is uint)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_UI4;
               var.typeUnion.unionTypes.ulVal = (uint)obj;
            }
            else if (obj is Enum)
            {
               // Base type of the Enum type must be int.
               var.typeUnion.vt = (ushort)VARENUM.VT_I4;
               // Unboxing a boxed enum to int works only when its underlying type is int, and any
               // other underlying type throws InvalidCastException here.
               var.typeUnion.unionTypes.lVal = (int)obj;
            }
            else if (obj is long)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_I8;
               var.typeUnion.unionTypes.llVal = (long)obj;
            }
            else if (obj is ulong)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_UI8;
               var.typeUnion.unionTypes.ullVal = (ulong)obj;
            }
            else if (obj is float)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_R4;
               var.typeUnion.unionTypes.fltVal = (float)obj;
            }
            else if (obj is double)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_R8;
               var.typeUnion.unionTypes.dblVal = (double)obj;
            }
            else if (obj is bool)
            {
               var.typeUnion.vt = (ushort)VARENUM.VT_BOOL;
               // true is stored as -1, the VARIANT_TRUE value that ToObject tests for.
               var.typeUnion.unionTypes.boolVal = (short)(((bool)obj) ? -1 : 0);
            }
            else if (obj is decimal)
            {
               // decVal and vt both start at offset 0, so writing decVal overwrites the tag, which
               // is why vt is set only after it.
               var.decVal = (decimal)obj;
               var.typeUnion.vt = (ushort)VARENUM.VT_DECIMAL;
            }
         }
         else if (type == typeof(string))
         {
            var.typeUnion.vt = (ushort)VARENUM.VT_BSTR;
            // The BSTR allocated here belongs to the variant and stays allocated until the variant
            // is cleared.
            var.typeUnion.unionTypes.bstrVal = NativeBstrMarshaler.Marshaler.MarshalManagedToNative(obj);
         }

         return var;
      }

      /// <summary>
      /// Clears native Variant.
      /// </summary>
      /// <param name="pvarg">Pointer to native Variant.</param>
      [SecuritySafeCritical]
      public static void Clear(IntPtr pvarg)
      {
         // This overload is for a VARIANT in native memory, for example one passed in by pointer.
         VariantClear(pvarg);
      }

      /// <summary>
      /// Clears this instance.
      /// </summary>
      [SecuritySafeCritical]
      public unsafe void Clear()
      {
         // The fixed statement pins this struct so that the pointer stays valid during the native
         // call. Copies of the struct hold the same BSTR or array pointer, so after clearing, a
         // copy must not be converted or cleared again.
         fixed (Variant* p = &this)
         {
            VariantClear((IntPtr)p);
         }
      }

      /// <summary>
      /// Custom structure.
      /// </summary>
      public struct Record
      {
         /// <summary>
         /// pvRecord and pRecInfo only fill out the layout. Neither conversion reads or writes
         /// them.
         /// </summary>
         public IntPtr pvRecord;
         public IntPtr pRecInfo;
      }

      /// <summary>
      /// Variant type union.
      /// </summary>
      public struct TypeUnion
      {
         /// <summary>
         /// vt is the tag that names the active union member. The three reserved words pad the
         /// header to 8 bytes, so unionTypes starts at offset 8, as in the native VARIANT.
         /// </summary>
         public ushort vt;
         internal ushort wReserved1;
         internal ushort wReserved2;
         internal ushort wReserved3;
         public UnionTypes unionTypes;
      }

      /// <summary>
      /// Structure for specifying Variant types.
      /// </summary>
      [StructLayout(LayoutKind.Explicit)]
      public struct UnionTypes
      {
         /// <summary>
         /// Every member shares offset 0 and only the one named by vt is meaningful. The union's
         /// size is that of its largest member, the two-pointer Record.
         /// </summary>
         [FieldOffset(0)]
         public sbyte bVal;

         [FieldOffset(0)]
         public byte cVal;

         [FieldOffset(0)]
         public short iVal;

         [FieldOffset(0)]
         public ushort uiVal;

         [FieldOffset(0)]
         public int lVal;

         [FieldOffset(0)]
         public uint ulVal;

         [FieldOffset(0)]
         public long llVal;

         [FieldOffset(0)]
         public ulong ullVal;

         [FieldOffset(0)]
         public int intVal;

         [FieldOffset(0)]
         public uint uintVal;

         [FieldOffset(0)]
         public short boolVal;

         [FieldOffset(0)]
         public int scode;

         [FieldOffset(0)]
         public float fltVal;

         [FieldOffset(0)]
         public double dblVal;

         /// <summary>
         /// cyVal and date exist only to match the native layout, and neither conversion reads or
         /// writes them.
         /// </summary>
         [FieldOffset(0)]
         public long cyVal;

         [FieldOffset(0)]
         public double date;

         [FieldOffset(0)]
         public IntPtr bstrVal;

         [FieldOffset(0)]
         public IntPtr punkVal;

         [FieldOffset(0)]
         public IntPtr pdispVal;

         [FieldOffset(0)]
         public IntPtr parray;

         [FieldOffset(0)]
         public Record record;
      }
   }
}
