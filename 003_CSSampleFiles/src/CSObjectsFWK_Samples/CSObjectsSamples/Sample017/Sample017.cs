/*
 * Initializes the engine and the scanning subsystem, enumerates the scanners and logs each name,
 * then keeps the first one with the shared settings attached. That scanner is selected and its
 * model, manufacturer and scanning area are logged. No page is scanned and no file is written. The
 * area is read from the flatbed size when the scanner reports a platen, otherwise from the ADF
 * size, and it is printed in inches. SDK exceptions with one specific code get an extra hint to
 * connect and select a scanner, and the engine is shut down in finally.
 */
using System;
using System.Windows.Forms;

using Galtarix.Common.Trace;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.FunctionTypes.Common;

namespace CSObjectsSamples
{
  public class Sample017
  {
    public static string strRecDesc =
      "WORKING WITH THE SCANNING SUB-SYSTEM.\n" +
      "Initializing and terminating the scanning sub-system. Inquiry on scanner characteristics.";

    public static string[] strRelated =
    {
      " Engine.Init",
      " Scanners.Init",
      " Scanner.Selected",
      " Scanner.Model",
      " Scanner.Manufacturer",
      " Scanner.PaperSources",
      " Scanner.FlatbedSize",
      " Scanner.ADFSize",
      " Engine.ForceQuit",
    };

    /// <summary>
    /// Both are "N/A" because this sample neither reads nor writes a file.
    /// </summary>
    public static string strInput = "N/A";
    public static string strOutput = "N/A";

    public static void RunSample(Logger logger, IntPtr windowhndl = default)
    {
      try
      {
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample017 Application **\n");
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
          // Must come before new Scanners(), which enumerates the initialized subsystem;
          // windowhndl is IntPtr.Zero when the caller omits it.
          Scanners.Init(windowhndl, "SCANNER.INI", SCAN_INI.SCAN_INI_REINIT);
          Scanners scanners = new Scanners();
          Scanner selectedscanner = null;
          // Every scanner is visited so that its name is logged, but only the first is kept. If
          // the collection is empty, selectedscanner stays null and the whole query block below is
          // skipped without a message.
          foreach (Scanner scanner in scanners)
          {
            logger.ApiMsgLn(scanner.Name);

            if (null == selectedscanner)
            {
              selectedscanner = scanner;
              // The settings collection is attached only to the chosen scanner, not to the others
              // listed.
              selectedscanner.Settings = settings;
            }
          }
          if (null != selectedscanner)
          {
            // The scanner is marked selected before any of its properties are queried.
            selectedscanner.Selected = true;

            logger.InfoMsg("Get the name of the scanner model -- Scanner.Model\n");
            logger.ApiMsgLn("Scanner model: " + selectedscanner.Model);
            logger.InfoMsg("Get the name of the scanner manufacturer -- Scanner.Manufacturer\n");
            logger.ApiMsgLn("Scanner manufacturer: " + selectedscanner.Manufacturer);

            logger.InfoMsg("Get PaperSource capabilities -- Scanner.PaperSources\n");
            RSDPS paperSources = selectedscanner.PaperSources;
            SIZE size;
            // PaperSources is a bit mask: if the platen bit is set, the flatbed size is used;
            // otherwise the ADF size is used even when no feeder bit is set. The size is then
            // divided by 1200, so a cx of 10200 prints as 8.500 inch.
            if (0 != (paperSources & RSDPS.RSDPS_PLATEN))
            {
              logger.InfoMsg("Get the dimensions of the scanning area -- Scanner.FlatbedSize\n");
              size = selectedscanner.FlatbedSize;
            }
            else
            {
              logger.InfoMsg("Get the dimensions of the scanning area -- Scanner.ADFSize\n");
              size = selectedscanner.ADFSize;
            }

            // Size is in 1200 dpi
            logger.ApiMsgLn(string.Format("Available scanning area = ({0:F3}, {1:F3}) inch",
              (double)size.cx / 1200.0,
              (double)size.cy / 1200.0))
            ;
          }
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
        // The as-cast yields null for exceptions that are not CSDKException, so only SDK errors
        // reach the code check.
        CSDKException ce = e as CSDKException;
        if (null != ce)
        {
          // Only this one code adds the hint to connect and select the scanner; any other code
          // leaves just the message.
          if ((Int32)ce.Code == -2147171048)
          {
            logger.ErrMsgLn("Connect and turn on the scanner and select it by the Scanner Setup Wizard\n");
          }
        }
      }
      finally
      {
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        // Runs in finally, so the engine is released even when Scanners.Init or a property read
        // threw.
        Engine.ForceQuit();

        logger.InfoMsg("End of Sample017 application\n");
      }
    }
  }
}
