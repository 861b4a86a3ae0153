/*
 * Declares native entry points of the kernelapi and recpdf libraries, plus thin managed wrappers
 * over them, and every one returns the raw RECERR for the caller to check, for example through
 * ErrorCheck.RecAPI. Handles pass from call to call: rPdfOpen and rPdfOptOpen yield a
 * DocumentHandle, while rPdfOpStart and rPdfGetOp yield an OperationHandle. Page edits such as
 * rotate, delete, copy and move take both an operation and a document, and rPdfOpExecute then
 * takes the operation. Private externs sit behind public wrappers that derive array counts from
 * .NET array lengths, choose which security outputs to request, convert strings to UTF-8 or size a
 * path buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Text;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	internal class PInvoke
	{
		/// <summary>
		/// Names carry no extension; DllImport resolves each library when one of its imports is
		/// first called, so a missing library shows up as DllNotFoundException at that call.
		/// </summary>
		private const string KERNELAPIDLL = "kernelapi";
		private const string RECPDFIDLL = "recpdf";

		// kernelapi exports
		[DllImport(KERNELAPIDLL, EntryPoint="kRecFree", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		internal static extern RECERR _kRecFree(IntPtr pArray);

		// recpdf exports
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfInit();

		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfQuit();

		/// <summary>
		/// The W entry point is bound with CharSet.Unicode, so both strings cross as UTF-16 and no
		/// ANSI conversion can lose characters in file names or passwords.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint="rPdfOpenW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfOpen(string fileName, string password, out DocumentHandle handle);

		[DllImport(RECPDFIDLL, EntryPoint="rPdfCompactW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfCompact(string sourceFileName, string destinationFileName);

		/// <summary>
		/// This export has no wide-character variant, so it takes raw pointers and the public
		/// wrapper below supplies UTF-8 buffers.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint="rPdfUndoLastUpdate", CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfUndoLastUpdate_(IntPtr fileName, IntPtr password);
		public static RECERR rPdfUndoLastUpdate(string fileName, string password)
		{
			// The nested using blocks keep both UTF8String buffers alive until the native call has
			// returned and dispose them afterwards, so their Ptr values are valid only for the
			// duration of that call.
			using (UTF8String u8Filename = new UTF8String(fileName))
			using (UTF8String u8Password = new UTF8String(password))
			return rPdfUndoLastUpdate_(u8Filename.Ptr, u8Password.Ptr);
		}

		/// <summary>
		/// Takes a raw IntPtr rather than a DocumentHandle and carries a reliability contract
		/// promising no state corruption, so it can be invoked inside a constrained execution
		/// region by code that holds only the pointer value.
		/// </summary>
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		public static extern RECERR rPdfClose(IntPtr handle);

		/// <summary>
		/// Fetches the operation tied to an open document, as an alternative to starting a fresh
		/// one with rPdfOpStart.
		/// </summary>
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfGetOp(DocumentHandle handle, out OperationHandle ophandle);

		/// <summary>
		/// MarshalAs I1 reads the result as a one-byte bool; without it the default four-byte Win32
		/// BOOL marshaling would read bytes the native side never wrote.
		/// </summary>
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfFileHasText(DocumentHandle handle, UIntPtr position, [MarshalAs(UnmanagedType.I1)] out bool hasText);

		/// <summary>
		/// UIntPtr is a pointer-sized unsigned integer, so the count is 32 or 64 bits wide to match
		/// the process.
		/// </summary>
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfGetPageCount(DocumentHandle handle, out UIntPtr attribs);

		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfOpStart(out OperationHandle ophandle);

		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfOpAddFile(OperationHandle operation, DocumentHandle docHandle);

		/// <summary>
		/// Starts an enumeration: besides the first document it returns the total file count and an
		/// enumerator that rPdfOpGetNextFile advances and rPdfOpCloseFileEnumeration releases.
		/// </summary>
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfOpGetFirstFile(OperationHandle ophandle, out DocumentHandle handle, out UIntPtr numfiles, out FileEnumeratorHandle enumerator);

		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfOpGetNextFile(FileEnumeratorHandle enumerator, out DocumentHandle handle);

		/// <summary>
		/// Like rPdfClose, it takes a raw IntPtr under a reliability contract so release code
		/// holding only the pointer can call it.
		/// </summary>
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		public static extern RECERR rPdfOpCloseFileEnumeration(IntPtr enumerator);

		/// <summary>
		/// The position is a pointer-sized page index, passed as UIntPtr like every page index in
		/// this class.
		/// </summary>
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfOpRotatePage(OperationHandle operation, DocumentHandle handle, UIntPtr position, Rotation rotation);

		/// <summary>
		/// SizeParamIndex 3 names the zero-based fourth parameter, numPages, as the array length,
		/// so the marshaler copies exactly that many indexes in.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint = "rPdfOpDeletePages", CallingConvention = CallingConvention.StdCall)]
		private static extern RECERR rPdfOpDeletePages_(OperationHandle operation, DocumentHandle handle, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3), In] UIntPtr[] pageIndexArray, UIntPtr numPages);
		public static RECERR rPdfOpDeletePages(OperationHandle operation, DocumentHandle handle, UIntPtr[] pageIndexArray)
		{
			// Deriving the count from Length keeps array and count in step: indexes {0, 2} send
			// numPages 2. A null array throws NullReferenceException here, before any native call.
			return rPdfOpDeletePages_(operation, handle, pageIndexArray, (UIntPtr)pageIndexArray.Length);
		}

		/// <summary>
		/// SizeParamIndex 5 points at the final pages argument, the count of source indexes read
		/// from srchandle and placed at destposition in handle.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint = "rPdfOpCopyPages", CallingConvention = CallingConvention.StdCall)]
		private static extern RECERR rPdfOpCopyPages_(OperationHandle ophandle,
																									DocumentHandle handle,
																									UIntPtr destposition,
																									DocumentHandle srchandle,
																									[MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 5), In] UIntPtr[] otherPositions,
																									UIntPtr pages);
		public static RECERR rPdfOpCopyPages(OperationHandle ophandle, DocumentHandle handle, UIntPtr position, DocumentHandle otherHandle, UIntPtr[] otherPositions)
		{
			// The count is the Length of otherPositions; an array of three source indexes sends
			// pages 3.
			return rPdfOpCopyPages_(ophandle, handle, position, otherHandle, otherPositions, (UIntPtr)otherPositions.Length);
		}

		/// <summary>
		/// The source pages cross as raw IntPtr values, one per element, and SizeParamIndex 4 ties
		/// their number to pagecount; imageOnly goes across as a single byte.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint="rPdfOpInsertHPAGEs", CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfOpInsertHPAGEs_(OperationHandle ophandle,
																									DocumentHandle handle,
																									UIntPtr destposition,
																									[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=4), In] IntPtr[] srcpages,
																									UIntPtr pagecount,
																									[MarshalAs(UnmanagedType.I1)] bool imageOnly);
		public static RECERR rPdfOpInsertHPAGEs(OperationHandle ophandle, DocumentHandle handle, UIntPtr position, IntPtr[] srcpages, bool imageOnly)
		{
			// pagecount comes from srcpages.Length, so two page pointers send 2.
			return rPdfOpInsertHPAGEs_(ophandle, handle, position, srcpages, (UIntPtr)srcpages.Length, imageOnly);
		}

		/// <summary>
		/// Shares the page-pointer array layout of rPdfOpInsertHPAGEs, with SizeParamIndex 4 naming
		/// srcpagecount, but has no imageOnly flag.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint="rPdfOpMergeTextToPages", CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfOpMergeTextToPages_(OperationHandle ophandle,
																									DocumentHandle handle,
																									UIntPtr destposition,
																									[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=4), In] IntPtr[] srcpages,
																									UIntPtr srcpagecount);
		public static RECERR rPdfOpMergeTextToPages(OperationHandle ophandle, DocumentHandle handle, UIntPtr destposition, IntPtr[] srcpages)
		{
			return rPdfOpMergeTextToPages_(ophandle, handle, destposition, srcpages, (UIntPtr)srcpages.Length);
		}

		/// <summary>
		/// The indexes in otherPositions are pages of the same document, moved to destposition;
		/// SizeParamIndex 4 names the pages count.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint = "rPdfOpMovePages", CallingConvention = CallingConvention.StdCall)]
		private static extern RECERR rPdfOpMovePages_(OperationHandle ophandle,
																								DocumentHandle handle,
																								UIntPtr destposition,
																								[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=4), In] UIntPtr[] otherPositions,
																								UIntPtr pages);
		public static RECERR rPdfOpMovePages(OperationHandle ophandle, DocumentHandle handle, UIntPtr position, UIntPtr[] otherPositions)
		{
			// pages is otherPositions.Length, so moving pages {4, 5} sends 2.
			return rPdfOpMovePages_(ophandle, handle, position, otherPositions, (UIntPtr)otherPositions.Length);
		}

		/// <summary>
		/// Raw IntPtr and reliability contract, as for rPdfClose, so cancellation can run from
		/// release code.
		/// </summary>
		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		public static extern RECERR rPdfOpCancel(IntPtr ophandle);

		[DllImport(RECPDFIDLL, CallingConvention=CallingConvention.StdCall)]
		public static extern RECERR rPdfOpExecute(OperationHandle ophandle);

		/// <summary>
		/// Every rPdfGetPDFSecurityInfo_ extern binds the same wide-character export; they differ
		/// only in which of the five outputs are out parameters and which are plain IntPtr. The
		/// one-byte bool marshaling matches rPdfFileHasText.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint="rPdfGetPDFSecurityInfoW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfGetPDFSecurityInfo_(string fileName,
																								out Encryption encryption,
																								out UIntPtr keySize,
																								out Restrictions restrictions,
																								[MarshalAs(UnmanagedType.I1)] out bool hasMasterPassword,
																								[MarshalAs(UnmanagedType.I1)] out bool hasUserPassword);
		/// <summary>
		/// Requests all five outputs: encryption, key size, restrictions and both password flags.
		/// </summary>
		public static RECERR rPdfGetPDFSecurityInformation(string fileName,
																								out Encryption encryption,
																								out UIntPtr keySize,
																								out Restrictions restrictions,
																								out bool hasMasterPassword,
																								out bool hasUserPassword)
		{
			return rPdfGetPDFSecurityInfo_(fileName, out encryption, out keySize, out restrictions, out hasMasterPassword, out hasUserPassword);
		}

		/// <summary>
		/// Declaring the password flags as IntPtr lets the wrapper below send null pointers for
		/// outputs it does not want.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint="rPdfGetPDFSecurityInfoW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfGetPDFSecurityInfo_(string fileName,
																										out Encryption encryption,
																										out UIntPtr keySize,
																										out Restrictions restrictions,
																										IntPtr hasMasterPassword,
																										IntPtr hasUserPassword);
		/// <summary>
		/// Passes IntPtr.Zero for both password flags, so only encryption, key size and
		/// restrictions come back.
		/// </summary>
		public static RECERR rPdfGetPDFSecurityInformation(string fileName,
																										out Encryption encryption,
																										out UIntPtr keySize,
																										out Restrictions restrictions)
		{
			return rPdfGetPDFSecurityInfo_(fileName, out encryption, out keySize, out restrictions, IntPtr.Zero, IntPtr.Zero);
		}

		[DllImport(RECPDFIDLL, EntryPoint="rPdfGetPDFSecurityInfoW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfGetPDFSecurityInfo_(string fileName,
																										out Encryption encryption,
																										out UIntPtr keySize,
																										IntPtr restrictions,
																										[MarshalAs(UnmanagedType.I1)] out bool hasMasterPassword,
																										[MarshalAs(UnmanagedType.I1)] out bool hasUserPassword);
		/// <summary>
		/// Same export with restrictions sent as a null pointer; the password flags are returned.
		/// </summary>
		public static RECERR rPdfGetPDFSecurityInformation(string fileName,
																										out Encryption encryption,
																										out UIntPtr keySize,
																										out bool hasMasterPassword,
																										out bool hasUserPassword)
		{
			return rPdfGetPDFSecurityInfo_(fileName, out encryption, out keySize, IntPtr.Zero, out hasMasterPassword, out hasUserPassword);
		}

		[DllImport(RECPDFIDLL, EntryPoint="rPdfGetPDFSecurityInfoW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfGetPDFSecurityInfo_(string fileName,
																											IntPtr encryption,
																											IntPtr keySize,
																											IntPtr restrictions,
																											[MarshalAs(UnmanagedType.I1)] out bool hasMasterPassword,
																											[MarshalAs(UnmanagedType.I1)] out bool hasUserPassword);
		/// <summary>
		/// Only the two password flags are requested; encryption, key size and restrictions all go
		/// as IntPtr.Zero.
		/// </summary>
		public static RECERR rPdfGetPDFSecurityInformation(string fileName,
																											out bool hasMasterPassword,
																											out bool hasUserPassword)
		{
			return rPdfGetPDFSecurityInfo_(fileName, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out hasMasterPassword, out hasUserPassword);
		}

		[DllImport(RECPDFIDLL, EntryPoint="rPdfGetPDFSecurityInfoW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfGetPDFSecurityInfo_(string fileName,
																											out Encryption encryption,
																											out UIntPtr keySize,
																											IntPtr restrictions,
																											IntPtr hasMasterPassword,
																											IntPtr hasUserPassword);
		/// <summary>
		/// Only encryption and key size are returned; the other three outputs go as null pointers.
		/// </summary>
		public static RECERR rPdfGetPDFSecurityInformation(string fileName,
																											out Encryption encryption,
																											out UIntPtr keySize)
		{
			return rPdfGetPDFSecurityInfo_(fileName, out encryption, out keySize, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
		}

		[DllImport(RECPDFIDLL, EntryPoint="rPdfGetPDFSecurityInfoW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfGetPDFSecurityInfo_(string fileName,
																										IntPtr encryption,
																										IntPtr keySize,
																										out Restrictions restrictions,
																										IntPtr hasMasterPassword,
																										IntPtr hasUserPassword);
		/// <summary>
		/// Only restrictions are returned, with the four other outputs passed as IntPtr.Zero.
		/// </summary>
		public static RECERR rPdfGetPDFSecurityInformation(string fileName,
																										out Restrictions restrictions)
		{
			return rPdfGetPDFSecurityInfo_(fileName, IntPtr.Zero, IntPtr.Zero, out restrictions, IntPtr.Zero, IntPtr.Zero);
		}

		[DllImport(RECPDFIDLL, EntryPoint="rPdfGetPDFSecurityInfoW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfGetPDFSecurityInfo_(string fileName,
																											IntPtr encryption,
																											IntPtr keySize,
																											out Restrictions restrictions,
																											[MarshalAs(UnmanagedType.I1)] out bool hasMasterPassword,
																											[MarshalAs(UnmanagedType.I1)] out bool hasUserPassword);
		/// <summary>
		/// Returns restrictions and both password flags, leaving encryption and key size null.
		/// </summary>
		public static RECERR rPdfGetPDFSecurityInformation(string fileName,
																											out Restrictions restrictions,
																											out bool hasMasterPassword,
																											out bool hasUserPassword)
		{
			return rPdfGetPDFSecurityInfo_(fileName, IntPtr.Zero, IntPtr.Zero, out restrictions, out hasMasterPassword, out hasUserPassword);
		}

		[DllImport(RECPDFIDLL, EntryPoint="rPdfGetPathW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern RECERR rPdfGetPath_(DocumentHandle handle, StringBuilder buffer, UIntPtr bufferSize);
		/// <summary>
		/// The buffer is fixed at 65536 characters, and that Capacity is passed as the size, so the
		/// native side is told it may write up to 65536 characters.
		/// </summary>
		public static RECERR rPdfGetPath(DocumentHandle handle, out string path)
		{
			var sb = new StringBuilder(65536);
			RECERR rc = rPdfGetPath_(handle, sb, (UIntPtr)sb.Capacity);
			// The text is read whatever rc holds, so after a failure path holds whatever the
			// buffer then contains, possibly an empty string; callers must check rc before
			// trusting it.
			path = sb.ToString();
			return rc;
		}

		/// <summary>
		/// Opens a document through its own entry point and yields a DocumentHandle that
		/// rPdfOptAddCommandStr and rPdfOptimize then take.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint = "rPdfOptOpenW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern RECERR rPdfOptOpen(string Path, string Password, out DocumentHandle Handle);

		/// <summary>
		/// Commands are UTF-16 strings added one call at a time to the handle opened by
		/// rPdfOptOpen.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint = "rPdfOptAddCommandStrW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern RECERR rPdfOptAddCommandStr(DocumentHandle Handle, string Command);

		/// <summary>
		/// Takes the handle that received the commands, plus an output file name sent as UTF-16.
		/// </summary>
		[DllImport(RECPDFIDLL, EntryPoint = "rPdfOptimizeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern RECERR rPdfOptimize(DocumentHandle Handle, string OptFileName);
	}
}
