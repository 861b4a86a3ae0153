/*
 * Makes an image-only PDF searchable in two variants. The input PDF in the current directory is
 * copied twice into the output folder, and the first page is loaded from the first copy. That page
 * is preprocessed and recognized, and the text is written back into each copy. One copy gets the
 * original image index and the other gets the current image index. Engine setup and ForceQuit in
 * finally bracket the work.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
	public class Sample066
	{
		public static string strRecDesc = "MAKE PAGES SEARCHABLE.\nLoad a page from an image only PDF file.\nPreprocess and recognize this page.\nWrite back the result to the PDF, to make it to searchable.";
		public static string[] strRelated = { " Engine.Init", " Page.Page", " Page.Preprocess", " Page.Recognize", " Page[].MakeSearchable", " Engine.ForceQuit" };
		public static string strInput = "1col.pdf";
		public static string strOutput = "SAMPLE66_ROT_PAGE.PDF,SAMPLE66_ROT_TEXT.PDF";
		public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
		{
			string strCurDir = Directory.GetCurrentDirectory();

			try {
				logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample66 Application **\n");
				logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
				Engine.Init(null, null, true, logger.csdkHome);
				if (Engine.RECERR == ArgTypes.RecErrorCode.RecWarnModuleInit) {
					logger.InfoMsg("Module initialization warning. One or more\n");
					logger.InfoMsg("recognition modules haven't been initialized properly.\n");
					logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
				}

				using (SettingCollection settings = new SettingCollection()) {
					string strImagePath = String.Format("{0}{1}1col.pdf", strCurDir, Path.DirectorySeparatorChar);
					string strPageOutPath = logger.outputfolder + "SAMPLE66_ROT_PAGE.PDF";
					string strTextOutPath = logger.outputfolder + "SAMPLE66_ROT_TEXT.PDF";

					logger.InfoMsg("copy the input file:\n");

					// Overwrite is true, so copies left by an earlier run are replaced. Clearing
					// ReadOnly lets MakeSearchable write into a copy even when the source file was
					// read-only, because File.Copy carries attributes over.
					File.Copy(strImagePath, strPageOutPath, true);
					File.SetAttributes(strPageOutPath, (File.GetAttributes(strPageOutPath) & ~FileAttributes.ReadOnly));

					File.Copy(strImagePath, strTextOutPath, true);
					File.SetAttributes(strTextOutPath, File.GetAttributes(strTextOutPath) & ~FileAttributes.ReadOnly);

					logger.InfoMsg("load & preprocess image:\n");

					// The page is loaded from the first copy rather than from the source, so the
					// input PDF in the current directory is never written.
					using (Page page = new Page(strPageOutPath, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
					{
						logger.InfoMsg("Preprocess page -- Page.Preprocess\n");

						// Runs before Recognize, so recognition works on the preprocessed page.
						page.Preprocess();

						logger.InfoMsg("recognize:");
						page.Recognize();

						logger.InfoMsg("make page searchable [rotate page]:\n");

						page[(IMAGEINDEX)IMAGEINDEX.IIDX_ORIGINAL].MakeSearchable(strPageOutPath, 0);

						logger.InfoMsg("make page searchable [rotate the text to the page]:\n");

						// Uses the same recognition result as the call above; only the image index
						// differs, so the two PDFs differ in which page image each carries.
						page[(IMAGEINDEX)IMAGEINDEX.IIDX_CURRENT].MakeSearchable(strTextOutPath, 0);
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
				logger.InfoMsg("End of Sample66 application\n");
			}
		}
	}
}
