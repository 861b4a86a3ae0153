/*
 * Wraps an engine page handle for the rest of the library. Each constructor gets a handle by
 * loading an image from a file name, an opened image file or a fresh scan, or takes one the engine
 * produced from another page, and then calls Attach. Attach either keeps the page in memory or
 * creates a temporary page file and hands the page to PageCache. Every operation locks the page,
 * fetches the handle through GetHPage, calls the engine with the page's setting ID and passes the
 * RECERR result to CSDKException.Check. Dispose undoes Attach and frees the handle.
 */
using System;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// A page of the engine (HPAGE). Unless it is kept in memory, the page lives in a temporary page file:
	/// PageCache closes the page file of the least recently used pages and GetHPage opens it again.
	/// A method that uses the handle holds the lock of the page, so that PageCache does not close it meanwhile.
	/// </summary>
	public partial class Page : IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal IntPtr hpage;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal string tempFileName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal SettingCollection settings;

		[SecuritySafeCritical]
		public Page(string filename, int index, SettingCollection settings = null, bool inMemory = false)
		{
			// Without settings, the page gets a new default collection of its own.
			this.settings = settings == null ? new SettingCollection() : settings;
			IntPtr handle;
			CSDKException.Check(RecAPI.kRecLoadImgF(this.settings.settingID, filename, out handle, index));
			Attach(handle, inMemory);
		}

		[SecuritySafeCritical]
		public Page(ImageFile imagefile, int index, SettingCollection settings = null, bool inMemory = false)
		{
			// Without settings, the page uses the image file's collection and so the same setting
			// ID as the file.
			this.settings = settings == null ? imagefile.settings : settings;
			IntPtr handle;
			CSDKException.Check(RecAPI.kRecLoadImg(this.settings.settingID, imagefile.hfile, out handle, index));
			Attach(handle, inMemory);
		}

		/// <summary>
		/// Scans one page with the scanner's settings.
		/// </summary>
		[SecuritySafeCritical]
		public Page(Scanner scanner)
		{
			settings = scanner.Settings;
			// The scan is written to a temporary TIFF and loaded as its first image, index 0.
			string filename = Engine.GetTempFileName("scn", ".tif");
			try
			{
				scanner.ScanPage(filename, IMF_FORMAT.FF_TIFNO);
				IntPtr handle;
				CSDKException.Check(RecAPI.kRecLoadImgF(settings.settingID, filename, out handle, 0));
				Attach(handle, false);
			}
			finally
			{
				// Runs whether scanning, loading or attaching succeeded or threw.
				File.Delete(filename);
			}
		}

		[SecuritySafeCritical]
		internal Page(IntPtr handle, SettingCollection settings)
		{
			this.settings = settings;
			Attach(handle, false);
		}

		[SecuritySafeCritical]
		void Attach(IntPtr handle, bool inMemory)
		{
			hpage = handle;
			// In-memory pages get no page file and are never registered with PageCache.
			if (inMemory)
				return;
			tempFileName = Engine.GetTempFileName("pg", ".tmp");
			CSDKException.Check(Engine.kRecCreatePageFile(settings.settingID, hpage, tempFileName));
			PageCache.Register(this);
		}

		[SecuritySafeCritical]
		internal IntPtr GetHPage()
		{
			// Each access registers a file-backed page again, so every use counts as a recent use
			// for PageCache.
			if (tempFileName != null)
				PageCache.Register(this);
			return hpage;
		}

		/// <summary>
		/// Locks the pages, so that their handles stay open while the engine works on all of them.
		/// </summary>
		[SecuritySafeCritical]
		internal static void Locked(Page[] pages, Func<IntPtr[], RECERR> action)
		{
			// Each page is locked before its handle is fetched, in array order, and all locks stay
			// held until the action returns.
			IntPtr[] handles = new IntPtr[pages.Length];
			try
			{
				for (int i = 0; i < pages.Length; i++)
				{
					Monitor.Enter(pages[i]);
					handles[i] = pages[i].GetHPage();
				}
				CSDKException.Check(action(handles));
			}
			finally
			{
				// Only pages whose lock was entered are released: if the second of three GetHPage
				// calls throws, pages 0 and 1 are released and page 2 is skipped.
				foreach (Page page in pages)
					if (Monitor.IsEntered(page))
						Monitor.Exit(page);
			}
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			// The page is taken out of PageCache first, and then the handle and the file are
			// released under the page's lock.
			if (tempFileName != null)
				PageCache.Unregister(this);
			lock (this)
			{
				if (hpage != IntPtr.Zero)
				{
					// Only a file-backed page has a page file to close, and its contents are
					// discarded, not saved.
					if (tempFileName != null)
						Engine.kRecClosePageFileNoSave(settings.settingID, hpage);
					RecAPI.kRecFreeImg(hpage);
					hpage = IntPtr.Zero;
				}
				if (tempFileName != null)
				{
					File.Delete(tempFileName);
					tempFileName = null;
				}
			}
		}

		public SettingCollection Settings
		{
			[SecuritySafeCritical]
			get
			{
				return settings;
			}
		}

		/// <summary>
		/// Goes through GetHPage, so derived classes also re-register the page on each use.
		/// </summary>
		protected IntPtr Handle
		{
			[SecuritySafeCritical]
			get
			{
				return GetHPage();
			}
		}

		public Image this[IMAGEINDEX imageindex]
		{
			[SecuritySafeCritical]
			get
			{
				// Each access creates a new Image bound to this page and the given index.
				return new Image(this, imageindex);
			}
		}

		[SecuritySafeCritical]
		public void Preprocess()
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecPreprocessImg(settings.settingID, GetHPage()));
			}
		}

		[SecuritySafeCritical]
		public void Recognize()
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecRecognize(settings.settingID, GetHPage()));
			}
		}

		/// <summary>
		/// Recognizes the page and appends the text to the file in the DTXT format of the settings.
		/// </summary>
		[SecuritySafeCritical]
		public void Recognize(string filename)
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecRecognize(settings.settingID, GetHPage(), filename));
			}
		}

		[SecuritySafeCritical]
		public void Convert2DTXT(string filename)
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecConvert2DTXT(settings.settingID, GetHPage(), filename));
			}
		}

		[SecuritySafeCritical]
		public void FreeRecognitionData()
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecFreeRecognitionData(GetHPage()));
			}
		}

		[SecuritySafeCritical]
		public Page ConvertToBW(IMG_CONVERSION conversion, int brightness, int threshold, IMG_RESENH resenh)
		{
			IntPtr bwpage;
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecConvertImg2BW(settings.settingID, GetHPage(), conversion, brightness, threshold, resenh, out bwpage));
			}
			// The lock is released first, and the new page gets its own page file through the
			// internal constructor.
			return new Page(bwpage, settings);
		}

		[SecuritySafeCritical]
		public void Despeckle()
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecForceDespeckleImg(settings.settingID, GetHPage(), DESPECKLE_METHOD.DESPECKLE_AUTO, 0));
			}
		}

		[SecuritySafeCritical]
		public void Rotate(IMG_ROTATE rotation)
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecRotateImg(settings.settingID, GetHPage(), rotation));
			}
		}

		[SecuritySafeCritical]
		public void Invert()
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecInvertImgArea(settings.settingID, GetHPage()));
			}
		}

		[SecuritySafeCritical]
		public void Deskew(int slope)
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecDeskewImg(settings.settingID, GetHPage(), slope));
			}
		}

		/// <summary>
		/// Straightens a photographed page: preprocessing with the 3D deskew alone.
		/// </summary>
		[SecuritySafeCritical]
		public void Deskew3D()
		{
			// The three assignments go to a separate collection built from settings and disposed
			// at the end, so this page's settings object is not assigned to.
			using (SettingCollection deskew = new SettingCollection(settings))
			{
				deskew.ImageDeskew = IMG_DESKEW.DSK_3D;
				deskew.ImageRotation = IMG_ROTATE.ROT_NO;
				deskew.ImageInvert = IMG_INVERT.INV_NO;
				lock (this)
				{
					CSDKException.Check(RecAPI.kRecPreprocessImg(deskew.settingID, GetHPage()));
				}
			}
		}

		[SecuritySafeCritical]
		public void CreateHandwritingPage(ref Page page, CREATEHANDWRINGPAGEMODE mode, RECT area)
		{
			IntPtr handwriting;
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecCreateHandwritingPage(settings.settingID, GetHPage(), out handwriting, mode, area));
			}
			// The object the caller passed in is replaced, not disposed.
			page = new Page(handwriting, settings);
		}

		[SecuritySafeCritical]
		public void CreateFormTemplate()
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecCreateFormTemplate(settings.settingID, GetHPage()));
			}
		}

		[SecuritySafeCritical]
		public void SaveFormTemplate(string filename)
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecSaveFormTemplate(settings.settingID, GetHPage(), filename));
			}
		}

		[SecuritySafeCritical]
		public MatchingFormTemplate FindFormTemplate(FormTemplateLibrary library, out FormTemplateCollection collection, out int confidence, out int matches)
		{
			IntPtr hcollection, best;
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecFindFormTemplate(settings.settingID, GetHPage(), library.templates, out hcollection, out best, out confidence, out matches));
			}
			// The returned match holds the best template together with the collection it came
			// from.
			collection = new FormTemplateCollection(hcollection);
			return new MatchingFormTemplate(best, collection);
		}

		[SecuritySafeCritical]
		public void ApplyFormTemplate(MatchingFormTemplate template)
		{
			lock (this)
			{
				CSDKException.Check(RecAPI.kRecApplyFormTemplateEx(settings.settingID, GetHPage(), template.matchingId));
			}
		}

		/// <summary>
		/// Applies the template of a template page: it is the best (only) match among its own templates.
		/// </summary>
		[SecuritySafeCritical]
		public void ApplyFormTemplate(FormTemplatePage template)
		{
			FormTemplateCollection collection;
			int confidence, matches;
			// The template page serves as the library to search, and confidence and matches are
			// discarded.
			MatchingFormTemplate match = FindFormTemplate(template, out collection, out confidence, out matches);
			// The collection is disposed only after the match has been applied.
			using (collection)
			{
				ApplyFormTemplate(match);
			}
		}
	}
}
