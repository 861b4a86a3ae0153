/*
 * Makes an existing PDF searchable by working on a copy. The input is copied to the output path,
 * then each page of the input is loaded, preprocessed and recognized, and its result is written
 * into the copy with MakePagesSearchable. The input is only opened for reading, and all writing
 * goes to the copy. The MakePDFSearchable profile is set before the file is opened, and
 * Engine.ForceQuit runs in finally.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.RecPDF;

namespace CSObjectsSamples
{
    // defines the publically usable interface for this sample
    public class Sample078
    {
        #region Description strings

        // main description string for this sample
        public static string strRecDesc = "MAKE AN EXISTING PDF FULLY SEARCHABLE.\n" +
        "Load a page from the PDF file.\n" +
        "Preprocess and recognize this page.\n" +
        "Write back the result to the PDF making it searchable.";

        /* string array listing keywords from documentation for related classes,
           interfaces, methods, functions, structures, and unions */
        public static string[] strRelated =
        {
        " kRecInit\n",
        " kRecUseProfile\n",
        " kRecLoadImgF\n",
        " kRecPreprocessImg\n",
        " kRecRecognize\n",
        " kRecMakePagesSearchable\n",
        " kRecFreeImg\n",
        " kRecQuit\n",
        };
        #endregion

        #region Input and output files

        // Input file(s)
        public static string strInput = "sample78_input.pdf";

        // Input/Output file(s)
        public static string strOutput = "sample78_out.pdf";
        #endregion
        /// <summary>
        /// Shared by the title and the closing log messages.
        /// </summary>
        public static int nSample = 78;

        #region Sample078 - Run Program
        public static void RunSample(Logger logger, IntPtr windowHandle = default(IntPtr))
        {
            try
            {
                // Initiates the sample.
                // Write out the title.

                logger.InfoMsg(String.Format("** Title: OmniPage Capture Development System"
                                             + " CSharp Sample{0} Application **\n", 
                                             nSample));

                // Initiates the CSDK engine.
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                if (Engine.RECERR == RecErrorCodes.kRecOCRWarning)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection settings = new SettingCollection())
                {
                    // Built by plain concatenation, so logger.outputfolder must end with a path
                    // separator.
                    string output = logger.outputfolder + strOutput;
                    logger.InfoMsg("Copy the input file\n");
                    // Delete and the overwriting Copy together replace any earlier output with a
                    // fresh copy of the input; a missing input makes File.Copy throw, and the
                    // general handler logs it.
                    File.Delete(output);
                    File.Copy(strInput, output, true);
                    FileInfo fileInfo = new FileInfo(output);
                    // File.Copy keeps the source's attributes, so a read-only input gives a
                    // read-only copy; clearing the flag lets the copy be written.
                    fileInfo.IsReadOnly = false;

                    // SET profile settings
                    logger.InfoMsg("Set the MakePDFSearchable profile\n");
                    // Set before the image file and the pages are created with these settings.
                    settings.Profile = "MakePDFSearchable";

                    // Loads the input image.
                    logger.InfoMsg("Open a PDF file for reading -- kRecOpenImgFile()\n");
                    logger.InfoMsg("See alternative: kRecProcessPagesEx (does the whole loop)\n");
                    // Opened on the input, not the copy, so the file being read stays separate
                    // from the file being written.
                    using (ImageFile imageFile = new ImageFile(strInput,
                                                               FILEOPENMODE.IFL_READ_ONLY,
                        IMF_FORMAT.IMF_PDF, settings))
                    {
                        // Get the number of pages in file
                        logger.InfoMsg("Get the number of pages in PDF file -- " +
                                       "kRecGetImgFilePageCount()\n");
                        // With zero pages the loop is skipped and the copy is left as copied.
                        int nPage = imageFile.PageCount;

                        for (int i = 0; i < nPage; ++i)
                        {
                            // Pages are loaded by index, so i is the same page position in the
                            // input and in the copy.
                            using (Page page = new Page(imageFile, i, settings, false))
                            {
                                logger.InfoMsg
                                    ("Preprocess the image -- kRecPreprocessImg()\n");
                                page.Preprocess();
                                logger.InfoMsg("Recognize text -- kRecRecognize()\n");
                                page.Recognize();

                                logger.InfoMsg("Make PDF file searchable --- " +
                                              "kRecMakePagesSearchable(II_ORIGINAL)\n");
                                // A one-element array, because MakePagesSearchable takes an array
                                // of pages.
                                Page[] pages = new Page[] { page };
                                // i goes in with the page, tying each call to the index the page
                                // was loaded from; the page is disposed when its using block ends,
                                // after this call.
                                settings.MakePagesSearchable(output, pages, IMAGEINDEX.II_BW, i);
                                
                                logger.InfoMsg("Free the image -- kRecFreeImg()\n");
                            }
                        }
                    }
                }
                return;
            }
            catch (RecAPIError cObErr)
            {
                logger.ErrMsgLn(String.Format("Error type = {0} Error code = " +
                    "{1:X}", cObErr.ErrorType, cObErr.ErrorCode));
                return;
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
                return;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine" +
                               " -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg(String.Format("End of Sample{0} application\n",
                               nSample));
            }
        }
        #endregion
    }
}
