/*
 * On Windows only, loads the first page of an XPS file and saves its image as an image-only XPS.
 * It then recognizes the page into a new document and converts that document twice, to XPS and
 * then to DocX. OutputFormats.Current is reassigned before each Convert call. On other systems
 * only a message is logged, and the finally block still calls ForceQuit. One SettingCollection
 * serves both the page and the document.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.Runtime.InteropServices;

namespace CSObjectsSamples
{
    public class Sample054
    {
        public static string strRecDesc =
            "XPS Input, XPS and DocX output.\nLoading and recognizing an XPS file.Saving to XPS image only format.Recognizing and exporting to XPS and DocX format.";
        public static string[] strRelated = { " Engine.Init", " Page.Page", " Image.Save", " Page.Recognize",
            " OutputFormats.Current", " Document.Document", " Document.InsertPage", " Document.Convert", " Engine.ForceQuit"};

        static public string strInput = "About_us_1.xps";
        /// <summary>
        /// This lists the three files written, separated by commas. RunSample writes them with
        /// literal names, so editing this string does not rename the outputs.
        /// </summary>
        static public string strOutput = "SAMPLE54IMG.XPS,SAMPLE54.XPS,SAMPLE54.DOCX";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(System.IntPtr))
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample54 Application **\n");

                // The whole engine run sits inside this branch; on other platforms Init and every
                // processing step are skipped.
                if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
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
                        logger.InfoMsg("Loading a single page XPS file -- Page.Page\n");
                        using (Page resultPage = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, globalSettings, false))
                        {
                            logger.InfoMsg("Saving the image to another XPS file -- Image.Save\n");
                            // The image is saved before Preprocess and Recognize, so this file
                            // holds the page as it was loaded.
                            resultPage[IMAGEINDEX.CURRENT_PAGE].Save(logger.outputfolder + "SAMPLE54IMG.XPS", IMF_FORMAT.FF_XPS_IMAGEONLY, false, false);

                            logger.InfoMsg("Create document in memory -- Document.Document\n");
                            // The document is created inside the page's using block, so it is
                            // disposed before the page.
                            using (Document resultDocument = new Document(logger.outputfolder + "SAMPLE54.OPD", DOCOPENMODE.DOCUMENT_NEW, globalSettings))
                            {
                                logger.InfoMsg("Preprocess page -- Page.Preprocess\n");
                                resultPage.Preprocess();

                                logger.InfoMsg("Recognize page -- Page.Recognize\n");
                                resultPage.Recognize();

                                logger.InfoMsg("Add page to the document -- Document.InsertPage\n");
                                // The page is inserted while its using block is still open.
                                resultDocument.InsertPage(resultPage, 0);

                                logger.InfoMsg("Get number of pages -- Document.PageCount\n");
                                logger.ApiMsgLn("Number of pages=" + resultDocument.PageCount.ToString());

                                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                                {
                                    logger.InfoMsg("Set output format - OutputFormats.Current\n");
                                    // The XPS converter is made current first, so the XPS file is
                                    // produced before the DocX file.
                                    globalSettings.OutputFormats.Current = "Converters.Text.XPS";

                                    logger.InfoMsg("Convert to XPS file - Document.Convert\n");
                                    resultDocument.Convert(logger.outputfolder + "SAMPLE54.XPS");
                                }
                                else
                                {
                                    logger.InfoMsg("XPS output is not supported on non-Windows OS\n");
                                }

                                logger.InfoMsg("Set output format - OutputFormats.Current\n");
                                // The format is switched to DocX only after the XPS Convert has
                                // returned, and the same document is converted again.
                                globalSettings.OutputFormats.Current = "Converters.Text.DocX";

                                logger.InfoMsg("Convert to DocX file - Document.Convert\n");
                                // The DocX output path is built the same way as the XPS one, from
                                // outputfolder plus a literal name.
                                resultDocument.Convert(logger.outputfolder + "SAMPLE54.DOCX");
                            }
                        }
                    }
                }
                else
                {
                    // This message is all that non-Windows runs produce before the finally block.
                    logger.InfoMsg("XPS input is not supported on non-Windows OS\n");
                }
            }
            catch (Exception exc)
            {
                // Errors from either conversion land here, and the run does not continue to the
                // remaining steps.
                logger.ErrMsgLn(exc.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample54 application\n");
            }
        }
    }
}
