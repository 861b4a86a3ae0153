using System;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	/// <summary>A PDF file opened for the optimizer: commands are collected, then Optimize writes the result.</summary>
	public sealed class OptDocument : IDisposable
	{
		private readonly DocumentHandle handle;

		internal OptDocument(DocumentHandle handle)
		{
			this.handle = handle;
		}

		public void OptAddCommand(string command)
		{
			ErrorCheck.RecAPI(PInvoke.rPdfOptAddCommandStr(handle, command));
		}

		public void Optimize(string fileName)
		{
			ErrorCheck.RecAPI(PInvoke.rPdfOptimize(handle, fileName));
		}

		public void Dispose()
		{
			handle.Dispose();
		}
	}
}
