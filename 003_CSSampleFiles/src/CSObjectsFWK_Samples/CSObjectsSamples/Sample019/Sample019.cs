/*
 * Initializes the engine with its third argument set to true, then initializes the scanning
 * subsystem and selects the first scanner with the shared settings attached. The scanner is reset
 * to its defaults. Output level, code page and a text converter are then set on the same
 * collection, the window handle is stored as a setting, and SettingCollection.ProcessPages is
 * asked to produce the output file. No Page object is created; the settings collection, linked to
 * the selected scanner, carries everything into ProcessPages. Two SDK error codes add their own
 * messages, and the engine is shut down in finally.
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
  public class Sample019
  {
    public static string strRecDesc =
      "SCANNING IN BLACK AND WHITE WITH DEFAULT SCANNER SETTINGS.\n" +
      "Scanning a page in B/W with default scanner settings. Recognizing the scanned image.";

    public static string[] strRelated =
    {
      " Engine.Init",
      " Scanners.Init",
      " Scanner.Selected",
      " Scanner.ADFStatus",
      " Scanner.SetDefaults",
      " OutputFormats.OutputLevel",
      " CodePages.Current",
      " OutputFormats.Current",
      " SettingCollection.ProcessPages",
      " Engine.ForceQuit",
    };

    public static string strInput = "Scanner";
    public static string strOutput = "SAMPLE19.TXT";

    public static void RunSample(Logger logger, IntPtr windowhndl = default)
    {
      try
      {
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample019 Application **\n");
        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        // Unlike the other samples here, which pass false, the third argument is true.
        Engine.Init(null, null, true, logger.csdkHome);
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
          // Only the first scanner is kept; with none listed, selectedscanner stays null and no
          // processing happens.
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
            logger.InfoMsg("Set scanner default setting -- Scanner.SetDefaults\n");
            // Called after the scanner is selected, so it applies to the chosen device; this
            // sample then sets no scanner parameters of its own.
            selectedscanner.SetDefaults();
            logger.InfoMsg("Set output level to OL_NOFORMAT -- OutputFormats.OutputLevel\n");
            // These output settings go on the same collection that was attached to the scanner
            // above, and they must be in place before ProcessPages reads them.
            settings.OutputFormats.OutputLevel = OUTPUTLEVEL.OL_NOFORMAT;

            logger.InfoMsg("Set code page -- CodePages.Current\n");
            settings.CodePages.Current = "Windows ANSI";
            logger.InfoMsg("Set output text format -- OutputFormats.Current\n");
            settings.OutputFormats.Current = "Converters.Text.Text";
            // The window handle is placed in the APIPlus.HWND setting as an Int32 before
            // processing starts; it is zero when the caller omitted windowhndl.
            settings["APIPlus.HWND"].IntValue = (Int32)windowhndl;
            logger.ApiMsg("Processing page from scanner -- SettingCollection.ProcessPages\n");
            // GetFullPath turns a relative output folder into an absolute path based on the
            // current directory. Unlike Sample015 and Sample016, no earlier output file is deleted
            // first.
            settings.ProcessPages(Path.GetFullPath(logger.outputfolder + strOutput), null);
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
        // In finally, so the engine is released even when ProcessPages or scanner setup threw.
        Engine.ForceQuit();

        logger.InfoMsg("End of Sample019 application\n");
      }
    }
  }
}
