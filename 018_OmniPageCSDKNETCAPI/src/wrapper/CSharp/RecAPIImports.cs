/*
 * Declares the private P/Invoke bindings through which RecAPI calls the native kernelapi library.
 * Each extern maps one managed signature onto a named StdCall export, and all of them except
 * _kRecGetErrorInfo return a RECERR status. Many exports are declared several times under the same
 * EntryPoint, with ref or out parameters swapped for IntPtr, so a caller can pass IntPtr.Zero
 * where it has no value to give. Data goes in as IntPtr handles, structs by reference, arrays and
 * strings, and comes back through out pointers, StringBuilder buffers and [In, Out] arguments.
 * Strings are marshalled as UTF-16 except on the few imports marked CharSet.Ansi.
 */
using Galtarix.OmniPageCSDK.ArgTypes;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Galtarix.OmniPageCSDK.CAPI
{
	public sealed partial class RecAPI
	{
		/// <summary>
		/// Every DllImport below names this library, so all bindings load from one native module.
		/// The runtime resolves the bare name with its usual platform probing, for example by
		/// adding .dll on Windows. Changing this value redirects every entry point at once.
		/// </summary>
		private const string KERNELAPIDLL = "kernelapi";

		#region kernelapi native methods called by the wrappers
		/// <summary>
		/// The rectangle goes in as a pointer to the caller's RECT, and pImg is marked [In, Out],
		/// so the marshaler copies what the native side writes back into the managed argument.
		/// ppBitmap only receives an address: nothing is copied, and the pixels must be read
		/// through Marshal or unsafe code. SuppressUnmanagedCodeSecurity, used on every import
		/// here, skips the per-call security stack walk on runtimes that perform one.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRotateImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecRotateImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, IMG_ROTATE rotation, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// This is the same export with the rectangle typed as IntPtr. Passing IntPtr.Zero hands
		/// the native function a null pointer instead of a RECT. Both overloads bind one entry
		/// point and differ only in how that argument is marshalled, so overload resolution at the
		/// call site picks the form.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRotateImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecRotateImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, IMG_ROTATE rotation, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// The IntPtr is passed through as a bare address, with no conversion and no managed
		/// bookkeeping about which pointers it has already received.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFree"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFree(IntPtr ptr);
		/// <summary>
		/// The rectangle is passed by reference. The native side reads the caller's RECT in place
		/// rather than a copy made by the marshaler, because RECT is passed with ref.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecInvertImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecInvertImgArea(int sid, IntPtr hPage, ref RECT pRect);
		/// <summary>
		/// This null-rectangle form of the same export lets a caller pass IntPtr.Zero where it has
		/// no RECT to give.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecInvertImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecInvertImgArea(int sid, IntPtr hPage, IntPtr pRect);
		/// <summary>
		/// This follows the same ref-RECT shape as the invert binding above. The sid and hPage
		/// values are passed through unchanged.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecClearImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecClearImgArea(int sid, IntPtr hPage, ref RECT pRect);
		/// <summary>
		/// This pointer form of the clear export accepts IntPtr.Zero for the area. What the native
		/// function does with a null area is decided inside kernelapi.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecClearImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecClearImgArea(int sid, IntPtr hPage, IntPtr pRect);
		/// <summary>
		/// newsize is passed by reference, so any value the native side writes into it is visible
		/// to the caller afterwards. The double array is blittable, so the marshaler pins it and
		/// passes the address of its first element. No length goes with it, so the number of
		/// elements read is fixed by the native function, not by this signature.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImgByMatrix"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImgByMatrix(int sid, IntPtr hPage, ref SIZE newsize, double[] pMatrix);
		/// <summary>
		/// This is the same matrix transform with newsize typed as IntPtr, so IntPtr.Zero can stand
		/// in when no size is supplied.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImgByMatrix"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImgByMatrix(int sid, IntPtr hPage, IntPtr newsize, double[] pMatrix);
		/// <summary>
		/// nPoints is passed separately and is not taken from either array. It must not exceed the
		/// length of pOriginal or pTransformed, otherwise the native side reads past the managed
		/// data. For example, two arrays of 4 points go with nPoints = 4.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImgByPoints"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImgByPoints(int sid, IntPtr hPage, ref SIZE newsize, POINT[] pOriginal, POINT[] pTransformed, int nPoints);
		/// <summary>
		/// This overload keeps the point arrays and count but lets newsize be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImgByPoints"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImgByPoints(int sid, IntPtr hPage, IntPtr newsize, POINT[] pOriginal, POINT[] pTransformed, int nPoints);
		/// <summary>
		/// There is no sid here, unlike the palette getter below. The byte array goes in without a
		/// length, so its size must match what the native function expects for the page's palette.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetImgPalette"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetImgPalette(IntPtr hPage, byte[] pPal);
		/// <summary>
		/// The caller allocates pPal. [In, Out] asks the marshaler to copy the native writes back
		/// into that array. The palette's size is therefore bounded by the array the caller chose,
		/// since no length parameter is passed.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgPalette"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, [In, Out] byte[] pPal);
		/// <summary>
		/// This applies the same ref-RECT pattern, with the rectangle read in place from the
		/// caller's struct.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLineRemoval"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecLineRemoval(int sid, IntPtr hPage, ref RECT pRect);
		/// <summary>
		/// This pointer form allows IntPtr.Zero in place of a rectangle.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLineRemoval"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecLineRemoval(int sid, IntPtr hPage, IntPtr pRect);
		/// <summary>
		/// pImg is filled for the image selected by iiImg. [In, Out] is what brings the native
		/// values back into the managed object; without it a class argument is marshalled in only.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgInfo(int sid, IntPtr hPage, IMAGEINDEX iiImg, [In, Out] IMG_INFO pImg);
		/// <summary>
		/// This takes no sid, only a page handle, an image index and the integer nLine. Results
		/// return through the [In, Out] RLINE argument.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLineInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLineInfo(IntPtr hPage, IMAGEINDEX iiImg, [In, Out] RLINE pLine, int nLine);
		/// <summary>
		/// This uses the same shape as the line query, with a CELL_INFO receiving the data for the
		/// frame numbered by nFrame.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFrameInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFrameInfo(IntPtr hPage, IMAGEINDEX iiImg, [In, Out] CELL_INFO pFrame, int nFrame);
		/// <summary>
		/// The last argument is a bare pointer with no managed structure behind it, so callers pass
		/// an IntPtr value directly.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDetectFillingMethod"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecDetectFillingMethod(int sid, IntPtr hPage, IntPtr reserved);
		/// <summary>
		/// The zone numbered by nZone is read into the caller's _ZONE object, and [In, Out] copies
		/// the native fields back after the call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneInfo(IntPtr hPage, IMAGEINDEX iiImage, [In, Out] _ZONE zone, int nZone);
		/// <summary>
		/// This has the same signature as the OCR zone query but binds a separate export, so the
		/// two cannot be swapped without changing which native function runs.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneInfo(IntPtr hPage, IMAGEINDEX iiImg, [In, Out] _ZONE zone, int nZone);
		/// <summary>
		/// The zone is marked [In] only, so anything the native side writes into it is not copied
		/// back to the managed _ZONE.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecInsertZone"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecInsertZone(IntPtr hPage, IMAGEINDEX iiImg, [In] _ZONE zone, int nZone);
		/// <summary>
		/// The rectangle is passed by reference and nZone selects the target. Unlike the image-area
		/// calls, there is no IntPtr overload, so a RECT must always be supplied.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecAddZoneRect"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecAddZoneRect(IntPtr hPage, IMAGEINDEX iiImg, ref RECT pRect, int nZone);
		/// <summary>
		/// This mirrors the add call with the same argument shape. Only the export differs.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSubZoneRect"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSubZoneRect(IntPtr hPage, IMAGEINDEX iiImg, ref RECT pRect, int nZone);
		/// <summary>
		/// This is also [In] only: the managed _ZONE is read, and no changes flow back.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecUpdateZone"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecUpdateZone(IntPtr hPage, IMAGEINDEX iiImg, [In] _ZONE zone, int nZone);
		/// <summary>
		/// nRects gives the element count of pRects separately from the array's length. It should
		/// equal or be less than pRects.Length. For example, a three-rectangle layout is passed as
		/// new RECT[3] with nRects = 3.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetZoneLayout"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetZoneLayout(IntPtr hPage, IMAGEINDEX iiImg, RECT[] pRects, int nRects, int nZone);
		/// <summary>
		/// ppRects returns the address of a native RECT array and pCount its element count. Reading
		/// it means stepping Marshal.SizeOf of RECT bytes per element: with pCount = 3 the structs
		/// start at offsets 0, s and 2s from the returned address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneLayout"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneLayout(IntPtr hPage, IMAGEINDEX iiImg, out IntPtr ppRects, out int pCount, int nZone);
		/// <summary>
		/// This is the OCR-zone counterpart of the zone update, with the same [In]-only _ZONE.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecUpdateOCRZone"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecUpdateOCRZone(IntPtr hPage, IMAGEINDEX iiImg, [In] _ZONE zone, int nZone);
		/// <summary>
		/// The mode is passed by value, and UserRect by reference with no pointer overload, so a
		/// rectangle is always given.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLocateHandwriting"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecLocateHandwriting(int sid, IntPtr hPage, LOCATEHANDWRITINGMODE mode, ref RECT UserRect);
		/// <summary>
		/// phPage returns a handle value distinct from the hPage argument, plus the same
		/// mode-and-rectangle pair as the locate call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCreateHandwritingPage"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecCreateHandwritingPage(int sid, IntPtr hPage, out IntPtr phPage, CREATEHANDWRINGPAGEMODE mode, ref RECT UserRect);
		/// <summary>
		/// This returns a native array address and count in the same shape as the OCR layout query,
		/// for the zone numbered by nZone.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneLayout"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneLayout(IntPtr hPage, IMAGEINDEX iiImg, out IntPtr ppRects, out int pCount, int nZone);
		/// <summary>
		/// ppPoints and pCount describe a native POINT-sized array that the caller walks by
		/// address. The marshaler copies nothing beyond the pointer and the count.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneNodeArray"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneNodeArray(IntPtr hPage, IMAGEINDEX iiImg, out IntPtr ppPoints, out int pCount, int nZone);
		/// <summary>
		/// This is the OCR counterpart of the node-array query, with an identical signature and a
		/// different export.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneNodeArray"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneNodeArray(IntPtr hPage, IMAGEINDEX iiImg, out IntPtr ppPoints, out int pCount, int nZone);
		/// <summary>
		/// ppName receives an address only. The import's CharSet has no effect on IntPtr outputs,
		/// so the text at that address is read with whatever encoding the export writes.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneFormFieldName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneFormFieldName(IntPtr hPage, int nZone, out IntPtr ppName);
		/// <summary>
		/// This returns the zone name as an address in the same way as the form-field name.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneNameW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneNameW(IntPtr hPage, int nZone, out IntPtr ppName);
		/// <summary>
		/// The OCR form-field name is returned as a bare address in the same way.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneFormFieldName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneFormFieldName(IntPtr hPage, int nZone, out IntPtr ppName);
		/// <summary>
		/// The OCR zone name uses the same out-address shape as the other name queries.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneNameW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneNameW(IntPtr hPage, int nZone, out IntPtr ppName);
		/// <summary>
		/// Unlike the other zone setters, this one takes a sid as well as the page handle, and the
		/// rectangle is passed by reference.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecUpdateAnchorZone"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecUpdateAnchorZone(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pRect, int nZone);
		/// <summary>
		/// The anchor text comes back as an address, with nZone selecting the zone.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetAnchorText"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetAnchorText(IntPtr hPage, int nZone, out IntPtr ppText);
		/// <summary>
		/// The anchor's regular expression is returned by address. Turning it into a managed string
		/// is left to the caller.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetAnchorRegExp"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetAnchorRegExp(IntPtr hPage, int nZone, out IntPtr ppRegExp);
		/// <summary>
		/// drift is an out SIZE. Its value is copied into the caller's struct, so no native address
		/// comes back with it.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetAnchorDrift"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetAnchorDrift(IntPtr hPage, IMAGEINDEX iiImg, int nZone, out SIZE drift);
		/// <summary>
		/// BarBinary is marshalled as a 4-byte Win32 BOOL. pBarEna carries no count, so its length
		/// must match what the native side reads.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetZoneBarTypes"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetZoneBarTypes(IntPtr hPage, int nZone, BAR_ENA[] pBarEna, [MarshalAs(UnmanagedType.Bool)] bool BarBinary);
		/// <summary>
		/// The caller's BAR_ENA array is filled through [In, Out]. Both flags come back as 4-byte
		/// BOOLs, and any nonzero value becomes true on the managed side.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneBarTypes"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneBarTypes(int sid, IntPtr hPage, int nZone, [In, Out] BAR_ENA[] pBarEna, [MarshalAs(UnmanagedType.Bool)] out bool BarBinary, [MarshalAs(UnmanagedType.Bool)] out bool bZonelevel);
		/// <summary>
		/// This is the OCR-zone version of the bar-type query, with the same array and flag
		/// marshalling.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneBarTypes"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneBarTypes(int sid, IntPtr hPage, int nZone, [In, Out] BAR_ENA[] pBarEna, [MarshalAs(UnmanagedType.Bool)] out bool BarBinary, [MarshalAs(UnmanagedType.Bool)] out bool bZonelevel);
		/// <summary>
		/// refAnchors is passed without a length, so the array size is dictated by what the native
		/// function reads for the given mode.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetZoneRefAnchors"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetZoneRefAnchors(IntPtr hPage, int nZone, REF_ANCHOR_MODE mode, int[] refAnchors);
		/// <summary>
		/// mode comes back through out. refAnchors is a caller-sized buffer that [In, Out] refills
		/// from native memory.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneRefAnchors"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneRefAnchors(IntPtr hPage, int nZone, out REF_ANCHOR_MODE mode, [In, Out] int[] refAnchors);
		/// <summary>
		/// key is marshalled as a null-terminated UTF-16 string for the duration of the call. The
		/// value returns as an address in ppValue.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetTemplateAttributeW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetTemplateAttributeW(IntPtr hPage, string key, out IntPtr ppValue);
		/// <summary>
		/// prevkey is turned into a UTF-16 pointer, and a null prevkey reaches native code as a
		/// null pointer. Each call returns both the next key and its value as addresses, so the
		/// next call can be fed with the key just returned.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextTemplateAttributeW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextTemplateAttributeW(IntPtr hPage, string prevkey, out IntPtr ppKey, out IntPtr ppValue);
		/// <summary>
		/// This is the zone-level attribute lookup, with nZone added before the key.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneAttributeW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneAttributeW(IntPtr hPage, int nZone, string key, out IntPtr ppValue);
		/// <summary>
		/// This has the same shape as the zone attribute lookup but binds the OCR-zone export.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneAttributeW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneAttributeW(IntPtr hPage, int nZone, string key, out IntPtr ppValue);
		/// <summary>
		/// This enumerates zone attributes by previous key, returning key and value addresses as
		/// the template version does.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextZoneAttributeW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextZoneAttributeW(IntPtr hPage, int nZone, string prevkey, out IntPtr ppKey, out IntPtr ppValue);
		/// <summary>
		/// This is the OCR-zone enumeration, with the same prevkey, ppKey and ppValue pattern.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextOCRZoneAttributeW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextOCRZoneAttributeW(IntPtr hPage, int nZone, string prevkey, out IntPtr ppKey, out IntPtr ppValue);
		/// <summary>
		/// ppBuffer is a native address and pSize its size as reported by the export. The signature
		/// does not state the unit of pSize.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneText"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneText(int sid, IntPtr hPage, int nZone, out IntPtr ppBuffer, out int pSize);
		/// <summary>
		/// pTmplLib is passed as UTF-16 and bLoadSTS as a 4-byte BOOL. pphFormTmplArray returns the
		/// address of a native array of pCount handles. The find and free calls below take IntPtr[]
		/// instead, so the caller must copy pCount pointer-sized entries out first, for example
		/// with Marshal.Copy.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLoadFormTemplateLibraryW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecLoadFormTemplateLibraryW(int sid, string pTmplLib, [MarshalAs(UnmanagedType.Bool)] bool bLoadSTS, out IntPtr pphFormTmplArray, out int pCount);
		/// <summary>
		/// The handle array is marshalled from a managed IntPtr[], with nTmpl giving how many
		/// entries to use. bFreeAll is a 4-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFreeFormTemplateArray"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFreeFormTemplateArray(IntPtr[] hFormTmplArray, int nTmpl, [MarshalAs(UnmanagedType.Bool)] bool bFreeAll);
		/// <summary>
		/// FormPage comes back by value through out int. The full name and path come back as
		/// addresses.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFormTemplateInfoW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFormTemplateInfoW(IntPtr hFormTmpl, out IntPtr ppFullName, out IntPtr ppFormPath, out int FormPage);
		/// <summary>
		/// This takes a page handle rather than a template handle and returns the name by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFormTemplateNameW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFormTemplateNameW(IntPtr hPage, out IntPtr ppFormName);
		/// <summary>
		/// The template handles go in as IntPtr[] plus nTmpl, and FormPath as UTF-16. FirstPage and
		/// LastPage are passed by value. hFormTmplCollection has the shape taken by
		/// _kRecGetFindFormTemplateInfoW, and BestMatchingId the shape of the MatchId parameter of
		/// _kRecGetMatchingInfoW. Confidence and nMatching return as plain integers.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFindFormTemplateW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFindFormTemplateW(int sid, IntPtr hPage, IntPtr[] hFormTmplArray, int nTmpl, string FormPath, int FirstPage, int LastPage, out IntPtr hFormTmplCollection, out IntPtr BestMatchingId, out int Confidence, out int nMatching);
		/// <summary>
		/// ppInfo receives an address from the collection handle produced by the find call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFindFormTemplateInfoW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFindFormTemplateInfoW(IntPtr hFormTmplCollection, out IntPtr ppInfo);
		/// <summary>
		/// This is the fullest form of the matching-info query, with every output requested through
		/// out parameters.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetMatchingInfoW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetMatchingInfoW(IntPtr MatchId, out IntPtr ppFullName, out IntPtr ppFormPath, out int FormPage, out int PageCount);
		/// <summary>
		/// PageCount is typed IntPtr here, so passing IntPtr.Zero skips it while the other outputs
		/// are still filled.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetMatchingInfoW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetMatchingInfoW(IntPtr MatchId, out IntPtr ppFullName, out IntPtr ppFormPath, out int FormPage, IntPtr PageCount);
		/// <summary>
		/// Only ppFullName is an out parameter. The path, page and count slots can all be
		/// IntPtr.Zero when those values are not wanted.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetMatchingInfoW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetMatchingInfoW(IntPtr MatchId, out IntPtr ppFullName, IntPtr ppFormPath, IntPtr FormPage, IntPtr PageCount);
		/// <summary>
		/// pCells is an unmanaged block the caller builds, for example with Marshal.AllocHGlobal
		/// and StructureToPtr. nCells gives how many entries it holds, since the marshaler sees
		/// only an address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCombCells"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetCombCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, IntPtr pCells, int nCells);
		/// <summary>
		/// This returns the comb cells as a native address plus a count in pnCells, the mirror
		/// image of the setter's input.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetCombCells"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetCombCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, out IntPtr ppCells, out int pnCells);
		/// <summary>
		/// The state enum is passed by value. The page handle and zone index identify the target.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetUserZoneFTEState"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetUserZoneFTEState(IntPtr hPage, int nZone, FTE_ZONE_STATE state);
		/// <summary>
		/// All three outputs are requested. ppDataRuleName returns an address, while pInfo and
		/// pNumModChar return values.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneFormRecognitionState"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneFormRecognitionState(IntPtr hPage, int xZone, out FORMRECOGNITIONSTATE pInfo, out int pNumModChar, out IntPtr ppDataRuleName);
		/// <summary>
		/// This overload drops the data-rule-name output by typing it as IntPtr, so IntPtr.Zero can
		/// be passed.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneFormRecognitionState"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneFormRecognitionState(IntPtr hPage, int xZone, out FORMRECOGNITIONSTATE pInfo, out int pNumModChar, IntPtr ppDataRuleName);
		/// <summary>
		/// This keeps only pInfo as an out parameter. Both the count and the name pointer can be
		/// IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRZoneFormRecognitionState"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRZoneFormRecognitionState(IntPtr hPage, int xZone, out FORMRECOGNITIONSTATE pInfo, IntPtr pNumModChar, IntPtr ppDataRuleName);
		/// <summary>
		/// The six overloads of this export cover different mixes of wanted and unwanted outputs.
		/// Each IntPtr slot can be IntPtr.Zero. Here the code and message are requested and the XML
		/// slot is skipped.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLastErrorExW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLastErrorExW(out int pErrExt, out IntPtr ppErrStr, IntPtr ppErrXml);
		/// <summary>
		/// Here all three outputs are requested as out parameters.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLastErrorExW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLastErrorExW(out int pErrExt, out IntPtr ppErrStr, out IntPtr ppErrXml);
		/// <summary>
		/// This asks only for the message address, skipping both the code and the XML.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLastErrorExW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLastErrorExW(IntPtr pErrExt, out IntPtr ppErrStr, IntPtr ppErrXml);
		/// <summary>
		/// This asks only for the extended error code.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLastErrorExW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLastErrorExW(out int pErrExt, IntPtr ppErrStr, IntPtr ppErrXml);
		/// <summary>
		/// This requests no outputs. Every slot can be IntPtr.Zero, and only the RECERR status
		/// returns.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLastErrorExW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLastErrorExW(IntPtr pErrExt, IntPtr ppErrStr, IntPtr ppErrXml);
		/// <summary>
		/// This asks only for the XML address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLastErrorExW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLastErrorExW(IntPtr pErrExt, IntPtr ppErrStr, out IntPtr ppErrXml);
		/// <summary>
		/// This is the only import here whose return type is RETCODEINFO rather than RECERR. The
		/// symbol name comes back as an address in ppErrSym.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetErrorInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RETCODEINFO _kRecGetErrorInfo(RECERR errCode, out IntPtr ppErrSym);
		/// <summary>
		/// pBuffer is a writable UTF-16 buffer whose capacity the caller sets before the call.
		/// bufSize is passed by reference, so the native side can read the offered size and write a
		/// different one back. errStr goes in as UTF-16.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetErrorUIText"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetErrorUIText(RECERR errCode, int errLong, string errStr, StringBuilder pBuffer, ref int bufSize);
		/// <summary>
		/// CellIndex selects the cell within the zone numbered xZone, and pCellInfo is refilled
		/// through [In, Out].
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetCellInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetCellInfo(IntPtr hPage, IMAGEINDEX iiImg, int xZone, int CellIndex, [In, Out] CELL_INFO pCellInfo);
		/// <summary>
		/// Position is a POINT passed by value, while pRect is passed by reference. bVertical is a
		/// 4-byte BOOL. The line width, style and colour go in as plain values.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSplitCells"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSplitCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, [MarshalAs(UnmanagedType.Bool)] bool bVertical, ref RECT pRect, POINT Position, int LineWidth, RLSTYLE LineStyle, int lineColor);
		/// <summary>
		/// This has no pointer overload, so a rectangle is always supplied by reference.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecMergeCells"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecMergeCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, ref RECT pRect);
		/// <summary>
		/// The cell name returns as an address, selected by zone and cell index.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetCellName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetCellName(IntPtr hPage, int xZone, int cellIndex, out IntPtr ppName);
		/// <summary>
		/// This is the OCR counterpart of the cell-name query, with an identical argument shape.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRCellName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRCellName(IntPtr hPage, int xZone, int cellIndex, out IntPtr ppName);
		/// <summary>
		/// Like the OCR zone text query, this returns a text address plus a size, here for one cell
		/// of one zone.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRTableCellText"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRTableCellText(int sid, IntPtr hPage, int nZone, int nCell, out IntPtr ppText, out int pSize);
		/// <summary>
		/// The setter takes CELL_INFO_Internal, not the CELL_INFO type used by the getters. nCells
		/// must match the number of array entries the native side should read.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCells"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, CELL_INFO_Internal[] pCells, int nCells);
		/// <summary>
		/// The horizontal splitters return as a native array address and a count.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetHSplitters"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetHSplitters(IntPtr hPage, IMAGEINDEX iiImg, int xZone, out IntPtr ppSplitters, out int pCount);
		/// <summary>
		/// This is the vertical counterpart, with the same address-and-count output.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetVSplitters"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetVSplitters(IntPtr hPage, IMAGEINDEX iiImg, int xZone, out IntPtr ppSplitters, out int pCount);
		/// <summary>
		/// ppLetter and pCount describe a native array. Walking it means stepping by the marshalled
		/// size of one letter struct.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLetters"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLetters(IntPtr hPage, IMAGEINDEX iiImage, out IntPtr ppLetter, out int pCount);
		/// <summary>
		/// The LETTERSTRENGTH value comes first, before the page handle. pLetters is a caller-built
		/// unmanaged block described by nLetters.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetLetters"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetLetters(LETTERSTRENGTH towhere, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pLetters, int nLetters);
		/// <summary>
		/// The colour table returns as an address plus an element count.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLetterPalette"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLetterPalette(IntPtr hPage, out IntPtr ppColours, out int pCount);
		/// <summary>
		/// ahPage is marshalled as an array of pointer-sized handles, and nPages gives how many of
		/// them are read. pFilename is UTF-16.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecConvert2DTXT"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecConvert2DTXT(int sid, IntPtr[] ahPage, int nPages, string pFilename);
		/// <summary>
		/// This is the same conversion with an added image index between the page count and the
		/// filename.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecConvert2DTXTEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecConvert2DTXTEx(int sid, IntPtr[] ahPage, int nPages, IMAGEINDEX iiImg, string pFilename);
		/// <summary>
		/// This takes only a page handle and returns an address and a count.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetChoiceStr"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetChoiceStr(IntPtr hPage, out IntPtr ppChoices, out int pCount);
		/// <summary>
		/// The suggestion strings return as an address and a count, in the same shape as the choice
		/// query.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetSuggestionStr"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetSuggestionStr(IntPtr hPage, out IntPtr ppSuggestions, out int pCount);
		/// <summary>
		/// The font face strings use the same address-and-count output.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFontFaceStr"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFontFaceStr(IntPtr hPage, out IntPtr ppFontFaces, out int pCount);
		/// <summary>
		/// pCount is a pointer-sized unsigned value, unlike the int counts elsewhere. On a 64-bit
		/// process UIntPtr.ToUInt32 throws OverflowException if the value exceeds uint.MaxValue,
		/// while ToUInt64 always succeeds.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetModulesInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetModulesInfo(out IntPtr ppModules, out UIntPtr pCount);
		/// <summary>
		/// The callback table is marked [In], so nothing the native side writes into it is copied
		/// back.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetIOStreamCB"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetIOStreamCB([In] _IOSTREAM_CB api);
		/// <summary>
		/// callback is a bare address, so the caller can pass IntPtr.Zero or a pointer from
		/// Marshal.GetFunctionPointerForDelegate.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCBProgMon"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetCBProgMon(int sid, IntPtr callback, IntPtr pContext);
		/// <summary>
		/// The delegate is marshalled as a native function pointer. The managed delegate must stay
		/// reachable for as long as native code may call it, otherwise the garbage collector can
		/// free the thunk behind that pointer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetCBProgMon"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetCBProgMon(int sid, [MarshalAs(UnmanagedType.FunctionPtr)] PROGMON_CB.CallBackDelegate callback, IntPtr pContext);
		/// <summary>
		/// The STATISTIC object is refilled through [In, Out] for the given sid.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetStatistics"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetStatistics(int sid, [In, Out] STATISTIC pStat);
		/// <summary>
		/// pImageFiles goes in as an array of pointer-sized values and the callback as a delegate.
		/// The same lifetime rule as the progress callback applies to the delegate while native
		/// code can call it.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecProcessPages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecProcessPages(int sid, string pDocFile, IntPtr[] pImageFiles, [MarshalAs(UnmanagedType.FunctionPtr)] ONETOUCH_CB.CallBackDelegate callback, IntPtr pContext, string pTemplate);
		/// <summary>
		/// The callback is typed as a bare address here, so IntPtr.Zero can mean no callback.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecProcessPages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecProcessPages(int sid, string pDocFile, IntPtr[] pImageFiles, IntPtr callback, IntPtr pContext, string pTemplate);
		/// <summary>
		/// pImageFiles becomes a single IntPtr, so the caller supplies an already-prepared native
		/// block or IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecProcessPages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecProcessPages(int sid, string pDocFile, IntPtr pImageFiles, [MarshalAs(UnmanagedType.FunctionPtr)] ONETOUCH_CB.CallBackDelegate callback, IntPtr pContext, string pTemplate);
		/// <summary>
		/// Both the file list and the callback are bare addresses in this overload.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecProcessPages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecProcessPages(int sid, string pDocFile, IntPtr pImageFiles, IntPtr callback, IntPtr pContext, string pTemplate);
		/// <summary>
		/// The Ex export has the same four-way overload set as the plain one. This form takes an
		/// array and a delegate.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecProcessPagesEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecProcessPagesEx(int sid, string pDocFile, IntPtr[] pImageFiles, [MarshalAs(UnmanagedType.FunctionPtr)] ONETOUCH_CB.CallBackDelegate callback, IntPtr pContext, string pTemplate);
		/// <summary>
		/// This takes an array with a bare callback address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecProcessPagesEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecProcessPagesEx(int sid, string pDocFile, IntPtr[] pImageFiles, IntPtr callback, IntPtr pContext, string pTemplate);
		/// <summary>
		/// This takes a single file-list address with a delegate callback.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecProcessPagesEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecProcessPagesEx(int sid, string pDocFile, IntPtr pImageFiles, [MarshalAs(UnmanagedType.FunctionPtr)] ONETOUCH_CB.CallBackDelegate callback, IntPtr pContext, string pTemplate);
		/// <summary>
		/// Both arguments are bare addresses, so either can be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecProcessPagesEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecProcessPagesEx(int sid, string pDocFile, IntPtr pImageFiles, IntPtr callback, IntPtr pContext, string pTemplate);
		/// <summary>
		/// ppErrors is passed by ref, so the caller's current value goes in and any value written
		/// by the native side replaces it.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetRPPErrorList"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetRPPErrorList(ref IntPtr ppErrors);
		/// <summary>
		/// fromPage and the page-handle array with nPages are passed by value. pFilename is UTF-16.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecMakePagesSearchable"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecMakePagesSearchable(int sid, string pFilename, int fromPage, IntPtr[] ahPage, int nPages, IMAGEINDEX iiImg);
		/// <summary>
		/// forWrite is a 4-byte BOOL. pImg is refreshed through [In, Out], and pBitmap returns the
		/// address of the locked pixels without copying them.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecLockBitmap"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecLockBitmap(IntPtr hPage, IMAGEINDEX iiImg, [MarshalAs(UnmanagedType.Bool)] bool forWrite, [In, Out] IMG_INFO pImg, out IntPtr pBitmap);
		/// <summary>
		/// This takes both a source rectangle and a destination size by reference. The stretch,
		/// line-order, RGB-order and padding enums and the strict BOOL are passed by value.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgAreaEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgAreaEx(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, ref SIZE pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder, [MarshalAs(UnmanagedType.Bool)] bool strict, IMG_PADDING Padding, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// The source rectangle may be IntPtr.Zero here while the destination size is still given.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgAreaEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgAreaEx(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, ref SIZE pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder, [MarshalAs(UnmanagedType.Bool)] bool strict, IMG_PADDING Padding, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// The destination size may be IntPtr.Zero while the source rectangle is given.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgAreaEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgAreaEx(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, IntPtr pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder, [MarshalAs(UnmanagedType.Bool)] bool strict, IMG_PADDING Padding, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// Both the rectangle and the size may be null pointers. The remaining arguments match the
		/// other three forms.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgAreaEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgAreaEx(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, IntPtr pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder, [MarshalAs(UnmanagedType.Bool)] bool strict, IMG_PADDING Padding, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// method is an enum and level a plain int, both passed by value, with the area given by
		/// reference.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecForceDespeckleImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecForceDespeckleImg(int sid, IntPtr hPage, ref RECT pRect, DESPECKLE_METHOD method, int level);
		/// <summary>
		/// This pointer form lets the despeckle area be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecForceDespeckleImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecForceDespeckleImg(int sid, IntPtr hPage, IntPtr pRect, DESPECKLE_METHOD method, int level);
		/// <summary>
		/// color is a 32-bit unsigned value and flags a FILLAREA_FLAGS value, both passed
		/// unchanged.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFillImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFillImgArea(int sid, IntPtr hPage, ref RECT lpRect, uint color, FILLAREA_FLAGS flags);
		/// <summary>
		/// This is the same fill with lpRect as an address that may be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFillImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFillImgArea(int sid, IntPtr hPage, IntPtr lpRect, uint color, FILLAREA_FLAGS flags);
		/// <summary>
		/// The destination page and rectangle come first, then the source pair. Both rectangles are
		/// passed by reference.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCopyImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecCopyImgArea(int sid, IntPtr hPageDst, ref RECT rectDst, IntPtr hPageSrc, ref RECT rectSrc);
		/// <summary>
		/// The destination rectangle may be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCopyImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecCopyImgArea(int sid, IntPtr hPageDst, IntPtr rectDst, IntPtr hPageSrc, ref RECT rectSrc);
		/// <summary>
		/// The source rectangle may be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCopyImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecCopyImgArea(int sid, IntPtr hPageDst, ref RECT rectDst, IntPtr hPageSrc, IntPtr rectSrc);
		/// <summary>
		/// With both rectangles as addresses, either or both can be IntPtr.Zero. These four forms
		/// cover every combination.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCopyImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecCopyImgArea(int sid, IntPtr hPageDst, IntPtr rectDst, IntPtr hPageSrc, IntPtr rectSrc);
		/// <summary>
		/// This has the copy call's argument order with a trailing 32-bit colour.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecMergeImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecMergeImgArea(int sid, IntPtr hPageDst, ref RECT rectDst, IntPtr hPageSrc, ref RECT rectSrc, uint color);
		/// <summary>
		/// The destination rectangle may be a null pointer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecMergeImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecMergeImgArea(int sid, IntPtr hPageDst, IntPtr rectDst, IntPtr hPageSrc, ref RECT rectSrc, uint color);
		/// <summary>
		/// The source rectangle may be a null pointer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecMergeImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecMergeImgArea(int sid, IntPtr hPageDst, ref RECT rectDst, IntPtr hPageSrc, IntPtr rectSrc, uint color);
		/// <summary>
		/// Both rectangles are addresses, so any combination of the two can be null.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecMergeImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecMergeImgArea(int sid, IntPtr hPageDst, IntPtr rectDst, IntPtr hPageSrc, IntPtr rectSrc, uint color);
		/// <summary>
		/// ROIs is marshalled as a RECT array with nROIs as its count. pHoles and numHoles are
		/// passed by ref, so they go in with the caller's values and come back with the native
		/// ones. The two diameters are unsigned.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRemovePunchHoles"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecRemovePunchHoles(int sid, IntPtr hPage, RECT[] ROIs, int nROIs, ref IntPtr pHoles, ref int numHoles, PHOLE_FLAGS flags, uint minDiameter, uint maxDiameter);
		/// <summary>
		/// ROIs is a bare address here, so IntPtr.Zero can be passed with nROIs = 0.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecRemovePunchHoles"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecRemovePunchHoles(int sid, IntPtr hPage, IntPtr ROIs, int nROIs, ref IntPtr pHoles, ref int numHoles, PHOLE_FLAGS flags, uint minDiameter, uint maxDiameter);
		/// <summary>
		/// pSection is UTF-16. pUDitem is a writable buffer, with iSize as the offered capacity.
		/// pitemattrib comes back as a 32-bit unsigned value.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFirstItemUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFirstItemUD(int sid, string pSection, StringBuilder pUDitem, int iSize, out uint pitemattrib);
		/// <summary>
		/// This has the same export with pSection as an address, which allows IntPtr.Zero in place
		/// of a section name.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFirstItemUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFirstItemUD(int sid, IntPtr pSection, StringBuilder pUDitem, int iSize, out uint pitemattrib);
		/// <summary>
		/// Unlike the first-item call, this takes no section argument. It takes only the sid, the
		/// output buffer, its size and the attribute output.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextItemUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextItemUD(int sid, StringBuilder pUDitem, int iSize, out uint pitemattrib);
		/// <summary>
		/// pSection is only available as an address here, with no string overload, so a named
		/// section has to be marshalled by the caller.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecAddItemUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecAddItemUD(int sid, IntPtr pSection, string pUDitem, uint itemattrib);
		/// <summary>
		/// This binds kRecAddListUD under a different managed name with the section as an address,
		/// so IntPtr.Zero can be passed.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecAddListUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecAddListUDKeep(int sid, string filename, IntPtr pSection);
		/// <summary>
		/// This binds the same kRecAddListUD export with the section as a UTF-16 string.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecAddListUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecAddListUD(int sid, string filename, string section);
		/// <summary>
		/// This mirrors the add call, with the section as an address and the item and attribute
		/// passed in.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDeleteItemUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecDeleteItemUD(int sid, IntPtr pSection, string pUDitem, uint itemattrib);
		/// <summary>
		/// The section index here is a signed int, while the item lookup below takes unsigned
		/// indices.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetSection"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetSection(int sid, int nSectIndex, StringBuilder pSectName, int iSize);
		/// <summary>
		/// Both indices are uint. pItem is a caller-sized buffer, and pFlag returns as unsigned.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetSectItem"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetSectItem(int sid, uint nSectIndex, uint nItemIndex, StringBuilder pItem, int iSize, out uint pFlag);
		/// <summary>
		/// The section name goes in as UTF-16. The content returns as an address together with a
		/// 32-bit attribute.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetSectionContentW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetSectionContentW(int sid, string section, out IntPtr ppString, out uint pAttrib);
		/// <summary>
		/// This takes only the page handle and returns a status.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFreeImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFreeImg(IntPtr hPage);
		/// <summary>
		/// pPoint is converted in place through [In, Out]. nPoints must not exceed the array's
		/// length. The result is copied back into the same managed array.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformCoordinates"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformCoordinates(IntPtr hPage, IMAGEINDEX iiDst, IMAGEINDEX iiSrc, int nPoints, [In, Out] POINT[] pPoint);
		/// <summary>
		/// The rectangle and size go in by reference and BitsPerPixel as a 16-bit value. The result
		/// is a new handle in phPageOut.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, ref SIZE pDstSize, ushort BitsPerPixel, out IntPtr phPageOut);
		/// <summary>
		/// This transform takes the rectangle as an address that may be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, ref SIZE pDstSize, ushort BitsPerPixel, out IntPtr phPageOut);
		/// <summary>
		/// This transform takes the destination size as an address that may be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, IntPtr pDstSize, ushort BitsPerPixel, out IntPtr phPageOut);
		/// <summary>
		/// Both the rectangle and the size are addresses here, the last of the four combinations.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, IntPtr pDstSize, ushort BitsPerPixel, out IntPtr phPageOut);
		/// <summary>
		/// The palette transform takes no bit depth. Otherwise it matches the plain transform's
		/// arguments and its new handle output.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImgPalette"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, ref SIZE pDstSize, out IntPtr phPageOut);
		/// <summary>
		/// This palette form lets the source rectangle be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImgPalette"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, ref SIZE pDstSize, out IntPtr phPageOut);
		/// <summary>
		/// This palette form lets the destination size be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImgPalette"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, IntPtr pDstSize, out IntPtr phPageOut);
		/// <summary>
		/// Here both the rectangle and the size can be null pointers.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecTransformImgPalette"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecTransformImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, IntPtr pDstSize, out IntPtr phPageOut);
		/// <summary>
		/// CUT_INFO is refilled through [In, Out], which carries native writes back to the managed
		/// object.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDetectBook"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecDetectBook(int sid, IntPtr hPage, [In, Out] CUT_INFO pInfo);
		/// <summary>
		/// pBitmap is a managed byte array, pinned or copied for the call. xDst and yDst are passed
		/// as plain ints, and pImg is [In] only.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecPutImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecPutImgArea(int sid, [In] IMG_INFO pImg, byte[] pBitmap, IntPtr hPage, int xDst, int yDst, ref SIZE pDstSize);
		/// <summary>
		/// This uses the byte-array bitmap with a destination size that may be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecPutImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecPutImgArea(int sid, [In] IMG_INFO pImg, byte[] pBitmap, IntPtr hPage, int xDst, int yDst, IntPtr pDstSize);
		/// <summary>
		/// The bitmap is a native address here, so pixels already held in unmanaged memory can be
		/// passed without a managed copy.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecPutImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecPutImgArea(int sid, [In] IMG_INFO pImg, IntPtr pBitmap, IntPtr hPage, int xDst, int yDst, ref SIZE pDstSize);
		/// <summary>
		/// Both the bitmap and the size are addresses.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecPutImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecPutImgArea(int sid, [In] IMG_INFO pImg, IntPtr pBitmap, IntPtr hPage, int xDst, int yDst, IntPtr pDstSize);
		/// <summary>
		/// This returns pixel data as an address in ppBitmap and refreshes pImg through [In, Out].
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, ref SIZE pDstSize, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// The source rectangle may be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, ref SIZE pDstSize, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// The destination size may be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pSrcRect, IntPtr pDstSize, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// Both may be null pointers, the fourth combination of this export.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pSrcRect, IntPtr pDstSize, [In, Out] IMG_INFO pImg, out IntPtr ppBitmap);
		/// <summary>
		/// pBytes returns a 16-bit unsigned value. The rotation enum is passed by value.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecStartReadImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecStartReadImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, ref RECT pRect, IMG_ROTATE imgRotation, out ushort pBytes);
		/// <summary>
		/// This pointer form lets the read rectangle be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecStartReadImg"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecStartReadImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, IntPtr pRect, IMG_ROTATE imgRotation, out ushort pBytes);
		/// <summary>
		/// This returns a best-class handle, an unsigned confidence, an info array address with its
		/// count, and a 4-byte BOOL marshalled to bool.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecClassifyPage"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecClassifyPage(int sid, IntPtr hDCProject, IntPtr hPage, out IntPtr phDCBestClass, out uint confidence, out IntPtr ppClassifyInfo, out int pCount, [MarshalAs(UnmanagedType.Bool)] out bool isConfident);
		/// <summary>
		/// pFileName is UTF-16. nPage and phase are plain ints, and the result comes back as an
		/// address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCTextProcessorResultW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCTextProcessorResultW(IntPtr hDCProject, string pFileName, int nPage, int phase, out IntPtr ppResult);
		/// <summary>
		/// This has the same outputs as the page classifier, but the input is a file name and page
		/// number rather than a page handle.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecClassifyDocument"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecClassifyDocument(int sid, IntPtr hDCProject, string pFileName, int nPage, out IntPtr phDCBestClass, out uint confidence, out IntPtr ppClassifyInfo, out int pCount, [MarshalAs(UnmanagedType.Bool)] out bool isConfident);
		/// <summary>
		/// pText is passed as a UTF-16 string. The outputs match the other two classifiers.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecClassifyText"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecClassifyText(int sid, IntPtr hDCProject, string pText, out IntPtr phDCBestClass, out uint confidence, out IntPtr ppClassifyInfo, out int pCount, [MarshalAs(UnmanagedType.Bool)] out bool isConfident);
		/// <summary>
		/// Given a class handle, the name comes back by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCClassName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCClassName(IntPtr hDCClass, out IntPtr ppName);
		/// <summary>
		/// The folder is returned by address from the class handle.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCClassFolder"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCClassFolder(IntPtr hDCClass, out IntPtr ppFolder);
		/// <summary>
		/// pKey is UTF-16, and the attribute value comes back by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCClassAttribute"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCClassAttribute(IntPtr hDCClass, string pKey, out IntPtr ppValue);
		/// <summary>
		/// This is the enumeration form: a null pprevKey reaches native code as a null pointer, and
		/// key and value return as addresses.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextDCClassAttribute"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextDCClassAttribute(IntPtr hDCClass, string pprevKey, out IntPtr ppKey, out IntPtr ppValue);
		/// <summary>
		/// The original path comes back by address and the page number by value.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCDocumentOriginalPath"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCDocumentOriginalPath(IntPtr hDCDocument, out IntPtr ppPath, out int nPage);
		/// <summary>
		/// This looks up a document attribute by a UTF-16 key, with the value returned by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCDocumentAttribute"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCDocumentAttribute(IntPtr hDCDocument, string Key, out IntPtr ppValue);
		/// <summary>
		/// This enumerates document attributes with the same previous-key pattern as the class
		/// version.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextDCDocumentAttribute"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextDCDocumentAttribute(IntPtr hDCDocument, string prevKey, out IntPtr ppKey, out IntPtr ppValue);
		/// <summary>
		/// The document warnings return as an address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCDocumentWarningsW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCDocumentWarningsW(IntPtr hDCDocument, out IntPtr ppText);
		/// <summary>
		/// The class warnings are returned by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCClassWarningsW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCClassWarningsW(IntPtr hDCClass, out IntPtr ppText);
		/// <summary>
		/// The project-level warnings use the same address output.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCProjectWarningsW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCProjectWarningsW(IntPtr hDCProject, out IntPtr ppText);
		/// <summary>
		/// The file name and page select the entry, and the log file name returns by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCLogFileName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCLogFileName(IntPtr hDCProject, string pFileName, int nPage, out IntPtr ppLogFileName);
		/// <summary>
		/// The format enum goes in by value, and the extension list comes back as an address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgFileExtensions"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgFileExtensions(IMF_FORMAT format, out IntPtr ppExtensions);
		/// <summary>
		/// The language enum is passed by value, and the result returns as an address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCMetaWords"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCMetaWords(IntPtr hDCProject, LANGUAGES lang, out IntPtr ppMetaWordsXml);
		/// <summary>
		/// This has the same shape as the meta-words query.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCStopWords"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCStopWords(IntPtr hDCProject, LANGUAGES lang, out IntPtr ppStopWords);
		/// <summary>
		/// This works on a class handle rather than a project, with the result returned by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetDCClassNGrams"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetDCClassNGrams(IntPtr hDCClass, LANGUAGES lang, out IntPtr ppNGramsXml);
		/// <summary>
		/// The sid and project handle go in, and an info address comes out.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCheckDCProject"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecCheckDCProject(int sid, IntPtr hDCProject, out IntPtr ppInfo);
		/// <summary>
		/// This export name carries no kRec prefix. pMatch is a caller-sized UTF-16 buffer
		/// described by iSize.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "ClassifyPageT"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _ClassifyPageT(string pLibraryPath, string FileName, StringBuilder pMatch, int iSize);
		/// <summary>
		/// This is the OCR counterpart of the cell-info query, with the same [In, Out] CELL_INFO.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetOCRCellInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetOCRCellInfo(IntPtr hPage, IMAGEINDEX iiImg, int xZone, int CellIndex, [In, Out] CELL_INFO pCellInfo);
		/// <summary>
		/// Although this binding sets values, the array is marked [In, Out], so any native changes
		/// to pBarEna are copied back to the caller.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetBarTypes"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetBarTypes(int sid, [In, Out] BAR_ENA[] pBarEna);
		/// <summary>
		/// The count comes before the address here, the reverse of most list queries in this file.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetAllScanners"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetAllScanners(out int pCount, out IntPtr ppScanners);
		/// <summary>
		/// This takes an address of the same type that the scanner queries return in ppScanners.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDeleteScannerNames"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecDeleteScannerNames(IntPtr pScanners);
		/// <summary>
		/// This has the same outputs as the all-scanners query but is scoped by a sid.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanners"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetScanners(int sid, out int pCount, out IntPtr ppScanners);
		/// <summary>
		/// hWnd is a bare handle. The ini path and the customer ID go in as UTF-16, and iniLoc as
		/// an enum.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanInit"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecScanInit(IntPtr hWnd, string pScanIni, SCAN_INI iniLoc, string pISIScustID);
		/// <summary>
		/// The scanner name is UTF-16. The last argument is an unstructured address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScannerSelected"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetScannerSelected(int sid, string pScanner, IntPtr reserved);
		/// <summary>
		/// The selected scanner name returns as an address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerSelected"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetScannerSelected(int sid, out IntPtr ppScanner);
		/// <summary>
		/// This has the same output shape as the selected-scanner query but binds a different
		/// export.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScanner"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetScanner(int sid, out IntPtr ppScanner);
		/// <summary>
		/// pManufacturer is a writable buffer whose capacity the caller sets, with iSize passed to
		/// the native side.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerManufacturer"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetScannerManufacturer(int sid, StringBuilder pManufacturer, int iSize);
		/// <summary>
		/// The model name is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerModel"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetScannerModel(int sid, StringBuilder pModel, int iSize);
		/// <summary>
		/// The version text is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerVersion"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetScannerVersion(int sid, StringBuilder pVersion, int iSize);
		/// <summary>
		/// pSize is a pointer-sized count passed by ref, so it goes in as the caller's value and
		/// comes back as the native one. Both arrays are refilled through [In, Out], and
		/// PaperSource is passed by value.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetScannerSizesSupported"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR kRecGetScannerSizesSupported_(int sid, ref UIntPtr pSize, [In, Out] RSDPP[] PaperSizes, [In, Out] RSDPO[] Orientations, RSDPS PaperSource);
		/// <summary>
		/// The paper size is always given by reference, with no pointer overload.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanPaperSize"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetScanPaperSize(int sid, ref SIZE pPaperSize);
		/// <summary>
		/// The scan area rectangle is given by reference, with no pointer overload.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetScanArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetScanArea(int sid, ref RECT pRect);
		/// <summary>
		/// Only the delegate form of the callback exists here, so the delegate must stay reachable
		/// for as long as native code can call it.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecScanPages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecScanPages(int sid, string pImgFile, IMF_FORMAT ImgFileFormat, [MarshalAs(UnmanagedType.FunctionPtr)] ONETOUCH_CB.CallBackDelegate callback, IntPtr pContext);
		/// <summary>
		/// CharSet.Ansi converts symb_name to the system ANSI code page, so characters it cannot
		/// represent do not survive the conversion. pHasSetting is a bare address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSettingGetHandle"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetHandle(IntPtr root_of_query, string symb_name, out IntPtr ret_handle, IntPtr pHasSetting);
		/// <summary>
		/// The setting node's name comes back as an address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetName(IntPtr node, out IntPtr ppName);
		/// <summary>
		/// The value returns by address for the given setting handle.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetString"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetString(int sid, IntPtr sett, out IntPtr ppValue);
		/// <summary>
		/// This is the UString counterpart of the string getter, with the same shape.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetUString"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetUString(int sid, IntPtr sett, out IntPtr ppValue);
		/// <summary>
		/// The int array returns as an address with no count alongside it.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetIntArray"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetIntArray(int sid, IntPtr sett, out IntPtr ppValue);
		/// <summary>
		/// The double array returns as an address with no count alongside it.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetDoubleArray"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetDoubleArray(int sid, IntPtr sett, out IntPtr ppValue);
		/// <summary>
		/// The default getters take no sid, only the setting handle.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetStringDefault"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetStringDefault(IntPtr sett, out IntPtr ppDefault);
		/// <summary>
		/// The default UString value returns by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetUStringDefault"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetUStringDefault(IntPtr sett, out IntPtr ppDefault);
		/// <summary>
		/// The default int array returns by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetIntArrayDefault"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetIntArrayDefault(IntPtr sett, out IntPtr ppDefault);
		/// <summary>
		/// The default double array returns by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSettingGetDoubleArrayDefault"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSettingGetDoubleArrayDefault(IntPtr sett, out IntPtr ppDefault);
		/// <summary>
		/// The thumbnail info is refreshed through [In, Out], and the colour comes back as
		/// unsigned.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetThumbnailImgInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetThumbnailImgInfo(int sid, [In, Out] IMG_INFO pThumbnail, out uint pColor);
		/// <summary>
		/// The file name is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetTrainingFileName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetTrainingFileName(int sid, StringBuilder pFileName, int iSize);
		/// <summary>
		/// The bar type enum goes in by value, and the name comes back by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetBarTypeName"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetBarTypeName(BAR_TYPE BarType, out IntPtr ppName);
		/// <summary>
		/// The _BAR_INFO object is refilled through [In, Out]. CharSet.Ansi is set on this import.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecGetBarInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetBarInfo(BAR_TYPE BarType, [In, Out] _BAR_INFO pBarInfo);
		/// <summary>
		/// pCharbox is passed by reference, and bSpaceincl as a 4-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetHnrParams"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetHnrParams(int sid, ref HNR_BOXDATA pCharbox, [MarshalAs(UnmanagedType.Bool)] bool bSpaceincl);
		/// <summary>
		/// The setting name is UTF-16, and the value returns by address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetStringSettingW"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetStringSettingW(int sid, string setting, out IntPtr ppValue);
		/// <summary>
		/// Only pBarEnaOut carries [In, Out], so it is the array whose native writes are copied
		/// back by the marshaler.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCheckBarTypes"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecCheckBarTypes(int sid, BAR_ENA[] pBarEnaIn, [In, Out] BAR_ENA[] pBarEnaOut, BAR_ENA[] pBarEnaPrev);
		/// <summary>
		/// pBarEna is a caller-sized array refilled through [In, Out].
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetBarTypes"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetBarTypes(int sid, [In, Out] BAR_ENA[] pBarEna);
		/// <summary>
		/// This has the same array shape as the bar-type getter but binds a different export.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetAutoBarTypes"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetAutoBarTypes(int sid, [In, Out] BAR_ENA[] pBarEna);
		/// <summary>
		/// Both strings are marshalled as UTF-16.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecInit"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecInit(string companyName, string productName);
		/// <summary>
		/// This takes no arguments and returns only a status.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecQuit"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecQuit();
		/// <summary>
		/// The language is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetUILang"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetUILang(StringBuilder pLang, int iSize);
		/// <summary>
		/// The serial number is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetSerialNumber"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetSerialNumber(StringBuilder pSN, int iSize);
		/// <summary>
		/// hIFile is an existing file handle. The rectangle is given by reference, and bAppend is a
		/// 4-byte BOOL.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSaveImgArea(int sid, IntPtr hIFile, IMF_FORMAT Imgfileformat, IntPtr hPage, IMAGEINDEX img, ref RECT pRect, [MarshalAs(UnmanagedType.Bool)] bool bAppend);
		/// <summary>
		/// This pointer form lets the save rectangle be IntPtr.Zero.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveImgArea"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSaveImgArea(int sid, IntPtr hIFile, IMF_FORMAT Imgfileformat, IntPtr hPage, IMAGEINDEX img, IntPtr pRect, [MarshalAs(UnmanagedType.Bool)] bool bAppend);
		/// <summary>
		/// This takes a UTF-16 file name instead of a file handle. Otherwise it matches the
		/// handle-based save.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveImgAreaF"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSaveImgAreaF(int sid, string pFilename, IMF_FORMAT Imgfileformat, IntPtr hPage, IMAGEINDEX img, ref RECT pRect, [MarshalAs(UnmanagedType.Bool)] bool bAppend);
		/// <summary>
		/// This is the file-name save with the rectangle as an address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSaveImgAreaF"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSaveImgAreaF(int sid, string pFilename, IMF_FORMAT Imgfileformat, IntPtr hPage, IMAGEINDEX img, IntPtr pRect, [MarshalAs(UnmanagedType.Bool)] bool bAppend);
		/// <summary>
		/// pImg is refreshed through [In, Out], and the format comes back through out.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetImgFilePageInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetImgFilePageInfo(int sid, IntPtr hIFile, int nPage, [In, Out] IMG_INFO pImg, out IMF_FORMAT pFormat);
		/// <summary>
		/// This takes only the sid.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecDeleteSettingsCollection"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecDeleteSettingsCollection(int sid);
		/// <summary>
		/// The code page name is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetCodePage"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetCodePage(int sid, StringBuilder pCodePageName, int iSize);
		/// <summary>
		/// pCodePageName is UTF-16, pDesc is a caller-sized buffer, and the type comes back by
		/// value.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetCodePageInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetCodePageInfo(string pCodePageName, StringBuilder pDesc, int iSize, out OUTCODEPAGETYPE pCodePageType);
		/// <summary>
		/// The characters missing from the code page are written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecCheckCodePage"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecCheckCodePage(int sid, StringBuilder pMissingChrs, int iSize);
		/// <summary>
		/// This takes no sid, only a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFirstCodePage"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFirstCodePage(StringBuilder pCodePageName, int iSize);
		/// <summary>
		/// This has the same buffer shape as the first-code-page call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextCodePage"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextCodePage(StringBuilder pCodePageName, int iSize);
		/// <summary>
		/// pBuffLen is a pointer-sized unsigned length passed by ref, and pUniCode returns a single
		/// 16-bit char.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecConvertCodePage2Unicode"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecConvertCodePage2Unicode(int sid, byte[] pChar, ref nuint pBuffLen, out char pUniCode);
		/// <summary>
		/// A single char goes in. pExport is a caller-sized byte buffer filled through [In, Out],
		/// and pBuffLen carries its length in both directions.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecConvertUnicode2CodePage"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecConvertUnicode2CodePage(int sid, char UniCode, [In, Out] byte[] pExport, ref nuint pBuffLen);
		/// <summary>
		/// The filter text is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFilterPlus"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFilterPlus(int sid, StringBuilder pFilterPlus, int iSize);
		/// <summary>
		/// The language array carries no count, so its length must match what the native side
		/// reads.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetLanguages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetLanguages(int sid, LANG_ENA[] pLanguages);
		/// <summary>
		/// The caller allocates pLanguages, and [In, Out] copies the native values into it.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLanguages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLanguages(int sid, [In, Out] LANG_ENA[] pLanguages);
		/// <summary>
		/// This is page-scoped and has no sid. It uses the same array refill as the session-level
		/// getter.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetPageLanguages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetPageLanguages(IntPtr hPage, [In, Out] LANG_ENA[] pLanguages);
		/// <summary>
		/// The languages text is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLanguagesPlus"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLanguagesPlus(int sid, StringBuilder pOcrLplus, int iSize);
		/// <summary>
		/// pInfo is refilled through [In, Out] for the language enum given by value.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetLanguageInfo"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetLanguageInfo(LANGUAGES lang, [In, Out] LANGUAGE_INFO pInfo);
		/// <summary>
		/// pLanguages is a bare address here, so IntPtr.Zero can be passed when that array is not
		/// wanted.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFindLanguageEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFindLanguageEx(LANGUAGE_CODE coding, string pLangName, out LANGUAGES pLanguage, IntPtr pLanguages);
		/// <summary>
		/// This is the same export with pLanguages as a managed array filled through [In, Out].
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFindLanguageEx"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFindLanguageEx(LANGUAGE_CODE coding, string pLangName, out LANGUAGES pLanguage, [In, Out] LANG_ENA[] pLanguages);
		/// <summary>
		/// pInfo is [In] only, while pLanguages is refilled.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecFindLanguages"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecFindLanguages([In] LANGUAGE_INFO pInfo, [In, Out] LANG_ENA[] pLanguages);
		/// <summary>
		/// No size accompanies pName, so the capacity of the StringBuilder, set before the call, is
		/// the buffer the native side writes into, in ANSI under CharSet.Ansi.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecGetFirstVerticalDict"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFirstVerticalDict(out LANGUAGES pLang, StringBuilder pName);
		/// <summary>
		/// This has the same unsized ANSI buffer as the first-dictionary call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecGetNextVerticalDict"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextVerticalDict(out LANGUAGES pLang, StringBuilder pName);
		/// <summary>
		/// nDicts gives the count of pDicts entries to read, and CharSet.Ansi is set on this
		/// import.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecSetVerticalDictionaries"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetVerticalDictionaries(int sid, VDICTDESC[] pDicts, int nDicts);
		/// <summary>
		/// nSize is the capacity offered in pDicts, and pnDicts returns how many entries were
		/// filled.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "kRecGetVerticalDictionaries"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetVerticalDictionaries(int sid, [In, Out] VDICTDESC[] pDicts, int nSize, out int pnDicts);
		/// <summary>
		/// The file name is UTF-16, and the reserved argument is an unstructured address.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecSetUserDictionary"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecSetUserDictionary(int sid, string pFilename, IntPtr reserved);
		/// <summary>
		/// Both the file name and the section are caller-sized buffers, each with its own size
		/// argument.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetUserDictionary"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetUserDictionary(int sid, StringBuilder filename, int iFileSize, StringBuilder section, int iSectSize);
		/// <summary>
		/// The section buffer is typed IntPtr here, so IntPtr.Zero can be passed while the file
		/// name is still returned.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetUserDictionary"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetUserDictionary(int sid, StringBuilder filename, int iFileSize, IntPtr section, int iSectSize);
		/// <summary>
		/// The section name is written into a caller-sized buffer.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetFirstSectionUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetFirstSectionUD(int sid, StringBuilder section, int iSize);
		/// <summary>
		/// This has the same buffer shape as the first-section call.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetNextSectionUD"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetNextSectionUD(int sid, StringBuilder section, int iSize);
		/// <summary>
		/// The data rule ID returns as an address, selected by page handle and zone index.
		/// </summary>
		[DllImport(KERNELAPIDLL, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "kRecGetZoneDataRuleId"), SuppressUnmanagedCodeSecurity]
		private static extern RECERR _kRecGetZoneDataRuleId(IntPtr hPage, int nZone, out IntPtr ppDataRuleId);
		#endregion
	}
}
