/*
 * Three SafeHandle types for RecPDF. Each one frees its native object with the matching engine
 * call when released: rPdfClose for documents, rPdfOpCancel for operations and
 * rPdfOpCloseFileEnumeration for file enumerations. Zero and -1 count as invalid, and the private
 * constructors leave creation to the interop marshaller.
 */
using System.Runtime.ConstrainedExecution;
using Microsoft.Win32.SafeHandles;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	public sealed class DocumentHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		private DocumentHandle()
			: base(true)
		{
		}

		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		protected override bool ReleaseHandle()
		{
			// Returning false on an engine error tells the runtime that the release failed.
			return !ErrorCheck.IsRecAPIError(PInvoke.rPdfClose(handle));
		}
	}

	public sealed class OperationHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		private OperationHandle()
			: base(true)
		{
		}

		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		protected override bool ReleaseHandle()
		{
			return !ErrorCheck.IsRecAPIError(PInvoke.rPdfOpCancel(handle));
		}
	}

	public sealed class FileEnumeratorHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		private FileEnumeratorHandle()
			: base(true)
		{
		}

		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		protected override bool ReleaseHandle()
		{
			return !ErrorCheck.IsRecAPIError(PInvoke.rPdfOpCloseFileEnumeration(handle));
		}
	}
}
