/*
 * Wraps an engine document handle: creating or opening it, counting, inserting, updating, getting
 * and deleting pages, saving, converting and running SET calls, all with the settings given at
 * construction. Text runs find-text searches over the document; its search handle ties each hit to
 * the search it came from, so Process and Redact must use the Text that found the hit. Every
 * engine result goes through CSDKException.Check.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// A document of RecAPIPlus (HDOC): pages with their recognition results, converted with the output
	/// format of its settings. An empty path keeps the document in memory.
	/// </summary>
	public class Document : IDisposable
	{
		internal IntPtr hdoc;

		internal SettingCollection settings;

		[SecuritySafeCritical]
		public Document(string filename, DOCOPENMODE mode, SettingCollection settings = null)
		{
			// Without settings, a new collection is made and kept for every later call on this
			// document.
			this.settings = settings == null ? new SettingCollection() : settings;
			CSDKException.Check(RecAPIPlus.RecCreateDoc(this.settings.settingID, filename, out hdoc, mode));
		}

		[SecuritySafeCritical]
		public Document(string filename, SettingCollection settings = null)
		{
			this.settings = settings == null ? new SettingCollection() : settings;
			// This constructor opens an existing document, while the one above creates one with
			// the given mode.
			CSDKException.Check(RecAPIPlus.RecOpenDoc(this.settings.settingID, filename, out hdoc));
		}

		public int PageCount
		{
			[SecuritySafeCritical]
			get
			{
				int count;
				CSDKException.Check(RecAPIPlus.RecGetPageCount(settings.settingID, hdoc, out count));
				return count;
			}
		}

		public Text Text
		{
			[SecuritySafeCritical]
			get
			{
				// Each read returns a new Text with its own search handle, which the caller has to
				// dispose.
				return new Text(this);
			}
		}

		/// <summary>
		/// index -1: after the last page.
		/// </summary>
		[SecuritySafeCritical]
		public void InsertPage(Page page, int index = -1)
		{
			// Page methods lock on the page while they use its handle, so taking the same lock
			// keeps the handle valid during the call.
			lock (page)
			{
				CSDKException.Check(RecAPIPlus.RecInsertPage(settings.settingID, hdoc, page.GetHPage(), index));
			}
		}

		[SecuritySafeCritical]
		public void UpdatePage(Page page, int index)
		{
			lock (page)
			{
				CSDKException.Check(RecAPIPlus.RecUpdatePage(settings.settingID, hdoc, index, page.GetHPage()));
			}
		}

		[SecuritySafeCritical]
		public void DeletePage(int index)
		{
			CSDKException.Check(RecAPIPlus.RecDeletePage(settings.settingID, hdoc, index));
		}

		[SecuritySafeCritical]
		public Page GetPage(int index)
		{
			IntPtr page;
			CSDKException.Check(RecAPIPlus.RecGetPage(settings.settingID, hdoc, index, out page));
			// The new Page shares this document's settings.
			return new Page(page, settings);
		}

		[SecuritySafeCritical]
		public void Save(string filename)
		{
			CSDKException.Check(RecAPIPlus.RecSaveDoc(settings.settingID, hdoc, filename));
		}

		[SecuritySafeCritical]
		public void Convert(string filename)
		{
			CSDKException.Check(RecAPIPlus.RecConvert2Doc(settings.settingID, hdoc, filename));
		}

		[SecuritySafeCritical]
		public void SETDialog(IntPtr hwnd, int[] indices, string settemplate, out string outtemplate)
		{
			CSDKException.Check(RecAPIPlus.RecSETDialog(hwnd, settings.settingID, hdoc, indices, settemplate, out outtemplate));
		}

		[SecuritySafeCritical]
		public void ExecuteSET(int[] indices, string settemplate)
		{
			CSDKException.Check(RecAPIPlus.RecExecuteSET(settings.settingID, hdoc, indices, settemplate));
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			if (hdoc == IntPtr.Zero)
				return;
			CSDKException.Check(RecAPIPlus.RecCloseDoc(settings.settingID, hdoc));
			hdoc = IntPtr.Zero;
		}
	}

	/// <summary>
	/// The text of a document, searched with the find-text calls of RecAPIPlus. A hit can be processed
	/// (highlighted, struck out, marked for redaction) or redacted while its search is the current one.
	/// </summary>
	public class Text : IDisposable
	{
		/// <summary>
		/// The document whose handle every search uses.
		/// </summary>
		Document document;

		/// <summary>
		/// The handle of the current search; zero when none is open.
		/// </summary>
		IntPtr hfind;

		[SecuritySafeCritical]
		internal Text(Document document)
		{
			this.document = document;
		}

		[SecuritySafeCritical]
		FoundText First(int position, int page, string[] words, FindTextFlags flags, int wordEnvLen)
		{
			// Closes any earlier search first, so only one search is open per Text object.
			Close();
			FoundText found;
			RECERR rc = RecAPIPlus.RecFindTextFirst(document.hdoc, page, position, words, flags, wordEnvLen, out hfind, out found);
			CSDKException.Check(rc);
			// A warning code passes Check without throwing; anything but REC_OK then counts as no
			// hit and gives null.
			return rc == RECERR.REC_OK ? found : null;
		}

		[SecuritySafeCritical]
		public FoundText FindOne(int position, int page, string[] words, FindTextFlags flags, int wordEnvLen)
		{
			return First(position, page, words, flags, wordEnvLen);
		}

		[SecuritySafeCritical]
		public IEnumerable<FoundText> FindAll(int position, int page, string[] words, FindTextFlags flags, int wordEnvLen)
		{
			// The iterator runs only when enumerated. Starting a second enumeration, or calling
			// FindOne, on the same Text closes the first search.
			for (FoundText found = First(position, page, words, flags, wordEnvLen); found != null; )
			{
				yield return found;
				RECERR rc = RecAPIPlus.RecFindTextNext(hfind, out found);
				CSDKException.Check(rc);
				// As with the first hit, a warning ends the loop instead of throwing.
				if (rc != RECERR.REC_OK)
					found = null;
			}
		}

		[SecuritySafeCritical]
		public void Process(FoundText found, FindTextAction action, bool set)
		{
			// Uses the current search handle, so the hit must come from the search still open.
			CSDKException.Check(RecAPIPlus.RecProcessText(hfind, found, action, set));
		}

		[SecuritySafeCritical]
		public void Redact(FoundText found)
		{
			CSDKException.Check(RecAPIPlus.RecRedactText(hfind, found));
		}

		/// <summary>
		/// Redacts every hit of the document that was marked for redaction.
		/// </summary>
		[SecuritySafeCritical]
		public void Redact()
		{
			// Works on the document handle, not the search, so it needs no open search.
			CSDKException.Check(RecAPIPlus.RecExecuteRedaction(document.hdoc));
		}

		[SecuritySafeCritical]
		void Close()
		{
			// The close result is not checked; the handle is cleared either way.
			if (hfind != IntPtr.Zero)
				RecAPIPlus.RecFindTextClose(hfind);
			hfind = IntPtr.Zero;
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			Close();
		}
	}
}
