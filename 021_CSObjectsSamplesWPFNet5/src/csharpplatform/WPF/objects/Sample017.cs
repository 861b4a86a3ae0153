/*
 * Starts the scanning subsystem, logs the name of every scanner that Scanners enumerates, selects
 * the first one and reports its model, manufacturer and usable scanning area in inches. Nothing is
 * scanned and no file is written. Scanners.Init has to run before the Scanners collection is
 * created and iterated. Exceptions are logged, with an extra hint for the SDK's value-not-loaded
 * code, and the finally block always calls Engine.ForceQuit.
 */
namespace CSObjectsSamples
{
    using System;
    using Galtarix.OmniPageCSDK.ArgTypes;
    using Galtarix.OmniPageCSDK.Objects;

    public class Sample017
    {
        // Short description of the sample
        public static string strRecDesc =
            "WORKING WITH THE SCANNING SUB-SYSTEM.\n" +
            "Initializing and terminating the scanning sub-system. Inquiry on scanner characteristics.";

        // List of related methods, properties, events, etc.
        public static string[] strRelated = {
            " Engine.Init",
            " Scanners.Init",
            " Scanner.Selected",
            " Scanner.Model",
            " Scanner.Manufacturer",
            " Scanner.PaperSources",
            " Scanner.FlatbedSize",
            " Scanner.ADFSize",
            " Engine.ForceQuit"
        };

        // Input, Output and some defines
        public static string strInput    = "N/A";
        public static string strOutput   = "N/A";
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {   try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample017 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == (UInt32)312324)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }
                using (SettingCollection Settings = new SettingCollection())
                {
                    logger.InfoMsg("Initializing the scanning subsystem -- Scanners.Init\n");
                    // windowhndl is passed through unchanged and is zero when the caller omits it.
                    // This call must precede new Scanners() so the collection can enumerate
                    // devices.
                    Scanners.Init(windowhndl, "SCANNER.INI", SCAN_INI.SCAN_INI_SEARCH, null);
                    Scanners scanners = new Scanners();
                    Scanner scanner = null;
                    // The loop visits every scanner to log its name but keeps only the first one,
                    // and attaches Settings to that scanner once.
                    foreach (Scanner s in scanners) {
                        logger.ApiMsgLn(s.Name);
                        if (scanner is null) {
                            scanner = s;
                            scanner.Settings = Settings;
                        }
                    }
                    // When no scanner is found, nothing is queried and control falls through to
                    // the finally block.
                    if (scanner is not null) {
                        scanner.Selected = true;
                        logger.InfoMsg("Get the name of the scanner model -- Scanner.Model\n");
                        logger.ApiMsgLn("Scanner model: " + scanner.Model);
                                
                        logger.InfoMsg("Get the name of the scanner manufacturer -- Scanner.Manufacturer\n");
                        logger.ApiMsgLn("Scanner manufacturer: " + scanner.Manufacturer);
                                
                        logger.InfoMsg("Get PaperSource capabilities -- Scanner.PaperSources\n");
                        RSDPS PaperSources = scanner.PaperSources;
                        SIZE FlatbedSize;
                        // FlatbedSize is read unless the device reports ADF without flatbed. For
                        // example, ADF only gives ADFSize, ADF plus flatbed gives FlatbedSize, and
                        // neither bit gives FlatbedSize.
                        if ((PaperSources & RSDPS.RSDPX_ADF) == 0 || (PaperSources & RSDPS.RSDPX_FLATBED) != 0) {
                            logger.InfoMsg("Get the dimensions of the scanning area -- Scanner.FlatbedSize\n");
                            FlatbedSize = scanner.FlatbedSize;
                        } else {
                            logger.InfoMsg("Get the dimensions of the scanning area -- Scanner.ADFSize\n");
                            FlatbedSize = scanner.ADFSize;
                        }
                        // cx and cy are divided by 1200 to print inches with three decimals. For
                        // example, cx = 10200 prints 8.500.
                        logger.ApiMsgLn(string.Format("Available scanning area = ({0:F3}, {1:F3}) inch", FlatbedSize.cx / 1200.0, FlatbedSize.cy / 1200.0));
                    }
                } // using SettingCollection
            }
            catch (Exception exc) {
                logger.ErrMsgLn(exc.Message);
                // The pattern match adds the setup hint only for a CSDKException that carries the
                // value-not-loaded code. Other errors get just the message.
                if (exc is CSDKException CSExc && CSExc.Code == OMNIPAGECAPTURESDKERROR.OMNIPAGECAPTURESDKERROR_VALUE_NOT_LOADED) {
                    logger.ErrMsgLn("Connect and turn on the scanner and select it by the Scanner Setup Wizard\n");
                }
            }
            finally {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Runs on every path, including the case where no scanner was found.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample017 application\n");
            } // try .. catch .. finally
            return;
        }
    }
}
