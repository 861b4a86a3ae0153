/*
 * Initializes the engine and sets the shared settings collection to fixed-threshold
 * gray-to-black-and-white conversion with a given threshold. It then loads the first page of a
 * gray image through those settings and recognizes it with no separate preprocessing call. Plain
 * text is written into the logger's output folder. Conversion mode and threshold are placed on the
 * collection before the Page constructor, while output format and code page are set after it but
 * ahead of Recognize and Convert2DTXT. Errors are logged by message, and the finally block shuts
 * the engine down.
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
  public class Sample016
  {
    public static string strRecDesc =
      "HANDLING GRAY IMAGES, SPECIFYING THRESHOLD VALUE.\n" +
      "Loading a gray image file with specified threshold value. Recognition.";

    public static string[] strRelated =
    {
      " Engine.Init",
      " Page.Page",
      " SettingCollection.ImageConversionMode",
      " SettingCollection.ImageThreshold",
      " CodePages.Current",
      " SettingCollection.DTXTOutputformat",
      " Page.Recognize",
      " Page.Convert2DTXT",
      " Engine.ForceQuit",
    };

    public static string strInput = "SAMPLEG.TIF";
    public static string strOutput = "SAMPLE16.TXT";

    public static void RunSample(Logger logger, IntPtr windowhndl = default)
    {
      // Fixed cut-off value given to ImageThreshold; it goes together with the CNV_SET mode chosen
      // just before it.
      int thresholdvalue = 100;

      try
      {
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample016 Application **\n");
        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        Engine.Init(null, null, false, logger.csdkHome);
        if (Engine.RECERR == RecERROR.REC_WARN)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        using (SettingCollection settings = new SettingCollection())
        {
          logger.InfoMsg("Set gray-to-B/W conversion mode -- SettingCollection.ImageConversionMode\n");
          logger.InfoMsg("Thresholding with a given value -- CNV_SET\n");
          // With CNV_SET the threshold comes from ImageThreshold rather than the adaptive CNV_AUTO
          // choice used with ImageBrightness in Sample015.
          settings.ImageConversionMode = IMG_CONVERSION.CNV_SET;
          logger.InfoMsg("Setting the thresholding value -- SettingCollection.ImageThreshold\n");
          settings.ImageThreshold = thresholdvalue;

          logger.InfoMsg("Loading the specified image -- Page.Page\n");
          // Both settings above must already be on the collection here, because this constructor
          // is where the gray image is loaded with them.
          using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
          {
            logger.InfoMsg("Set DirectTXT format to Standard Text -- SettingCollection.DTXTOutputformat\n");
            settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_TEXT;

            logger.InfoMsg("Set code page -- CodePages.Current\n");
            settings.CodePages.Current = "Windows ANSI";

            logger.InfoMsg("Recognize input image file file -- Page.Recognize\n");
            page.Recognize();

            // Clears any earlier output; File.Delete ignores a missing file but throws if the
            // output folder does not exist.
            File.Delete(logger.outputfolder + strOutput);
            logger.InfoMsg("Convert the result to output text file -- Page.Convert2DTXT\n");
            // The output path is concatenated directly, so logger.outputfolder must end with a
            // path separator.
            page.Convert2DTXT(logger.outputfolder + strOutput);
          }
        }
      }
      catch (Exception e)
      {
        // Only the exception message is logged; no error codes are examined here.
        logger.ErrMsgLn(e.Message);
      }
      finally
      {
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        // In finally, so shutdown happens even when Init, loading or recognition threw.
        Engine.ForceQuit();

        logger.InfoMsg("End of Sample016 application\n");
      }
    }
  }
}
