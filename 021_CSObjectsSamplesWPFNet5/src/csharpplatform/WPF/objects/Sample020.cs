/*
 * Configures the first enumerated scanner for 8-bit gray scanning at 150 dpi, with contrast,
 * brightness, a red dropout colour and a fixed scanning area. It loads the scan without
 * black-and-white conversion and saves it as a TIFF. Capability masks are checked before each
 * setting. A mask of NONE is treated as unknown, and the run proceeds on the assumption that the
 * mode is supported. A mask that lacks gray-8 or 150 dpi makes RunSample return early. Because
 * that return happens inside try, the finally block still calls Engine.ForceQuit. Exceptions are
 * logged with hints for two SDK codes.
 */
namespace CSObjectsSamples
{
    using System;
    using Galtarix.OmniPageCSDK.ArgTypes;
    using Galtarix.OmniPageCSDK.Objects;

    public class Sample020
    {
        // Short description of the sample
        public static string strRecDesc =
            "SCANNING IN GRAY, " +
            "ADJUSTING SCANNER SETTINGS.\n" +
            "Inquiring and specifying different scanner parameters (resolution, grayscale " +
            "level, brightness, contrast, dropout color, scanning area). " +
            "Scanning in gray at 150 dpi. " +
            "Saving the image in gray.";

        // List of related methods, properties, events, etc.
        public static string[] strRelated = {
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
            " Engine.ForceQuit"
        };

        // Input, Output and some defines
        public static string strInput    = "Scanner";
        public static string strOutput   = "SCANNEDG.TIF";

        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {   RSDII bits_per_sample = RSDII.RSDII_GRAY_8;//current setting for bits per sample
            uint resolution = 150;
            // Red is the dropout colour to request. It is applied only if the scanner's
            // DropoutColors mask contains it.
            RSDLC dropout_color = RSDLC.RSDLC_RED;
            // contrast and brightness are percentages. Each is applied only when the matching Max
            // value is nonzero.
            uint contrast = 50;
            uint brightness = 50;
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample20 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);
                // Only this exact RECERR value produces the module warning, and execution
                // continues.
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
                    // Takes the first scanner and stops. An empty collection leaves scanner null,
                    // and the whole configuration block is skipped.
                    foreach (Scanner s in scanners)
                    {
                        scanner = s;
                        scanner.Settings = Settings;
                        break;
                    }
                    if (scanner is not null) {
                        scanner.Selected = true;
                        logger.InfoMsg("Get PaperSource capabilities -- Scanner.PaperSources\n");
                        RSDPS PaperSources = scanner.PaperSources;
                        logger.InfoMsg("Set the paper source of the scanner -- Scanner.PaperSource\n");
                        // Paper sources are picked by priority: flatbed, then ADF, then ADF
                        // duplex, then platen. With none set, PaperSource keeps its current value.
                        if ((PaperSources & RSDPS.RSDPX_FLATBED) != 0) {
                            scanner.PaperSource = RSDPS.RSDPX_FLATBED;
                        } else if ((PaperSources & RSDPS.RSDPX_ADF) != 0) {
                            scanner.PaperSource = RSDPS.RSDPX_ADF;
                        } else if ((PaperSources & RSDPS.RSDPX_ADF_DUPLEX) != 0) {
                            scanner.PaperSource = RSDPS.RSDPX_ADF_DUPLEX;
                        } else if ((PaperSources & RSDPS.RSDPX_PLATEN) != 0) {
                            scanner.PaperSource = RSDPS.RSDPX_PLATEN;
                        }

                        logger.InfoMsg("Ask whether the scanner supports grayscale scanning -- Scanner.BitsPerSampleModes\n");
                        RSDII BitsPerSampleModes = scanner.BitsPerSampleModes;
                        // RSDII_NONE is read as "capability unknown". In that case the sample logs
                        // an assumption and continues instead of rejecting the scanner.
                        if (BitsPerSampleModes != RSDII.RSDII_NONE)
                        {
                        
                            // For example, a mask with gray bits but no RSDII_GRAY_8 leads to this
                            // return. No scan happens, but finally still runs ForceQuit.
                            if ((BitsPerSampleModes & RSDII.RSDII_GRAY_8) == 0)
                            {
                                logger.ApiMsg("This scanner does not support 8-bit grayscale scanning!\n");
                                return;
                            }
                            logger.ApiMsg("The scanner supports the following 8-bit grayscale scanning\n");
                        
                        }
                        else
                        {
                            logger.ApiMsg("The scanner's bitspersample capability cannot be determined.\n");
                            logger.ApiMsg(" - It's assumed to support 8-bit grayscale scanning.\n");
                        }

                        logger.InfoMsg("Ask which resolutions the scanner supports -- Scanner.Resolutions\n");
                        RSDRS Resolutions = scanner.Resolutions;
                        // RSDRS_NONE likewise means the resolution list is unknown, so 150 dpi is
                        // assumed.
                        if (Resolutions != RSDRS.RSDRS_NONE)
                        {
                            // A known resolution mask without the 150 bit ends the sample before
                            // any scanner setting is changed.
                            if ((Resolutions & RSDRS.RSDRS_150) == 0)
                            {
                                logger.ApiMsg("This scanner does not support scanning with 150 dpi!\n");
                                return;
                            }
                            logger.ApiMsg("The scanner supports scanning at 150 dpi\n");
                        }
                        else
                        {
                            logger.ApiMsg("The scanner's resolution capability cannot be determined.\n");
                            logger.ApiMsg(" - It's assumed that the scanner supports 150 dpi.\n");
                        }
                        logger.InfoMsg("Set the scanning resolution -- Scanner.Resolution\n");
                        // Set only after the capability check above. Changing resolution alone
                        // would leave the check testing 150 dpi.
                        scanner.Resolution = resolution;

                        logger.InfoMsg("Get the maximum scanning contrast -- Scanner.MaxContrast\n");
                        // Contrast is skipped when MaxContrast reads 0.
                        if (scanner.MaxContrast != 0)
                        {
                            logger.InfoMsg("Set the scanning contrast -- Scanner.ContrastInPercent\n");
                            scanner.ContrastInPercent = contrast;
                        }

                        logger.InfoMsg("Get the maximum scanning brightness -- Scanner.MaxBrightness\n");
                        // Logged before use, so the output shows the value that decided whether
                        // brightness is applied.
                        uint MaxBrightness = scanner.MaxBrightness;
                        logger.ApiMsgLn("The maximum scanning brightness is " + MaxBrightness);
                        if (MaxBrightness != 0)
                        {
                            logger.InfoMsg("Set the scanning brightness -- Scanner.BrightnessInPercent\n");
                            scanner.BrightnessInPercent = brightness;
                        }

                        logger.InfoMsg("Set grayscale level (bits/pixel) -- Scanner.BitsPerSample\n");
                        // Applied even when the capability mask was NONE, following the assumption
                        // logged above.
                        scanner.BitsPerSample = bits_per_sample;


                        logger.InfoMsg("Get scanner's dropout color capabilities -- Scanner.DropoutColors\n");
                        // Bitwise test against the supported dropout colours. When red is missing,
                        // only a message is logged, and scanning continues with the scanner's
                        // current dropout setting.
                        if ((scanner.DropoutColors & dropout_color) != 0)
                        {
                            logger.InfoMsg("Set dropout color for scanning -- Scanner.DropoutColor\n");
                            scanner.DropoutColor = dropout_color;
                        }
                        else
                        {
                            logger.ApiMsg("This scanner does not support RED as dropout color!\n");
                        }

                        logger.InfoMsg("Set scanning area -- Scanner.Area\n");
                        RECT area;
                        // The area starts at origin 0,0 and extends to right = 96*100 = 9600 and
                        // bottom = 141*100 = 14100, in the units that Scanner.Area uses.
                        area.left =0;
                        area.top =0;
                        area.right =96*100;
                        area.bottom =141*100;
                        scanner.Area = area;
                        logger.InfoMsg("Specify image loading conversion mode -- SettingCollection.ImageConversionMode\n");
                        logger.InfoMsg("Without conversion to B/W -- CNV_NO\n");
                        // CNV_NO keeps the 8-bit gray image. It must be set before the Page is
                        // built from the scanner, because the scanner carries this Settings
                        // object.
                        Settings.ImageConversionMode = IMG_CONVERSION.CNV_NO;
                        logger.InfoMsg("Loading the image from the scanner -- Page.Page\n");
                        // Constructing the Page from the scanner performs the scan with every
                        // parameter set above. The page is disposed when the block ends.
                        using (Page page = new Page(scanner))
                        {
                            logger.InfoMsg("Save the whole image -- Image.Save\n");
                            // Writes the IMG_START image as TIFF. The output path is concatenated,
                            // so outputfolder must end with a separator.
                            page[IMAGEINDEX.IMG_START].Save(logger.outputfolder + strOutput, IMF_FORMAT.IMFF_TIFF, false, false);
                            logger.ApiMsg("Image saved as a TIFF image file\n");
                        }
                    }
                } // using SettingCollection
            }
            catch (Exception exc) {
                // The message is always logged. The setup hint and the not-available note are
                // added only for those two CSDKException codes.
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
                // Also reached after the early returns on unsupported gray or resolution, so the
                // engine is released in every case.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample20 application\n");
            }
            return;
        }
    }
}
