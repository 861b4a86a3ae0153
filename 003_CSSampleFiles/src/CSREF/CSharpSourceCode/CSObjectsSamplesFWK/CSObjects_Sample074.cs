/*
 * Runs each formatter and converter combination in Sample74_Ops against one multipage input and
 * writes one output file per entry. For each entry, RunSample creates a new Document and writes
 * the entry's mode bits into the shared SettingCollection as "Formatter.df.mode". SAM74_ReadDoc
 * then loads, preprocesses, recognizes and inserts every page. SAM74_Convert picks the converter,
 * an optional output level and an optional converter flag, converts, and resets the settings to
 * defaults, which is why the mode is written again at the start of every iteration. Engine.Init
 * comes first, and Engine.ForceQuit runs in finally on every path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.RecPDF;
using Document = Galtarix.OmniPageCSDK.Objects.Document;

namespace CSObjectsSamples
{
    // general information about this sample
    public class Sample074
    {
        #region Description strings

        // main description string for this sample
        public static string strRecDesc = "ESSAY MODE FEATURES.\n" +
        "Load input with multiple pages. Save the content in docx, rtf and html.\n" +
        "Demonstrate the use of various formatter and converter flag combinations.\n" +
        "Please open the output files and look at the styles,\n" +
        "  see navigation pane (heading levels), check the headers and footers.\n" ;


        // string array listing keywords from documentation for related classes,
        // interfaces, methods, functions, structures, and unions
        public static string[] strRelated = 
        {
        " Engine.Init",
        " Document hDoc = new Document(...)",
        " using (ImageFile imagefile = new ImageFile(...))",
        " imagefile.PageCount",
        " page.Page",
        " page.Preprocess()",
        " page.Recognize()",
        " hDoc.InsertPage()",
        " settings.OutputFormats.Current",
        " settings.OutputFormats.OutputLevel",
        " settings[settingName].IntValue",
        " hDoc.Convert(outfile)",
        " settings.SetDefaults()",
        " Engine.ForceQuit",
        };
        #endregion

        #region Input and output files

        // Input file(s)
        public static string strInput = "Sample74.pdf";

        // the Sample results in the result folder
        public static string strOutput = "Sample74_Essay.docx,Sample74_Essay.rtf,"
                                       + "Sample74_Essay.htm,Sample74_Style.docx,"
                                       + "Sample74_Heading.docx,"
                                       + "Sample74_HeadersFooters.docx,"
                                       + "Sample74_All.docx";
        #endregion

        #region SAM74_OPS (springboard to the operations defined in Sample74_Ops)
        // data structure for keeping the settings of each operation
        public struct SAM74_OPS
        {
            /// <summary>
            /// Only logged before each conversion to describe the run; no setting reads it.
            /// </summary>
            public string explanatory;
            /// <summary>
            /// A bare file name; RunSample puts logger.outputfolder in front by plain
            /// concatenation, so that folder string has to end with a path separator.
            /// </summary>
            public string outfile;
            /// <summary>
            /// Combined flag bits that RunSample casts to int and writes over the whole of
            /// "Formatter.df.mode", so an entry with STYLES alone turns the ESSAY, HEADINGS and
            /// HEADERSFOOTERS bits off.
            /// </summary>
            public DocFormatter_Mode mode;
            /// <summary>
            /// OL_DEFAULT tells SAM74_Convert to leave the output level unset; any other value is
            /// written to OutputFormats.OutputLevel.
            /// </summary>
            public OUTPUTLEVEL outLevel;
            /// <summary>
            /// Used twice, as OutputFormats.Current and as the prefix of the converter flag setting
            /// name.
            /// </summary>
            public string converter;
            /// <summary>
            /// Null means no flag is set; otherwise it names a setting under the converter, which
            /// SAM74_Convert sets to 1.
            /// </summary>
            public string convFlag;

            /// <summary>
            /// Copies the six arguments with no checks, so null strings are stored as given.
            /// </summary>
            public SAM74_OPS(string _explanatory,
                             string _outfile,
                             DocFormatter_Mode _mode,
                             OUTPUTLEVEL _outLevel,
                             string _converter, 
                             string _convFlag)
            {
                explanatory = _explanatory;
                outfile     = _outfile;
                mode        = _mode;
                outLevel    = _outLevel;
                converter   = _converter;
                convFlag    = _convFlag;
            }
        };
        #endregion

        #region Sample074_Ops operations

        /// <summary>
        /// Entries run in array order, each with a new Document and freshly recognized pages, so
        /// one entry's result never feeds the next. The three essay entries leave the output level
        /// alone and set no flag. Three of the four DocX entries set "Styles", which gives the
        /// setting name "Converters.Text.DocX.Styles", while the headers and footers entry sets
        /// none and asks for OL_TRUEPAGE.
        /// </summary>
        public static SAM74_OPS[] Sample74_Ops =
        {
            // step 1 - use the format modes for the given converter

            new SAM74_OPS(
            /* explanatory    */  "Essay mode - docx",
            /* outfile        */  "Sample74_Essay.docx",
            /* mode           */  (DocFormatter_Mode)
                                    ( DocFormatter_Mode.DF_MODE_ESSAY
                                    | DocFormatter_Mode.DF_MODE_STYLES
                                    | DocFormatter_Mode.DF_MODE_HEADINGS
                                    | DocFormatter_Mode.DF_MODE_HEADERSFOOTERS ),
            /* outLevel       */  OUTPUTLEVEL.OL_DEFAULT,
            /* converter      */  "Converters.Text.DocXEssay",
            /* convFlag       */  null
                            ),

            // For the Essay converters we can't set OUTPUTLEVEL = OL_TRUEPAGE.
            // Even we could set the OUTPUTLEVEL = OL_RFP by algorithm it is 
            // better to use its default.

            new SAM74_OPS(
            /* explanatory    */  "Essay mode - rtf",
            /* outfile        */  "Sample74_Essay.rtf",
            /* mode           */  (DocFormatter_Mode)
                                    ( DocFormatter_Mode.DF_MODE_ESSAY
                                    | DocFormatter_Mode.DF_MODE_STYLES
                                    | DocFormatter_Mode.DF_MODE_HEADINGS
                                    | DocFormatter_Mode.DF_MODE_HEADERSFOOTERS ),
            /* outLevel       */  OUTPUTLEVEL.OL_DEFAULT,
            /* converter      */  "Converters.Text.Rtf2000Essay",
            /* convFlag       */  null
                            ),

            new SAM74_OPS(
            /* explanatory    */  "Essay mode - htm",
            /* outfile        */  "Sample74_Essay.htm",
            /* mode           */  (DocFormatter_Mode)
                                    ( DocFormatter_Mode.DF_MODE_ESSAY
                                    | DocFormatter_Mode.DF_MODE_STYLES
                                    | DocFormatter_Mode.DF_MODE_HEADINGS
                                    | DocFormatter_Mode.DF_MODE_HEADERSFOOTERS ),
            /* outLevel       */  OUTPUTLEVEL.OL_DEFAULT,
            /* converter      */  "Converters.Text.Html50Essay",
            /* convFlag       */  null
                            ),

            // step 2 - use the converter flags of the SimpleDocX Converter
            //          in combination with the Essay converter

            new SAM74_OPS(
            /* explanatory    */  "All the essay mode bits again - but using default converter " +
                                  "flags of DocX",
            /* outfile        */  "Sample74_All.docx",
            /* mode           */  (DocFormatter_Mode)
                                    ( DocFormatter_Mode.DF_MODE_ESSAY
                                    | DocFormatter_Mode.DF_MODE_STYLES
                                    | DocFormatter_Mode.DF_MODE_HEADINGS
                                    | DocFormatter_Mode.DF_MODE_HEADERSFOOTERS ),
            /* outLevel       */  OUTPUTLEVEL.OL_RFP,
            /* converter      */  "Converters.Text.DocX",
            /* convFlag       */  "Styles"
                            ),

            // step 3 - use the converter flags of the SimpleDocX Converter
            //          without Essay converter

            new SAM74_OPS(
            /* explanatory    */  "Style consolidation only",
            /* outfile        */  "Sample74_Style.docx",
            /* mode           */  (DocFormatter_Mode)
                                    ( DocFormatter_Mode.DF_MODE_STYLES ),
            /* outLevel       */  OUTPUTLEVEL.OL_RFP,
            /* converter      */  "Converters.Text.DocX",
            /* convFlag       */  "Styles"
                            ),

            new SAM74_OPS(
            /* explanatory    */  "Heading consolidation only",
            /* outfile        */  "Sample74_Heading.docx",
            /* mode           */  (DocFormatter_Mode)
                                    ( DocFormatter_Mode.DF_MODE_HEADINGS ),
            /* outLevel       */  OUTPUTLEVEL.OL_RFP,
            /* converter      */  "Converters.Text.DocX",
            /* convFlag       */  "Styles"
                            ),

            new SAM74_OPS(
            /* explanatory    */  "Headers/Footers only",
            /* outfile        */  "Sample74_HeadersFooters.docx",
            /* mode           */  (DocFormatter_Mode)
                                    ( DocFormatter_Mode.DF_MODE_HEADERSFOOTERS ),
            /* outLevel       */  OUTPUTLEVEL.OL_TRUEPAGE,
            /* converter      */  "Converters.Text.DocX",
            /* convFlag       */  null
                            ),
        };
        #endregion

        #region Sample074_ReadDoc
        /// <summary>
        /// Opens the image read-only, then for each page index loads, preprocesses, recognizes and
        /// appends the page to hDoc. The same settings go to the image file and every page, so the
        /// formatter mode the caller wrote is present while pages are processed.
        /// </summary>
        private static bool SAM74_ReadDoc(Logger logger, 
                                          SettingCollection settings, // in
                                          string inputFile, // in
                                          Document hDoc) // out
        {
            int i;
            bool RetVal = true;
            //  Open the input image
            logger.InfoMsg("    Open input image: " + inputFile + "\n");
            // The using block closes the image file only after every page is in hDoc; the close
            // message is logged just before that.
            using (ImageFile imagefile = new ImageFile(strInput, 
                                                       FILEOPENMODE.IFL_READ_ONLY, 
                                                       IMF_FORMAT.IMF_TIFF, settings))
            {
                // Get page count
                int nPage = imagefile.PageCount;

                //  Load image pages
                logger.InfoMsg(String.Format("     Load and recognize {0} pages\n", nPage));
                // Indexes run from 0 to nPage - 1; a file with no pages skips the loop and leaves
                // hDoc empty.
                for (i = 0; i < nPage; i++)
                {
                    using (Page page = new Page(imagefile, i, settings, false))
                    {
                        // Preprocess comes before Recognize, so recognition works on the prepared
                        // image.
                        page.Preprocess();
                        page.Recognize();
                        // Each page is inserted right after its recognition, so hDoc gets the
                        // pages in loop order together with their results.
                        hDoc.InsertPage(page, -1);
                        page.Dispose();
                    }
                }

                // Close image file
                logger.InfoMsg("    Close image file\n");
            }
            return (RetVal);
        }
        #endregion

        #region SAM74_Convert
        /// <summary>
        /// Applies one entry's output choices to settings, converts hDoc and then resets settings.
        /// The converter, output level and flag are set before Convert runs, and SetDefaults comes
        /// after it, so no choice carries over into the next entry.
        /// </summary>
        private static bool SAM74_Convert(Logger logger,
                                          SettingCollection settings, // out
                                          Document hDoc, // in
                                          OUTPUTLEVEL outLevel,
                                          string converter,
                                          string convFlag,
                                          string outfile) // out
        {
            // 5.1 SET convert format
            logger.InfoMsg("    Set output format: " + converter + "\n");
            settings.OutputFormats.Current = converter;

            // 5.2 SET convert output level
            if (outLevel != OUTPUTLEVEL.OL_DEFAULT)
            {
                string strOutLevel = "    Set output level: ";

                // Only OL_RFP and OL_TRUEPAGE get a name in the log; any other non-default level
                // logs just the prefix but is still written below.
                if (outLevel == OUTPUTLEVEL.OL_RFP)
                {
                    strOutLevel += "OL_RFP";
                }
                else if (outLevel == OUTPUTLEVEL.OL_TRUEPAGE)
                {
                    strOutLevel += "OL_TRUEPAGE";
                }
                logger.InfoMsg(strOutLevel + "\n");
                settings.OutputFormats.OutputLevel = outLevel;
            }
            else
            {
                // With OL_DEFAULT the level is not touched, so it stays at whatever the collection
                // holds, which after the previous entry's SetDefaults is its default.
                logger.InfoMsg("    Not setting output level, bacause the Essay converters"
                               + " restricting to OL_RFP."
                               + "\n");
            }

            if (convFlag != null)
            {
                // Builds the setting name from converter and flag, e.g. "Converters.Text.DocX" +
                // "." + "Styles" gives "Converters.Text.DocX.Styles".
                string flag = converter;
                flag += (".") + convFlag;
                logger.InfoMsg("    Set " + flag + " = true\n");
                // The flag is switched on through its integer value 1.
                settings[flag].IntValue = 1;
            }

            // Convert from page.RFP result to Document
            logger.InfoMsg("    Convert document\n");
            // Writes the file with whichever converter is current at this point, so it has to
            // follow the settings made above.
            hDoc.Convert(outfile);
            // Resets the whole shared collection, including "Formatter.df.mode", which is why
            // RunSample writes the mode again at the top of each iteration.
            settings.SetDefaults();

            // Display result
            logger.InfoMsg("    RESULT: " + outfile + "\n");
            logger.InfoMsg("\n");

            return (true);
        }
        #endregion
        #region Sample074 - Run Program
        /// <summary>
        /// Initializes the engine, runs every entry of Sample74_Ops with one shared
        /// SettingCollection and reports whether the loop finished. Errors are logged by the catch
        /// blocks, and the engine is shut down in finally.
        /// </summary>
        public static void RunSample(Logger logger, 
                                     IntPtr windowHandle = default(IntPtr))
        {
            try {
                // Initiates the sample.
                // Write out the title.
                logger.InfoMsg("** Title: OmniPage Capture Development System "
                               + "CSharp Sample74 Application **\n");
            
                // Initiates the CSDK engine.
                logger.InfoMsg("Initializing RecApiPlus -- please read documentation about"
                               + " the proper sequence\n");
                // Has to run before any settings, documents or image files are created.
                Engine.Init(null, null, true, logger.csdkHome);

                // A warning is only logged; the run goes on with whichever modules did initialize.
                if (Engine.RECERR == RecErrorCodes.kRecOCRWarning)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                logger.InfoMsg("Iterating through some of the valid combinations\n");
                using (SettingCollection settings = new SettingCollection())
                {
                    int i;
                    // i is declared outside the loop so the test after it can tell whether a break
                    // ended the loop early.
                    for (i = 0; i < Sample74_Ops.Length; i++)
                    {
                        // A new Document per entry keeps pages from earlier entries out of this
                        // conversion; it is disposed at the end of each iteration.
                        using (Document hDoc = new Document("", DOCOPENMODE.IFL_READ_ONLY, settings))
                        {
                            logger.InfoMsg(String.Format("Set " +
                                                         "Formatter.df.mode: " +
                                                         "0x{0}\n", (int)Sample74_Ops[i].mode));
                            // Written before SAM74_ReadDoc, so the mode is already in the settings
                            // while pages are loaded and recognized.
                            settings["Formatter.df.mode"].IntValue = (int)Sample74_Ops[i].mode;

                            if (!SAM74_ReadDoc(logger, settings, "Sample74.pdf", hDoc))
                            {
                                break;
                            }

                            logger.InfoMsg(Sample74_Ops[i].explanatory + "\n");

                            // Removes an output left by an earlier run, so a file found afterwards
                            // comes from this conversion.
                            if (File.Exists(logger.outputfolder + Sample74_Ops[i].outfile))
                            {
                                File.Delete(logger.outputfolder + Sample74_Ops[i].outfile);
                            }

                            if (!SAM74_Convert(logger, settings, hDoc, Sample74_Ops[i].outLevel, 
                                               Sample74_Ops[i].converter, Sample74_Ops[i].convFlag, 
                                               logger.outputfolder + Sample74_Ops[i].outfile))
                            {
                                break;
                            }
                        }
                    }
                    // i reaches Sample74_Ops.Length only when no break fired.
                    if (i < Sample74_Ops.Length)
                    {
                        logger.InfoMsg("STOP due to fatal error\n");
                    }
                    else
                    {
                        logger.InfoMsg("Now you can open the result files and check" 
                                       + " the Essay mode documentation!\n");
                    }
                }
                return ;
            }
            catch (RecAPIError cObErr)
            {
                // RecAPIError is caught before the general Exception handler so that its error
                // type and its code in hexadecimal are logged.
                logger.ErrMsgLn(String.Format("Error type = {0} Error code = " 
                             + "{1:X}", cObErr.ErrorType, cObErr.ErrorCode));
                return ;
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
                return ;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine" +
                               " -- Engine.ForceQuit\n");
                // Runs after the normal return and after either catch, so the engine is shut down
                // on every path out of the try.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample74 application\n");
            }
        }
        #endregion
    }
}
