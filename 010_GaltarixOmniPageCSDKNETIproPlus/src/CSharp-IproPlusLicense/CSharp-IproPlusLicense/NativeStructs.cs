namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security;
	using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
	

	/// <summary>
	///  Same as IPROCHARACTER (practically), but with Guesses and Suggestions as IntPtr
	/// </summary>
	[Guid("5DB72206-F009-49A8-8907-13F544010E28")]
	[StructLayout(LayoutKind.Sequential)]
	internal struct NativeIPROCHARACTER
	{
		public int left;
		public int top;
		public int Width;
		public int Height;
		public int Code;
		public int BaseLine;
		public int Confidence;
		public int FontSize;
		public int Font;
		public int Data;
		public int Language;
		public int Language2;
		public uint ForeColor;
		public uint BackColor;
		public int SpaceCount;

		public int SpaceType;
		public System.IntPtr Guesses;
		public System.IntPtr Suggestions;

		internal Int16 CertainWordInternal;

		/// <summary>
		/// sizeof(short) == 2, but we pad the structure by 2
		/// </summary>
		public Int32 padding;

		public bool CertainWord
		{
			get
			{
				if (-1 != CertainWordInternal)
					return false;
				return true;
			}
			set
			{
				CertainWordInternal = (Int16)(value ? -1 : 0);
			}
		}
	}


	/// <summary>
	/// Equivalent of the C++ type SAFEARRAY: IPROCHARACTER[]
	/// </summary>
	/// <remarks>
	/// Hashed from:
	///    IPROCHARACTER
	///    typedef NSAFEARRAY(IPROCHARACTER) IPROCHARARRAY;
	/// Not guaranteed to remain unchanged on system upgrades.
	/// </remarks>
	/// <returns>From a ComVisible API, this is a SafeArray that can be unwrapped on the C++ side.</returns>
	[SecuritySafeCritical]
	class IPROCHARACTERArrayMarshaler : ICustomMarshaler
	{
		[SecuritySafeCritical]
		public void CleanUpManagedData(object ManagedObj)
		{
			// Nothing to do since all data can be garbage collected.
		}

		[SecuritySafeCritical]
		public void CleanUpNativeData(IntPtr pNativeData)
		{
			if (pNativeData == System.IntPtr.Zero)
			{
				return;
			}

			int dims = NativeSafeArrayMarshaler.SafeArrayGetElemcount(pNativeData);
			int size = NativeSafeArrayMarshaler.SafeArrayGetElemsize(pNativeData);

			IntPtr dataPtr = new IntPtr();
			NativeSafeArrayMarshaler.SafeArrayAccessData(pNativeData, out dataPtr);

			//NativeIPROCHARACTER
			IntPtr offsetCertainWord = Marshal.OffsetOf(typeof(NativeIPROCHARACTER), "Guesses");
			IntPtr offsetFinal = Marshal.OffsetOf(typeof(NativeIPROCHARACTER), "Suggestions");

			try
			{
				for (int n = 0; n < dims; n++, dataPtr += size)
				{
					IntPtr tmp = dataPtr + (int)offsetCertainWord;
					IntPtr pNative = System.Runtime.InteropServices.Marshal.ReadIntPtr(tmp);
					NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pNative);
					System.Runtime.InteropServices.Marshal.WriteIntPtr(tmp, IntPtr.Zero);
					
					tmp = dataPtr + (int)offsetFinal;
					pNative = System.Runtime.InteropServices.Marshal.ReadIntPtr(tmp);
					NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pNative);
					System.Runtime.InteropServices.Marshal.WriteIntPtr(tmp, IntPtr.Zero);
				}
			}
			finally
			{
				if (dataPtr != IntPtr.Zero)
				{
					NativeSafeArrayMarshaler.SafeArrayUnaccessData(pNativeData);
				}
			}
			NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pNativeData);
		}

		[SecuritySafeCritical]
		public int GetNativeDataSize()
		{
			return -1;
		}

		internal static ICustomMarshaler Marshaler = new IPROCHARACTERArrayMarshaler();

		[SecuritySafeCritical]
		public IntPtr MarshalManagedToNative(object ManagedObj)
		{
			IPROCHARACTER[] managed = ManagedObj as IPROCHARACTER[];
			if (managed == null)
				return System.IntPtr.Zero;

			var native = new NativeIPROCHARACTER[managed.Length];
			int i = 0;
			foreach (var m in managed)
			{
				native[i].left = m.left;
				native[i].top = m.top;
				native[i].Width = m.Width;
				native[i].Height = m.Height;
				native[i].Code = m.Code;
				native[i].BaseLine = m.BaseLine;
				native[i].Confidence = m.Confidence;
				native[i].FontSize = m.FontSize;
				native[i].Font = m.Font;
				native[i].Data = m.Data;
				native[i].Language = m.Language;
				native[i].Language2 = m.Language2;
				native[i].ForeColor = m.ForeColor;
				native[i].BackColor = m.BackColor;
				native[i].SpaceCount = m.SpaceCount;
				native[i].SpaceType = m.SpaceType;
				native[i].Guesses = NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(m.Guesses);
				native[i].Suggestions = NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(m.Suggestions);
				native[i].CertainWord = m.CertainWord;
				native[i].padding = m.padding;
				i++;
			}
			return NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(native);
		}

		[SecuritySafeCritical]
		public object MarshalNativeToManaged(IntPtr pNativeData)
		{
			var native = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(pNativeData) as NativeIPROCHARACTER[];
			if (native == null)
				return null;
			var managed = new IPROCHARACTER[native.Length];
			int i = 0;
			foreach (var n in native)
			{
				managed[i].left = n.left;
				managed[i].top = n.top;
				managed[i].Width = n.Width;
				managed[i].Height = n.Height;
				managed[i].Code = n.Code;
				managed[i].BaseLine = n.BaseLine;
				managed[i].Confidence = n.Confidence;
				managed[i].FontSize = n.FontSize;
				managed[i].Font = n.Font;
				managed[i].Data = n.Data;
				managed[i].Language = n.Language;
				managed[i].Language2 = n.Language2;
				managed[i].ForeColor = n.ForeColor;
				managed[i].BackColor = n.BackColor;
				managed[i].SpaceCount = n.SpaceCount;
				managed[i].SpaceType = n.SpaceType;
				managed[i].Guesses = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(n.Guesses) as short[];
				managed[i].Suggestions = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(n.Suggestions) as string[];
				managed[i].CertainWord = n.CertainWord;
				managed[i].padding = n.padding;
				i++;
			}
			return managed;
		}

		[SecuritySafeCritical]
		public static ICustomMarshaler GetInstance(string cookie)
		{
			return Marshaler;
		}
	}


	/// <summary>
	/// Equivalent of the C++ type SAFEARRAY: DOCCLASSIFICATIONINFO[]
	/// </summary>
	/// <remarks>
	/// typedef NSAFEARRAY(DOCCLASSIFICATIONINFO) IDOCCLASSIFICATIONINFOARRAY;
	/// Hashed from:
	/// Not guaranteed to remain unchanged on system upgrades.
	/// </remarks>
	/// <returns>From a ComVisible API, this is a SafeArray that can be unwrapped on the C++ side.</returns>
	[SecuritySafeCritical]
	class DOCCLASSIFICATIONINFOArrayMarshaler : ICustomMarshaler
	{
		[SecuritySafeCritical]
		public void CleanUpManagedData(object ManagedObj)
		{
			// Nothing to do since all data can be garbage collected.
		}

		[SecuritySafeCritical]
		public void CleanUpNativeData(IntPtr pNativeData)
		{
			if (pNativeData == System.IntPtr.Zero)
			{
				return;
			}

			int dims = NativeSafeArrayMarshaler.SafeArrayGetElemcount(pNativeData);
			int size = NativeSafeArrayMarshaler.SafeArrayGetElemsize(pNativeData);

			IntPtr dataPtr = new IntPtr();
			NativeSafeArrayMarshaler.SafeArrayAccessData(pNativeData, out dataPtr);

			IntPtr offset = Marshal.OffsetOf(typeof(NativeDOCCLASSIFICATIONINFO), "ClassName");
			try
			{
				for (int n = 0; n < dims; n++, dataPtr += size)
				{
					IntPtr tmp = dataPtr + (int)offset;
					IntPtr pNative = System.Runtime.InteropServices.Marshal.ReadIntPtr(tmp);
					NativeBstrMarshaler.GetInstance(null).CleanUpNativeData(pNative);
					System.Runtime.InteropServices.Marshal.WriteIntPtr(tmp, IntPtr.Zero);
				}
			}
			finally
			{
				if (dataPtr != IntPtr.Zero)
				{
					NativeSafeArrayMarshaler.SafeArrayUnaccessData(pNativeData);
				}
			}
			NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pNativeData);
		}

		[SecuritySafeCritical]
		public int GetNativeDataSize()
		{
			return -1;
		}

		internal static ICustomMarshaler Marshaler = new DOCCLASSIFICATIONINFOArrayMarshaler();

		[SecuritySafeCritical]
		public IntPtr MarshalManagedToNative(object ManagedObj)
		{
			DOCCLASSIFICATIONINFO[] managed = ManagedObj as DOCCLASSIFICATIONINFO[];
			if (managed == null)
				return System.IntPtr.Zero;

			var native = new NativeDOCCLASSIFICATIONINFO[managed.Length];
			int i = 0;
			foreach (var m in managed)
			{
				native[i].ClassName = NativeBstrMarshaler.GetInstance(null).MarshalManagedToNative(m.ClassName);
				native[i].ConfidenceLevel = m.ConfidenceLevel;
				i++;
			}
			return NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(native);
		}

		[SecuritySafeCritical]
		public object MarshalNativeToManaged(IntPtr pNativeData)
		{
			var native = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(pNativeData) as NativeDOCCLASSIFICATIONINFO[];
			if (native == null)
				return null;
			var managed = new DOCCLASSIFICATIONINFO[native.Length];
			int i = 0;
			foreach (var n in native)
			{
				managed[i].ClassName = NativeBstrMarshaler.GetInstance(null).MarshalNativeToManaged(n.ClassName) as String;
				managed[i].ConfidenceLevel = n.ConfidenceLevel;
				i++;
			}
			return managed;
		}

		[SecuritySafeCritical]
		public static ICustomMarshaler GetInstance(string cookie)
		{
			return Marshaler;
		}
	}

	
	[SecuritySafeCritical]
	class WFPARAMETERArrayMarshaler : ICustomMarshaler
	{
		[SecuritySafeCritical]
		public void CleanUpManagedData(object ManagedObj)
		{
			// Nothing to do since all data can be garbage collected.
		}

		[SecuritySafeCritical]
		public void CleanUpNativeData(IntPtr pNativeData)
		{
			if (pNativeData == System.IntPtr.Zero)
			{
				return;
			}

			int dims = NativeSafeArrayMarshaler.SafeArrayGetElemcount(pNativeData);
			int size = NativeSafeArrayMarshaler.SafeArrayGetElemsize(pNativeData);

			IntPtr dataPtr = new IntPtr();
			NativeSafeArrayMarshaler.SafeArrayAccessData(pNativeData, out dataPtr);

			IntPtr offsetName = Marshal.OffsetOf(typeof(NativeWFPARAMETER), "Name");
			IntPtr offsetValue = Marshal.OffsetOf(typeof(NativeWFPARAMETER), "Value");
			try
			{
				for (int n = 0; n < dims; n++, dataPtr += size)
				{
					IntPtr tmp = dataPtr + (int)offsetName;
					IntPtr pNative = System.Runtime.InteropServices.Marshal.ReadIntPtr(tmp);
					NativeBstrMarshaler.GetInstance(null).CleanUpNativeData(pNative);
					System.Runtime.InteropServices.Marshal.WriteIntPtr(tmp, IntPtr.Zero);
					Variant.Clear(dataPtr + (int)offsetValue);
				}
			}
			finally
			{
				if (dataPtr != IntPtr.Zero)
				{
					NativeSafeArrayMarshaler.SafeArrayUnaccessData(pNativeData);
				}
			}
			NativeSafeArrayMarshaler.GetInstance(null).CleanUpNativeData(pNativeData);
		}

		[SecuritySafeCritical]
		public int GetNativeDataSize()
		{
			return -1;
		}

		internal static ICustomMarshaler Marshaler = new WFPARAMETERArrayMarshaler();

		[SecuritySafeCritical]
		public IntPtr MarshalManagedToNative(object ManagedObj)
		{
			WFPARAMETER[] managed = ManagedObj as WFPARAMETER[];
			if (managed == null)
				return System.IntPtr.Zero;

			var native = new NativeWFPARAMETER[managed.Length];
			int i = 0;
			foreach (var m in managed)
			{
				native[i].Name = NativeBstrMarshaler.GetInstance(null).MarshalManagedToNative(m.Name);
				native[i].Value = Variant.ToVariant(m.Value);
				i++;
			}
			return NativeSafeArrayMarshaler.GetInstance(null).MarshalManagedToNative(native);
		}

		[SecuritySafeCritical]
		public object MarshalNativeToManaged(IntPtr pNativeData)
		{
			var native = NativeSafeArrayMarshaler.GetInstance(null).MarshalNativeToManaged(pNativeData) as NativeWFPARAMETER[];
			if (native == null)
				return null;

			var managed = new WFPARAMETER[native.Length];
			int i = 0;
			foreach (var n in native)
			{
				managed[i].Name = NativeBstrMarshaler.GetInstance(null).MarshalNativeToManaged(n.Name) as String;
				managed[i].Value = n.Value.ToObject();
				i++;
			}
			return managed;
		}

		[SecuritySafeCritical]
		public static ICustomMarshaler GetInstance(string cookie)
		{
			return Marshaler;
		}
	}

	/// <summary>
	/// The structure IPROFINDCONTEXT describes the layout of the result (FindRange) of a search.
	/// </summary>
	[Guid("D284F6C4-2AB9-4F72-A028-CA72FDC738F7")]
	public struct FINDTEXTCONTEXT
	{
		/// <summary>
		/// Specifies the page number where the matched text starts at.
		/// </summary>
		public int Page;

		/// <summary>
		/// Specifies the start position of the match within the page,
		/// which is the index of the character within the page.
		/// </summary>
		public Int32 Position;

		/// <summary>
		/// Specifies the number of characters that are involved in the match.
		/// </summary>
		public Int32 ValidLetters;
		
		/// <summary>
		/// Specifies the rectangle(s) for the match (an array of IPRORECT structure). 
		/// If the match spans over multiple lines, each line that contains some portion of the match will have its rectangle listed here.
		/// The end of list is marked by an IPRORECT with (left=0, top=0, Width=0, Height=0).
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public IPRORECT[] Boxes;
		
		/// <summary>
		/// Specifies the start position of the match in the returned string.
		/// If the client needs the matched text, this field is the index of that string in that returned OSTRING structure.
		/// </summary>
		public Int32 TextStart;
		
		/// <summary>
		/// Specifies the number of characters in the returned string that belongs to the match.
		/// If the client needs the matched text, this field is the length of that substring in that returned OSTRING structure.
		/// </summary>
		public Int32 TextLen;
		
		/// <summary>
		/// TRUE if the match is "fuzzy". The user can use this to set up a fuzzy match threshold.
		/// </summary>
		internal Int16 FuzzyInternal;
		
		/// <summary>
		/// TRUE if the match is "fuzzy". The user can use this to set up a fuzzy match threshold.
		/// </summary>
		public bool Fuzzy
		{
			get
			{
				if (-1 != FuzzyInternal)
					return false;
				return true;
			}
			set
			{
				FuzzyInternal = (Int16)(value ? -1 : 0);
			}
		}
	}
}
