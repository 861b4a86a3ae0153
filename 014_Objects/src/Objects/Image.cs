/*
 * Gives access to one image of a page, chosen by an IMAGEINDEX: its info, letters, saving whole or
 * in part, copying an area to a bitmap, transforming into a new Page and the searchable-PDF and
 * DTXT output. Each call locks the page, as Page does while it uses its handle, and goes through
 * CSDKException.Check.
 */
using System;
using System.Drawing;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// One image of a page (original, current, black-and-white...), as chosen by its IMAGEINDEX.
	/// </summary>
	public class Image
	{
		internal Page page;

		/// <summary>
		/// Passed with every call to tell the engine which image of the page to use.
		/// </summary>
		internal IMAGEINDEX imageindex;

		[SecuritySafeCritical]
		internal Image(Page page, IMAGEINDEX imageindex)
		{
			this.page = page;
			this.imageindex = imageindex;
		}

		public IMG_INFO ImageInfo
		{
			[SecuritySafeCritical]
			get
			{
				IMG_INFO info;
				// The lock keeps the page handle valid while the engine reads it.
				lock (page)
				{
					CSDKException.Check(RecAPI.kRecGetImgInfo(page.settings.settingID, page.GetHPage(), imageindex, out info));
				}
				return info;
			}
		}

		public bool Paletted
		{
			[SecuritySafeCritical]
			get
			{
				// Each read makes a new engine call through ImageInfo.
				return ImageInfo.IsPalette;
			}
		}

		[SecuritySafeCritical]
		public LETTER[] GetLetters()
		{
			LETTER[] letters;
			lock (page)
			{
				CSDKException.Check(RecAPI.kRecGetLetters(page.GetHPage(), imageindex, out letters));
			}
			return letters;
		}

		/// <summary>
		/// force: the image is converted to what the file format can hold.
		/// </summary>
		[SecuritySafeCritical]
		public void Save(string filename, IMF_FORMAT format, bool append, bool force = false)
		{
			lock (page)
			{
				// force picks kRecSaveImgForceF; otherwise kRecSaveImgAreaF saves the image as it
				// is.
				if (force)
					CSDKException.Check(RecAPI.kRecSaveImgForceF(page.settings.settingID, filename, format, page.GetHPage(), imageindex, append));
				else
					CSDKException.Check(RecAPI.kRecSaveImgAreaF(page.settings.settingID, filename, format, page.GetHPage(), imageindex, append));
			}
		}

		[SecuritySafeCritical]
		public void SaveImageArea(string filename, RECT area, IMF_FORMAT format, bool append)
		{
			lock (page)
			{
				// The same call as a plain save, here given an area to save.
				CSDKException.Check(RecAPI.kRecSaveImgAreaF(page.settings.settingID, filename, format, page.GetHPage(), imageindex, area, append));
			}
		}

		[SecuritySafeCritical]
		public Bitmap GetImageArea(RECT area, ref IMG_INFO info)
		{
			Bitmap bitmap;
			lock (page)
			{
				// info is overwritten with what the engine returns for the area.
				CSDKException.Check(RecAPI.kRecGetImgArea(page.settings.settingID, page.GetHPage(), imageindex, area, out info, out bitmap));
			}
			return bitmap;
		}

		[SecuritySafeCritical]
		public Page Transform(SIZE size, int bitsPerPixel)
		{
			IntPtr transformed;
			lock (page)
			{
				// The bit depth is narrowed to ushort, so a value outside 0..65535 wraps.
				CSDKException.Check(RecAPI.kRecTransformImg(page.settings.settingID, page.GetHPage(), imageindex, size, (ushort)bitsPerPixel, out transformed));
			}
			// The result is a new Page holding the engine's new handle and sharing this page's
			// settings.
			return new Page(transformed, page.settings);
		}

		[SecuritySafeCritical]
		public Page Transform(int bitsPerPixel)
		{
			IntPtr transformed;
			lock (page)
			{
				CSDKException.Check(RecAPI.kRecTransformImg(page.settings.settingID, page.GetHPage(), imageindex, (ushort)bitsPerPixel, out transformed));
			}
			return new Page(transformed, page.settings);
		}

		/// <summary>
		/// Puts the recognized text of the page under this image of it into the page pageIndex of an existing PDF file.
		/// </summary>
		[SecuritySafeCritical]
		public void MakeSearchable(string pdffile, int pageIndex)
		{
			lock (page)
			{
				// The PDF file has to exist; only its page pageIndex is changed.
				CSDKException.Check(RecAPI.kRecMakePagesSearchable(page.settings.settingID, pdffile, pageIndex, page.GetHPage(), imageindex));
			}
		}

		[SecuritySafeCritical]
		public void Convert2DTXT(string filename)
		{
			lock (page)
			{
				CSDKException.Check(RecAPI.kRecConvert2DTXTEx(page.settings.settingID, page.GetHPage(), imageindex, filename));
			}
		}
	}
}
