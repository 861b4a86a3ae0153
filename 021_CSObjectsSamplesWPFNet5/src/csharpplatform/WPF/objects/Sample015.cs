/*
 * Loads the first page of a grayscale TIFF, has the engine turn it into black and white with
 * automatic adaptive thresholding and a brightness adjustment, then preprocesses it, recognizes it
 * and writes the result as plain text. RunSample runs the whole sequence: Engine.Init first, then
 * one SettingCollection that the Page is built from and that is later changed for code page and
 * output format, then recognition and export. The finally block calls Engine.ForceQuit on success
 * and on failure. Exceptions are only logged and never rethrown.
 */
namespace CSObjectsSamples
{
    using System;
    using System.IO;
    using Galtarix.OmniPageCSDK.ArgTypes;
    using Galtarix.OmniPageCSDK.Objects;

    public class Sample015
    {
        // Short description of the sample
        public static string strRecDesc = "HANDLING GRAY IMAGES, ADAPTIVE THRESHOLDING WHEN LOADING.\n" +
                                          "Loading a gray image file with automatic adaptive thresholding. " +
                                          "Recognition.";

        // List of related methods, properties, events, etc.
        public static string[] strRelated = {
            " Engine.Init",
            " Page.Page",
            " SettingCollection.ImageConversionMode",
            " SettingCollection.ImageBrightness",
            " CodePages.Current",
            " Page.Preprocess",
            " Page.Recognize",
            " SettingCollection.DTXTOutputformat",
            " Page.Convert2DTXT",
            " Engine.ForceQuit"
        };

        // Input, Output and some defines
        public static string strInput    = "SAMPLEG.TIF";
        public static string strOutput   = "SAMPLE15.TXT";
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {   int brightness = 45; 
            try {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample015 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);
                // The warning is logged only when RECERR equals this exact value. Execution
                // continues either way.
                if (Engine.RECERR ==(UInt32)312324)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }
                using (SettingCollection Settings = new SettingCollection()) {
                    logger.InfoMsg("Get the current image conversion mode -- SettingCollection.ImageConversionMode\n");
                    IMG_CONVERSION i_conv_type =
                        Settings.ImageConversionMode;
                    logger.ApiMsgLn("Current image conversion mode setting: = " + i_conv_type.ToString());
                    logger.InfoMsg("Set gray-to-B/W conversion mode -- SettingCollection.ImageConversionMode\n");
                    logger.InfoMsg("Automatic adaptive thresholding -- CNV_AUTO\n");
                    // Conversion mode and brightness must be set before the Page constructor
                    // below, because that constructor receives this Settings object.
                    Settings.ImageConversionMode = IMG_CONVERSION.CNV_AUTO;
                    logger.InfoMsg( "Fine tune the gray-to-B/W algorithm -- SettingCollection.kRecSetImgBrightness()\n");
                    Settings.ImageBrightness = brightness;
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    // IMGF_FIRSTPAGE selects the first page of the input. The page is created from
                    // Settings, and the same object is changed afterwards for code page and output
                    // format before Recognize and Convert2DTXT run.
                    using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, Settings, false))
                    {
                        logger.InfoMsg("Perform image pre-processing -- Page.Preprocess\n");
                        page.Preprocess();
                        logger.InfoMsg("Set code page -- CodePages.Current\n");
                        // The code page is set after Preprocess and before Recognize.
                        Settings.CodePages.Current = "Windows ANSI";
                        logger.InfoMsg("Recognize SAMPLEG.TIF file -- Page.Recognize\n");
                        page.Recognize();
                        logger.InfoMsg("Set direct text settings -- SettingCollection.DTXTOutputformat\n");
                        Settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXTF_STANDART_TEXT;
                        // The folder and file name are joined by plain concatenation, so
                        // outputfolder must end with a path separator. File.Delete does nothing
                        // when the file does not exist.
                        File.Delete(logger.outputfolder + strOutput);
                        logger.InfoMsg("Conversion to output text file -- Page.Convert2DTXT\n");
                        page.Convert2DTXT(logger.outputfolder + strOutput);
                        page.Dispose();
                    } // using Page
                } // using SettingCollection
            }
            catch (Exception exc) {
                // Only the message is kept and the method returns normally, so callers cannot tell
                // whether the sample failed.
                logger.ErrMsgLn(exc.Message);
            }
            finally {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Runs after both success and failure, including when Engine.Init itself threw.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample015 application\n");
            }
            return;
        }
    }
}
