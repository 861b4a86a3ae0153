/*
 * Initializes the engine and the scanning subsystem, then takes the first listed scanner, attaches
 * the shared settings and selects it. It picks a paper source by priority and checks the reported
 * bit-depth and resolution capabilities for 8-bit gray and 150 dpi, returning early when either is
 * known to be missing. It then sets resolution, contrast and brightness (the last two only when
 * their maxima are nonzero), bit depth, a red dropout colour if supported, and a fixed scanning
 * area. The collection is switched to load without black-and-white conversion. Constructing a Page
 * from the scanner acquires the image, which is saved as TIFF. SDK errors with two codes get extra
 * messages, and the engine is shut down in finally.
 */
using System;
using System.Windows.Forms;

using Galtarix.Common.Trace;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.FunctionTypes.Common;

namespace CSObjectsSamples
{
  public class Sample020
  {
    public static string strRecDesc =
      "SCANNING IN GRAY, ADJUSTING SCANNER SETTINGS.\n" +
      "Inquiring and specifying different scanner parameters (resolution, grayscale level, brightness, contrast, dropout color, scanning area). Scanning in gray at 150 dpi. Saving the image in gray.";

    public static string[] strRelated =
    {
      " Engine.Init",
      " Page.Page",
      " Scanners.Init",
      " Scanner.PaperSources",
      " Scanner.PaperSource",
      " Scanner.Selected",
      " Scanner.BitsPerSampleModes",
      " Scanner.BitsPerSample",
      " Scanner.Resolutions",
      " Scanner.Resolution",
      " Scanner.MaxContrast",
      " Scanner.ContrastInPercent",
      " Scanner.MaxBrightness",
      " Scanner.BrightnessInPercent",
      " Scanner.DropoutColors",
      " Scanner.DropoutColor",
      " Scanner.Area",
      " SettingCollection.ImageConversionMode",
      " Page.Page",
      " Image.Save",
      " Engine.ForceQuit",
    };

    public static string strInput = "Scanner";
    public static string strOutput = "SCANNEDG.TIF";

    public static void RunSample(Logger logger, IntPtr windowhndl = default)
    {
      // Requested bit depth; it is checked against BitsPerSampleModes and then assigned to
      // Scanner.BitsPerSample.
      RSDII bitspersample = RSDII.RSDII_BPS_8;
      // Must match the RSDRS_150DPI flag tested below: changing this value alone still checks for
      // 150 dpi support and still prints 150 in the messages.
      uint scanningresolution = 150;
      // Used as a mask against DropoutColors and then as the value assigned; the unsupported
      // message below names red explicitly.
      RSDLC dropoutcolor = RSDLC.RSDLC_RED;
      // Percent values; each is set only when the matching maximum read from the scanner is
      // nonzero.
      uint scanningcontrast = 50;
      uint scanningbrightness = 50;

      try
      {
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample20 Application **\n");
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
          logger.InfoMsg("Initializing the scanning subsystem -- Scanners.Init\n");
          Scanners.Init(windowhndl, "SCANNER.INI", SCAN_INI.SCAN_INI_REINIT);
          Scanners scanners = new Scanners();
          Scanner selectedscanner = null;
          // The break keeps only the first scanner; if none is listed, selectedscanner is null and
          // the whole setup is skipped without a message.
          foreach (Scanner scanner in scanners)
          {
            selectedscanner = scanner;
            selectedscanner.Settings = settings;
            break;
          }
          if (null != selectedscanner)
          {
            selectedscanner.Selected = true;

            logger.InfoMsg("Get PaperSource capabilities -- Scanner.PaperSources\n");
            RSDPS paperSources = selectedscanner.PaperSources;
            logger.InfoMsg("Set the paper source of the scanner -- Scanner.PaperSource\n");
            // Priority is platen, feeder, transparency, both. For a mask of PLATEN and FEEDER,
            // PLATEN is chosen. If no bit matches, PaperSource is not changed.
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
            logger.InfoMsg("Ask whether the scanner supports grayscale scanning -- Scanner.BitsPerSampleModes\n");
            RSDII iRSDII = selectedscanner.BitsPerSampleModes;
            // RSDII_NONE means the capability is unknown, and the code then assumes 8-bit support
            // instead of stopping.
            if (iRSDII != RSDII.RSDII_NONE)
            {
              if (0 == (iRSDII & RSDII.RSDII_BPS_8))
              {
                logger.ApiMsg("This scanner does not support 8-bit grayscale scanning!\n");
                // This return leaves the try block, so the using block disposes the settings and
                // the finally block still calls ForceQuit.
                return;
              }
              logger.ApiMsg("The scanner supports the following 8-bit grayscale scanning\n");
            }
            else {
              logger.ApiMsg("The scanner's bitspersample capability cannot be determined.\n");
              logger.ApiMsg(" - It's assumed to support 8-bit grayscale scanning.\n");
            }
            logger.InfoMsg("Ask which resolutions the scanner supports -- Scanner.Resolutions\n");
            RSDRS iRSDRS = selectedscanner.Resolutions;
            // The same pattern as the bit-depth check: RSDRS_NONE is treated as "assume
            // supported", while a known mask without the 150 dpi bit ends the run through finally.
            if (iRSDRS != RSDRS.RSDRS_NONE)
            {
              if (0 == (iRSDRS & RSDRS.RSDRS_150DPI))
              {
                logger.ApiMsg("This scanner does not support scanning with 150 dpi!\n");
                return;
              }
              logger.ApiMsg("The scanner supports scanning at 150 dpi\n");
            }
            else {
              logger.ApiMsg("The scanner's resolution capability cannot be determined.\n");
              logger.ApiMsg(" - It's assumed that the scanner supports 150 dpi.\n");
            }
            logger.InfoMsg("Set the scanning resolution -- Scanner.Resolution\n");
            selectedscanner.Resolution = scanningresolution;
            logger.InfoMsg("Get the maximum scanning contrast -- Scanner.MaxContrast\n");
            // optionalmask is reused for contrast and then brightness; each zero maximum only
            // skips its own setter.
            uint optionalmask = selectedscanner.MaxContrast;
            if (optionalmask != 0)
            {
              logger.InfoMsg("Set the scanning contrast -- Scanner.ContrastInPercent\n");
              selectedscanner.ContrastInPercent = scanningcontrast;
            }
            logger.InfoMsg("Get the maximum scanning brightness -- Scanner.MaxBrightness\n");
            optionalmask = selectedscanner.MaxBrightness;
            logger.ApiMsgLn("The maximum scanning brightness is " + optionalmask.ToString());
            if (optionalmask != 0)
            {
              logger.InfoMsg("Set the scanning brightness -- Scanner.BrightnessInPercent\n");
              selectedscanner.BrightnessInPercent = scanningbrightness;
            }
            logger.InfoMsg("Set grayscale level (bits/pixel) -- Scanner.BitsPerSample\n");
            // Assigned even when BitsPerSampleModes was NONE, relying on the assumption logged
            // above.
            selectedscanner.BitsPerSample = bitspersample;
            logger.InfoMsg("Get scanner's dropout color capabilities -- Scanner.DropoutColors\n");
            RSDLC lRSDLC = selectedscanner.DropoutColors;
            // The AND is nonzero only when the red bit is among the supported dropout colours;
            // otherwise the scan proceeds with no dropout colour set.
            if ((lRSDLC & dropoutcolor) != 0)
            {
              logger.InfoMsg("Set dropout color for scanning -- Scanner.DropoutColor\n");
              selectedscanner.DropoutColor = dropoutcolor;
            }
            else
            {
              logger.ApiMsg("This scanner does not support RED as dropout color!\n");
            }
            logger.InfoMsg("Set scanning area -- Scanner.Area\n");
            // Coordinates are in 1200 dpi units, as in Sample017, so 9600 by 14100 covers 8 by
            // 11.75 inches. The area is not compared with the flatbed or ADF size.
            RECT area = new RECT();
            area.left = 0;
            area.top = 0;
            area.right = 9600;  // ex: 8 inch with 1200 dpi
            area.bottom = 14100;  // ex: 11.75 inch with 1200 dpi
            selectedscanner.Area = area;

            logger.InfoMsg("Specify image loading conversion mode -- SettingCollection.ImageConversionMode\n");
            logger.InfoMsg("Without conversion to B/W -- CNV_NO\n");
            // Set before the Page constructor, because that constructor scans and loads the image
            // with this collection; CNV_NO keeps the gray pixels instead of converting them.
            settings.ImageConversionMode = IMG_CONVERSION.CNV_NO;

            logger.InfoMsg("Loading the image from the scanner -- Page.Page\n");
            // Building the page performs the scan with all the parameters set above; the using
            // block disposes it after the save.
            using (Page page = new Page(selectedscanner))
            {
              logger.InfoMsg("Save the whole image -- Image.Save\n");
              // FF_TIFNO saves the whole image as TIFF; the path is concatenated, so
              // logger.outputfolder must end with a separator.
              page[IMAGEINDEX.IMGIDX_WHOLE].Save(logger.outputfolder + strOutput, IMF_FORMAT.FF_TIFNO, false, false);
              logger.ApiMsg("Image saved as a TIFF image file\n");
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
          // This code adds the hint to connect and select the scanner.
          if ((Int32)ce.Code == -2147171048)
          {
            logger.ErrMsgLn("Connect and turn on the scanner and select it by the Scanner Setup Wizard\n");
          }
          else if ((Int32)ce.Code == -2147171001)
          {
            logger.ApiMsg("The scanner is not available.\n");
          }
        }
      }
      finally
      {
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        // Reached after normal completion, either early return, or an exception, so the engine is
        // always released.
        Engine.ForceQuit();

        logger.InfoMsg("End of Sample20 application\n");
      }
    }
  }
}
