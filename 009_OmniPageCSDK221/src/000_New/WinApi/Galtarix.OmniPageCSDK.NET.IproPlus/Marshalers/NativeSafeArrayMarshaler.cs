/*
 * Converts between managed .NET arrays and native COM SAFEARRAY pointers as an ICustomMarshaler.
 * The runtime obtains the shared instance through GetInstance, then calls MarshalManagedToNative
 * or MarshalNativeToManaged, and CleanUpNativeData destroys the native array. Both directions pick
 * a VARENUM element type, lock the data with SafeArrayAccessData, and copy elements through cached
 * Marshal.Copy overloads invoked by reflection. Multi-dimensional data is flattened and rebuilt
 * with the first index varying fastest. Struct elements go through VT_RECORD, backed by
 * RecordInfo, a hand-built native interface object whose function table lives in unmanaged memory.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers {
	/// <summary>
	/// A stateless marshaler: it keeps no per-call data, so the single static instance returned by
	/// GetInstance serves every call.
	/// </summary>
	[SecuritySafeCritical]
	public class NativeSafeArrayMarshaler : ICustomMarshaler
	{
		/// <summary>
		/// oleaut32 SAFEARRAY entry points. The dimension arguments of the bound functions are
		/// 1-based, which is why callers below pass curDim + 1.
		/// </summary>
		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void SafeArrayDestroy(IntPtr psa);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int SafeArrayGetVartype(IntPtr psa, out VARENUM vt);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		public static extern uint SafeArrayGetDim(IntPtr psa);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		public static extern int SafeArrayGetElemsize(IntPtr psa);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int SafeArrayGetLBound(IntPtr psa, uint nDim, out int plLbound);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int SafeArrayGetUBound(IntPtr psa, uint nDim, out int plUbound);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		public static extern int SafeArrayAccessData(IntPtr psa, out IntPtr ppvData);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		public static extern int SafeArrayUnaccessData(IntPtr psa);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int SafeArrayGetRecordInfo(IntPtr psa, out IntPtr ptr);

		[DllImport("oleaut32.dll")]
		[SuppressUnmanagedCodeSecurity]
		internal static extern IntPtr SafeArrayCreateEx(VARENUM vt, uint cDims, SAFEARRAYBOUND[] rgsabound, IntPtr pvExtrapsa);

		/// <summary>
		/// Multiplies the element counts of every dimension. A zero pointer gives 0, and an array
		/// with zero dimensions gives 1. Example: bounds [0..2] and [1..4] give (2-0+1)*(4-1+1) =
		/// 3*4 = 12.
		/// </summary>
		[SecuritySafeCritical]
		public static int SafeArrayGetElemcount(IntPtr psa)
		{
			if (psa == (IntPtr)0)
				return 0;
			uint dim = SafeArrayGetDim(psa);
			int count = (int)1;
			for (uint curDim = 0U; curDim < dim; ++curDim)
			{
				int lbound;
				// Dimensions are numbered from 1 here, so loop index 0 queries dimension 1.
				NativeSafeArrayMarshaler.SafeArrayGetLBound(psa, curDim + 1U, out lbound);
				int ubound;
				NativeSafeArrayMarshaler.SafeArrayGetUBound(psa, curDim + 1U, out ubound);
				count *= ubound - lbound + 1;
			}
			return count;
		}

		/// <summary>
		/// Nothing to release: the managed array is left to the garbage collector.
		/// </summary>
		[SecuritySafeCritical]
		public void CleanUpManagedData(object ManagedObj)
		{
		}

		/// <summary>
		/// Frees the native array that MarshalManagedToNative returned, once the runtime is done
		/// with it.
		/// </summary>
		[SecuritySafeCritical]
		public void CleanUpNativeData(IntPtr pNativeData)
		{
			NativeSafeArrayMarshaler.SafeArrayDestroy(pNativeData);
		}

		/// <summary>
		/// Returning -1 reports that the native size is not fixed.
		/// </summary>
		[SecuritySafeCritical]
		public int GetNativeDataSize()
		{
			return -1;
		}

		/// <summary>
		/// Native layout of one dimension's bound. MarshalManagedToNative sets only cElements and
		/// leaves lLbound at 0, so every array it creates is zero-based.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[StructLayout(LayoutKind.Sequential)]
		internal struct SAFEARRAYBOUND
		{
			public uint cElements;
			public int lLbound;
		}

		/// <summary>
		/// Flattens a managed array of any rank into a one-dimensional TResult array, with the
		/// first index varying fastest. With bounds [2,3] the read order is
		/// (0,0),(1,0),(0,1),(1,1),(0,2),(1,2). Indices start at 0, so the source is read as a
		/// zero-based array. A null converter means each element is cast straight to TResult.
		/// </summary>
		[SecuritySafeCritical]
		internal static TResult[] ConvertManagedArrayForWrite<TRead, TResult>(Array array, int[] bounds, Converter<TRead, TResult> converter)
		{
			TResult[] result = new TResult[array.Length];
			int[] indices = new int[bounds.Length];
			for (int i = 0; i < result.Length; ++i)
			{
				result[i] = converter == null ? (TResult)array.GetValue(indices) : converter((TRead)array.GetValue(indices));
				// Odometer step: bump the lowest dimension, and when it reaches its bound, reset
				// it to 0 and carry into the next dimension.
				for (int dim = 0; dim < bounds.Length; ++dim)
				{
					++indices[dim];
					if (indices[dim] < bounds[dim])
						break;
					indices[dim] = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Cached MethodInfo for ConvertManagedArrayForRead, closed with MakeGenericMethod when the
		/// element type is only known at run time (VT_VARIANT reads).
		/// </summary>
		internal static MethodInfo convertmanagedarrayforread = typeof(NativeSafeArrayMarshaler).GetMethod("ConvertManagedArrayForRead", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

		/// <summary>
		/// The *from fields cache the Marshal.Copy(IntPtr, T[], int, int) overloads, which copy
		/// native memory into a managed array. CreateManagedArray invokes them by reflection. The
		/// lookups run once, when the class is initialised.
		/// </summary>
		internal static MethodInfo copyintfrom = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (IntPtr), typeof (int[]), typeof (int), typeof (int)});

		internal static MethodInfo copyshortfrom = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (IntPtr), typeof (short[]), typeof (int), typeof (int)});

		internal static MethodInfo copylongfrom = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (IntPtr), typeof (long[]), typeof (int), typeof (int)});

		internal static MethodInfo copyfloatfrom = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (IntPtr), typeof (float[]), typeof (int), typeof (int)});

		internal static MethodInfo copydoublefrom = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (IntPtr), typeof (double[]), typeof (int), typeof (int)});

		internal static MethodInfo copybytefrom = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (IntPtr), typeof (byte[]), typeof (int), typeof (int)});

		internal static MethodInfo copyintptrfrom = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (IntPtr), typeof (IntPtr[]), typeof (int), typeof (int)});

		/// <summary>
		/// Cached MethodInfo for ConvertManagedArrayForWrite, closed at run time for enum element
		/// types.
		/// </summary>
		internal static MethodInfo convertmanagedarrayforwrite = typeof(NativeSafeArrayMarshaler).GetMethod("ConvertManagedArrayForWrite", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

		/// <summary>
		/// The *to fields cache the Marshal.Copy(T[], int, IntPtr, int) overloads, which copy a
		/// managed array into native memory. CreateUnmanagedArray invokes them by reflection with a
		/// start index of 0.
		/// </summary>
		internal static MethodInfo copyintto = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (int[]), typeof (int), typeof (IntPtr), typeof (int)});

		internal static MethodInfo copyshortto = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (short[]), typeof (int), typeof (IntPtr), typeof (int)});

		internal static MethodInfo copylongto = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (long[]), typeof (int), typeof (IntPtr), typeof (int)});

		internal static MethodInfo copyfloatto = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (float[]), typeof (int), typeof (IntPtr), typeof (int)});

		internal static MethodInfo copydoubleto = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (double[]), typeof (int), typeof (IntPtr), typeof (int)});

		internal static MethodInfo copybyteto = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (byte[]), typeof (int), typeof (IntPtr), typeof (int)});

		internal static MethodInfo copyintptrto = typeof(Marshal).GetMethod("Copy", new Type[4]{ typeof (IntPtr[]), typeof (int), typeof (IntPtr), typeof (int)});

		/// <summary>
		/// Writes a whole managed array to the locked SAFEARRAY data. A one-dimensional array whose
		/// element type needs no change is passed to Marshal.Copy as is. Any other shape or type is
		/// first flattened and converted by ConvertManagedArrayForWrite. The direct cast in that
		/// branch requires the array to really be a TResult[].
		/// </summary>
		[SecuritySafeCritical]
		internal static void CreateUnmanagedArray<TRead, TResult>(MethodInfo method, IntPtr pNativeData, Array array, int[] bounds, Converter<TRead, TResult> converter)
		{
			TResult[] nativeArray = null;
			if (bounds.Length != 1 || typeof(TRead) != typeof(TResult))
				nativeArray = NativeSafeArrayMarshaler.ConvertManagedArrayForWrite<TRead, TResult>(array, bounds, converter);
			else
				nativeArray = (TResult[])(object)array;
			method.Invoke((object)null, new object[4]
			{
				(object) nativeArray,
				(object) 0,
				(object) pNativeData,
				(object) nativeArray.Length
			});
		}

		/// <summary>
		/// Builds a new SAFEARRAY from a managed array and returns its pointer, or IntPtr.Zero when
		/// the object is not an array or its element type has no mapping. The caller owns the
		/// result, and the runtime later passes it to CleanUpNativeData.
		/// </summary>
		[SecuritySafeCritical]
		public IntPtr MarshalManagedToNative(object ManagedObj)
		{
			IntPtr pNativeData = IntPtr.Zero;
			Array array = ManagedObj as Array;
			if (array == null)
				return pNativeData;
			NativeSafeArrayMarshaler.RecordInfo recordInfo = (NativeSafeArrayMarshaler.RecordInfo)null;
			VARENUM vt = VARENUM.VT_EMPTY;
			// length keeps each dimension's size. It serves both as the SAFEARRAY bounds and as
			// the odometer limits for the element walks below.
			int[] length = new int[array.Rank];
			NativeSafeArrayMarshaler.SAFEARRAYBOUND[] rgsabound = new NativeSafeArrayMarshaler.SAFEARRAYBOUND[array.Rank];
			for (int index = 0; index < array.Rank; ++index)
			{
				length[index] = array.GetLength(index);
				rgsabound[index].cElements = (uint)length[index];
			}
			Type elementType = array.GetType().GetElementType();
			// Arrays of arrays (jagged arrays) are stored as VARIANT elements, each converted by
			// Variant.ToVariant.
			if (elementType.IsArray)
				vt = VARENUM.VT_VARIANT;
			else if (elementType.IsValueType)
			{
				if (elementType == typeof(sbyte))
					vt = VARENUM.VT_I1;
				else if (elementType == typeof(byte))
					vt = VARENUM.VT_UI1;
				else if (elementType == typeof(short))
					vt = VARENUM.VT_I2;
				else if (elementType == typeof(ushort))
					vt = VARENUM.VT_UI2;
				else if (elementType == typeof(int))
					vt = VARENUM.VT_I4;
				else if (elementType == typeof(uint))
					vt = VARENUM.VT_UI4;
				else if (elementType.IsEnum)
					vt = VARENUM.VT_I4;
				else if (elementType == typeof(long))
					vt = VARENUM.VT_I8;
				else if (elementType == typeof(ulong))
					vt = VARENUM.VT_UI8;
				else if (elementType == typeof(float))
					vt = VARENUM.VT_R4;
				else if (elementType == typeof(double))
					vt = VARENUM.VT_R8;
				else if (elementType == typeof(bool))
					vt = VARENUM.VT_BOOL;
				else if (!elementType.IsPrimitive && elementType.GUID != Guid.Empty)
				{
					vt = VARENUM.VT_RECORD;
					recordInfo = new NativeSafeArrayMarshaler.RecordInfo(elementType);
				}
				else
					return pNativeData;
			}
			else if (elementType == typeof(string))
				vt = VARENUM.VT_BSTR;
			else
				return pNativeData;
			// Every dimension gets lLbound 0, so the native array is zero-based whatever the
			// managed bounds.
			pNativeData = NativeSafeArrayMarshaler.SafeArrayCreateEx(vt, (uint)array.Rank, rgsabound, recordInfo == null ? IntPtr.Zero : recordInfo.pThis);
			// Drops the reference the RecordInfo constructor began with (refcount 1). References
			// the SAFEARRAY took through AddRef or QueryInterface keep it alive. If none were
			// taken, the count reaches 0 and its unmanaged memory is freed.
			if (recordInfo != null)
				recordInfo.Release(recordInfo.pThis);
			// The native element size decides whether 4-byte integer types are written as 32-bit
			// or 64-bit values. It is also the step used to walk VARIANT and record elements.
			int elemSize = NativeSafeArrayMarshaler.SafeArrayGetElemsize(pNativeData);
			bool bLongDataType = false;
			// When the SAFEARRAY reports an element size other than sizeof(int) for VT_I4 or
			// VT_UI4, the values are written through the long copy paths instead.
			if (vt == VARENUM.VT_I4 || vt == VARENUM.VT_UI4 || (vt == VARENUM.VT_I4 && elementType.IsEnum))
			{
				if (elemSize != Marshal.SizeOf(typeof(int)))
					bLongDataType = true;
			}
			IntPtr ppvData;
			// Locks the array and gets a pointer to its first element. The finally block unlocks
			// it even if a conversion throws.
			NativeSafeArrayMarshaler.SafeArrayAccessData(pNativeData, out ppvData);
			try
			{
				switch (vt)
				{
					case VARENUM.VT_UI1:
						NativeSafeArrayMarshaler.CreateUnmanagedArray<byte, byte>(NativeSafeArrayMarshaler.copybyteto, ppvData, array, length, (Converter<byte, byte>)null);
						break;
					case VARENUM.VT_I1:
						// Reinterprets each signed byte as a byte, e.g. -1 is stored as 255.
						NativeSafeArrayMarshaler.CreateUnmanagedArray<sbyte, byte>(NativeSafeArrayMarshaler.copybyteto, ppvData, array, length, (Converter<sbyte, byte>)(t => (byte)t));
						break;
					case VARENUM.VT_I2:
						NativeSafeArrayMarshaler.CreateUnmanagedArray<short, short>(NativeSafeArrayMarshaler.copyshortto, ppvData, array, length, (Converter<short, short>)null);
						break;
					case VARENUM.VT_UI2:
						// Same bit pattern, stored as short: 65535 becomes -1.
						NativeSafeArrayMarshaler.CreateUnmanagedArray<ushort, short>(NativeSafeArrayMarshaler.copyshortto, ppvData, array, length, (Converter<ushort, short>)(t => (short)t));
						break;
					case VARENUM.VT_I4:
						if (elementType.IsEnum)
						{
							// The enum values are first flattened into a plain int or long array
							// by the reflected ConvertManagedArrayForWrite. They are then written
							// as a one-dimensional array of array.Length elements, so
							// CreateUnmanagedArray takes its direct-copy path.
							int[] rgsabound0 = new int[1] { array.Length };
							if (bLongDataType)
							{
								object destinationArray = NativeSafeArrayMarshaler.convertmanagedarrayforwrite.MakeGenericMethod(elementType, typeof(long)).Invoke((object)null, new object[3]
								{
									(object) array,
									(object) length,
									(object) null
								});
								NativeSafeArrayMarshaler.CreateUnmanagedArray<long, long>(NativeSafeArrayMarshaler.copylongto, ppvData, (Array)destinationArray, rgsabound0, (Converter<long, long>)null);
								break;
							}
							object destinationArray1 = NativeSafeArrayMarshaler.convertmanagedarrayforwrite.MakeGenericMethod(elementType, typeof(int)).Invoke((object)null, new object[3]
							{
								(object) array,
								(object) length,
								(object) null
							});
							NativeSafeArrayMarshaler.CreateUnmanagedArray<int, int>(NativeSafeArrayMarshaler.copyintto, ppvData, (Array)destinationArray1, rgsabound0, (Converter<int, int>)null);
							break;
						}
						if (bLongDataType)
						{
							NativeSafeArrayMarshaler.CreateUnmanagedArray<int, long>(NativeSafeArrayMarshaler.copylongto, ppvData, array, length, (Converter<int, long>)null);
							break;
						}
						NativeSafeArrayMarshaler.CreateUnmanagedArray<int, int>(NativeSafeArrayMarshaler.copyintto, ppvData, array, length, (Converter<int, int>)null);
						break;
					case VARENUM.VT_UI4:
						if (bLongDataType)
						{
							NativeSafeArrayMarshaler.CreateUnmanagedArray<uint, long>(NativeSafeArrayMarshaler.copylongto, ppvData, array, length, (Converter<uint, long>)(t => (long)t));
							break;
						}
						// Keeps the bit pattern: 4294967295 is stored as -1.
						NativeSafeArrayMarshaler.CreateUnmanagedArray<uint, int>(NativeSafeArrayMarshaler.copyintto, ppvData, array, length, (Converter<uint, int>)(t => (int)t));
						break;
					case VARENUM.VT_I8:
						NativeSafeArrayMarshaler.CreateUnmanagedArray<long, long>(NativeSafeArrayMarshaler.copylongto, ppvData, array, length, (Converter<long, long>)null);
						break;
					case VARENUM.VT_UI8:
						// Keeps the bit pattern, so values above long.MaxValue are stored as
						// negative numbers.
						NativeSafeArrayMarshaler.CreateUnmanagedArray<ulong, long>(NativeSafeArrayMarshaler.copylongto, ppvData, array, length, (Converter<ulong, long>)(t => (long)t));
						break;
					case VARENUM.VT_R4:
						NativeSafeArrayMarshaler.CreateUnmanagedArray<float, float>(NativeSafeArrayMarshaler.copyfloatto, ppvData, array, length, (Converter<float, float>)null);
						break;
					case VARENUM.VT_R8:
						NativeSafeArrayMarshaler.CreateUnmanagedArray<double, double>(NativeSafeArrayMarshaler.copydoubleto, ppvData, array, length, (Converter<double, double>)null);
						break;
					case VARENUM.VT_BOOL:
						// true becomes -1 (all bits set) and false becomes 0, stored as 16-bit
						// values.
						NativeSafeArrayMarshaler.CreateUnmanagedArray<bool, short>(NativeSafeArrayMarshaler.copyshortto, ppvData, array, length, (Converter<bool, short>)(t => !t ? (short)0 : (short)-1));
						break;
					case VARENUM.VT_BSTR:
						// Each string is turned into a native BSTR pointer by NativeBstrMarshaler,
						// and the pointers fill the array.
						NativeSafeArrayMarshaler.CreateUnmanagedArray<string, IntPtr>(NativeSafeArrayMarshaler.copyintptrto, ppvData, array, length, (Converter<string, IntPtr>)(t => (IntPtr)NativeBstrMarshaler.Marshaler.MarshalManagedToNative((object)t)));
						break;
					// Converts elements one by one into Variant structures written straight into
					// the native buffer. The buffer is walked in elemSize steps, in the same
					// first-index-fastest order as the copy paths.
					case VARENUM.VT_VARIANT:
						int[] rgsabound1 = new int[length.Length];
						for (int index = 0; index < array.Length; ++index)
						{
							object objectForNative = array.GetValue(rgsabound1);
							// fDeleteOld is false because the slot was just created by
							// SafeArrayCreateEx and holds nothing to free.
							Marshal.StructureToPtr((object)Variant.ToVariant(objectForNative), ppvData, false);
							ppvData += elemSize;
							for (int dim = 0; dim < length.Length; ++dim)
							{
								++rgsabound1[dim];
								if (rgsabound1[dim] < length[dim])
									break;
								rgsabound1[dim] = 0;
							}
						}
						break;
					// Record elements are written directly with StructureToPtr. elemSize comes
					// from the SAFEARRAY, whose element size was set from RecordInfo.GetSize.
					case VARENUM.VT_RECORD:
						int[] upperBounds1 = new int[length.Length];
						for (int index = 0; index < array.Length; ++index)
						{
							Type type = array.GetValue(upperBounds1).GetType();
							Marshal.SizeOf(type);
							Marshal.StructureToPtr(array.GetValue(upperBounds1), ppvData, false);
							ppvData += elemSize;
							for (int dim = 0; dim < length.Length; ++dim)
							{
								++upperBounds1[dim];
								if (upperBounds1[dim] < length[dim])
									break;
								upperBounds1[dim] = 0;
							}
						}
						break;
					default:
						throw new NotImplementedException();
				}
			}
			finally
			{
				// Unlocks the data taken by SafeArrayAccessData above.
				if (pNativeData != IntPtr.Zero)
					NativeSafeArrayMarshaler.SafeArrayUnaccessData(pNativeData);
			}
			return pNativeData;
		}

		/// <summary>
		/// Reverse of ConvertManagedArrayForWrite: takes a flat array and fills a new zero-based
		/// TResult array of the given bounds, with the first index varying fastest. With bounds
		/// [2,2], flat items a,b,c,d land at (0,0),(1,0),(0,1),(1,1).
		/// </summary>
		[SecuritySafeCritical]
		internal static object ConvertManagedArrayForRead<TRead, TResult>(TRead[] array, int[] bounds, Converter<TRead, TResult> converter)
		{
			Array array1 = Array.CreateInstance(typeof(TResult), bounds);
			int[] indices = new int[bounds.Length];
			for (int i = 0; i < array.Length; ++i)
			{
				array1.SetValue((object)(converter == null ? (TResult)(object)array[i] : converter((TRead)(object)array[i])), indices);
				for (int dim = 0; dim < bounds.Length; ++dim)
				{
					++indices[dim];
					if (indices[dim] < bounds[dim])
						break;
					indices[dim] = 0;
				}
			}
			return array1;
		}

		/// <summary>
		/// Reads count elements from native memory, where count is the product of bounds (1 when
		/// bounds is empty). The reflected Marshal.Copy(ptr, array, 0, count) does the read. A
		/// one-dimensional result of unchanged type is returned as the flat array itself. Anything
		/// else is reshaped and converted by ConvertManagedArrayForRead.
		/// </summary>
		[SecuritySafeCritical]
		internal static object CreateManagedArray<TRead, TResult>(MethodInfo method, IntPtr pNativeData, int[] bounds, Converter<TRead, TResult> converter)
		{
			int count = 1;
			foreach (int bound in bounds)
				count *= bound;
			TRead[] array = new TRead[count];
			method.Invoke((object)null, new object[4]
			{
				(object) pNativeData,
				(object) array,
				(object) 0,
				(object) count
			});
			if (bounds.Length == 1 && typeof(TRead) == typeof(TResult))
				return (object)array;
			return NativeSafeArrayMarshaler.ConvertManagedArrayForRead<TRead, TResult>(array, bounds, converter);
		}

		/// <summary>
		/// Builds a managed array from a SAFEARRAY pointer. A zero pointer gives null, and element
		/// types with no mapping throw NotImplementedException. The native array is only read and
		/// unlocked here, never destroyed.
		/// </summary>
		[SecuritySafeCritical]
		public object MarshalNativeToManaged(IntPtr pNativeData)
		{
			if (pNativeData == IntPtr.Zero)
				return (object)null;
			IntPtr ppvData = IntPtr.Zero;
			object obj = (object)null;
			try
			{
				VARENUM varType;
				NativeSafeArrayMarshaler.SafeArrayGetVartype(pNativeData, out varType);
				int elemSize = NativeSafeArrayMarshaler.SafeArrayGetElemsize(pNativeData);
				uint dim = NativeSafeArrayMarshaler.SafeArrayGetDim(pNativeData);
				int[] lengths = new int[(int)dim];
				int elemCount = 1;
				for (uint index = 0U; index < dim; ++index)
				{
					int lbound;
					NativeSafeArrayMarshaler.SafeArrayGetLBound(pNativeData, index + 1U, out lbound);
					int ubound;
					NativeSafeArrayMarshaler.SafeArrayGetUBound(pNativeData, index + 1U, out ubound);
					// Lengths come from the inclusive bounds, so lbound 1 and ubound 5 give 5
					// elements. The managed array is always zero-based, whatever the native lower
					// bound.
					lengths[(int)index] = ubound - lbound + 1;
					elemCount = elemCount * lengths[(int)index];
				}
				NativeSafeArrayMarshaler.SafeArrayAccessData(pNativeData, out ppvData);
				bool bLongDataType = false;
				// As on the write side, a 4-byte integer type whose reported element size is not
				// sizeof(int) is read through the long copy path.
				if (varType == VARENUM.VT_I4 || varType == VARENUM.VT_UI4 || varType == VARENUM.VT_ERROR)
				{
					if (elemSize != Marshal.SizeOf(typeof(int)))
						bLongDataType = true;
				}
				switch (varType)
				{
					case VARENUM.VT_UI1:
						obj = NativeSafeArrayMarshaler.CreateManagedArray<byte, byte>(NativeSafeArrayMarshaler.copybytefrom, ppvData, lengths, (Converter<byte, byte>)null);
						break;
					case VARENUM.VT_I1:
						// Same bit pattern, read as signed: 255 becomes -1.
						obj = NativeSafeArrayMarshaler.CreateManagedArray<byte, sbyte>(NativeSafeArrayMarshaler.copybytefrom, ppvData, lengths, (Converter<byte, sbyte>)(t => (sbyte)t));
						break;
					case VARENUM.VT_I2:
						obj = NativeSafeArrayMarshaler.CreateManagedArray<short, short>(NativeSafeArrayMarshaler.copyshortfrom, ppvData, lengths, (Converter<short, short>)null);
						break;
					case VARENUM.VT_UI2:
						// Same bit pattern, read as unsigned: -1 becomes 65535.
						obj = NativeSafeArrayMarshaler.CreateManagedArray<short, ushort>(NativeSafeArrayMarshaler.copyshortfrom, ppvData, lengths, (Converter<short, ushort>)(t => (ushort)t));
						break;
					case VARENUM.VT_I4:
					case VARENUM.VT_ERROR:
						if (bLongDataType)
						{
							obj = NativeSafeArrayMarshaler.CreateManagedArray<long, int>(NativeSafeArrayMarshaler.copylongfrom, ppvData, lengths, (Converter<long, int>)null);
							break;
						}
						obj = NativeSafeArrayMarshaler.CreateManagedArray<int, int>(NativeSafeArrayMarshaler.copyintfrom, ppvData, lengths, (Converter<int, int>)null);
						break;
					case VARENUM.VT_UI4:
						if (bLongDataType)
						{
							obj = NativeSafeArrayMarshaler.CreateManagedArray<long, uint>(NativeSafeArrayMarshaler.copylongfrom, ppvData, lengths, (Converter<long, uint>)(t => (uint)t));
							break;
						}
						obj = NativeSafeArrayMarshaler.CreateManagedArray<int, uint>(NativeSafeArrayMarshaler.copyintfrom, ppvData, lengths, (Converter<int, uint>)(t => (uint)t));
						break;
					case VARENUM.VT_I8:
						obj = NativeSafeArrayMarshaler.CreateManagedArray<long, long>(NativeSafeArrayMarshaler.copylongfrom, ppvData, lengths, (Converter<long, long>)null);
						break;
					case VARENUM.VT_UI8:
						obj = NativeSafeArrayMarshaler.CreateManagedArray<long, ulong>(NativeSafeArrayMarshaler.copylongfrom, ppvData, lengths, (Converter<long, ulong>)(t => (ulong)t));
						break;
					case VARENUM.VT_R4:
						obj = NativeSafeArrayMarshaler.CreateManagedArray<float, float>(NativeSafeArrayMarshaler.copyfloatfrom, ppvData, lengths, (Converter<float, float>)null);
						break;
					case VARENUM.VT_R8:
						obj = NativeSafeArrayMarshaler.CreateManagedArray<double, double>(NativeSafeArrayMarshaler.copydoublefrom, ppvData, lengths, (Converter<double, double>)null);
						break;
					case VARENUM.VT_BOOL:
						// Only -1 maps to true. Any other value, including 1, gives false.
						obj = NativeSafeArrayMarshaler.CreateManagedArray<short, bool>(NativeSafeArrayMarshaler.copyshortfrom, ppvData, lengths, (Converter<short, bool>)(t => t == (short)-1));
						break;
					case VARENUM.VT_BSTR:
						// Each stored pointer is a BSTR, turned into a string by
						// NativeBstrMarshaler.
						obj = NativeSafeArrayMarshaler.CreateManagedArray<IntPtr, string>(NativeSafeArrayMarshaler.copyintptrfrom, ppvData, lengths, (Converter<IntPtr, string>)(t => (string)NativeBstrMarshaler.Marshaler.MarshalNativeToManaged((IntPtr)t)));
						break;
					// Each VARIANT is read with Variant.ToObject, stepping elemSize bytes at a
					// time. The result's element type is taken from the first non-null value,
					// falling back to object when every element is null.
					case VARENUM.VT_VARIANT:
						object[] managedObjects = new object[elemCount];
						Type t1 = (Type)null;
						for (int index = 0; index < elemCount; ++index)
						{
							object variant = Variant.ToObject(ppvData);
							if (t1 == (Type)null && variant != null)
								t1 = variant.GetType();
							managedObjects[index] = variant;
							ppvData += elemSize;
						}
						if (t1 == (Type)null)
							t1 = typeof(object);
						// A one-dimensional array with no typed value is returned as the object[]
						// itself. Otherwise the reflected ConvertManagedArrayForRead reshapes the
						// values and casts each one to t1.
						if ((int)dim == 1 && t1 == typeof(object))
						{
							obj = (object)managedObjects;
							break;
						}
						obj = NativeSafeArrayMarshaler.convertmanagedarrayforread.MakeGenericMethod(typeof(object), t1).Invoke((object)null, new object[3]
						{
							(object) managedObjects,
							(object) lengths,
							(object) null
						});
						break;
					case VARENUM.VT_RECORD:
						IntPtr ppvRecordInfo;
						// Reads the native record-info object. Its first pointer-sized field
						// points at a function table laid out like RecordInfo.VTABLE.
						NativeSafeArrayMarshaler.SafeArrayGetRecordInfo(pNativeData, out ppvRecordInfo);
						int ptrSize = Marshal.SizeOf(typeof(IntPtr));
						// Slot 2 of the table (QueryInterface, AddRef, Release) is Release. Four
						// slots further, slot 6 is GetGuid. With 8-byte pointers those sit at byte
						// offsets 16 and 48.
						IntPtr releaseSlot = Marshal.ReadIntPtr(ppvRecordInfo) + ptrSize * 2;
						NativeSafeArrayMarshaler.RecordInfo.AddRefReleaseDelegate addRefReleaseDelegate = (NativeSafeArrayMarshaler.RecordInfo.AddRefReleaseDelegate)Marshal.GetDelegateForFunctionPointer(Marshal.ReadIntPtr(releaseSlot), typeof(NativeSafeArrayMarshaler.RecordInfo.AddRefReleaseDelegate));
						NativeSafeArrayMarshaler.RecordInfo.GetGuidDelegate getGuidDelegate = (NativeSafeArrayMarshaler.RecordInfo.GetGuidDelegate)Marshal.GetDelegateForFunctionPointer(Marshal.ReadIntPtr(releaseSlot + ptrSize * 4), typeof(NativeSafeArrayMarshaler.RecordInfo.GetGuidDelegate));
						Guid guid;
						getGuidDelegate(ppvRecordInfo, out guid);
						// Calls the Release slot, balancing the reference held through the pointer
						// returned by SafeArrayGetRecordInfo.
						addRefReleaseDelegate(ppvRecordInfo);
						Type type = (Type)null;
						// Frame 0 is this method, so the walk starts at its caller. Frames whose
						// declaring assembly is mscorlib.dll are skipped. The first frame in any
						// other assembly decides where the struct type is searched.
						int frameIndex = 1;
						while (true)
						{
							MethodBase method = new StackFrame(frameIndex, false).GetMethod();
							if (!(method == (MethodBase)null))
							{
								Type reflectedType = method.ReflectedType;
								if (!(reflectedType == (Type)null))
								{
									if (!(Path.GetFileName(reflectedType.Assembly.Location).ToLower() == "mscorlib.dll"))
									{
										// Looks in that one assembly for a value type whose GUID
										// equals the record GUID. The loop stops after this search
										// whether or not a type was found.
										type = Array.Find<Type>(reflectedType.Assembly.GetTypes(), (Predicate<Type>)(o =>
										{
											if (o.IsValueType)
												return o.GUID == guid;
											return false;
										}));
										break;
									}
									++frameIndex;
								}
								else
									break;
							}
							else
								break;
						}
						// No struct with a matching GUID was found in the calling assembly, so the
						// record array cannot be typed.
						if (type == (Type)null)
							throw new NotImplementedException();
						// Each native record is copied into a new instance of the found struct
						// type and placed in the zero-based result, first index fastest.
						Array instance = Array.CreateInstance(type, lengths);
						obj = (object)instance;
						int[] indices = new int[lengths.Length];
						for (int index = 0; index < elemCount; ++index)
						{
							instance.SetValue(Marshal.PtrToStructure(ppvData, type), indices);
							ppvData += elemSize;
							for (int dim1 = 0; dim1 < lengths.Length; ++dim1)
							{
								++indices[dim1];
								if (indices[dim1] < lengths[dim1])
									break;
								indices[dim1] = 0;
							}
						}
						break;
					default:
						throw new NotImplementedException();
				}
			}
			finally
			{
				// Unlocks only if access produced a data pointer. The pointer was advanced in the
				// element loops but is still non-zero.
				if (ppvData != IntPtr.Zero)
					NativeSafeArrayMarshaler.SafeArrayUnaccessData(pNativeData);
			}
			return obj;
		}

		/// <summary>
		/// Entry point the runtime calls to obtain a custom marshaler. The cookie is ignored and
		/// the single shared instance is returned.
		/// </summary>
		public static ICustomMarshaler GetInstance(string cookie)
		{
			return Marshaler;
		}

		public NativeSafeArrayMarshaler()
		{
		}

		/// <summary>
		/// Shared instance; the class holds no per-call state.
		/// </summary>
		internal static ICustomMarshaler Marshaler = new NativeSafeArrayMarshaler();

		/// <summary>
		/// Implements a native record-info object for one struct type, for VT_RECORD arrays. pThis
		/// points to unmanaged memory holding a CINTERFACE whose only field points to a VTABLE of
		/// function pointers built from delegates. Slots tied to this instance (QueryInterface,
		/// AddRef, Release, GetGuid, GetSize) use its own delegates, and the rest use shared static
		/// ones. Every delegate is kept in a field so it cannot be collected while native code
		/// holds its function pointer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[StructLayout(LayoutKind.Sequential)]
		internal class RecordInfo
		{
			/// <summary>
			/// Delegate types matching each table slot. The first argument is the interface pointer
			/// native code passes on every call.
			/// </summary>
			[SuppressUnmanagedCodeSecurity]
			internal delegate int QueryInterfaceDelegate([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject);

			[SuppressUnmanagedCodeSecurity]
			internal delegate uint AddRefReleaseDelegate([In] IntPtr ptr);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int RecordInitDelegate([In] IntPtr ptr, [In] IntPtr pvNew);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int RecordClearDelegate([In] IntPtr ptr, [In] IntPtr pvExisting);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int RecordCopyDelegate([In] IntPtr ptr, [In] IntPtr pvExisting, [In] IntPtr pvNew);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int GetGuidDelegate([In] IntPtr ptr, out Guid pguid);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int GetNameDelegate([In] IntPtr ptr, out IntPtr pbstrName);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int GetSizeDelegate([In] IntPtr ptr, out uint pcbSize);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int GetTypeInfoDelegate([In] IntPtr ptr, out IntPtr ppTypeInfo);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int GetFieldDelegate([In] IntPtr ptr, [In] IntPtr pvData, [In] IntPtr szFieldName, out Variant pvarField);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int GetFieldNoCopyDelegate([In] IntPtr ptr, [In] IntPtr pvData, [In] IntPtr szFieldName, out Variant pvarField, out IntPtr ppvDataCArray);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int PutFieldDelegate([In] IntPtr ptr, [In] uint wFlags, [In] IntPtr pvData, [In] IntPtr szFieldName, [In] ref Variant pvarField);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int PutFieldNoCopyDelegate([In] IntPtr ptr, [In] uint wFlags, [In] IntPtr pvData, [In] IntPtr szFieldName, [In] ref Variant pvarField);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int GetFieldNamesDelegate([In] IntPtr ptr, [Out, In] ref uint pcNames, [In] IntPtr rgBstrNames);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int IsMatchingTypeDelegate([In] IntPtr ptr, [In] IntPtr pTypeInfo);

			[SuppressUnmanagedCodeSecurity]
			internal delegate IntPtr RecordCreateDelegate([In] IntPtr ptr);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int RecordCreateCopyDelegate([In] IntPtr ptr, [In] IntPtr pvSource, out IntPtr ppvDest);

			[SuppressUnmanagedCodeSecurity]
			internal delegate int RecordDestroyDelegate([In] IntPtr ptr, [In] IntPtr pvRecord);

			/// <summary>
			/// pThis and pVTable are the AllocHGlobal blocks described above. Release frees both
			/// when refcount drops to 0.
			/// </summary>
			internal IntPtr pThis = IntPtr.Zero;
			internal IntPtr pVTable = IntPtr.Zero;
			internal Type type;
			/// <summary>
			/// Starts at 1 for the reference held by the creator, which MarshalManagedToNative
			/// releases after SafeArrayCreateEx.
			/// </summary>
			internal int refcount = 1;
			/// <summary>
			/// A GCHandle to this object, allocated in the constructor and freed in Release, keeps
			/// the instance and its delegates alive while native code holds pThis.
			/// </summary>
			internal GCHandle handle;
			internal Delegate delegateQueryInterface;
			internal Delegate delegateAddRef;
			internal Delegate delegateRelease;
			internal Delegate delegateGetGuid;
			internal Delegate delegateGetSize;
			/// <summary>
			/// Static slots shared by all instances. Each delegate field is declared before the
			/// pointer field that reads it, because static initialisers run in text order.
			/// Reversed, GetFunctionPointerForDelegate would get null.
			/// </summary>
			internal static Delegate delegateRecordInit = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.RecordInitDelegate(NativeSafeArrayMarshaler.RecordInfo.RecordInit);
			private static IntPtr pRecordInit = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateRecordInit);
			internal static Delegate delegateRecordClear = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.RecordClearDelegate(NativeSafeArrayMarshaler.RecordInfo.RecordClear);
			private static IntPtr pRecordClear = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateRecordClear);
			internal static Delegate delegateRecordCopy = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.RecordCopyDelegate(NativeSafeArrayMarshaler.RecordInfo.RecordCopy);
			private static IntPtr pRecordCopy = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateRecordCopy);
			internal static Delegate delegateGetName = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.GetNameDelegate(NativeSafeArrayMarshaler.RecordInfo.GetName);
			private static IntPtr pGetName = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateGetName);
			internal static Delegate delegateGetTypeInfo = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.GetTypeInfoDelegate(NativeSafeArrayMarshaler.RecordInfo.GetTypeInfo);
			private static IntPtr pGetTypeInfo = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateGetTypeInfo);
			internal static Delegate delegateGetField = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.GetFieldDelegate(NativeSafeArrayMarshaler.RecordInfo.GetField);
			private static IntPtr pGetField = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateGetField);
			internal static Delegate delegateGetFieldNoCopy = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.GetFieldNoCopyDelegate(NativeSafeArrayMarshaler.RecordInfo.GetFieldNoCopy);
			private static IntPtr pGetFieldNoCopy = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateGetFieldNoCopy);
			internal static Delegate delegatePutField = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.PutFieldDelegate(NativeSafeArrayMarshaler.RecordInfo.PutField);
			private static IntPtr pPutField = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegatePutField);
			internal static Delegate delegatePutFieldNoCopy = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.PutFieldNoCopyDelegate(NativeSafeArrayMarshaler.RecordInfo.PutFieldNoCopy);
			private static IntPtr pPutFieldNoCopy = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegatePutFieldNoCopy);
			internal static Delegate delegateGetFieldNames = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.GetFieldNamesDelegate(NativeSafeArrayMarshaler.RecordInfo.GetFieldNames);
			private static IntPtr pGetFieldNames = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateGetFieldNames);
			internal static Delegate delegateIsMatchingType = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.IsMatchingTypeDelegate(NativeSafeArrayMarshaler.RecordInfo.IsMatchingType);
			private static IntPtr pIsMatchingType = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateIsMatchingType);
			internal static Delegate delegateRecordCreate = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.RecordCreateDelegate(NativeSafeArrayMarshaler.RecordInfo.RecordCreate);
			private static IntPtr pRecordCreate = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateRecordCreate);
			internal static Delegate delegateRecordCreateCopy = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.RecordCreateCopyDelegate(NativeSafeArrayMarshaler.RecordInfo.RecordCreateCopy);
			private static IntPtr pRecordCreateCopy = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateRecordCreateCopy);
			internal static Delegate delegateRecordDestroy = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.RecordDestroyDelegate(NativeSafeArrayMarshaler.RecordInfo.RecordDestroy);
			private static IntPtr pRecordDestroy = Marshal.GetFunctionPointerForDelegate(NativeSafeArrayMarshaler.RecordInfo.delegateRecordDestroy);
			/// <summary>
			/// The two interface GUIDs that QueryInterface answers.
			/// </summary>
			internal static Guid guidRecordInfo = new Guid("0000002F-0000-0000-C000-000000000046");
			internal static Guid guidUnknown = new Guid("00000000-0000-0000-C000-000000000046");

			/// <summary>
			/// The ptr argument is not used: each instance has its own delegates, so this already
			/// identifies the object. A matching GUID returns pThis and adds a reference. Anything
			/// else returns a failure code with a zero pointer.
			/// </summary>
			internal int QueryInterface([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject)
			{
				if (!(guid == NativeSafeArrayMarshaler.RecordInfo.guidRecordInfo) && !(guid == NativeSafeArrayMarshaler.RecordInfo.guidUnknown))
				{
					pvObject = IntPtr.Zero;
					return -2147467262;
				}
				pvObject = this.pThis;
				++this.refcount;
				return 0;
			}

			internal uint AddRef([In] IntPtr ptr)
			{
				++this.refcount;
				return (uint)this.refcount;
			}

			/// <summary>
			/// At 0, frees the GCHandle, the table and the object memory, and zeroes the pointers.
			/// Calls after that leave the count at 0 and free nothing.
			/// </summary>
			internal uint Release([In] IntPtr ptr)
			{
				if (this.refcount > 0)
				{
					--this.refcount;
					if (this.refcount == 0)
					{
						if (this.handle.IsAllocated)
							this.handle.Free();
						if (this.pVTable != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(this.pVTable);
							this.pVTable = IntPtr.Zero;
						}
						if (this.pThis != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(this.pThis);
							this.pThis = IntPtr.Zero;
						}
					}
				}
				return (uint)this.refcount;
			}

			/// <summary>
			/// Reports the struct type's GUID, the value MarshalNativeToManaged later matches when
			/// reading such arrays back.
			/// </summary>
			internal int GetGuid([In] IntPtr ptr, out Guid pguid)
			{
				pguid = this.type.GUID;
				return 0;
			}

			/// <summary>
			/// The marshaled size of the struct sets the native element size of the array.
			/// </summary>
			internal int GetSize([In] IntPtr ptr, out uint pcbSize)
			{
				pcbSize = (uint)Marshal.SizeOf(this.type);
				return 0;
			}

			/// <summary>
			/// Initialising and clearing a record succeed without doing anything.
			/// </summary>
			internal static int RecordInit([In] IntPtr ptr, [In] IntPtr pvNew)
			{
				return 0;
			}

			internal static int RecordClear([In] IntPtr ptr, [In] IntPtr pvExisting)
			{
				return 0;
			}

			/// <summary>
			/// RecordCopy and the slots below report failure with a negative code and do no work.
			/// The out parameters are set to empty values first.
			/// </summary>
			internal static int RecordCopy([In] IntPtr ptr, [In] IntPtr pvExisting, [In] IntPtr pvNew)
			{
				return -2147467263;
			}

			internal static int GetName([In] IntPtr ptr, out IntPtr pbstrName)
			{
				pbstrName = IntPtr.Zero;
				return -2147467263;
			}

			internal static int GetTypeInfo([In] IntPtr ptr, out IntPtr ppTypeInfo)
			{
				ppTypeInfo = IntPtr.Zero;
				return -2147467263;
			}

			internal static int GetField([In] IntPtr ptr, [In] IntPtr pvData, [In] IntPtr szFieldName, out Variant pvarField)
			{
				pvarField = new Variant();
				return -2147467263;
			}

			internal static int GetFieldNoCopy([In] IntPtr ptr, [In] IntPtr pvData, [In] IntPtr szFieldName, out Variant pvarField, out IntPtr ppvDataCArray)
			{
				ppvDataCArray = IntPtr.Zero;
				pvarField = new Variant();
				return -2147467263;
			}

			internal static int PutField([In] IntPtr ptr, [In] uint wFlags, [In] IntPtr pvData, [In] IntPtr szFieldName, [In] ref Variant pvarField)
			{
				return -2147467263;
			}

			internal static int PutFieldNoCopy([In] IntPtr ptr, [In] uint wFlags, [In] IntPtr pvData, [In] IntPtr szFieldName, [In] ref Variant pvarField)
			{
				return -2147467263;
			}

			internal static int GetFieldNames([In] IntPtr ptr, [Out, In] ref uint pcNames, [In] IntPtr rgBstrNames)
			{
				pcNames = 0U;
				return -2147467263;
			}

			/// <summary>
			/// Reports success for any type info passed in.
			/// </summary>
			internal static int IsMatchingType([In] IntPtr ptr, [In] IntPtr pTypeInfo)
			{
				return 0;
			}

			/// <summary>
			/// Returns a zero pointer: no record memory is ever allocated here.
			/// </summary>
			internal static IntPtr RecordCreate([In] IntPtr ptr)
			{
				return IntPtr.Zero;
			}

			internal static int RecordCreateCopy([In] IntPtr ptr, [In] IntPtr pvSource, out IntPtr ppvDest)
			{
				ppvDest = IntPtr.Zero;
				return -2147467263;
			}

			internal static int RecordDestroy([In] IntPtr ptr, [In] IntPtr pvRecord)
			{
				return -2147467263;
			}

			/// <summary>
			/// Allocates the GCHandle first, so the object stays reachable. Then it creates the
			/// instance delegates, fills the table with their pointers and the shared static ones,
			/// and copies the table and the CINTERFACE into unmanaged memory. After this, pThis is
			/// a usable native interface pointer with refcount 1.
			/// </summary>
			public RecordInfo(Type typeStruct)
			{
				this.type = typeStruct;
				this.handle = GCHandle.Alloc(this);
				NativeSafeArrayMarshaler.RecordInfo.VTABLE structure = new NativeSafeArrayMarshaler.RecordInfo.VTABLE();
				this.delegateQueryInterface = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.QueryInterfaceDelegate(this.QueryInterface);
				this.delegateAddRef = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.AddRefReleaseDelegate(this.AddRef);
				this.delegateRelease = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.AddRefReleaseDelegate(this.Release);
				this.delegateGetGuid = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.GetGuidDelegate(this.GetGuid);
				this.delegateGetSize = (Delegate)new NativeSafeArrayMarshaler.RecordInfo.GetSizeDelegate(this.GetSize);
				structure.pQueryInterface = Marshal.GetFunctionPointerForDelegate(this.delegateQueryInterface);
				structure.pAddRef = Marshal.GetFunctionPointerForDelegate(this.delegateAddRef);
				structure.pRelease = Marshal.GetFunctionPointerForDelegate(this.delegateRelease);
				structure.pRecordInit = NativeSafeArrayMarshaler.RecordInfo.pRecordInit;
				structure.pRecordClear = NativeSafeArrayMarshaler.RecordInfo.pRecordClear;
				structure.pRecordCopy = NativeSafeArrayMarshaler.RecordInfo.pRecordCopy;
				structure.pGetGuid = Marshal.GetFunctionPointerForDelegate(this.delegateGetGuid);
				structure.pGetName = NativeSafeArrayMarshaler.RecordInfo.pGetName;
				structure.pGetSize = Marshal.GetFunctionPointerForDelegate(this.delegateGetSize);
				structure.pGetTypeInfo = NativeSafeArrayMarshaler.RecordInfo.pGetTypeInfo;
				structure.pGetField = NativeSafeArrayMarshaler.RecordInfo.pGetField;
				structure.pGetFieldNoCopy = NativeSafeArrayMarshaler.RecordInfo.pGetFieldNoCopy;
				structure.pPutField = NativeSafeArrayMarshaler.RecordInfo.pPutField;
				structure.pPutFieldNoCopy = NativeSafeArrayMarshaler.RecordInfo.pPutFieldNoCopy;
				structure.pGetFieldNames = NativeSafeArrayMarshaler.RecordInfo.pGetFieldNames;
				structure.pIsMatchingType = NativeSafeArrayMarshaler.RecordInfo.pIsMatchingType;
				structure.pRecordCreate = NativeSafeArrayMarshaler.RecordInfo.pRecordCreate;
				structure.pRecordCreateCopy = NativeSafeArrayMarshaler.RecordInfo.pRecordCreateCopy;
				structure.pRecordDestroy = NativeSafeArrayMarshaler.RecordInfo.pRecordDestroy;
				NativeSafeArrayMarshaler.RecordInfo.CINTERFACE cinterface = new NativeSafeArrayMarshaler.RecordInfo.CINTERFACE()
				{
					pVTable = (this.pVTable = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeSafeArrayMarshaler.RecordInfo.VTABLE)))),
				} ;
				Marshal.StructureToPtr((object)structure, this.pVTable, false);
				this.pThis = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeSafeArrayMarshaler.RecordInfo.CINTERFACE)));
				Marshal.StructureToPtr((object)cinterface, this.pThis, false);
			}

			/// <summary>
			/// Field order must match the native interface's method order, because callers use slot
			/// positions. MarshalNativeToManaged relies on slots 2 (Release) and 6 (GetGuid).
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			private struct VTABLE
			{
				public IntPtr pQueryInterface;
				public IntPtr pAddRef;
				public IntPtr pRelease;
				public IntPtr pRecordInit;
				public IntPtr pRecordClear;
				public IntPtr pRecordCopy;
				public IntPtr pGetGuid;
				public IntPtr pGetName;
				public IntPtr pGetSize;
				public IntPtr pGetTypeInfo;
				public IntPtr pGetField;
				public IntPtr pGetFieldNoCopy;
				public IntPtr pPutField;
				public IntPtr pPutFieldNoCopy;
				public IntPtr pGetFieldNames;
				public IntPtr pIsMatchingType;
				public IntPtr pRecordCreate;
				public IntPtr pRecordCreateCopy;
				public IntPtr pRecordDestroy;
			}

			/// <summary>
			/// The memory pThis points to: one pointer to the function table, the layout native
			/// callers expect of an interface object.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			private struct CINTERFACE
			{
				public IntPtr pVTable;
			}
		}
	}
}
