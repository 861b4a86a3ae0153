/*
 * Wraps a JPEG photo into PDFs that carry recognized text. The settings select image-only PDF
 * output and turn on keeping the original image and loading the data stream. The page is then
 * loaded with the last Page argument true, preprocessed and recognized. Convert2DTXT runs once on
 * the original image and once on the current image, each writing its own PDF to the output folder.
 * The engine starts first and is ForceQuit in finally.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
	public class Sample067
	{
		public static string strRecDesc = "MAKE JPEG stream SEARCHABLE inside a PDF file.\nLoad a JPEG stream.\nPreprocess and recognize this page.\nWrite back the original JPEG stream and the textual result to the PDF.";
		public static string[] strRelated = { " Engine.Init", " Page.Page", " Page.Recognize", " Engine.ForceQuit" };
		public static string strInput = "phone_mag_imageparts_galaxys2_bg0001.jpg";
		public static string strOutput = "SAMPLE67_ROT_PAGE.PDF,SAMPLE67_ROT_TEXT.PDF";
		public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
		{
			string strCurDir = Directory.GetCurrentDirectory();

			try {
				logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample67 Application **\n");
				logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
				Engine.Init(null, null, true, logger.csdkHome);
				if (Engine.RECERR == ArgTypes.RecErrorCode.RecWarnModuleInit) {
					logger.InfoMsg("Module initialization warning. One or more\n");
					logger.InfoMsg("recognition modules haven't been initialized properly.\n");
					logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
				}

				using (SettingCollection settings = new SettingCollection()) {
					// The full path is built from the current directory and strInput. With
					// strCurDir "C:\run" on Windows, this gives
					// "C:\run\phone_mag_imageparts_galaxys2_bg0001.jpg".
					string strImagePath = String.Format("{0}{1}{2}", strCurDir, Path.DirectorySeparatorChar, strInput);
					string strPageOutPath = logger.outputfolder + "SAMPLE67_ROT_PAGE.PDF";
					string strTextOutPath = logger.outputfolder + "SAMPLE67_ROT_TEXT.PDF";

					logger.InfoMsg("set DTXT output format\n");

					// All three settings are assigned before the Page is constructed from this
					// collection, so both the load and the later conversions run with them in
					// place.
					settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_IMAGE_ONLY_PDF;
					settings["Kernel.Imf.DataStream.TryToLoad"].BoolValue = true;
					settings["Kernel.Img.KeepOriginalImage"].BoolValue = true;

					logger.InfoMsg("load compressed JPEG stream:\n");

					using (Page page = new Page(strImagePath, RecAPIConstants.IMGF_FIRSTPAGE, settings, true))
					{
						page.Preprocess();

						logger.InfoMsg("recognize:\n");

						page.Recognize();

						logger.InfoMsg("put both original JPEG stream and recognized text to the PDF [rotate page]:\n");

						// Both conversions use the one recognized page; the two PDFs differ only
						// in the image index passed.
						page[(IMAGEINDEX)IMAGEINDEX.IIDX_ORIGINAL].Convert2DTXT(strPageOutPath);

						logger.InfoMsg("put both original JPEG stream and recognized text to the PDF [rotate the text]:\n");

						page[(IMAGEINDEX)IMAGEINDEX.IIDX_CURRENT].Convert2DTXT(strTextOutPath);
					}
				}
			}
			catch (Exception ex) {
				logger.ErrMsgLn(ex.Message);
			}
			finally {
				Directory.SetCurrentDirectory(strCurDir);

				logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
				Engine.ForceQuit();
				logger.InfoMsg("End of Sample67 application\n");
			}
		}
	}
}
