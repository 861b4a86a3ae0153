/*
 * An exception that carries a RecAPI error code; the error type and symbol name are fetched from
 * the engine when it is constructed.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	/// <summary>An error code returned by the RecPDF library.</summary>
	public class RecAPIError : Exception
	{
		private readonly string symbol;

		public RecAPIError(RECERR rc)
		{
			ErrorCode = rc;
			ErrorType = RecAPI.kRecGetErrorInfo(rc, out symbol);
		}

		public RECERR ErrorCode { get; private set; }

		public RETCODEINFO ErrorType { get; private set; }

		public override string Message
		{
			// Falls back to the enum name when the engine gave no symbol.
			get { return symbol ?? ErrorCode.ToString(); }
		}
	}
}
