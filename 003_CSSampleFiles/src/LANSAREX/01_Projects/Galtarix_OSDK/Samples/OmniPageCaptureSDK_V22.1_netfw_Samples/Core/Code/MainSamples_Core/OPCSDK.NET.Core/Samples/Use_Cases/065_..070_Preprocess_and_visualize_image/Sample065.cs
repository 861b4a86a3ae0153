/*
 * Runs the scanner enhancement (SET) step on one camera image three times and saves the resulting
 * image after each run as a JPEG. Each run uses a fresh document created at the same path. The
 * first run opens the SET dialog with no template and keeps the status string it returns. That
 * string, or the fallback "Sample65.ipp" when it comes back null or empty, is the template for the
 * second dialog run and for the third run, which has no UI. The engine is started before any
 * document work and ForceQuit in the finally block, so it is released on success and after any
 * caught exception.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
	public class Sample065
	{
		public static string strRecDesc = "Using Scanner Enhancement Tools with and without UI.";
		public static string[] strRelated = { " Engine.Init", " Page.Page", " Document.Document", " Document.InsertPage", " Document.GetPage", " Document.SETDialog", " Document.ExecuteSET", " Image.Save", " Engine.ForceQuit" };
		public static string strInput = "CameraImage.jpg";
		public static string strOutput = "SAMPLE65_1.jpg,SAMPLE65_2.jpg,XPS,SAMPLE65_3.jpg";

        /// <summary>
        /// On any platform outside the Windows-family cases in the switch, the method returns
        /// before the try starts. The finally block is therefore never entered, and
        /// Engine.ForceQuit is not called for an engine that was never initialized.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                case PlatformID.Win32S:
                case PlatformID.Win32Windows:
                case PlatformID.WinCE:
                case PlatformID.Xbox:
                    break;

                default:
                    logger.InfoMsgLn("** Title: OmniPage Capture Development System CSharp Sample65 Application **");
                    logger.InfoMsgLn("WARNING: Sample 65 is only available on windows. Skipping sample to avoid any runtime errors.");
                    return;
            }        

			// Restored right after each SET call and again in finally, so the relative input name
			// strInput resolves against the same directory for every later Page load.
			string strCurDir = Directory.GetCurrentDirectory();

			// the catch needs to go inside the OS platform check so that any exceptions are thrown in the log rather than via a dialogue box

			try {
				logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample65 Application **\n");
				logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
				Engine.Init(null, null, true, logger.csdkHome);
				// A module-init warning is only logged; the run continues with whatever modules
				// did load.
				if (Engine.RECERR == ArgTypes.RecErrorCode.RecWarnModuleInit) {
					logger.InfoMsg("Module initialization warning. One or more\n");
					logger.InfoMsg("recognition modules haven't been initialized properly.\n");
					logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
				}

				// A single SettingCollection serves all three document and page pairs and is
				// disposed after the third one.
				using (SettingCollection settings = new SettingCollection()) {
					// Filled by the out parameter of each SETDialog call; only the value from the
					// first call decides the template used below.
					string strPPStatus = null;

					logger.InfoMsg("Create document in the temp directory -- Document.Document\n");
					// All three documents are created at this one path with DOM_CREATE, and each
					// is disposed before the next one is created there.
					string strOutPath = logger.outputfolder + "sample65.opd";
					string strLightweightFullUIString;
					using (Document doc = new Document(strOutPath, DOCOPENMODE.DOM_CREATE, settings))
					{
						logger.InfoMsg("Loading the single page file -- Page.Page\n");

						// The loaded page only lives long enough to be inserted at index 0; after
						// it is disposed, the page is reached again only through doc.GetPage(0).
						using (Page page = new Page(strInput, RecAPIConstants.IMGF_NEXTPAGE, settings, false))
						{
							logger.InfoMsg("Add page to the document -- Document.InsertPage\n");

							doc.InsertPage(page, 0);
						}

						logger.InfoMsg("Call SET dialog for the added page -- Document.SETDialog\n");

						// Null template arguments open the dialog without a preset; the status it
						// returns becomes the template for the next two runs.
						doc.SETDialog(windowhndl, null, null, out strPPStatus);
						Directory.SetCurrentDirectory(strCurDir);

						logger.InfoMsg("Extract modified page -- Document.GetPage\n");

						using (Page outputPage = doc.GetPage(0))
						{
							logger.InfoMsg("Saving the image to a jpg file -- Image.Save\n");

							outputPage[(IMAGEINDEX)IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "SAMPLE65_1.jpg", ArgTypes.IMF_FORMAT.IFF_JFIF, false, false);
						}
					}

					// The fallback template name is used when the first dialog returned nothing.
					// For example, a status of "" keeps "Sample65.ipp", while any non-empty status
					// replaces it.
					strLightweightFullUIString = "Sample65.ipp";

					if (false == String.IsNullOrEmpty(strPPStatus))
						strLightweightFullUIString = strPPStatus;

					logger.InfoMsg("Create document in the temp directory -- Document.Document\n");
					
					using (Document doc = new Document(strOutPath, DOCOPENMODE.DOM_CREATE, settings))
					{
						logger.InfoMsg("Loading the single page file again -- Page.Page\n");

						using (Page page = new Page(strInput, RecAPIConstants.IMGF_NEXTPAGE, settings, false))
						{
							logger.InfoMsg("Add page to the document -- Document.InsertPage\n");

							doc.InsertPage(page, 0);
						}

						logger.InfoMsg("Call SET dialog with a predefined template for the added page -- Document.SETDialog\n");

						// new int[1] passes a one-element array holding 0. The same template
						// string goes to this dialog and to ExecuteSET below, so the second and
						// third images are processed from one template.
						doc.SETDialog(windowhndl, new int[1], strLightweightFullUIString, out strPPStatus);
						Directory.SetCurrentDirectory(strCurDir);

						logger.InfoMsg("Extract modified page -- Document.GetPage\n");

						using (Page outputPage = doc.GetPage(0))
						{
							logger.InfoMsg("Saving the image to another jpg file -- Image.Save\n");

							outputPage[(IMAGEINDEX)IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "SAMPLE65_2.jpg", ArgTypes.IMF_FORMAT.IFF_JFIF, false, false);
						}
					}

					logger.InfoMsg("Create document in the temp directory -- Document.Document\n");

					using (Document doc = new Document(strOutPath, DOCOPENMODE.DOM_CREATE, settings))
					{
						logger.InfoMsg("Loading the single page file again -- Page.Page\n");

						using (Page page = new Page(strInput, RecAPIConstants.IMGF_NEXTPAGE, settings, false))
						{
							logger.InfoMsg("Add page to the document -- Document.InsertPage\n");

							doc.InsertPage(page, 0);
						}

						logger.InfoMsg("Execute SET without UI for the added page -- Document.ExecuteSET\n");

						// ExecuteSET applies the template without a window, so no window handle is
						// passed here.
						doc.ExecuteSET(new int[1], strLightweightFullUIString);
						Directory.SetCurrentDirectory(strCurDir);

						logger.InfoMsg("Extract modified page -- Document.GetPage\n");

						using (Page outputPage = doc.GetPage(0))
						{
							logger.InfoMsg("Saving the image to another jpg file -- Image.Save\n");

							outputPage[(IMAGEINDEX)IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "SAMPLE65_3.jpg", ArgTypes.IMF_FORMAT.IFF_JFIF, false, false);
						}
					}
				}
			}
			catch (Exception ex) {
				// An exception logs only its message and skips the remaining steps; finally still
				// restores the directory and shuts the engine down.
				logger.ErrMsgLn(ex.Message);
			}

			finally {
				Directory.SetCurrentDirectory(strCurDir);

				logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
				Engine.ForceQuit();
				logger.InfoMsg("End of Sample65 application\n");
			}
		}
	}
}
