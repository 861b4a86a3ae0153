using System;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	public class CSDKException : Exception
	{
		RECERR code;
		int extendedCode;
		string extendedInfo, message;

		/// <summary>
		/// nolasterror: the code was returned on another thread (scanner calls) or before the engine was up,
		/// so the engine's last error information does not belong to it.
		/// </summary>
		[SecuritySafeCritical]
		internal CSDKException(RECERR code, bool nolasterror)
		{
			this.code = code;
			if (!nolasterror)
				RecAPI.kRecGetLastError(out extendedCode, out extendedInfo);
			message = GetText(code);
		}

		public override string Message
		{
			[SecuritySafeCritical]
			get
			{
				return message;
			}
		}

		[SecuritySafeCritical]
		public static void Check(RECERR rc, bool nolasterror = false)
		{
			Engine.RECERR = rc;
			if (((uint)rc & RecAPI.ERR_SEV_ERROR) != 0)
				throw new CSDKException(rc, nolasterror);
		}

		[SecuritySafeCritical]
		static string GetText(RECERR rc)
		{
			string text = null, symbol;
			if (RecAPI.kRecGetErrorUIText(rc, 0, null, out text) != RECERR.REC_OK || string.IsNullOrEmpty(text))
			{
				RecAPI.kRecGetErrorInfo(rc, out symbol);
				text = string.IsNullOrEmpty(symbol) ? ((uint)rc).ToString("X8") : symbol;
			}
			return text;
		}

		public RECERR Code
		{
			[SecuritySafeCritical]
			get
			{
				return code;
			}
		}

		public int ExtendedCode
		{
			[SecuritySafeCritical]
			get
			{
				return extendedCode;
			}
		}

		public string ExtendedInfo
		{
			[SecuritySafeCritical]
			get
			{
				return extendedInfo;
			}
		}

		[SecuritySafeCritical]
		public static RETCODEINFO GetErrorInfo(RECERR rc, out string symbol)
		{
			return RecAPI.kRecGetErrorInfo(rc, out symbol);
		}

		[SecuritySafeCritical]
		public static int GetExtendedCode()
		{
			int extended;
			RecAPI.kRecGetLastError(out extended);
			return extended;
		}

		/// <summary>
		/// The text of the code that Check met last on this thread.
		/// </summary>
		[SecuritySafeCritical]
		public static string GetMessage()
		{
			return GetText(Engine.RECERR);
		}
	}

	/// <summary>
	/// Engine.Init keeps one; when Engine.ForceQuit drops it, its finalizer quits the scanners and the engine.
	/// </summary>
	internal class EngineQuit
	{
		public int scanquit;

		bool apiplus;

		[SecuritySafeCritical]
		internal EngineQuit(bool apiplus)
		{
			this.apiplus = apiplus;
		}

		[SecuritySafeCritical]
		~EngineQuit()
		{
			for (; scanquit > 0; scanquit--)
				RecAPI.kRecScanQuit();
			if (apiplus)
				RecAPIPlus.RecQuitPlus();
			RecAPI.kRecQuit();
		}
	}
}
