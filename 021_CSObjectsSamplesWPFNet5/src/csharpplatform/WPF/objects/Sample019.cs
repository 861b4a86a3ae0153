/*
 * Scans one page from the first enumerated scanner with its default settings and passes it
 * straight to SettingCollection.ProcessPages, which writes recognized text to a file, so no Page
 * object is created. The engine is initialized, and then the scanning subsystem. The scanner is
 * bound to the same SettingCollection whose output level, code page, converter and window handle
 * are configured before ProcessPages runs. Failures are logged, with hints for two SDK error
 * codes, and the finally block always calls Engine.ForceQuit.
 */
namespace CSObjectsSamples
{
    using System;
    using System.IO;
    using Galtarix.OmniPageCSDK.ArgTypes;
    using Galtarix.OmniPageCSDK.Objects;

    public class Sample019
    {
        // Short description of the sample
        public static string strRecDesc =
            "SCANNING IN BLACK AND WHITE WITH DEFAULT SCANNER SETTINGS.\n" +
            "Scanning a page in B/W with default scanner settings. " +
            "Recognizing the scanned image.";

        // List of related methods, properties, events, etc.
        public static string[] strRelated = {
            " Engine.Init",
            " Scanners.Init",
            " Scanner.Selected",
            " Scanner.ADFStatus",
            " Scanner.SetDefaults",
            " OutputFormats.OutputLevel",
            " CodePages.Current",
            " OutputFormats.Current",
            " SettingCollection.ProcessPages",
            " Engine.ForceQuit"
        };

        // Input, Output and some defines
        public static string strInput    = "Scanner";
        public static string strOutput   = "SAMPLE19.TXT";
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {   try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample019 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                // The third argument is true here, while the other samples pass false.
                Engine.Init(null, null, true, logger.csdkHome);
                // This exact RECERR value only produces a warning, and the run goes on.
                if (Engine.RECERR == (UInt32)312324)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }
                using (SettingCollection Settings = new SettingCollection())
                {
                    logger.InfoMsg("Initializing the scanning subsystem -- Scanners.Init\n");
                    Scanners.Init(windowhndl, "SCANNER.INI", SCAN_INI.SCAN_INI_SEARCH, null);
                    Scanners scanners = new Scanners();
                    Scanner scanner = null;
                    // Uses the first scanner yielded and breaks. If there is none, nothing is
                    // scanned and no output is produced.
                    foreach (Scanner s in scanners)
                    {
                        scanner = s;
                        scanner.Settings = Settings;
                        break;
                    }
                    if (scanner is not null) {
                        scanner.Selected = true;
                        logger.InfoMsg("Ask whether the scanner is available. For this use -- Scanner.ADFStatus\n");
                        // The result is thrown away. The read queries the device, and an exception
                        // from it is handled in the catch block.
                        _ = scanner.ADFStatus;
                        logger.InfoMsg("Set scanner default setting -- Scanner.SetDefaults\n");
                        // SetDefaults runs after the scanner is selected, so the scan uses the
                        // device's default parameters rather than values set by this sample.
                        scanner.SetDefaults();
                        logger.InfoMsg("Set output level to OL_NOFORMAT -- OutputFormats.OutputLevel\n");
                        // Output level, code page and converter must all be in Settings before
                        // ProcessPages, which reads them to produce the text file.
                        Settings.OutputFormats.OutputLevel = OUTPUTLEVEL.OL_NOFORMAT;
                        logger.InfoMsg("Set code page -- CodePages.Current\n");
                        Settings.CodePages.Current = "Windows ANSI";
                        logger.InfoMsg("Set output text format -- OutputFormats.Current\n");
                        Settings.OutputFormats.Current = "Converters.Text.Text";
                        // The caller's window handle is stored in the settings as an int. With the
                        // default argument, the stored value is 0.
                        Settings["APIPlus.HWND"].IntValue = (int)windowhndl;
                        logger.ApiMsg("Processing page from scanner -- SettingCollection.ProcessPages\n");
                        // GetFullPath resolves a relative output folder against the process's
                        // current directory before the path is handed to the engine.
                        Settings.ProcessPages(Path.GetFullPath(logger.outputfolder + strOutput), null);
                    }
                } // using SettingCollection
            }
            catch (Exception exc) {
                // Each exception message is logged, and the SDK-specific hints follow only for the
                // two codes tested below.
                logger.ErrMsgLn(exc.Message);
                if (exc is CSDKException CSExc)
                {
                    if (CSExc.Code == OMNIPAGECAPTURESDKERROR.OMNIPAGECAPTURESDKERROR_VALUE_NOT_LOADED)
                    {
                        logger.ErrMsgLn("Connect and turn on the scanner and select it by the Scanner Setup Wizard\n");
                    }
                    else if (CSExc.Code == OMNIPAGECAPTURESDKERROR.OMNIPAGECAPTURESDKERROR_SCANNER_NOT_AVAILABLE)
                    {
                        logger.ApiMsg("The scanner is not available.\n");
                    }
                }
            }
            finally {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Runs on every path, including after a scan or recognition failure.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample019 application\n");
            }
            return;
        }
    }
}
