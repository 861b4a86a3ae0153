/*
 * Runs one fixed pipeline. It initializes the engine, switches a settings collection to automatic
 * gray-to-black-and-white conversion with a brightness value, and loads the first page of a gray
 * image file through those settings. The page is then preprocessed and recognized, and the result
 * is written as plain text into the logger's output folder. The conversion mode and brightness go
 * on the collection before the Page constructor loads the image. Any exception is reported by its
 * message only, and the finally block shuts the engine down whether or not the run got that far.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Galtarix.Common.Trace;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.FunctionTypes.Common;
using Galtarix.OmniPageCSDK.FunctionTypes.Preprocess;
using Galtarix.OmniPageCSDK.FunctionTypes.Recognize;
using Galtarix.OmniPageCSDK.FunctionTypes.Convert;

namespace CSObjectsSamples
{
  public class Sample015
  {
    /// <summary>
    /// RunSample never reads strRecDesc or strRelated.
    /// </summary>
    public static string strRecDesc =
      "HANDLING GRAY IMAGES, ADAPTIVE THRESHOLDING WHEN LOADING.\n" +
      "Loading a gray image file with automatic adaptive thresholding. Recognition.";

    public static string[] strRelated =
    {
      " Engine.Init",
      " Page.Page",
      " SettingCollection.ImageConversionMode",
      " SettingCollection.ImageBrightness",
      " CodePages.Current",
      " Page.Preprocess",
      " Page.Recognize",
      " SettingCollection.DTXTOutputformat",
      " Page.Convert2DTXT",
      " Engine.ForceQuit",
    };

    /// <summary>
    /// strInput is passed as a bare name with no folder prefixed, unlike strOutput, which is joined
    /// to logger.outputfolder before use.
    /// </summary>
    public static string strInput = "SAMPLEG.TIF";
    public static string strOutput = "SAMPLE15.TXT";

    public static void RunSample(Logger logger, IntPtr windowhndl = default)
    {
      // Handed to ImageBrightness before the page is built, so the load-time conversion set up
      // below is already configured when the image arrives.
      int faintlevel = 45;

      try
      {
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample015 Application **\n");
        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        // Only the REC_WARN status is checked: a warning is logged and the run continues, and
        // other outcomes are not inspected here.
        Engine.Init(null, null, false, logger.csdkHome);
        if (Engine.RECERR == RecERROR.REC_WARN)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        using (SettingCollection settings = new SettingCollection())
        {

          logger.InfoMsg("Get the current image conversion mode -- SettingCollection.ImageConversionMode\n");
          // The old mode is read and logged only so the change below shows in the log; it is not
          // restored afterwards.
          IMG_CONVERSION cnv_mode = settings.ImageConversionMode;
          logger.ApiMsgLn("Current image conversion mode setting: = " + cnv_mode.ToString());
          logger.InfoMsg("Set gray-to-B/W conversion mode -- SettingCollection.ImageConversionMode\n");
          logger.InfoMsg("Automatic adaptive thresholding -- CNV_AUTO\n");
          settings.ImageConversionMode = IMG_CONVERSION.CNV_AUTO;
          logger.InfoMsg("Fine tune the gray-to-B/W algorithm -- SettingCollection.kRecSetImgBrightness()\n");
          settings.ImageBrightness = faintlevel;

          logger.InfoMsg("Loading the specified image -- Page.Page\n");
          // The code page and text output format set after this point go on the same collection
          // the page was built with, ahead of the Recognize and Convert2DTXT calls that follow
          // them.
          using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
          {
            logger.InfoMsg("Perform image pre-processing -- Page.Preprocess\n");
            page.Preprocess();

            logger.InfoMsg("Set code page -- CodePages.Current\n");
            settings.CodePages.Current = "Windows ANSI";

            logger.InfoMsg("Recognize SAMPLEG.TIF file -- Page.Recognize\n");
            page.Recognize();

            logger.InfoMsg("Set direct text settings -- SettingCollection.DTXTOutputformat\n");
            settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_TEXT;

            // File.Delete does not throw when the file is absent, so a first run works, but it
            // does throw if the folder itself is missing.
            File.Delete(logger.outputfolder + strOutput);
            logger.InfoMsg("Conversion to output text file -- Page.Convert2DTXT\n");
            // The path is plain string concatenation, so logger.outputfolder must already end with
            // a separator.
            page.Convert2DTXT(logger.outputfolder + strOutput);

            page.Dispose();
          }
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
      }
      finally
      {
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        // Runs in finally, so the engine is shut down even when Init or loading failed; by then
        // the using blocks have already disposed the page and settings.
        Engine.ForceQuit();

        logger.InfoMsg("End of Sample015 application\n");
      }
    }
  }
}
