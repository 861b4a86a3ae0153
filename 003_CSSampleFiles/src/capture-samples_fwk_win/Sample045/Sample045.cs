/*
 * Creates a document from one recognized image and converts it to text. It then recognizes a
 * second image, replaces the first page with it, and converts again. Finally it reopens the OPD
 * file from disk and logs the page count before and after deleting the first page. All documents
 * and pages share one SettingCollection, so the text format set before the first Convert is still
 * set for the second. Page replacement runs only on Windows; elsewhere the document keeps its
 * first page. The engine is released in the finally block on every exit.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System.IO;
using System.Runtime.InteropServices;

namespace CSObjectsSamples
{
    public class Sample045
    {
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample45 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(csdkHOME: logger.csdkHome, moduleInitialization: true);

                using (SettingCollection settings = new SettingCollection())
                {
                    //[12] Open file from specified location

                    logger.InfoMsg("Create document in memory - Document.Document\n");
                    // The same relative path, outputfolder plus SAMPLE45.OPD, is used again below
                    // to reopen the document, so the two strings must stay identical.
                    using (Document doc = new Document(logger.outputfolder + "SAMPLE45.OPD", DOCOPENMODE.DOC_CREATE, settings))
                    {
                        //[13] Create a page object from an image file
                        logger.InfoMsg("Loading the specified image -- Page.Page\n");
                        // Index 0 selects the first image in the file. The name is a literal, not
                        // strInput.
                        using (Page page = new Page("SAMPLE1.TIF", 0, settings, false))
                        {
                            //[14]
                            logger.InfoMsg("Preprocess image -- Page.Preprocess\n");
                            page.Preprocess();

                            //[15]
                            logger.InfoMsg("Recognize image -- Page.Recognize\n");
                            page.Recognize();

                            //[16] insert first page at the beginning of the document
                            logger.InfoMsg("Add page to the document -- Document.InsertPage\n");
                            // The page is inserted at index 0 into a newly created document, so it
                            // is the page that later UpdatePage and DeletePage calls target.
                            doc.InsertPage(page, 0);
                        }

                        //[17] If use txt, must set
                        logger.InfoMsg("Set output format - OutputFormats.Current\n");
                        // The format is set once on the shared settings and is still in place for
                        // both Convert calls below.
                        settings.OutputFormats.Current = "Converters.Text.TextWithLinebreaks";

                        //[18] Save text file
                        logger.InfoMsg("Create text file from document -- Document.Convert\n");
                        // The first conversion is made while index 0 still holds the page
                        // recognized from SAMPLE1.TIF.
                        doc.Convert(Path.Combine(Directory.GetCurrentDirectory(), logger.outputfolder + "SAMPLE45.TXT"));

                        //[19] update first page in the document
                        logger.InfoMsg("Loading the specified image -- Page.Page\n");
                        // A second Page object is created in a new using block; the first one was
                        // disposed after it was inserted.
                        using (Page page = new Page("SAMPLE49.TIF", 0, settings, false))
                        {
                            //[20]
                            logger.InfoMsg("Preprocess image -- Page.Preprocess\n");
                            page.Preprocess();

                            //[21]
                            logger.InfoMsg("Recognize image -- Page.Recognize\n");
                            page.Recognize();
                            //[22]
                            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                            {
                                logger.InfoMsg("Update page -- Document.UpdatePage\n");
                                // UpdatePage is passed the newly recognized page and index 0, the
                                // slot filled by the earlier insertion.
                                doc.UpdatePage(page, 0);
                            }
                            else 
                            {
                                // On other systems only this message is logged, and the document
                                // keeps the page inserted earlier.
                                logger.InfoMsg("Update page -- is not support on non-Windows OS\n");
                            }
                                
                        }

                        //[23] write text file
                        logger.InfoMsg("Create text file from document -- Document.Convert\n");
                        // The second conversion goes to a separate file, so both text outputs
                        // remain. On Windows it runs after UpdatePage.
                        doc.Convert(Path.Combine(Directory.GetCurrentDirectory(), logger.outputfolder + "SAMPLE45b.TXT"));
                    }

                    logger.InfoMsg("Open OPD file -- Document.Document\n");
                    // The document is reopened only after the creating Document's using block has
                    // disposed it. This constructor takes no open mode, and the file must exist at
                    // outputfolder plus SAMPLE45.OPD.
                    using (Document doc = new Document(logger.outputfolder + "SAMPLE45.OPD", settings))
                    {
                        //[27] Open OPD file from disk
                        //[28]
                        logger.InfoMsg("Get number of pages -- Document.PageCount\n");
                        // This logs the page count before the deletion.
                        logger.ApiMsgLn("Number of pages=" + doc.PageCount.ToString());

                        //[29]
                        logger.InfoMsg("Delete page -- Document.DeletePage\n");
                        // Removes index 0, the page inserted at the start of the document.
                        doc.DeletePage(0);

                        logger.InfoMsg("Get number of pages -- Document.PageCount\n");
                        // The count is logged again so the two values show the effect of
                        // DeletePage.
                        logger.ApiMsgLn("Number of pages=" + doc.PageCount.ToString());
                    }
                }
            }
            catch (Exception except)
            {
                logger.ErrMsgLn(except.Message);
                // The exception message is logged and the method returns, and the finally block
                // still releases the engine.
                return;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample45 application\n");
            }
        }

        public static string strRecDesc = "DOCUMENT CREATING, OPENING, INSERTING PAGE, UPDATING PAGE AND DELETING PAGE.\n" +
                                          "Creating a new document. Loading and recognizing a new page. Adding this new page to this document. " +
                                          "Updating the document with a new image. Reloading the document. Deleting a page from the document. " +
                                          "Calculating number of pages before and after the delete.";
        public static string[] strRelated = { " Engine."+nameof(Engine.Init),
                                              " Document.Document",
                                              " Page.Page",
                                              " Page."+nameof(Page.Preprocess),
                                              " Page."+nameof(Page.Recognize),
                                              " OutputFormats."+nameof(OutputFormats.Current),
                                              " Document."+nameof(Document.Convert),
                                              " Document."+nameof(Document.PageCount),
                                              " Document."+nameof(Document.InsertPage),
                                              " Document."+nameof(Document.DeletePage),
                                              " Document."+nameof(Document.UpdatePage),
                                              " Engine."+nameof(Engine.ForceQuit)};
        /// <summary>
        /// A display list with comma-and-space separators; RunSample loads literal names and does
        /// not read this field.
        /// </summary>
        public static string strInput = "SAMPLE1.TIF, SAMPLE49.TIF";
        public static string strOutput = "SAMPLE45.TXT, SAMPLE45B.TXT";
    }
}
