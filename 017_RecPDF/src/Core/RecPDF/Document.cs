/*
 * Wraps an open RecPDF document handle and registers itself in the manager's documents map under
 * the raw handle value, so that handles the engine returns later can be mapped back to this
 * object. Dispose removes that entry and closes the handle only while it is still open.
 */
using System;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	public sealed class Document : IDisposable
	{
		private readonly Manager manager;
		internal readonly DocumentHandle handle;

		internal Document(Manager manager, DocumentHandle handle)
		{
			this.manager = manager;
			this.handle = handle;
			manager.documents[handle.DangerousGetHandle()] = this;
		}

		public int PageCount
		{
			get
			{
				UIntPtr count;
				ErrorCheck.RecAPI(PInvoke.rPdfGetPageCount(handle, out count));
				return (int)count.ToUInt32();
			}
		}

		public string Path
		{
			get
			{
				string path;
				ErrorCheck.RecAPI(PInvoke.rPdfGetPath(handle, out path));
				return path;
			}
		}

		/// <summary>The operation the document was added to, or null.</summary>
		public Operation Operation
		{
			get
			{
				OperationHandle operation;
				ErrorCheck.RecAPI(PInvoke.rPdfGetOp(handle, out operation));
				// The handle from rPdfGetOp serves only for the lookup; Find marks it invalid so
				// that releasing it does not cancel the operation.
				return manager.Find(operation);
			}
		}

		public void Dispose()
		{
			if (!handle.IsClosed)
			{
				manager.documents.Remove(handle.DangerousGetHandle());
				handle.Dispose();
			}
		}
	}
}
