/*
 * Builds a one-page document. An image is loaded, preprocessed and recognized through a Page, then
 * inserted into a new Document. The Document is saved as an OPD file and converted to a text file.
 * One SettingCollection is passed to both the document and the page, and the output format is set
 * on that same object just before Convert. The engine is initialized first and released in the
 * finally block on every exit.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample044
    {
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample44 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(csdkHOME: logger.csdkHome, moduleInitialization: true);

                using (SettingCollection settings = new SettingCollection())
                {
                    //[12] Create diskcache for the document

                    logger.InfoMsg("Create document in memory - Document.Document\n");
                    // The path joins the current directory with outputfolder plus the file name.
                    // With a relative outputfolder such as "out\" it becomes
                    // "<cwd>\out\SAMPLE44.OPD"; with an absolute outputfolder, Path.Combine
                    // ignores the current directory. DOC_CREATE is the mode used for a new
                    // document, in contrast to the two-argument constructor Sample045 uses to
                    // reopen one.
                    using (Document doc = new Document(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), logger.outputfolder + "SAMPLE44.OPD"), DOCOPENMODE.DOC_CREATE, settings))
                    {
                        //[13] Create a page object from an image file (insert specified page)
                        logger.InfoMsg("Loading the specified English image -- Page.Page\n");
                        // strInput is passed directly as the image path, so that field must hold
                        // exactly one file name. IMGF_FIRSTPAGE selects the first page of that
                        // file.
                        using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                        {
                            //[14]
                            logger.InfoMsg("Preprocess page -- Page.Preprocess\n");
                            // Preprocess runs on the page before Recognize, both on the same page
                            // object and settings.
                            page.Preprocess();

                            //[15]
                            logger.InfoMsg("Recognize page -- Page.Recognize\n");
                            page.Recognize();

                            //[16] insert page at the beginning of the document
                            logger.InfoMsg("Add page to the document -- Document.InsertPage\n");
                            // Index 0 puts the page at the start of the document. The Page object
                            // is disposed when its using block ends, which is after this
                            // insertion.
                            doc.InsertPage(page, 0);
                        }

                        //[17]
                        logger.InfoMsg("Get number of pages -- Document.PageCount\n");
                        // The count is read after the page's using block has closed; this run has
                        // inserted one page.
                        logger.ApiMsgLn("Number of pages=" + doc.PageCount.ToString());

                        //[18] Save OPD file
                        logger.InfoMsg("Save OPD file -- Document.Save\n");
                        // The document is saved to the same path it was created with.
                        doc.Save(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), logger.outputfolder + "SAMPLE44.OPD"));

                        //[19] If use txt, must set
                        logger.InfoMsg("Set output format - OutputFormats.Current\n");
                        settings.OutputFormats.Current = "Converters.Text.TextWithLinebreaks";

                        logger.InfoMsg("Convert to text file - Document.Convert\n");
                        // The output name comes from strOutput and is combined with the current
                        // directory in the same way as the OPD path.
                        doc.Convert(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), logger.outputfolder + strOutput));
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
                logger.InfoMsg("End of Sample44 application\n");
            }
        }

        public static string strRecDesc = "DOCUMENT CREATING AND LOADING.\n" +
                                          "Creating a new document. Loading and recognizing a new page. " +
                                          "Adding this new page to this document. Saving the document.";
        public static string[] strRelated = { " Engine."+nameof(Engine.Init),
                                              " Document.Document",
                                              " Page.Page",
                                              " Page."+nameof(Page.Preprocess),
                                              " Page."+nameof(Page.Recognize),
                                              " Document."+nameof(Document.Save),
                                              " OutputFormats."+nameof(OutputFormats.Current),
                                              " Document."+nameof(Document.Convert),
                                              " Document."+nameof(Document.PageCount),
                                              " Document."+nameof(Document.InsertPage),
                                              " Engine."+nameof(Engine.ForceQuit)};
        /// <summary>
        /// RunSample uses this value as the image path.
        /// </summary>
        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "SAMPLE44.TXT";
    }
}
