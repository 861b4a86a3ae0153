/*
 * Follows the same load, recognize and export flow as the adaptive-threshold sample, but converts
 * gray to black and white with a fixed threshold (CNV_SET with ImageThreshold 100) and skips
 * Preprocess. RunSample initializes the engine and builds one SettingCollection that configures
 * loading. After the Page exists, the same collection is changed for text format and code page
 * before Recognize and Convert2DTXT write the text file. Errors are logged, and the finally block
 * always calls Engine.ForceQuit.
 */
namespace CSObjectsSamples
{
    using System;
    using System.IO;
    using Galtarix.OmniPageCSDK.ArgTypes;
    using Galtarix.OmniPageCSDK.Objects;

    public class Sample016
    {
        // Short description of the sample
        public static string strRecDesc =
            "HANDLING GRAY IMAGES, " +
            "SPECIFYING THRESHOLD VALUE.\n" +
            "Loading a gray image file with specified threshold value. " +
            "Recognition.";

        // List of related methods, properties, events, etc.
        public static string[] strRelated = {
            " Engine.Init",
            " Page.Page",
            " SettingCollection.ImageConversionMode",
            " SettingCollection.ImageThreshold",
            " CodePages.Current",
            " SettingCollection.DTXTOutputformat",
            " Page.Recognize",
            " Page.Convert2DTXT",
            " Engine.ForceQuit"
        };

        // Input, Output and some defines
        public static string strInput    = "SAMPLEG.TIF";
        public static string strOutput   = "SAMPLE16.TXT";

        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {   int threshold = 100;
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample016 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);
                // Only this exact RECERR value produces the warning. The run continues in every
                // case.
                if (Engine.RECERR == (UInt32)312324)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }
                using (SettingCollection Settings = new SettingCollection())
                {
                    logger.InfoMsg("Set gray-to-B/W conversion mode -- SettingCollection.ImageConversionMode\n");
                    logger.InfoMsg("Thresholding with a given value -- CNV_SET\n");
                    // Mode and threshold must be in Settings before the Page constructor, which
                    // takes Settings as an argument.
                    Settings.ImageConversionMode = IMG_CONVERSION.CNV_SET;
                    logger.InfoMsg("Setting the thresholding value -- SettingCollection.ImageThreshold\n");
                    Settings.ImageThreshold = threshold;
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, Settings, false))
                    {
                        logger.InfoMsg("Set DirectTXT format to Standard Text -- SettingCollection.DTXTOutputformat\n");
                        // The output format and code page are set on the shared Settings after
                        // loading but before Recognize and Convert2DTXT.
                        Settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXTF_STANDART_TEXT;
                        logger.InfoMsg("Set code page -- CodePages.Current\n");
                        Settings.CodePages.Current = "Windows ANSI";
                        logger.InfoMsg("Recognize input image file file -- Page.Recognize\n");
                        page.Recognize();
                        // The path is built by concatenation, so outputfolder needs a trailing
                        // separator. Deleting a file that does not exist is a no-op.
                        File.Delete(logger.outputfolder + strOutput);
                        logger.InfoMsg("Convert the result to output text file -- Page.Convert2DTXT\n");
                        page.Convert2DTXT(logger.outputfolder + strOutput);
                    }
                } // using SettingCollection
            }
            catch (Exception exc) {
                // Any exception is reduced to its message and the method returns normally.
                logger.ErrMsgLn(exc.Message);
            }
            finally {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Reached on every path, so the engine is released even if Init or loading failed.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample016 application\n");
            }
            return;
        }
    }
}
