using System;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// An image file opened by the engine (HIMGFILE); its pages are loaded with new Page(imagefile, index...).
	/// </summary>
	public class ImageFile : IDisposable
	{
		internal IntPtr hfile;

		internal IMF_FORMAT format;

		internal SettingCollection settings;

		[SecuritySafeCritical]
		public ImageFile(string filename, FILEOPENMODE mode, IMF_FORMAT format = IMF_FORMAT.IMF_AUTO_DETECT, SettingCollection settings = null)
		{
			this.format = format;
			this.settings = settings == null ? new SettingCollection() : settings;
			CSDKException.Check(RecAPI.kRecOpenImgFile(filename, out hfile, mode, format));
		}

		public int PageCount
		{
			[SecuritySafeCritical]
			get
			{
				int count;
				CSDKException.Check(RecAPI.kRecGetImgFilePageCount(hfile, out count));
				return count;
			}
		}

		/// <summary>
		/// Appends page sourceIndex of source to this file (index -1: after the last page, the only place
		/// the engine writes a page to an open image file).
		/// </summary>
		[SecuritySafeCritical]
		public void CopyPage(int index, ImageFile source, int sourceIndex)
		{
			IntPtr page;
			CSDKException.Check(RecAPI.kRecLoadImg(settings.settingID, source.hfile, out page, sourceIndex));
			try
			{
				CSDKException.Check(RecAPI.kRecSaveImgArea(settings.settingID, hfile, format, page, IMAGEINDEX.II_CURRENT, true));
			}
			finally
			{
				RecAPI.kRecFreeImg(page);
			}
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			if (hfile == IntPtr.Zero)
				return;
			CSDKException.Check(RecAPI.kRecCloseImgFile(hfile));
			hfile = IntPtr.Zero;
		}
	}
}
