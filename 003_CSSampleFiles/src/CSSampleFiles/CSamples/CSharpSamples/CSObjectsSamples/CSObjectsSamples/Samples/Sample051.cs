/*
 * Loads an image, preprocesses and recognizes it, and writes the result as RTF through a document.
 * Here the document is opened first and the page is opened inside it. The page is inserted at
 * index 0 and disposed before the output format is set and Convert runs on the document. One
 * SettingCollection is shared by the document and the page, and ForceQuit in finally ends every
 * run.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
namespace CSObjectsSamples
{
    public class Sample051
    {
        public static string strRecDesc =
            "Recognizing Vertical Text.\nCreating a new document. Loading a new page. Preprocessing this page and recognizing it. Adding a this page to the document. Setting the output format. Converting the document. ";

        public static string[] strRelated = {" Engine.Init", " Page.Page", " Page.Preprocess", " Page.Recognize",
            " OutputFormats.Current", " Document.Document", " Document.InsertPage", " Document.Convert", " Engine.ForceQuit"};

        /// <summary>
        /// The input name has no folder, while both outputs below are prefixed with
        /// logger.outputfolder.
        /// </summary>
        static public string strInput = "sample51.jpg";
        static public string strOutput = "SAMPLE51.RTF";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(System.IntPtr))
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample51 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);
                if (Engine.RECERR == ErrorValues.RECWAR_MODULESERRORS)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection globalSettings = new SettingCollection())
                {
                    
                    logger.InfoMsg("Create document in the temp directory -- Document.Document\n");
                    // The document outlives the page: it is opened before the page's using block
                    // and closed after it.
                    using (Document document = new Document(logger.outputfolder + "sample51.opd", DOCOPENMODE.DOCUMENT_NEW, globalSettings))
                    {
                        logger.InfoMsg("Loading the specified English image -- Page.Page\n");
                        // IMGF_NEXTPAGE is passed here, where the neighbouring samples pass
                        // IMGF_FIRSTPAGE.
                        using (Page page = new Page(strInput, RecAPIConstants.IMGF_NEXTPAGE, globalSettings, false))
                        {
                            logger.InfoMsg("Preprocessing the page -- Page.Preprocess()\n");
                            // Preprocess runs on the same page object before Recognize.
                            page.Preprocess();

                            logger.InfoMsg("Recognizing the page -- Page.Recognize\n");
                            page.Recognize();

                            logger.InfoMsg("Add page to the document -- Document.InsertPage\n");
                            // The insert happens inside the page's using block, before the page is
                            // disposed.
                            document.InsertPage(page, 0);
                        }

                        logger.InfoMsg("Setting output format to RTF -- OutputFormats.Current\n");
                        // The format is assigned on the settings the document was created with,
                        // only after the page is inserted and just before Convert.
                        globalSettings.OutputFormats.Current = "Converters.Text.RTF2000";

                        logger.InfoMsg("Converting to RTF file -- Document.Convert\n");
                        // The output path is outputfolder plus the name, without being combined
                        // with the current directory.
                        document.Convert(logger.outputfolder + strOutput);
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception is swallowed after logging, and the finally block still runs.
                logger.ErrMsgLn(exc.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample51 application\n");
            }
        }
    }
}
