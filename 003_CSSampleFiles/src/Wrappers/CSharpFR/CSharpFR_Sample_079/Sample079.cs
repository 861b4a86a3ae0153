/*
 * Extracts the text of every page of a PDF into a plain-text file, one page at a time. After the
 * engine starts, a setting collection is given the ExtractContent2Text profile and passed to the
 * image file and to each page, so they all work under the same settings. Each page is loaded,
 * preprocessed and recognized, then handed to Convert2DTXT with the same output path, so the text
 * file is built up page by page after the old one is deleted. Engine errors are logged with their
 * type and hex code, and the engine is shut down in finally.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;
using System.IO;

namespace CSObjectsSamples
{
    public class Sample079
    {
        public static string strRecDesc = "GET TEXT FROM A PDF FILE AND EXPORT TO A TXT FILE.\n" +
                                          "Even if the text in bitmap, stamp or vector graphics";

        public static string[] strRelated = new string[] {
            " kRecInit\n"
            ," kRecSetIntSetting\n"
            ," kRecGetIntSetting\n"
            ," kRecOpenImgF\n"
            ," kRecLoadImg\n"
            ," kRecPreprocessImg\n"
            ," kRecRecognizeA\n"
            ," kRecFreeImg\n"
            ," kRecQuit" };

        public static string strInput = "sample79_input.pdf";
        public static string strOutput = "sample79.txt";
        public static int nSample = 79;

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            try
            {
                logger.InfoMsg($"** Title: OmniPage Capture Development System CSharp Sample{nSample} Application **\n");

                // Initialize the engine
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                if (Engine.RECERR == RECERR.RPPERR_MODULE_NOT_LOADED)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection settingCollection = new SettingCollection())
                {

                    string outputfile = logger.outputfolder + strOutput;

                    //Delete the output files
                    logger.InfoMsg("Deleting the target txt file\n");
                    // Text is added page by page, so an earlier run's file is removed first;
                    // File.Delete does not throw when the file is absent.
                    File.Delete(outputfile);

                    // Set a setting: use the ExtractContent2Text profile.
                    logger.InfoMsg("Set the ExtractContent2Text profile\n");
                    // The profile is set before the image file and pages are created from this
                    // collection, so they are built under it.
                    settingCollection.Profile = "ExtractContent2Text";

                    // Open a PDF file for reading, target page and convert it to Text

                    logger.InfoMsg("Open a PDF file for reading -- kRecOpenImgFile()\n");
                    logger.InfoMsg("See alternative: kRecProcessPagesEx (does the whole loop)\n");
                    // Only the output path gets the output folder prefix; strInput is a bare
                    // relative name, resolved against the current working directory.
                    using (ImageFile imageFile = new ImageFile(strInput, FILEOPENMODE.FOM_READ, IMF_FORMAT.IMF_PDF, settingCollection))
                    {
                        // Obtain the page count
                        logger.InfoMsg("Get the number of pages in PDF file -- kRecGetImgFilePageCount()\n");
                        int nPageCount = imageFile.PageCount;

                        logger.InfoMsg("Loading pages -- kRecLoadImg()\n");
                        // Page indexes are zero-based: a 3-page PDF gives p = 0, 1, 2. With zero
                        // pages Convert2DTXT is never called, so no text file is created.
                        for (int p = 0; p < nPageCount; p++)
                        {
                            // Open an image file and load a page
                            using (Page page = new Page(imageFile, p, settingCollection, false))
                            {
                                // Preprocess a PDF file page for recognition
                                logger.InfoMsg("Preprocess PDF file page -- kRecPreprocessImg()\n");
                                // Preprocessing runs before Recognize, so recognition works on the
                                // prepared page.
                                page.Preprocess();

                                // Recognize an image or a page
                                logger.InfoMsg("  Recognize text -- kRecRecognize()\n");
                                page.Recognize();

                                // Append recognized text to the output file
                                logger.InfoMsg("Appending recognized text to the output file -- kRecConvert2DTXT()\n");
                                // Convert2DTXT takes an array of pages, so the current page is
                                // wrapped in a one-element array.
                                Page[] pageArray = { page };
                                settingCollection.Convert2DTXT(outputfile, pageArray);
                            }
                        }
                    }
                }
            }
            catch (RecAPIError ex)
            {
                // ToString("X") prints the code in uppercase hex, so 255 would appear as FF.
                logger.ErrMsgLn($"Error type = {ex.ErrorType} Error code = {ex.ErrorCode.ToString("X")}");
            }
            catch (Exception ex)
            {
                logger.ErrMsgLn(ex.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Runs after success or any caught error, so the engine is released even when a
                // page fails.
                Engine.ForceQuit();
                logger.InfoMsg($"End of Sample{nSample} application\n");
            }
        }
    }
}
