/*
 * Recognizes every page of one input into a single Document with footnote detection switched on
 * and converts it to a DOCX file. The DocX converter and the footnote bit of "Formatter.df.mode"
 * are both written to the collection before the Document, the image file and the pages are created
 * with it. Each page is preprocessed, recognized and inserted in order, the image file is closed,
 * and Convert writes the result. Engine errors are logged with type and hexadecimal code, other
 * exceptions with their message, and Engine.ForceQuit runs in finally.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.RecPDF;
using Document = Galtarix.OmniPageCSDK.Objects.Document;

namespace CSObjectsSamples
{
    // defines the publically usable interface for this sample
    public class Sample076
    {
        #region Description strings

        // main description string for this sample
        public static string strRecDesc = "EXTRACT FOOTNOTES IN A DOCUMENT\n" +
            "Enable footnotes.\n" +
            "Set the output level.\n" +
            "Insert and preprocess images as one document.\n" +
            "Produce an output (here docx).\n";

        /* string array listing keywords from documentation for related classes,
           interfaces, methods, functions, structures, and unions */
        public static string[] strRelated =
        {
        " RecInitPlus\n",
        " RecCreateDoc\n",
        " kRecOpenImgFile\n",
        " kRecLoadImg\n",
        " kRecPreprocessImg\n",
        " kRecRecognize\n",
        " RecInsertPage\n",
        " kRecCloseImgFile\n",
        " RecSetOutputLevel\n",
        " RecSetOutputFormat\n",
        " RecConvert2Doc\n",
        " RecCloseDoc\n",
        " RecQuitPlus\n",
        };
        #endregion

        #region Input and output files

        // Input file(s)
        public static string strInput = "sample76.pdf";

        // Input/Output file(s)
        public static string strOutput = "sample76.docx";
        #endregion
        /// <summary>
        /// Shared by the title and the closing log messages.
        /// </summary>
        public static int nSample = 76;

        #region Sample076 - Run Program
        public static void RunSample(Logger logger, IntPtr windowHandle = default(IntPtr))
        {
            try
            {
                // Initiates the sample.
                // Write out the title.

                logger.InfoMsg(String.Format("** Title: OmniPage Capture Development "
                                             + "System CSharp Sample{0} Application **\n",
                                             nSample));

                // Initiates the CSDK engine.
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                // Has to come before the collection and every other engine object.
                Engine.Init(null, null, true, logger.csdkHome);

                if (Engine.RECERR == RecErrorCodes.kRecOCRWarning)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection collection = new SettingCollection())
                {
                    // (a) SET the output format
                    string converterName = "Converters.Text.DocX";
                    logger.InfoMsg("Set output format: " + converterName + "\n");
                    // Selects the converter that Convert uses at the end.
                    collection.OutputFormats.Current = converterName;

                    // (b) SET Formatter.df.mode
                    DocFormatter_Mode mode = (DocFormatter_Mode.DF_MODE_FOOTNOTES);
                    logger.InfoMsg(String.Format("Set Formatter.df.mode: 0x{0}" +
                                                 " (enables the search for " +
                                                 "footnotes)\n", (int)mode));
                    // Overwrites the whole mode value, so only the footnote bit is on; essay,
                    // styles, headings and the other modes stay off for this run.
                    collection["Formatter.df.mode"].IntValue = (int)mode;


                    // Creates a Document instance.
                    logger.InfoMsg("Create document\n");
                    // The document takes the collection set up above, so both settings are already
                    // present when pages are inserted.
                    using (Document document = new Document("",
                                                            DOCOPENMODE.IFL_READ_ONLY,
                                                            collection))
                    {                        // Loads the input image.
                        logger.ApiMsg("Open input image: " + strInput + "\n");
                        using (ImageFile imageFile = new ImageFile(strInput,
                                                                   FILEOPENMODE.IFL_READ_ONLY,
                                                                   IMF_FORMAT.IMF_TIFF, 
                        collection))
                        {       // Preprocessing, Recognizing and inserting all page of image file
                            logger.InfoMsg("Preprocess, recognize and insert pages\n");
                            // PageCount is read on each pass; for a file with no pages the loop is
                            // skipped and an empty document is converted.
                            for (int j = 0; j < imageFile.PageCount; j++)
                            {
                                // Each page is disposed at the end of its using block, after it
                                // has been inserted.
                                using (Page page = new Page(imageFile, j, collection, false))
                                {
                                    page.Preprocess();
                                    // Recognition follows preprocessing, so it works on the
                                    // prepared image.
                                    page.Recognize();
                                    document.InsertPage(page, -1);
                                }
                            }

                            // The image file closes when this block ends, after every page is in
                            // the document and before conversion starts.
                            logger.InfoMsg("Close image file\n");
                        }
                        // Save the document in the indicated output format.
                        logger.InfoMsg("Convert document\n");
                        // The path is built by plain concatenation, so logger.outputfolder must
                        // end with a path separator.
                        document.Convert(logger.outputfolder + strOutput);
                    }
                    logger.InfoMsg("You should find the 2 footnotes in Word now.\n");
                }
                return;
            }
            catch (RecAPIError cObErr)
            {
                // Engine errors carry a type and a code; the code is printed in hexadecimal.
                logger.ErrMsgLn(String.Format("Error type = {0} Error code = "
                                              + "{1:X}", cObErr.ErrorType, cObErr.ErrorCode));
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
