/*
 * Loads the first page of an annotated PDF after assigning image-load flags to the settings, then
 * saves that page's original image as a TIFF in the output folder. The engine is initialized first
 * and shut down in finally.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
	public class Sample069
	{
		public static string strRecDesc = "BURNING PDF ANNOTATION TO A TIFF.\nLoad a annotated PDF page.\nSave the image to a TIFF file.";
		public static string[] strRelated = { " Engine.Init", " Page.Page", " Engine.ForceQuit" };
		public static string strInput = "sample_to_annots.pdf";
		public static string strOutput = "SAMPLE69.TIF";
		public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
		{
			string strCurDir = Directory.GetCurrentDirectory();

			try {
				logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample69 Application **\n");
				logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
				Engine.Init(null, null, true, logger.csdkHome);
				if (Engine.RECERR == ArgTypes.RecErrorCode.RecWarnModuleInit) {
					logger.InfoMsg("Module initialization warning. One or more\n");
					logger.InfoMsg("recognition modules haven't been initialized properly.\n");
					logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
				}

				using (SettingCollection settings = new SettingCollection()) {

					logger.InfoMsg("Load flag is set for load annotations:\n");
					// The flags are assigned before the Page below is created from this
					// collection, so that load runs with them; the number is passed through
					// unchanged.
					settings.ImfLoadFlags = 25616u;

					logger.InfoMsg("load PDF page:\n");

					using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
					{
						logger.InfoMsg("write (burn) it to a TIFF:\n");

						// strOutput doubles as the output file name, so changing it also changes
						// where the TIFF is written.
						page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + strOutput, ArgTypes.IMF_FORMAT.IFF_TIFF, false, false);

						logger.InfoMsg("free resources:\n");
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
				logger.InfoMsg("End of Sample69 application\n");
			}
		}
	}
}
