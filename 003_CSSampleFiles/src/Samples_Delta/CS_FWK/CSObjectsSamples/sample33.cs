/*
 * Scans a page from the first scanner the scanning subsystem lists, in grayscale when the device
 * supports it, and saves the result as SCANNEDB.TIF. During loading the engine converts the image
 * to black and white with automatic adaptive thresholding. RunSample chooses a paper source and a
 * bit depth from the scanner's capability flags, sets 300 dpi and the CNV_AUTO conversion mode,
 * and only then builds the Page from the scanner, so every setting is in place before acquisition.
 * The handler adds a hint to the logged message for two scanner error codes, and Engine.ForceQuit
 * runs in finally on every path.
 */
using System;
using System.Windows.Forms;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample033
    {
        public static string strRecDesc
             = "SCANNING WITH AUTOMATIC ADAPTIVE THRESHOLDING." + "\n" +
                "Asking whether the scanner supports grayscale. Scanning in gray. During the loading process " +
                "the image will be automatically converted to B/W. Saving the loaded image.";

        public static string[] strRelated = { " Engine.Init",
									" Scanners.Init",
									" Scanner.Selected",
									" Scanner.PaperSources",
									" Scanner.PaperSource",
									" Page.Page",
									" Scanner.BitsPerSampleModes",
									" Scanner.BitsPerSample",
									" SettingCollection.ImageConversionMode",
									" Scanner.Resolution",
									" Image.Save",
									" Engine.ForceQuit"};

        public static string strInput = "Scanner";
        public static string strOutput = "SCANNEDB.TIF";


        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            // Resolution assigned to Scanner.Resolution below, in the scanner's resolution units.
            uint res = 300;

            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample33 Application **\n");
                logger.InfoMsg(
                    "Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                if (Engine.RECERR == (RecErrors)RecAPIConstants.REC_W_ENGINEINITERROR)
                {
                    logger.InfoMsg(
                        "Module initialization warning. One or more\n");
                    logger.InfoMsg(
                        "recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg(
                        "For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection Settings = new SettingCollection())
                {

                    logger.InfoMsg(
                        "Initializing the scanning subsystem -- Scanners.Init\n");
                    // The window handle given to RunSample (zero by default) is passed to
                    // Scanners.Init together with SCANNER.INI and the READ_INI_VISUAL mode.
                    Galtarix.OmniPageCSDK.Objects.Scanners.Init(windowhndl, "SCANNER.INI", SCAN_INI.READ_INI_VISUAL, null);

                    Scanners Scanners = new Scanners();
                    Scanner Scanner = null;
                    // Only the first scanner in the collection is used: the loop takes it,
                    // attaches the shared Settings and breaks at once.
                    foreach (Scanner s in Scanners)
                    {
                        Scanner = s;
                        Scanner.Settings = Settings;
                        break;
                    }
                    // If no scanner is listed, Scanner stays null and the whole scan is skipped
                    // without any message.
                    if (Scanner != null)
                    {
                        Scanner.Selected = true;

                        logger.InfoMsg(
                            "Get PaperSource capabilities -- Scanner.PaperSources\n");
                        RSDPS PaperSources = Scanner.PaperSources;

                        logger.InfoMsg(
                            "Set the paper source of the scanner -- Scanner.PaperSource\n");
                        // Sources are tried in a fixed order of preference: automatic, ADF, ADFD,
                        // then flatbed. For example, a device reporting ADF and FLAT gets ADF. If
                        // no flag matches, PaperSource is left unchanged.
                        if ((int)(PaperSources & RSDPS.DPS_AUTOIMG) != 0)
                            Scanner.PaperSource = RSDPS.DPS_AUTOIMG;
                        else if ((int)(PaperSources & RSDPS.DPS_ADF) != 0)
                            Scanner.PaperSource = RSDPS.DPS_ADF;
                        else if ((int)(PaperSources & RSDPS.DPS_ADFD) != 0)
                            Scanner.PaperSource = RSDPS.DPS_ADFD;
                        else if ((int)(PaperSources & RSDPS.DPS_FLAT) != 0)
                            Scanner.PaperSource = RSDPS.DPS_FLAT;


                        logger.InfoMsg(
                            "Ask whether the scanner supports grayscale scanning -- Scanner.BitsPerSampleModes\n");
                        RSDII ScanningModes = Scanner.BitsPerSampleModes;

                        RSDII Bitdepth;
                        // When neither 4 nor 8 bits per sample is offered, the scan falls back to
                        // 1 bit, without adaptive thresholding, as the logged message says.
                        if ((ScanningModes & (RSDII.RSDII_4 | RSDII.RSDII_8)) == 0)
                        {
                            logger.ApiMsg(
                                "The scanner does not support grayscale scanning!\n");
                            logger.ApiMsg(
                                "Scanning without Automatic adaptive thresholding.\n");
                            Bitdepth = RSDII.RSDII_1;
                        }
                        else
                        {
                            // 8 bits is preferred over 4; e.g. modes RSDII_1 | RSDII_4 give
                            // RSDII_4, while RSDII_4 | RSDII_8 give RSDII_8.
                            Bitdepth = (ScanningModes & (RSDII.RSDII_8)) != 0 ? RSDII.RSDII_8 : RSDII.RSDII_4;
                        }
                        logger.InfoMsg(
                            "Set grayscale level (bits/pixel) -- Scanner.BitsPerSample\n");
                        Scanner.BitsPerSample = Bitdepth;


                        logger.InfoMsg(
                            "Set the scanning resolution -- Scanner.Resolution\n");
                        Scanner.Resolution = res;

                        logger.InfoMsg(
                            "Set gray-to-B/W conversion mode -- SettingCollection.ImageConversionMode\n");
                        logger.InfoMsg(
                            "Automatic adaptive thresholding -- CNV_AUTO\n");
                        // Set before the Page is built from the scanner, because the gray-to-B/W
                        // conversion happens while the image is loaded.
                        Settings.ImageConversionMode = IMG_CONVERSION.CNV_AUTO;


                        logger.InfoMsg(
                            "Loading the image from the scanner -- Page.Page\n");

                        // Constructing the Page from the scanner performs the scan and loads the
                        // image with the settings chosen above.
                        using (Page Page = new Page(Scanner))
                        {
                            logger.InfoMsg(
                                "Save the whole B/W image -- Image.Save\n");
                            // Saves the logical image, which is the B/W result of loading, as a
                            // TIFF file in the output folder.
                            Page[IMAGEINDEX.IMGI_LOGIMG].Save(logger.outputfolder + strOutput,
                                IMF_FORMAT.IMF_TIF, false, false);
                            logger.ApiMsg(
                                "Image saved as a TIFF image file\n");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
                // Only a CSDKException carries a Code; any other exception ends with just its
                // message logged.
                var csdkException = e as CSDKException;
                if (csdkException != null)
                {
                    // RS_E_UNKNOWNSCANNER gets a setup hint and RS_E_CANCEL a note that the
                    // scanner is unavailable; other codes add nothing to the message.
                    if ((int)csdkException.Code == RecAPIConstants.RS_E_UNKNOWNSCANNER)
                    {
                        logger.ErrMsgLn(
                            "Connect and turn on the scanner and select it by the Scanner Setup Wizard\n");
                    }
                    else if ((int)csdkException.Code == RecAPIConstants.RS_E_CANCEL)
                    {
                        logger.ApiMsg(
                            "The scanner is not available.\n");
                    }
                }
            }
            finally
            {
                logger.InfoMsg(
                    "Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg(
                    "End of Sample33 application\n");
            }
        }
    }
}
