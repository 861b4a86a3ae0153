/*
 * Wraps a native OCR zone interface pointer as a managed object that exposes read-only zone data.
 * The constructor binds one delegate per native function by reading function pointers in a fixed
 * sequence from the pointer's table into the p-prefixed fields. Every public member then calls one
 * of those delegates with the stored pInterface and passes the returned status to
 * Marshal.ThrowExceptionForHR, so a failing status becomes an exception instead of a returned
 * value. Interface-pointer results are wrapped in Engine, Document or TableCells objects, or
 * become null for a zero pointer. Equality and hashing rest on UniqueID, which is fetched from the
 * native side on every use.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
namespace Galtarix.OmniPageCSDK.IproPlus
{
	public class OCRZone : CoClass
	{
		/// <summary>
		/// Each delegate mirrors one native function: it takes the interface pointer explicitly as
		/// its first argument, returns an int status that callers hand to
		/// Marshal.ThrowExceptionForHR, and delivers its result through the out parameter.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetEngineDelegate([In] nint pInterface, out nint Engine);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetDocumentDelegate([In] nint pInterface, out nint Document);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetTypeDelegate([In] nint pInterface, out ZONETYPE Type);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetBoundingRectDelegate([In] nint pInterface, out IPRORECT BoundingRect);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetRectCountDelegate([In] nint pInterface, out int RectCount);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetPointCountDelegate([In] nint pInterface, out int PointCount);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int RectDelegate([In] nint pInterface, [In] int Index, out IPRORECT Rect);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int PointDelegate([In] nint pInterface, [In] int Index, out IPROPOINT Point);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetModuleDelegate([In] nint pInterface, out RECOGNITIONMODULE Module);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetZoneFillingMethodDelegate([In] nint pInterface, out FILLINGMETHOD FILLINGMETHOD);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFilterDelegate([In] nint pInterface, out CHR_FILTER Filter);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetUserDictSectionDelegate([In] nint pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string UserDictSection);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetIgnoreCaseDelegate([In] nint pInterface, out short IgnoreCase);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableUserDictDelegate([In] nint pInterface, out short Disabled);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableVerticalDictDelegate([In] nint pInterface, out short Disabled);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetDisableSpellLangDictDelegate([In] nint pInterface, out short Disabled);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableCorrectionDelegate([In] nint pInterface, out short Disabled);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableUserCheckDelegate([In] nint pInterface, out short Disabled);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetIgnoreWhiteSpaceDelegate([In] nint pInterface, out short IgnoreWhiteSpace);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetCheckFullLinesDelegate([In] nint pInterface, out short CheckFullLines);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetIncludePunctuationDelegate([In] nint pInterface, out short IncludePunctuation);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetCorrectProperNamesDelegate([In] nint pInterface, out short CorrectProperNames);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetTableCellsDelegate([In] nint pInterface, out nint TableCells);
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFormFieldNameDelegate([In] nint pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string FormFieldName);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate int GetUniqueIDDelegate([In] nint pInterface, out int UniqueID);

		/// <summary>
		/// One bound delegate per native function, filled once in the constructor and read by the
		/// member that forwards to it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDocumentDelegate pGetDocument;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetTypeDelegate pGetType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetBoundingRectDelegate pGetBoundingRect;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetRectCountDelegate pGetRectCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetPointCountDelegate pGetPointCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal RectDelegate pRect;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PointDelegate pPoint;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetModuleDelegate pGetModule;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetZoneFillingMethodDelegate pGetZoneFillingMethod;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetFilterDelegate pGetFilter;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUserDictSectionDelegate pGetUserDictSection;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetIgnoreCaseDelegate pGetIgnoreCase;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDisableUserDictDelegate pGetDisableUserDict;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetDisableVerticalDictDelegate pGetDisableVerticalDict;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDisableSpellLangDictDelegate pGetDisableSpellLangDict;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetDisableCorrectionDelegate pGetDisableCorrection;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetDisableUserCheckDelegate pGetDisableUserCheck;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetIgnoreWhiteSpaceDelegate pGetIgnoreWhiteSpace;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetCheckFullLinesDelegate pGetCheckFullLines;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetIncludePunctuationDelegate pGetIncludePunctuation;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetCorrectProperNamesDelegate pGetCorrectProperNames;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetTableCellsDelegate pGetTableCells;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetFormFieldNameDelegate pGetFormFieldName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GetUniqueIDDelegate pGetUniqueID;

		/// <summary>
		/// Hands the base class this instance's own table object, so shared CoClass code such as
		/// the reference counting used below works on the same table the delegates were read from.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable => vtable;

		/// <summary>
		/// Created by the field initializer, so it already exists when the constructor body calls
		/// Initialize on it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();

		/// <summary>
		/// Binds the wrapper to ptrinterface. When addref is true, the wrapper takes an extra
		/// native reference, and when it is false, no reference is added. The internal callers in
		/// this class always pass false when they wrap pointers returned by the native side.
		/// </summary>
		[SecuritySafeCritical]
		internal OCRZone(nint ptrinterface, bool addref)
		{
			pInterface = ptrinterface;
			// Initialize reads the table of ptrinterface and returns the starting position that
			// the ReadFunction calls below consume.
			nint other = vtable.Initialize(pInterface, false);
			// other is passed by ref to every ReadFunction call in turn, so each assignment binds
			// the next table entry. The sequence of these lines must therefore match the native
			// function order exactly: swapping, inserting or removing a line binds a delegate to
			// the wrong function, and calls through it would then use the wrong signature.
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref other);
			pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref other);
			pGetType = vtable.ReadFunction<GetTypeDelegate>(ref other);
			pGetBoundingRect = vtable.ReadFunction<GetBoundingRectDelegate>(ref other);
			pGetRectCount = vtable.ReadFunction<GetRectCountDelegate>(ref other);
			pGetPointCount = vtable.ReadFunction<GetPointCountDelegate>(ref other);
			pRect = vtable.ReadFunction<RectDelegate>(ref other);
			pPoint = vtable.ReadFunction<PointDelegate>(ref other);
			pGetModule = vtable.ReadFunction<GetModuleDelegate>(ref other);
			pGetZoneFillingMethod = vtable.ReadFunction<GetZoneFillingMethodDelegate>(ref other);
			pGetFilter = vtable.ReadFunction<GetFilterDelegate>(ref other);
			pGetUserDictSection = vtable.ReadFunction<GetUserDictSectionDelegate>(ref other);
			pGetIgnoreCase = vtable.ReadFunction<GetIgnoreCaseDelegate>(ref other);
			pGetDisableUserDict = vtable.ReadFunction<GetDisableUserDictDelegate>(ref other);
			pGetDisableVerticalDict = vtable.ReadFunction<GetDisableVerticalDictDelegate>(ref other);
			pGetDisableSpellLangDict = vtable.ReadFunction<GetDisableSpellLangDictDelegate>(ref other);
			pGetDisableCorrection = vtable.ReadFunction<GetDisableCorrectionDelegate>(ref other);
			pGetDisableUserCheck = vtable.ReadFunction<GetDisableUserCheckDelegate>(ref other);
			pGetIgnoreWhiteSpace = vtable.ReadFunction<GetIgnoreWhiteSpaceDelegate>(ref other);
			pGetCheckFullLines = vtable.ReadFunction<GetCheckFullLinesDelegate>(ref other);
			pGetIncludePunctuation = vtable.ReadFunction<GetIncludePunctuationDelegate>(ref other);
			pGetCorrectProperNames = vtable.ReadFunction<GetCorrectProperNamesDelegate>(ref other);
			pGetTableCells = vtable.ReadFunction<GetTableCellsDelegate>(ref other);
			pGetFormFieldName = vtable.ReadFunction<GetFormFieldNameDelegate>(ref other);
			pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref other);
			// Only the reference count changes here; the function pointers above were read
			// regardless of addref.
			if (addref)
			{
				vtable.pAddRef(pInterface);
			}
		}

		[SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			// A failing status throws before Engine2 is used, so the out parameter is only
			// assigned on success.
			Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out var Engine2));
			// A zero pointer maps to null rather than to a wrapper around a null pointer. A
			// non-zero pointer is wrapped with addref false, so no extra reference is taken here.
			Engine = ((Engine2 == IntPtr.Zero) ? null : new Engine(Engine2, false));
		}

		[SecuritySafeCritical]
		public void GetDocument(out Document Document)
		{
			Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out var Document2));
			Document = ((Document2 == IntPtr.Zero) ? null : new Document(Document2, false));
		}

		[SecuritySafeCritical]
		public IPRORECT Rect(int Index)
		{
			// Returns the rectangle by value; e.g. with RectCount 3, callers would pass 0, 1 and 2
			// if the native indices are zero-based, which is decided by the native side.
			Marshal.ThrowExceptionForHR(pRect(pInterface, Index, out var Rect));
			return Rect;
		}

		[SecuritySafeCritical]
		public IPROPOINT Point(int Index)
		{
			// Same pattern as Rect, for the zone's outline points counted by PointCount.
			Marshal.ThrowExceptionForHR(pPoint(pInterface, Index, out var Point));
			return Point;
		}

		[SecuritySafeCritical]
		public void GetTableCells(ref TableCells TableCells)
		{
			// Unlike the other getters, this one uses ref, so the caller's existing variable is
			// overwritten. It becomes null when the native side reports no table cells.
			Marshal.ThrowExceptionForHR(pGetTableCells(pInterface, out var TableCells2));
			TableCells = ((TableCells2 == IntPtr.Zero) ? null : new TableCells(TableCells2, false));
		}

		[SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			// If obj is null or not an OCRZone, the null-conditional yields a null int?, which
			// never equals UniqueID, so the result is false. Otherwise both zones' UniqueID values
			// are fetched natively and compared. Two wrappers around different pointers with the
			// same id count as equal.
			if ((obj as OCRZone)?.UniqueID != UniqueID)
			{
				return false;
			}
			return true;
		}

		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			// Uses the same UniqueID as Equals, so equal zones always hash alike. Like Equals, it
			// makes a native call and throws if that call fails.
			return UniqueID;
		}

		public IPRORECT BoundingRect
		{
			[SecuritySafeCritical]
			get
			{
				// The rectangle comes back by value, so later changes to the zone are not
				// reflected in an IPRORECT already returned.
				Marshal.ThrowExceptionForHR(pGetBoundingRect(pInterface, out var value));
				return value;
			}
		}

		public bool CheckFullLines
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetCheckFullLines(pInterface, out var value));
				// Only -1 maps to true. 0, and any other value such as 1, gives false, so a native
				// side returning 1 for true would read as false here. The other flag properties
				// below use the same rule.
				return value == -1;
			}
		}

		public bool CorrectProperNames
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetCorrectProperNames(pInterface, out var value));
				return value == -1;
			}
		}

		public bool DisableCorrection
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetDisableCorrection(pInterface, out var value));
				// Like every property here, this getter is read-only and queries the native side
				// afresh on each access, with no caching.
				return value == -1;
			}
		}

		public bool DisableSpellLangDict
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetDisableSpellLangDict(pInterface, out var value));
				return value == -1;
			}
		}

		public bool DisableUserCheck
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetDisableUserCheck(pInterface, out var value));
				return value == -1;
			}
		}

		public bool DisableUserDict
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetDisableUserDict(pInterface, out var value));
				return value == -1;
			}
		}

		public bool DisableVerticalDict
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetDisableVerticalDict(pInterface, out var value));
				return value == -1;
			}
		}

		public CHR_FILTER Filter
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetFilter(pInterface, out var value));
				return value;
			}
		}

		public string FormFieldName
		{
			[SecuritySafeCritical]
			get
			{
				// The string arrives through the custom BSTR marshaler declared on the delegate.
				Marshal.ThrowExceptionForHR(pGetFormFieldName(pInterface, out var value));
				return value;
			}
		}

		public bool IgnoreCase
		{
			[SecuritySafeCritical]
			get
			{
				// Same -1 rule as CheckFullLines; every read repeats the native call.
				Marshal.ThrowExceptionForHR(pGetIgnoreCase(pInterface, out var value));
				return value == -1;
			}
		}

		public bool IgnoreWhiteSpace
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetIgnoreWhiteSpace(pInterface, out var value));
				return value == -1;
			}
		}

		public bool IncludePunctuation
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetIncludePunctuation(pInterface, out var value));
				return value == -1;
			}
		}

		public RECOGNITIONMODULE Module
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetModule(pInterface, out var value));
				// The enum value is passed through exactly as the native side reports it, without
				// any range check.
				return value;
			}
		}

		public int PointCount
		{
			[SecuritySafeCritical]
			get
			{
				// The count is returned as reported; Point indices are expected to stay within it,
				// though Point itself does not enforce that.
				Marshal.ThrowExceptionForHR(pGetPointCount(pInterface, out var value));
				return value;
			}
		}

		public int RectCount
		{
			[SecuritySafeCritical]
			get
			{
				// Gives the number of rectangles that Rect(Index) can be asked for. This count is
				// also not enforced by Rect.
				Marshal.ThrowExceptionForHR(pGetRectCount(pInterface, out var value));
				return value;
			}
		}

		public ZONETYPE Type
		{
			[SecuritySafeCritical]
			get
			{
				Marshal.ThrowExceptionForHR(pGetType(pInterface, out var value));
				return value;
			}
		}

		public int UniqueID
		{
			[SecuritySafeCritical]
			get
			{
				// Equals and GetHashCode both call this getter, so any failure here surfaces from
				// those methods as an exception.
				Marshal.ThrowExceptionForHR(pGetUniqueID(pInterface, out var value));
				return value;
			}
		}

		public string UserDictSection
		{
			[SecuritySafeCritical]
			get
			{
				// Marshalled from a BSTR like FormFieldName.
				Marshal.ThrowExceptionForHR(pGetUserDictSection(pInterface, out var value));
				return value;
			}
		}

		public FILLINGMETHOD ZoneFillingMethod
		{
			[SecuritySafeCritical]
			get
			{
				// Returned as reported, with no mapping or validation on the managed side.
				Marshal.ThrowExceptionForHR(pGetZoneFillingMethod(pInterface, out var value));
				return value;
			}
		}
	}
}
