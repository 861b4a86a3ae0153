using System;
using System.Collections.Generic;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	/// <summary>
	/// Collects changes of the documents added to it; Execute applies them to the files. Disposing the operation
	/// frees it (rPdfOpCancel drops the changes that were not executed).
	/// </summary>
	public sealed class Operation : IDisposable
	{
		// position after the last page: (size_t)-1
		private static readonly UIntPtr End = new UIntPtr(UIntPtr.Size == 8 ? ulong.MaxValue : uint.MaxValue);

		private readonly Manager manager;
		private readonly OperationHandle handle;

		internal Operation(Manager manager, OperationHandle handle)
		{
			this.manager = manager;
			this.handle = handle;
			manager.operations[handle.DangerousGetHandle()] = this;
		}

		public IList<Document> Documents
		{
			get
			{
				List<Document> documents = new List<Document>();
				DocumentHandle document;
				UIntPtr count;
				FileEnumeratorHandle enumerator;
				ErrorCheck.RecAPI(PInvoke.rPdfOpGetFirstFile(handle, out document, out count, out enumerator));
				using (enumerator)
				{
					for (ulong i = 0; i < count.ToUInt64(); i++)
					{
						if (i > 0)
						{
							ErrorCheck.RecAPI(PInvoke.rPdfOpGetNextFile(enumerator, out document));
						}
						documents.Add(manager.Find(document));
					}
				}
				return documents;
			}
		}

		public void AddDocument(Document document)
		{
			ErrorCheck.RecAPI(PInvoke.rPdfOpAddFile(handle, document.handle));
		}

		public void DeletePage(Document document, int[] pages)
		{
			ErrorCheck.RecAPI(PInvoke.rPdfOpDeletePages(handle, document.handle, Positions(pages)));
		}

		/// <summary>Copies pages of source before page position of destination (-1: after its last page).</summary>
		public void CopyPage(Document destination, int position, Document source, int[] pages)
		{
			ErrorCheck.RecAPI(PInvoke.rPdfOpCopyPages(handle, destination.handle, Position(position), source.handle, Positions(pages)));
		}

		/// <summary>Appends the image of a page (HPAGE) to the document, with its recognized text unless imageOnly.</summary>
		public void AppendImage(Document document, bool imageOnly, IntPtr hpage)
		{
			ErrorCheck.RecAPI(PInvoke.rPdfOpInsertHPAGEs(handle, document.handle, End, new IntPtr[] { hpage }, imageOnly));
		}

		/// <summary>Merges the recognized text of a page (HPAGE) into the given page of the document.</summary>
		public void MergeText(Document document, int page, IntPtr hpage)
		{
			ErrorCheck.RecAPI(PInvoke.rPdfOpMergeTextToPages(handle, document.handle, Position(page), new IntPtr[] { hpage }));
		}

		public void Execute()
		{
			ErrorCheck.RecAPI(PInvoke.rPdfOpExecute(handle));
		}

		public void Dispose()
		{
			if (!handle.IsClosed)
			{
				manager.operations.Remove(handle.DangerousGetHandle());
				handle.Dispose();
			}
		}

		private static UIntPtr Position(int position)
		{
			return position < 0 ? End : (UIntPtr)position;
		}

		private static UIntPtr[] Positions(int[] pages)
		{
			return Array.ConvertAll(pages, page => (UIntPtr)page);
		}
	}
}
