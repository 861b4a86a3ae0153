/*
 * Turns every page of an image file into one searchable PDF, writing the pages in packs of pageNr.
 * The Archive2PDF profile is set on the settings before the file is opened. Pages are loaded one
 * after another, preprocessed, recognized and collected in hOutBuff. When a pack is full or the
 * last page is reached, Convert2DTXT writes the buffer to the same output path and FreeHPAGEBuff
 * disposes and empties it. Engine errors from a pack are only logged, and Engine.ForceQuit runs in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.RecPDF;

namespace CSObjectsSamples
{
    // defines the publically usable interface for this sample
    public class Sample077
    {
        //  free result buffer.
        public static void FreeHPAGEBuff(List<Page> buff)
        {
            for (int i = 0; i < buff.Count; i++)
            {
                if (buff[i] != null) {
                    buff[i].Dispose();
                }
            }
            // Clearing after disposal keeps disposed pages from being passed to the next
            // conversion.
            buff.Clear();
        }
        #region Description strings

        // main description string for this sample
        public static string strRecDesc = "ARCHIVES A MULTIPAGE IMAGE INTO AN MRC SEARCHABLE PDF.\n" +
        "Load the pages of an image file.\n" +
        "Preprocess and recognize these pages.\n" +
        "Write the result to the searchable PDF.";

        // string array listing keywords from documentation for related classes,
        // interfaces, methods, functions, structures, and unions
        public static string[] strRelated =
        {
        " kRecInit\n",
        " kRecUseProfile\n",
        " kRecOpenImgFile\n",
        " kRecGetImgFilePageCount\n",
        " kRecLoadImg\n",
        " kRecCloseImgFile\n",
        " kRecPreprocessImg\n",
        " kRecRecognize\n",
        " kRecConvert2DTXT\n",
        " kRecFreeImg\n",
        " kRecQuit",
        };
        #endregion

        #region Input and output files

        // Input file(s)
        public static string strInput = "Test_P48.tif";

        // Output file(s)
        public static string strOutput = "sample77.pdf";
        #endregion
        /// <summary>
        /// Shared by the title and the closing log messages.
        /// </summary>
        public static int nSample = 77;
        #region Sample077 - Run Program
        public static void RunSample(Logger logger, IntPtr windowHandle = default(IntPtr))
        {
            // Pack size; it has to be at least 1, since the pack test computes i % pageNr and 0
            // would throw DivideByZeroException.
            int pageNr = 10;
            int nPage = 0;
            // Holds the recognized pages of the current pack; it lives across loop iterations and
            // is emptied after each pack is written.
            List<Page> hOutBuff = new List<Page>();
            // Built by plain concatenation, so logger.outputfolder must end with a path separator;
            // the same path receives every pack.
            string output = logger.outputfolder + strOutput;

            try
            {
                // Initiates the sample.
                // Write out the title.
                logger.InfoMsg(String.Format("** Title: OmniPage Capture Development "
                                             + "System CSharp Sample{0} Application **\n",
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
                    // SET profile settings
                    logger.InfoMsg("Set the Archive2PDF profile\n");
                    logger.InfoMsg("  This profile prepares the environment for " +
                                    "archiving documents for indexing purposes.\n");
                    logger.InfoMsg("  - The best preprocessing and zoning methods ensure " +
                                   "as much text areas to be\n");
                    logger.InfoMsg("    found as possible. Since the type of the input " +
                                   "document is not known, free\n");
                    logger.InfoMsg("    form content is supposed, which is good enough " +
                                    "also for flowing text.\n");
                    logger.InfoMsg("  - Indexing purposes generally do not require the most " +
                                   "accurate OCR results,\n");
                    logger.InfoMsg("    so a proper balance is set between accuracy and speed.\n");
                    logger.InfoMsg("  - In general, searchable PDF files are suitable for " +
                                   "indexing. The output\n");
                    logger.InfoMsg("    PDF is compressed by an MRC algorithm using a high " +
                                   "compression level.\n");
                    logger.InfoMsg("    This file is PDF/UA-2 compliant.\n");
                    logger.InfoMsg("  - The Dircet TXT Output Converter Module is used for" +
                                   " generating the PDF.\n");
                    logger.InfoMsg("\n");
                    logger.InfoMsg("  It is in your hand if you want to use different " +
                                   "settings in one or more\n");
                    logger.InfoMsg("  points of the above mentioned factors according to your " +
                                   "purposes. In such a\n");
                    logger.InfoMsg("  case, modify the given settings only after specifying " +
                                   "the profile.\n");
                    logger.InfoMsg("\n");
                    logger.InfoMsg("  If your purposes require that, you can perform the " +
                                   "workflow using the\n");
                    logger.InfoMsg("  RecAPIPlus level of OmniPage CSDK. In this case, " +
                                   "the settings of the\n");
                    logger.InfoMsg("  converters of RecAPIPlus should be set manually as well.\n");
                    // Set on the collection before the image file is opened with it, so the file
                    // and the later conversions both use the profile.
                    settings.Profile = "Archive2PDF";

                    // Loads the input image.
                    logger.InfoMsg("Opening the input file -- kRecOpenImgFile()\n");
                    logger.InfoMsg("  Instead of making the below workflow (file opening, " +
                                    "page loading, page\n");
                    logger.InfoMsg("  processing, saving) manually, you can use the onetouch " +
                                   "function\n");
                    logger.InfoMsg("  kRecProcessPagesEx, which handles the whole " +
                                   "workflow inside.\n");
                    using (ImageFile imageFile = new ImageFile(strInput,
                                                               FILEOPENMODE.IFL_READ_ONLY,
                        IMF_FORMAT.IMF_PDF, settings))
                    {
                        // Get the number of pages in file
                        logger.InfoMsg("Getting the number of input pages --" +
                                        " kRecGetImgFilePageCount()\n");
                        // With zero pages the loop is skipped, so no pack is written and no output
                        // file is created.
                        nPage = imageFile.PageCount;
                        logger.ApiMsg(String.Format("The number of input pages" +
                                                    " = {0}\n", nPage));

                        logger.LoopMsg("Processing each page in a loop.\n");
                        logger.InfoMsg("    Load - Preprocess - Recognize for each page.\n");
                        logger.InfoMsg("    Conversion of the pages can be performed by " +
                                       "packing them if necessary.\n");
                        logger.InfoMsg("    This sample writes " + pageNr + " " +
                                        (pageNr == 1 ? "page" : "pages") + " in a pack. " +
                                        "Of course, it can be changed for testing it.\n");
                        logger.InfoMsg("    It is the aim of the product that determines the way" +
                                       " of handling erroneous pages.\n");
                        logger.InfoMsg("    The strictest way is to drop the whole document in " +
                                       "case of one failed page.\n");
                        logger.InfoMsg("    The simplest way is to leave out the failed pages " +
                                       "from the output document.\n");
                        // Every pack is written to the same path, so an earlier result is removed
                        // first; File.Delete does nothing when the file is absent.
                        File.Delete(logger.outputfolder + strOutput);
                        for (int i = 0; i < nPage; ++i)
                        {
                            logger.InfoMsg(String.Format("  Load the page #{0} -- kRecLoadImg()\n",
                                                         (i + 1)));
                            // IMGF_NEXTPAGE takes pages in file order rather than by index i. The
                            // page stays out of a using block because it has to stay alive until
                            // its pack is converted.
                            Page page = new Page(imageFile,
                                                 RecAPIConstants.IMGF_NEXTPAGE,
                                                 null,
                                                 false); //load in buffer
                            
                            logger.InfoMsg("  Preprocess the image -- kRecPreprocessImg()\n");
                            page.Preprocess();

                            logger.InfoMsg("  Recognize text -- kRecRecognize()\n");
                            page.Recognize();

                            hOutBuff.Add(page);

                            // % binds tighter than +, so this reads (i % pageNr) + 1 == pageNr,
                            // which is true at the last page of each full pack or at the last page
                            // overall. With pageNr 10 and 23 pages, packs are written at i = 9, 19
                            // and 22, holding 10, 10 and 3 pages; with pageNr 1 every page is
                            // written alone.
                            if (i % pageNr + 1 == pageNr || i + 1 == nPage)
                            {
                                logger.InfoMsg
                                    ("Appending page pack to the output PDF file" +
                                      " -- kRecConvert2DTXT()\n");
                                // The pack is passed as an array copy of the buffer, along with
                                // the settings that hold the profile.
                                settings.Convert2DTXT(output, hOutBuff.ToArray());

                                // The result is read from Engine.RECERR after the call; an error
                                // is only logged, and the loop goes on with the next page.
                                if (Engine.RECERR != RecErrorCodes.kRecOK)
                                {
                                    logger.ErrMsg(String.Format("Error code = {0}\n",
                                                                Engine.RECERR));
                                }
                                else
                                {
                                    logger.InfoMsg("  Free the page pack -- kRecFreeImg()\n");
                                }
                                // Runs whether or not the conversion failed, so each pack's pages
                                // are disposed and the buffer is empty for the next pack.
                                FreeHPAGEBuff(hOutBuff);

                            }
                        }
                    }
                }
                return;
            }
            catch (RecAPIError cObErr)
            {
                // Engine errors carry a type and a code; the code is printed in hexadecimal.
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
