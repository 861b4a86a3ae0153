/*
 * Creates a document, loads and preprocesses one image, and changes the recognition trade-off
 * through a raw setting key. It then recognizes the page, inserts it into the document, and
 * converts the document to RTF. The trade-off is written after Preprocess and before Recognize, on
 * the SettingCollection the page was built with. The engine is initialized first and released in
 * the finally block on every exit.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System.IO;

namespace CSObjectsSamples
{
    public class Sample046
    {
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample46 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(csdkHOME: logger.csdkHome, moduleInitialization: true);

                using (SettingCollection settings = new SettingCollection())
                {
                    //[12] Create diskcache for the document

                    logger.InfoMsg("Create document in the temp directory -- Document.Document\n");
                    // The document is created in create mode at the relative path outputfolder
                    // plus sample46.opd, using the shared settings.
                    using (Document doc = new Document(logger.outputfolder + "sample46.opd", DOCOPENMODE.DOC_CREATE, settings))
                    {
                        //[13] Create a page object from an image file (insert specified page)

                        using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                        {
                            //[14]
                            logger.InfoMsg("Preprocessing the page -- Page.Preprocess\n");
                            // Preprocess runs before the trade-off is changed, so only Recognize
                            // follows the new value.
                            page.Preprocess();

                            //[15]
                            logger.InfoMsg("Setting trade-off level directly -- SettingNode.IntValue\n");
                            // The string indexer addresses a setting node by its full key, and
                            // IntValue writes it as an integer. A misspelled key is not caught at
                            // compile time.
                            settings["Kernel.OcrMgr.TradeOff"].IntValue = 2; //Fast

                            //[16]
                            logger.InfoMsg("Recognizing the page -- Page.Recognize\n");
                            // Recognition runs after the trade-off has been written to the page's
                            // settings.
                            page.Recognize();

                            //[17] insert page at the beginning of the document
                            logger.InfoMsg("Add page to the document -- Document.InsertPage\n");
                            // The page is inserted at index 0 before it is disposed at the end of
                            // its using block.
                            doc.InsertPage(page, 0);
                        }

                        logger.InfoMsg("Get number of pages -- Document.PageCount\n");
                        // The count is read after the page's block has closed.
                        logger.ApiMsgLn("Number of pages=" + doc.PageCount.ToString());

                        //[21]
                        logger.InfoMsg("Setting output format to RTF -- OutputFormats.Current\n");
                        // The format name selects the RTF converter on the shared settings, and it
                        // is set before Convert is called.
                        settings.OutputFormats.Current = "Converters.Text.RTF2000";

                        //[22]
                        logger.InfoMsg("Converting to RTF file -- Document.Convert\n");
                        // strOutput supplies the file name, which is joined to the current
                        // directory and outputfolder.
                        doc.Convert(Path.Combine(Directory.GetCurrentDirectory(), logger.outputfolder + strOutput));
                    }
                }       
            }
            catch (Exception except)
            {
                logger.ErrMsgLn(except.Message);
                return;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample46 application\n");
            }
        }

        public static string strRecDesc = "DOCUMENT CONVERTING AND HANDLING OF SETTINGS FROM KERNELAPI.\n" +
                                          "Creating a new document. Loading a new page. Preprocessing this page and recognizing it in fast mode. " +
                                          "Adding a this page to the document. Setting the output format. Converting the document. ";
        public static string[] strRelated = { " Engine."+nameof(Engine.Init),
                                              " Engine."+nameof(Engine.ForceQuit),
                                              " Document.Document",
                                              " Page.Page",
                                              " Page."+nameof(Page.Preprocess),
                                              " SettingNode."+nameof(SettingNode.IntValue),
                                              " Page."+nameof(Page.Recognize),
                                              " Document."+nameof(Document.PageCount),
                                              " Document."+nameof(Document.Convert),
                                              " Document."+nameof(Document.InsertPage)};
        /// <summary>
        /// RunSample uses this value directly as the image path, so it must be a single file name.
        /// </summary>
        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "SAMPLE46.RTF";
    }
}
