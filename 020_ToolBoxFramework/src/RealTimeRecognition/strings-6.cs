/*
 * Creates a CActivationContext on construction and releases it through the dispose pattern, where
 * only the disposing path does cleanup.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	public class ToolBoxContext : IDisposable
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal CActivationContext pContext;

		public ToolBoxContext()
		{
			pContext = new CActivationContext();
		}

		private void DisposeManaged()
		{
			// The local copy means the null check and Dispose act on the same instance.
			CActivationContext cActivationContext = pContext;
			bool flag = cActivationContext != null;
			if (flag)
			{
				((IDisposable)cActivationContext).Dispose();
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
		}

		public void Dispose()
		{
			// Passing true runs the managed cleanup; finalization is then suppressed.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
