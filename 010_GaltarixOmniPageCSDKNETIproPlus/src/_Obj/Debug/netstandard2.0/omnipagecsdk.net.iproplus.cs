/*
 * Exposes a native zone object to managed callers by calling through its function table. The
 * constructor reads one function pointer per slot from the table behind the interface pointer it
 * is given, in a fixed sequence, and stores each one as a typed delegate. Every property and
 * method then calls one of those delegates with pInterface as the first argument and turns a
 * failing HRESULT into an exception. On/off settings cross the boundary as 16-bit values where -1
 * means true, strings go through a custom BSTR marshaler, and returned engine, document and
 * table-cell pointers are wrapped in their own managed classes. Equality and hashing rest on the
 * zone's UniqueID, which is read from native code on each call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Wraps one native zone pointer held in pInterface. No setting is cached in managed fields, so
	/// each read reflects the native state at that moment and each write goes straight to the
	/// native object.
	/// </summary>
	public class UserZone : CoClass
	{
		/// <summary>
		/// Each delegate mirrors one native method. The first argument is the interface pointer the
		/// method runs on, and the int result is its HRESULT. SuppressUnmanagedCodeSecurity asks
		/// the runtime to skip the security stack walk on calls through the delegate.
		/// EditorBrowsable Never keeps these types out of editor completion lists.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int AddRectDelegate([In] IntPtr pInterface, [In] ref IPRORECT Rect);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetBoundingRectDelegate([In] IntPtr pInterface, out IPRORECT BoundingRect);

		/// <summary>
		/// Getters for on/off settings receive a short rather than a bool. The properties further
		/// down translate it, and only -1 counts as true.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetCheckFullLinesDelegate([In] IntPtr pInterface, out short CheckFullLines);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetCorrectProperNamesDelegate([In] IntPtr pInterface, out short CorrectProperNames);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableCorrectionDelegate([In] IntPtr pInterface, out short Disabled);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableSpellLangDictDelegate([In] IntPtr pInterface, out short Disabled);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableUserCheckDelegate([In] IntPtr pInterface, out short Disabled);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableUserDictDelegate([In] IntPtr pInterface, out short Disabled);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDisableVerticalDictDelegate([In] IntPtr pInterface, out short Disabled);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFilterDelegate([In] IntPtr pInterface, out CHR_FILTER Filter);

		/// <summary>
		/// Strings cross the boundary through NativeBstrMarshaler, which is named here by its
		/// assembly-qualified type name. The runtime resolves the marshaler by this text, so
		/// renaming or moving that type breaks every string getter and setter in this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFormFieldNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string FormFieldName);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetIgnoreCaseDelegate([In] IntPtr pInterface, out short IgnoreCase);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetIgnoreWhiteSpaceDelegate([In] IntPtr pInterface, out short IgnoreWhiteSpace);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetIncludePunctuationDelegate([In] IntPtr pInterface, out short IncludePunctuation);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetModuleDelegate([In] IntPtr pInterface, out RECOGNITIONMODULE Module);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetPointCountDelegate([In] IntPtr pInterface, out int PointCount);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetRectCountDelegate([In] IntPtr pInterface, out int RectCount);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetSelectedDelegate([In] IntPtr pInterface, out short Selected);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetTableCellsDelegate([In] IntPtr pInterface, out IntPtr TableCells);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetTypeDelegate([In] IntPtr pInterface, out ZONETYPE Type);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetUniqueIDDelegate([In] IntPtr pInterface, out int UniqueID);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetUserDictSectionDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string UserDictSection);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetZoneFillingMethodDelegate([In] IntPtr pInterface, out FILLINGMETHOD FILLINGMETHOD);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int PointDelegate([In] IntPtr pInterface, [In] int Index, out IPROPOINT Point);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int RectDelegate([In] IntPtr pInterface, [In] int Index, out IPRORECT Rect);

		/// <summary>
		/// Percent is passed by value as a float, and nothing on this side checks its sign or
		/// range.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int ScaleDelegate([In] IntPtr pInterface, [In] float Percent);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetBoundingRectDelegate([In] IntPtr pInterface, [In] IPRORECT value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetCheckFullLinesDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetCorrectProperNamesDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetDisableCorrectionDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetDisableSpellLangDictDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetDisableUserCheckDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetDisableUserDictDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetDisableVerticalDictDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetFilterDelegate([In] IntPtr pInterface, [In] CHR_FILTER value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetFormFieldNameDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetIgnoreCaseDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetIgnoreWhiteSpaceDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetIncludePunctuationDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetModuleDelegate([In] IntPtr pInterface, [In] RECOGNITIONMODULE value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetSelectedDelegate([In] IntPtr pInterface, [In] short value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetTypeDelegate([In] IntPtr pInterface, [In] ZONETYPE value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetUserDictSectionDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetZoneFillingMethodDelegate([In] IntPtr pInterface, [In] FILLINGMETHOD value);

		/// <summary>
		/// Shift, AddRect and SubRect pass their struct argument by reference, so the native method
		/// receives the address of the caller's variable.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int ShiftDelegate([In] IntPtr pInterface, [In] ref IPROPOINT Shift);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SubRectDelegate([In] IntPtr pInterface, [In] ref IPRORECT Rect);

		/// <summary>
		/// These function-pointer delegates are filled once by the constructor. They are listed in
		/// the same sequence in which the constructor reads them, which makes the list easy to
		/// check against the slot order, although the field order itself has no effect.
		/// DebuggerBrowsable Never hides them from debugger variable windows.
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

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetTypeDelegate pSetType;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetBoundingRectDelegate pGetBoundingRect;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetBoundingRectDelegate pSetBoundingRect;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetRectCountDelegate pGetRectCount;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetPointCountDelegate pGetPointCount;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RectDelegate pRect;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PointDelegate pPoint;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetModuleDelegate pGetModule;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetModuleDelegate pSetModule;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetZoneFillingMethodDelegate pGetZoneFillingMethod;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetZoneFillingMethodDelegate pSetZoneFillingMethod;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetFilterDelegate pGetFilter;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetFilterDelegate pSetFilter;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUserDictSectionDelegate pGetUserDictSection;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetUserDictSectionDelegate pSetUserDictSection;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetIgnoreCaseDelegate pGetIgnoreCase;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetIgnoreCaseDelegate pSetIgnoreCase;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDisableUserDictDelegate pGetDisableUserDict;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetDisableUserDictDelegate pSetDisableUserDict;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDisableVerticalDictDelegate pGetDisableVerticalDict;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetDisableVerticalDictDelegate pSetDisableVerticalDict;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDisableSpellLangDictDelegate pGetDisableSpellLangDict;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetDisableSpellLangDictDelegate pSetDisableSpellLangDict;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDisableCorrectionDelegate pGetDisableCorrection;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetDisableCorrectionDelegate pSetDisableCorrection;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDisableUserCheckDelegate pGetDisableUserCheck;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetDisableUserCheckDelegate pSetDisableUserCheck;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetIgnoreWhiteSpaceDelegate pGetIgnoreWhiteSpace;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetIgnoreWhiteSpaceDelegate pSetIgnoreWhiteSpace;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetCheckFullLinesDelegate pGetCheckFullLines;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetCheckFullLinesDelegate pSetCheckFullLines;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetIncludePunctuationDelegate pGetIncludePunctuation;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetIncludePunctuationDelegate pSetIncludePunctuation;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetCorrectProperNamesDelegate pGetCorrectProperNames;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetCorrectProperNamesDelegate pSetCorrectProperNames;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetTableCellsDelegate pGetTableCells;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AddRectDelegate pAddRect;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SubRectDelegate pSubRect;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ShiftDelegate pShift;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ScaleDelegate pScale;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetFormFieldNameDelegate pGetFormFieldName;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetFormFieldNameDelegate pSetFormFieldName;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUniqueIDDelegate pGetUniqueID;

		/// <summary>
		/// SetSelected comes before GetSelected here and in the constructor, which is the reverse
		/// of every other getter/setter pair. The read sequence must keep this order so that each
		/// delegate lands on its own slot.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetSelectedDelegate pSetSelected;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetSelectedDelegate pGetSelected;

		/// <summary>
		/// Returns the same VTable instance that the constructor initializes, so code working
		/// through the base type reaches this object's table.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable => vtable;

		/// <summary>
		/// Created inline so that it already exists when the constructor body calls Initialize on
		/// it. Each wrapper has its own table object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();

		/// <summary>
		/// Reading and assigning both call into native code, and each assignment replaces the whole
		/// rectangle in a single call.
		/// </summary>
		public IPRORECT BoundingRect
		{
			[SecuritySafeCritical]
			get
			{
				IPRORECT BoundingRect;
				// ThrowExceptionForHR raises an exception only for a failure HRESULT, which is a
				// negative value. Success codes, including positive ones, fall through, and the
				// out value is returned.
				Marshal.ThrowExceptionForHR(pGetBoundingRect(pInterface, out BoundingRect));
				return BoundingRect;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetBoundingRect(pInterface, value));
			}
		}

		/// <summary>
		/// This uses the -1/0 convention for 16-bit native truth values. The getter maps exactly -1
		/// to true and every other value to false. The setter always writes -1 for true and 0 for
		/// false.
		/// </summary>
		public bool CheckFullLines
		{
			[SecuritySafeCritical]
			get
			{
				short CheckFullLines;
				Marshal.ThrowExceptionForHR(pGetCheckFullLines(pInterface, out CheckFullLines));
				// Example: a native 0 gives false and -1 gives true, while 1, or any other nonzero
				// value, also gives false because the test checks for -1 alone.
				if (CheckFullLines != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				// True becomes (short)-1, with every bit set, and false becomes 0. The cast is
				// needed because the conditional expression is an int.
				Marshal.ThrowExceptionForHR(pSetCheckFullLines(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		/// <summary>
		/// Uses the same -1/0 mapping as CheckFullLines, and each get or set is one native call.
		/// </summary>
		public bool CorrectProperNames
		{
			[SecuritySafeCritical]
			get
			{
				short CorrectProperNames;
				Marshal.ThrowExceptionForHR(pGetCorrectProperNames(pInterface, out CorrectProperNames));
				if (CorrectProperNames != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetCorrectProperNames(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		/// <summary>
		/// The stored sense is "disabled", so true here means the setting is turned off on the
		/// native side. Writing true sends -1.
		/// </summary>
		public bool DisableCorrection
		{
			[SecuritySafeCritical]
			get
			{
				short Disabled;
				Marshal.ThrowExceptionForHR(pGetDisableCorrection(pInterface, out Disabled));
				if (Disabled != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetDisableCorrection(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		/// <summary>
		/// Uses the same mapping and pattern as DisableCorrection, with its own pair of table
		/// slots.
		/// </summary>
		public bool DisableSpellLangDict
		{
			[SecuritySafeCritical]
			get
			{
				short Disabled;
				Marshal.ThrowExceptionForHR(pGetDisableSpellLangDict(pInterface, out Disabled));
				if (Disabled != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetDisableSpellLangDict(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		public bool DisableUserCheck
		{
			[SecuritySafeCritical]
			get
			{
				short Disabled;
				Marshal.ThrowExceptionForHR(pGetDisableUserCheck(pInterface, out Disabled));
				if (Disabled != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetDisableUserCheck(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		public bool DisableUserDict
		{
			[SecuritySafeCritical]
			get
			{
				short Disabled;
				Marshal.ThrowExceptionForHR(pGetDisableUserDict(pInterface, out Disabled));
				if (Disabled != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetDisableUserDict(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		public bool DisableVerticalDict
		{
			[SecuritySafeCritical]
			get
			{
				short Disabled;
				Marshal.ThrowExceptionForHR(pGetDisableVerticalDict(pInterface, out Disabled));
				if (Disabled != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetDisableVerticalDict(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		/// <summary>
		/// The CHR_FILTER value is passed and returned without translation or validation on this
		/// side.
		/// </summary>
		public CHR_FILTER Filter
		{
			[SecuritySafeCritical]
			get
			{
				CHR_FILTER Filter;
				Marshal.ThrowExceptionForHR(pGetFilter(pInterface, out Filter));
				return Filter;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetFilter(pInterface, value));
			}
		}

		/// <summary>
		/// Conversion in both directions is left entirely to the custom BSTR marshaler declared on
		/// the delegates. Nothing is trimmed or checked here.
		/// </summary>
		public string FormFieldName
		{
			[SecuritySafeCritical]
			get
			{
				string FormFieldName;
				Marshal.ThrowExceptionForHR(pGetFormFieldName(pInterface, out FormFieldName));
				return FormFieldName;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetFormFieldName(pInterface, value));
			}
		}

		/// <summary>
		/// Uses the same -1/0 mapping as the other boolean settings. A failure HRESULT from either
		/// the read or the write becomes an exception.
		/// </summary>
		public bool IgnoreCase
		{
			[SecuritySafeCritical]
			get
			{
				short IgnoreCase;
				Marshal.ThrowExceptionForHR(pGetIgnoreCase(pInterface, out IgnoreCase));
				if (IgnoreCase != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetIgnoreCase(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		public bool IgnoreWhiteSpace
		{
			[SecuritySafeCritical]
			get
			{
				short IgnoreWhiteSpace;
				Marshal.ThrowExceptionForHR(pGetIgnoreWhiteSpace(pInterface, out IgnoreWhiteSpace));
				if (IgnoreWhiteSpace != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetIgnoreWhiteSpace(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		public bool IncludePunctuation
		{
			[SecuritySafeCritical]
			get
			{
				short IncludePunctuation;
				Marshal.ThrowExceptionForHR(pGetIncludePunctuation(pInterface, out IncludePunctuation));
				if (IncludePunctuation != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetIncludePunctuation(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		/// <summary>
		/// Module, Type and ZoneFillingMethod pass their enum values through unchanged. This side
		/// does not check that a value assigned to them is a defined member of its enum.
		/// </summary>
		public RECOGNITIONMODULE Module
		{
			[SecuritySafeCritical]
			get
			{
				RECOGNITIONMODULE Module;
				Marshal.ThrowExceptionForHR(pGetModule(pInterface, out Module));
				return Module;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetModule(pInterface, value));
			}
		}

		/// <summary>
		/// Read-only, because the constructor reads no setter slot for this count.
		/// </summary>
		public int PointCount
		{
			[SecuritySafeCritical]
			get
			{
				int PointCount;
				Marshal.ThrowExceptionForHR(pGetPointCount(pInterface, out PointCount));
				return PointCount;
			}
		}

		/// <summary>
		/// Read-only like PointCount. The value comes fresh from native code on every access.
		/// </summary>
		public int RectCount
		{
			[SecuritySafeCritical]
			get
			{
				int RectCount;
				Marshal.ThrowExceptionForHR(pGetRectCount(pInterface, out RectCount));
				return RectCount;
			}
		}

		/// <summary>
		/// The Selected flag uses the -1/0 mapping too. Its getter and setter delegates sit in
		/// reversed slot order compared with the other pairs.
		/// </summary>
		public bool Selected
		{
			[SecuritySafeCritical]
			get
			{
				short Selected;
				Marshal.ThrowExceptionForHR(pGetSelected(pInterface, out Selected));
				if (Selected != -1)
				{
					return false;
				}
				return true;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetSelected(pInterface, (short)(value ? (-1) : 0)));
			}
		}

		public ZONETYPE Type
		{
			[SecuritySafeCritical]
			get
			{
				ZONETYPE Type;
				Marshal.ThrowExceptionForHR(pGetType(pInterface, out Type));
				return Type;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetType(pInterface, value));
			}
		}

		/// <summary>
		/// A read-only identifier that Equals and GetHashCode depend on. Each access is a native
		/// call that can throw.
		/// </summary>
		public int UniqueID
		{
			[SecuritySafeCritical]
			get
			{
				int UniqueID;
				Marshal.ThrowExceptionForHR(pGetUniqueID(pInterface, out UniqueID));
				return UniqueID;
			}
		}

		/// <summary>
		/// Like FormFieldName, the string conversion is left to the BSTR marshaler, and the value
		/// is read and written directly without caching.
		/// </summary>
		public string UserDictSection
		{
			[SecuritySafeCritical]
			get
			{
				string UserDictSection;
				Marshal.ThrowExceptionForHR(pGetUserDictSection(pInterface, out UserDictSection));
				return UserDictSection;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetUserDictSection(pInterface, value));
			}
		}

		/// <summary>
		/// The local variable in the getter shares its name with the enum type, and it only carries
		/// the out value back to the caller.
		/// </summary>
		public FILLINGMETHOD ZoneFillingMethod
		{
			[SecuritySafeCritical]
			get
			{
				FILLINGMETHOD FILLINGMETHOD;
				Marshal.ThrowExceptionForHR(pGetZoneFillingMethod(pInterface, out FILLINGMETHOD));
				return FILLINGMETHOD;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetZoneFillingMethod(pInterface, value));
			}
		}

		/// <summary>
		/// Builds the wrapper around an existing interface pointer. addref decides whether this
		/// wrapper takes its own reference. GetEngine, GetDocument and GetTableCells pass false for
		/// the wrappers they create, because the pointers they receive already carry a reference
		/// for the caller.
		/// </summary>
		[SecuritySafeCritical]
		internal UserZone(IntPtr ptrinterface, bool addref)
		{
			// pInterface must be set before Initialize, which receives it to locate the table, and
			// before any delegate is called.
			pInterface = ptrinterface;
			// Initialize returns the starting slot position that the ReadFunction calls below
			// advance from.
			IntPtr ptramethods = vtable.Initialize(pInterface, false);
			// Each ReadFunction call takes ptramethods by ref and moves on to the next slot. The
			// sequence of these calls therefore fixes which native function each delegate calls:
			// inserting, removing or reordering one line shifts every later delegate onto the
			// wrong slot.
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref ptramethods);
			pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref ptramethods);
			pGetType = vtable.ReadFunction<GetTypeDelegate>(ref ptramethods);
			pSetType = vtable.ReadFunction<SetTypeDelegate>(ref ptramethods);
			pGetBoundingRect = vtable.ReadFunction<GetBoundingRectDelegate>(ref ptramethods);
			pSetBoundingRect = vtable.ReadFunction<SetBoundingRectDelegate>(ref ptramethods);
			pGetRectCount = vtable.ReadFunction<GetRectCountDelegate>(ref ptramethods);
			pGetPointCount = vtable.ReadFunction<GetPointCountDelegate>(ref ptramethods);
			pRect = vtable.ReadFunction<RectDelegate>(ref ptramethods);
			pPoint = vtable.ReadFunction<PointDelegate>(ref ptramethods);
			pGetModule = vtable.ReadFunction<GetModuleDelegate>(ref ptramethods);
			pSetModule = vtable.ReadFunction<SetModuleDelegate>(ref ptramethods);
			pGetZoneFillingMethod = vtable.ReadFunction<GetZoneFillingMethodDelegate>(ref ptramethods);
			pSetZoneFillingMethod = vtable.ReadFunction<SetZoneFillingMethodDelegate>(ref ptramethods);
			pGetFilter = vtable.ReadFunction<GetFilterDelegate>(ref ptramethods);
			pSetFilter = vtable.ReadFunction<SetFilterDelegate>(ref ptramethods);
			pGetUserDictSection = vtable.ReadFunction<GetUserDictSectionDelegate>(ref ptramethods);
			pSetUserDictSection = vtable.ReadFunction<SetUserDictSectionDelegate>(ref ptramethods);
			pGetIgnoreCase = vtable.ReadFunction<GetIgnoreCaseDelegate>(ref ptramethods);
			pSetIgnoreCase = vtable.ReadFunction<SetIgnoreCaseDelegate>(ref ptramethods);
			pGetDisableUserDict = vtable.ReadFunction<GetDisableUserDictDelegate>(ref ptramethods);
			pSetDisableUserDict = vtable.ReadFunction<SetDisableUserDictDelegate>(ref ptramethods);
			pGetDisableVerticalDict = vtable.ReadFunction<GetDisableVerticalDictDelegate>(ref ptramethods);
			pSetDisableVerticalDict = vtable.ReadFunction<SetDisableVerticalDictDelegate>(ref ptramethods);
			pGetDisableSpellLangDict = vtable.ReadFunction<GetDisableSpellLangDictDelegate>(ref ptramethods);
			pSetDisableSpellLangDict = vtable.ReadFunction<SetDisableSpellLangDictDelegate>(ref ptramethods);
			pGetDisableCorrection = vtable.ReadFunction<GetDisableCorrectionDelegate>(ref ptramethods);
			pSetDisableCorrection = vtable.ReadFunction<SetDisableCorrectionDelegate>(ref ptramethods);
			pGetDisableUserCheck = vtable.ReadFunction<GetDisableUserCheckDelegate>(ref ptramethods);
			pSetDisableUserCheck = vtable.ReadFunction<SetDisableUserCheckDelegate>(ref ptramethods);
			pGetIgnoreWhiteSpace = vtable.ReadFunction<GetIgnoreWhiteSpaceDelegate>(ref ptramethods);
			pSetIgnoreWhiteSpace = vtable.ReadFunction<SetIgnoreWhiteSpaceDelegate>(ref ptramethods);
			pGetCheckFullLines = vtable.ReadFunction<GetCheckFullLinesDelegate>(ref ptramethods);
			pSetCheckFullLines = vtable.ReadFunction<SetCheckFullLinesDelegate>(ref ptramethods);
			pGetIncludePunctuation = vtable.ReadFunction<GetIncludePunctuationDelegate>(ref ptramethods);
			pSetIncludePunctuation = vtable.ReadFunction<SetIncludePunctuationDelegate>(ref ptramethods);
			pGetCorrectProperNames = vtable.ReadFunction<GetCorrectProperNamesDelegate>(ref ptramethods);
			pSetCorrectProperNames = vtable.ReadFunction<SetCorrectProperNamesDelegate>(ref ptramethods);
			pGetTableCells = vtable.ReadFunction<GetTableCellsDelegate>(ref ptramethods);
			pAddRect = vtable.ReadFunction<AddRectDelegate>(ref ptramethods);
			pSubRect = vtable.ReadFunction<SubRectDelegate>(ref ptramethods);
			pShift = vtable.ReadFunction<ShiftDelegate>(ref ptramethods);
			pScale = vtable.ReadFunction<ScaleDelegate>(ref ptramethods);
			pGetFormFieldName = vtable.ReadFunction<GetFormFieldNameDelegate>(ref ptramethods);
			pSetFormFieldName = vtable.ReadFunction<SetFormFieldNameDelegate>(ref ptramethods);
			pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref ptramethods);
			pSetSelected = vtable.ReadFunction<SetSelectedDelegate>(ref ptramethods);
			pGetSelected = vtable.ReadFunction<GetSelectedDelegate>(ref ptramethods);
			// A reference is added only when the caller asks for one. pAddRef comes from the
			// table, so this call must stay after Initialize.
			if (addref)
			{
				vtable.pAddRef(pInterface);
			}
		}

		/// <summary>
		/// Returns the engine as a new wrapper on each call, or null when the native side hands
		/// back a null pointer. Under the COM rule for out interface pointers, the callee has
		/// already added the reference, so addref false keeps it from being counted twice.
		/// </summary>
		[SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			IntPtr Engine2;
			Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out Engine2));
			Engine = ((Engine2 == IntPtr.Zero) ? null : new Engine(Engine2, addref: false));
		}

		/// <summary>
		/// Follows the same pattern as GetEngine. Each call creates a separate Document wrapper,
		/// and a null native pointer yields null.
		/// </summary>
		[SecuritySafeCritical]
		public void GetDocument(out Document Document)
		{
			IntPtr Document2;
			Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out Document2));
			Document = ((Document2 == IntPtr.Zero) ? null : new Document(Document2, addref: false));
		}

		/// <summary>
		/// There is no bounds check on this side. The index reaches the native method as given, and
		/// only a failure HRESULT stops the call, by way of ThrowExceptionForHR.
		/// </summary>
		[SecuritySafeCritical]
		public IPRORECT Rect(int Index)
		{
			IPRORECT Rect;
			Marshal.ThrowExceptionForHR(pRect(pInterface, Index, out Rect));
			return Rect;
		}

		/// <summary>
		/// Works like Rect for points. The IPROPOINT is returned exactly as the native call filled
		/// it in.
		/// </summary>
		[SecuritySafeCritical]
		public IPROPOINT Point(int Index)
		{
			IPROPOINT Point;
			Marshal.ThrowExceptionForHR(pPoint(pInterface, Index, out Point));
			return Point;
		}

		/// <summary>
		/// TableCells is a ref parameter, but its incoming value is never read. It is always
		/// overwritten: with null when the native pointer is null, and otherwise with a new wrapper
		/// that takes over the returned reference.
		/// </summary>
		[SecuritySafeCritical]
		public void GetTableCells(ref TableCells TableCells)
		{
			IntPtr TableCells2;
			Marshal.ThrowExceptionForHR(pGetTableCells(pInterface, out TableCells2));
			TableCells = ((TableCells2 == IntPtr.Zero) ? null : new TableCells(TableCells2, addref: false));
		}

		/// <summary>
		/// Forwards the caller's rectangle by reference to the native method. The managed side does
		/// no geometry of its own, and a failure surfaces as an exception.
		/// </summary>
		[SecuritySafeCritical]
		public void AddRect(ref IPRORECT Rect)
		{
			Marshal.ThrowExceptionForHR(pAddRect(pInterface, ref Rect));
		}

		/// <summary>
		/// Mirrors AddRect, with the same by-reference passing and HRESULT check, but goes through
		/// the SubRect slot.
		/// </summary>
		[SecuritySafeCritical]
		public void SubRect(ref IPRORECT Rect)
		{
			Marshal.ThrowExceptionForHR(pSubRect(pInterface, ref Rect));
		}

		/// <summary>
		/// The point is forwarded by reference, and any change to the zone's coordinates happens in
		/// native code.
		/// </summary>
		[SecuritySafeCritical]
		public void Shift(ref IPROPOINT Shift)
		{
			Marshal.ThrowExceptionForHR(pShift(pInterface, ref Shift));
		}

		/// <summary>
		/// Percent is forwarded unchanged, so the scaling arithmetic and any limits are handled on
		/// the native side.
		/// </summary>
		[SecuritySafeCritical]
		public void Scale(float Percent)
		{
			Marshal.ThrowExceptionForHR(pScale(pInterface, Percent));
		}

		/// <summary>
		/// Two wrappers are equal when their zones report the same UniqueID, even if they hold
		/// different pointers. A null or non-UserZone argument returns false without any native
		/// call, because the || short-circuits before UniqueID is read. Otherwise both UniqueID
		/// reads go to native code, and either one can throw.
		/// </summary>
		[SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			UserZone userZone = obj as UserZone;
			if (userZone == null || userZone.UniqueID != UniqueID)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns UniqueID directly so that wrappers that are equal under Equals hash alike. Each
		/// call reads the ID from native code, so hashing can throw just like any other property
		/// access.
		/// </summary>
		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			return UniqueID;
		}
	}
}
