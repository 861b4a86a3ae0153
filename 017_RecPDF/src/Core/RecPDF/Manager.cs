/*
 * Owns a RecPDF library session. It opens documents and starts operations, and it keeps two maps
 * from raw handle values to the wrapper objects; Document and Operation fill these maps in their
 * constructors and remove their entries on Dispose. Dispose disposes the registered operations,
 * then the documents, and then quits the library.
 */
using System;
using System.Collections.Generic;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	public sealed class Manager : IDisposable
	{
		internal readonly Dictionary<IntPtr, Document> documents = new Dictionary<IntPtr, Document>();
		internal readonly Dictionary<IntPtr, Operation> operations = new Dictionary<IntPtr, Operation>();
		private bool disposed;

		internal Manager()
		{
		}

		public Document OpenDocument(string path)
		{
			DocumentHandle handle;
			ErrorCheck.RecAPI(PInvoke.rPdfOpen(path, null, out handle));
			return new Document(this, handle);
		}

		public Operation CreateOperation(params Document[] documents)
		{
			OperationHandle handle;
			ErrorCheck.RecAPI(PInvoke.rPdfOpStart(out handle));
			Operation operation = new Operation(this, handle);
			foreach (Document document in documents)
			{
				operation.AddDocument(document);
			}
			return operation;
		}

		public OptDocument OptOpenDocument(string path)
		{
			DocumentHandle handle;
			ErrorCheck.RecAPI(PInvoke.rPdfOptOpen(path, null, out handle));
			// Optimizer documents are not entered in the documents map, so Find never returns them
			// and Dispose does not close them.
			return new OptDocument(handle);
		}

		// Handles that the engine hands out again (rPdfGetOp, the file enumeration) stay owned by the objects that
		// opened them: they are only looked up here, never closed.
		internal Document Find(DocumentHandle handle)
		{
			Document document;
			documents.TryGetValue(handle.DangerousGetHandle(), out document);
			handle.SetHandleAsInvalid();
			return document;
		}

		internal Operation Find(OperationHandle handle)
		{
			Operation operation;
			operations.TryGetValue(handle.DangerousGetHandle(), out operation);
			handle.SetHandleAsInvalid();
			return operation;
		}

		public void Dispose()
		{
			if (disposed)
			{
				return;
			}
			disposed = true;
			// The values are copied to a list first because each Dispose removes its own entry
			// from the map being iterated; operations are released before documents.
			foreach (Operation operation in new List<Operation>(operations.Values))
			{
				operation.Dispose();
			}
			foreach (Document document in new List<Document>(documents.Values))
			{
				document.Dispose();
			}
			ErrorCheck.RecAPI(PInvoke.rPdfQuit());
		}
	}
}
