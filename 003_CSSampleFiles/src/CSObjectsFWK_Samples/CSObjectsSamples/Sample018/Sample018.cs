/*
 * Initializes the engine and the scanning subsystem, takes the first listed scanner, attaches the
 * shared settings and selects it. It then picks a paper source by priority, sets the resolution,
 * and sets the brightness only when the scanner reports a nonzero maximum. Constructing a Page
 * from the scanner acquires the image, and the whole image is saved as PCX in the logger's output
 * folder. SDK exceptions are checked against two codes that each add their own message, and the
 * engine is shut down in finally.
 */
using System;
using System.Windows.Forms;

using Galtarix.Common.Trace;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.FunctionTypes.Common;

namespace CSObjectsSamples
{
  public class Sample018
  {
    public static string strRecDesc =
      "SCANNING IN BLACK AND WHITE, ADJUSTING SCANNER SETTINGS.\n" +
      "Scanning a page in B/W, specifying some scanner parameters (resolution, brightness). Saving the scanned image.";

    public static string[] strRelated =
    {
      " Engine.Init",
      " Scanners.Init",
      " Scanner.Selected",
      " Scanner.ADFStatus",
      " Scanner.PaperSources",
      " Scanner.PaperSource",
      " Scanner.MaxBrightness",
      " Scanner.BrightnessInPercent",
      " Scanner.Resolution",
      " Page.Page",
      " Image.Save",
      " Engine.ForceQuit",
    };

    public static string strInput = "Scanner";
    public static string strOutput = "SCANNED.PCX";

    public static void RunSample(Logger logger, IntPtr windowhndl = default)
    {
      // Passed to Scanner.Resolution as dots per inch.
      uint scanningresolution = 300;
      // Passed to BrightnessInPercent as a percentage, not in the scanner's own brightness units.
      uint scanningbrightness = 50;

      try
      {
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample018 Application **\n");
        Engine.Init(null, null, false, logger.csdkHome);
        if (Engine.RECERR == RecERROR.REC_WARN)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        // Receives MaxBrightness below; the code treats a zero maximum as a reason to leave
        // brightness unset.
        uint optionalmask;
        using (SettingCollection settings = new SettingCollection())
        {
          logger.InfoMsg("Initializing the scanning subsystem -- Scanners.Init\n");
          Scanners.Init(windowhndl, "SCANNER.INI", SCAN_INI.SCAN_INI_REINIT);
          Scanners scanners = new Scanners();
          Scanner selectedscanner = null;
          // The break keeps only the first scanner; an empty collection leaves selectedscanner
          // null and nothing is scanned or saved.
          foreach (Scanner scanner in scanners)
          {
            selectedscanner = scanner;
            selectedscanner.Settings = settings;
            break;
          }
          if (null != selectedscanner)
          {
            selectedscanner.Selected = true;

            logger.InfoMsg("Ask whether the scanner is available. For this use -- Scanner.ADFStatus\n");
            RSDAS adfstatus = selectedscanner.ADFStatus;

            logger.InfoMsg("Get PaperSource capabilities -- Scanner.PaperSources\n");
            RSDPS paperSources = selectedscanner.PaperSources;
            logger.InfoMsg("Set the paper source of the scanner -- Scanner.PaperSource\n");
            // Sources are tried in a fixed priority: platen, then feeder, then transparency, then
            // both. For example, a mask with FEEDER and TRANSPARENCY set picks FEEDER. If none of
            // these bits is set, PaperSource is left as it was.
            if (0 != (paperSources & RSDPS.RSDPS_PLATEN))
            {
              selectedscanner.PaperSource = RSDPS.RSDPS_PLATEN;
            }
            else if (0 != (paperSources & RSDPS.RSDPS_FEEDER))
            {
              selectedscanner.PaperSource = RSDPS.RSDPS_FEEDER;
            }
            else if (0 != (paperSources & RSDPS.RSDPS_TRANSPARENCY))
            {
              selectedscanner.PaperSource = RSDPS.RSDPS_TRANSPARENCY;
            }
            else if (0 != (paperSources & RSDPS.RSDPS_BOTH))
            {
              selectedscanner.PaperSource = RSDPS.RSDPS_BOTH;
            }
            logger.InfoMsg("Set the scanning resolution -- Scanner.Resolution\n");
            // Resolution and brightness must be set before the Page constructor below, because
            // that constructor performs the scan with the scanner's current parameters.
            selectedscanner.Resolution = scanningresolution;
            logger.InfoMsg("Get the maximum scanning brightness -- Scanner.MaxBrightness\n");
            // A zero result skips the BrightnessInPercent call entirely.
            optionalmask = selectedscanner.MaxBrightness;
            if (optionalmask != 0)
            {
              logger.InfoMsg("Set the scanning brightness -- Scanner.BrightnessInPercent\n");
              selectedscanner.BrightnessInPercent = scanningbrightness;
            }
            logger.InfoMsg("Loading the image from the scanner -- Page.Page\n");
            // Building the page from the scanner is the acquisition step; the using block disposes
            // the page after the save.
            using (Page page = new Page(selectedscanner))
            {
              logger.InfoMsg("Save the image as a PCX file -- Image.Save\n");
              // IMGIDX_WHOLE selects the whole image, saved in PCX format; the path is
              // concatenated, so logger.outputfolder must end with a separator.
              page[IMAGEINDEX.IMGIDX_WHOLE].Save(logger.outputfolder + strOutput, IMF_FORMAT.FF_PCX, false, false);
              logger.ApiMsg("Image saved as a PCX image file\n");
            }
          }
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
        CSDKException ce = e as CSDKException;
        if (null != ce)
        {
          // This code gets the hint to connect and select the scanner.
          if ((Int32)ce.Code == -2147171048)
          {
            logger.ErrMsgLn("Connect and turn on the scanner and select it by the Scanner Setup Wizard\n");
          }
          else if((Int32)ce.Code == -2147171001)
          {
            logger.ApiMsg("The scanner is not available.\n");
          }
        }
      }
      finally
      {
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        // Runs in finally, so the engine is released whether or not scanning succeeded.
        Engine.ForceQuit();

        logger.InfoMsg("End of Sample018 application\n");
      }
    }
  }
}
