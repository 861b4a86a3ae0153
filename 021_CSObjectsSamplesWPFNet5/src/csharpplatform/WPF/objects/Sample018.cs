/*
 * Scans one black-and-white page from the first enumerated scanner at 300 dpi and 50 percent
 * brightness, then saves the acquired image as a PCX file without recognizing it. RunSample
 * initializes the engine and then the scanning subsystem. It attaches a SettingCollection to the
 * scanner, picks a paper source from the reported capabilities, and applies resolution and
 * brightness before the Page constructor pulls the image. Two SDK error codes get their own log
 * messages, and the finally block always calls Engine.ForceQuit.
 */
namespace CSObjectsSamples
{
    using System;
    using Galtarix.OmniPageCSDK.ArgTypes;
    using Galtarix.OmniPageCSDK.Objects;

    public class Sample018
    {
        // Short description of the sample
        public static string strRecDesc =
            "SCANNING IN BLACK AND WHITE, " +
            "ADJUSTING SCANNER SETTINGS.\n" +
            "Scanning a page in B/W, specifying some scanner parameters (resolution, brightness). " +
            "Saving the scanned image.";

        // List of related methods, properties, events, etc.
        public static string[] strRelated = {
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
            " Engine.ForceQuit"
        };

        // Input, Output and some defines
        public static string strInput    = "Scanner";
        public static string strOutput   = "SCANNED.PCX";
        
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {   uint resolution = 300;
            uint brightness = 50;
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample018 Application **\n");

                Engine.Init(null, null, false, logger.csdkHome);
                // Only this exact RECERR value is reported as a module warning. Execution
                // continues regardless.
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
                    // Takes the first scanner the collection yields and stops. With an empty
                    // collection, scanner stays null and the body below is skipped.
                    foreach (Scanner s in scanners) {
                        scanner = s;
                        scanner.Settings = Settings;
                        break;
                    }
                    if (scanner is not null) {
                        scanner.Selected = true;
                        logger.InfoMsg("Ask whether the scanner is available. For this use -- Scanner.ADFStatus\n");
                        // The value is discarded. The read is made only to query the device. Any
                        // exception it raises goes to the catch below, which has a message for
                        // SCANNER_NOT_AVAILABLE.
                        _ = scanner.ADFStatus;
                        
                        logger.InfoMsg("Get PaperSource capabilities -- Scanner.PaperSources\n");
                        RSDPS PaperSources = scanner.PaperSources;

                        logger.InfoMsg("Set the paper source of the scanner -- Scanner.PaperSource\n");
                        // Sources are tried in the order flatbed, ADF, ADF duplex, platen, and the
                        // first supported one wins. For example, a device reporting both flatbed
                        // and ADF scans from the flatbed. If no bit matches, PaperSource is left
                        // unchanged.
                        if ((PaperSources & RSDPS.RSDPX_FLATBED) != 0) {
                            scanner.PaperSource = RSDPS.RSDPX_FLATBED;
                        } else if ((PaperSources & RSDPS.RSDPX_ADF) != 0) {
                            scanner.PaperSource = RSDPS.RSDPX_ADF;
                        } else if ((PaperSources & RSDPS.RSDPX_ADF_DUPLEX) != 0) {
                            scanner.PaperSource = RSDPS.RSDPX_ADF_DUPLEX;
                        } else if ((PaperSources & RSDPS.RSDPX_PLATEN) != 0) {
                            scanner.PaperSource = RSDPS.RSDPX_PLATEN;
                        }

                        logger.InfoMsg("Set the scanning resolution -- Scanner.Resolution\n");
                        scanner.Resolution = resolution;
                        logger.InfoMsg("Get the maximum scanning brightness -- Scanner.MaxBrightness\n");
                        // When MaxBrightness reads 0, the brightness setting is skipped and the
                        // scan proceeds.
                        if (scanner.MaxBrightness != 0) {
                            logger.InfoMsg("Set the scanning brightness -- Scanner.BrightnessInPercent\n");
                            scanner.BrightnessInPercent = brightness;
                        }
                        logger.InfoMsg("Loading the image from the scanner -- Page.Page\n");
                        // Constructing the Page from the scanner performs the acquisition with all
                        // settings applied above. The using block disposes the page after saving.
                        using (Page page = new Page(scanner))
                        {
                            logger.InfoMsg("Save the image as a PCX file -- Image.Save\n");
                            // Saves the IMG_START image of the page in PCX format. The path is
                            // built by concatenation, so outputfolder needs a trailing separator.
                            page[IMAGEINDEX.IMG_START].Save(logger.outputfolder + strOutput, IMF_FORMAT.IMFF_PCX, false, false);
                            logger.ApiMsg("Image saved as a PCX image file\n");
                        }
                    }
                } // using SettingCollection
            }
            catch (Exception exc) {
                // Every exception message is logged first. The branches below only add text for
                // the two recognized SDK codes.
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
                // Called on every path, so the scanning and engine resources are released even
                // after a scan failure.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample018 application\n");
            }
            return;
        }
    }
}
