/*
 * Scans one page in color and saves it in three forms: the full image, a copy scaled to a third of
 * its width and height, and a grayscale copy. The sample runs only on Windows. It starts the
 * engine, initializes the scanning subsystem, takes the first enumerated scanner and attaches the
 * shared SettingCollection to it. It then sets paper source, resolution, brightness, color depth,
 * conversion mode and scan area, and only after that creates a Page from the scanner. Each
 * transformed copy is a separate Page, disposed in its own using block. For two scanner error
 * codes a hint is added to the logged message, and the finally block shuts the engine down.
 */
using System;

using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.Runtime.InteropServices;

namespace CSObjectsSamples
{

    public class Sample036
    {
        public static string strRecDesc = "SCANNING IN COLOR. TRANSFORMING A COLOR IMAGE.\n" + 
                                   "Scanning a page in color with default parameters. "+
                                   "Specifying scanning area. "+
                                   "Transforming the original image to other image types and "+ 
                                   "resolutions. Saving the transformed images.";
        /// <summary>
        /// API names in call order; the trailing numbers are array positions.
        /// </summary>
        public static string[] strRelated = new string[] { " Engine.Init",             //0
                                                    " Scanners.Init",           //1
                                                    " RecErr.GetLastError",     //2
												    " Scanner.Selected",        //3									
                                                    " Scanner.ADFStatus",       //4
                                                    " Scanner.PaperSources",    //5									
                                                    " Scanner.PaperSource",     //6
													" Scanner.BitsPerSampleModes", //7
                                                    " Scanner.BitsPerSample",   //8
                                                    " Scanner.Resolution",      //9
                                                    " Scanner.MaxBrightness",   //10
                                                    " Scanner.BrightnessInPercent", //11
                                                    " Scanner.Area",            //12
                                                    " SettingCollection.ImageConversionMode", //13
                                                    " Page.Page",               //14
                                                    " Image.Save",              //15
                                                    " Image.ImageInfo",         //16
                                                    " Image.Transform",         //17
                                                    " Engine.ForceQuit"         //18
                                                  };
        public static string strInput = "Scanner";
        public static string strOutput = "Color*.jpg, Gray.jpg";

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // This return comes before the try block, so on other platforms neither Engine.Init
            // nor Engine.ForceQuit is called.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                logger.InfoMsg("Scanning not supported on this platform\n");
                return;
            }

            // Requested scan resolution; dividing the image size by 3 later yields the 100 dpi
            // named in the log messages.
            const UInt32 RESOLUTION = 300;
            // Brightness percentage, applied only if the scanner reports a nonzero maximum
            // brightness.
            const UInt32 BRIGHTNESS = 50;
            // The 24-bit mode flag, used both to test the scanner's capability mask and to set its
            // color depth.
            const RSDII BITSPERSAM = RSDII.RSD_CAPS_II_24;

            try{
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp " +
                            "Sample36 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);  //PE_ONLY
                // A module warning is only logged, and the sample carries on.
                if (Engine.RECERR == RecError.REC_INIT_MODULE_WARNING/* 0x4C404 */)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection mySettings = new SettingCollection())
                {
                    // Scanning subsystem startup.
                    logger.InfoMsg("Initializing the scanning subsystem -- Scanners.Init\n");
                    // The subsystem is initialized here, before the Scanners collection is created
                    // and enumerated below; windowhndl is passed on at this point.
                    Scanners.Init(windowhndl, "SCANNER.INI", SCAN_INI.SCAN_INI_NONE, null);
                    Scanners myScanners = new Scanners();
                    Scanner myScanner = null;
                    // Only the first enumerated scanner is used, since the loop breaks after
                    // taking it. If none is found, myScanner stays null, the whole scanning block
                    // is skipped, and the finally block shuts down.
                    foreach (Scanner enuScanner in myScanners)
                    {
                        myScanner = enuScanner;
                        // Attaches the shared settings; ImageConversionMode is set on this same
                        // collection further down, before the page is created from the scanner.
                        myScanner.Settings = mySettings;
                        break;
                    }
                    if (myScanner != null)
                    {
                        myScanner.Selected = true;
                        logger.InfoMsg("Get PaperSource capabilities -- Scanner." +
                                "PaperSources\n");
                        RSDPS psCurrent = myScanner.PaperSources;
                        logger.InfoMsg("Set the paper source of the scanner -- Scanner." +
                                "PaperSource\n");
                        // Sources are tried in a fixed order: automatic, ADF simplex, flatbed, ADF
                        // duplex, and the first bit present in the capability mask wins. Example:
                        // a mask with the ADF simplex and flatbed bits selects ADF simplex. If
                        // none of these bits is set, PaperSource is left untouched.
                        if (0 != (psCurrent & RSDPS.RSDPS_AUTO/* 0x04 */))
                        {
                            myScanner.PaperSource = RSDPS.RSDPS_AUTO/* 0x04 */;
                        }
                        else if (0 != (psCurrent & RSDPS.RSDPS_ADF_SIMPLEX/* 0x01 */))
                        {
                            myScanner.PaperSource = RSDPS.RSDPS_ADF_SIMPLEX/* 0x01 */;
                        }
                        else if (0 != (psCurrent & RSDPS.RSDPS_FLATBED/* 0x10 */))
                        {
                            myScanner.PaperSource = RSDPS.RSDPS_FLATBED/* 0x10 */;
                        }
                        else if (0 != (psCurrent &
                                RSDPS.RSDPS_ADF_DUPLEX/* 0x02 */))
                        {
                            myScanner.PaperSource = RSDPS.RSDPS_ADF_DUPLEX/* 0x02 */;
                        }

                        logger.InfoMsg("Ask whether the scanner is available. For this " +
                                "use -- Scanner.ADFStatus\n");
                        RSDAS adfStatus = myScanner.ADFStatus;
                        logger.InfoMsg("Ask the scanner's color capability -- Scanner." +
                                "BitsPerSampleModes\n");
                        RSDII bpsm = myScanner.BitsPerSampleModes;

                        // check if selected bitspersamples mode is supported by the scanner.
                        if (bpsm != RSDII.NONE)
                        {
                            // A nonzero mask without the 24-bit flag ends the sample here; the
                            // return still runs the finally block.
                            if (0 == (bpsm & BITSPERSAM))
                            {
                                logger.ApiMsg("This scanner does not support 24-bit color " +
                                        "mode scanning.\n");
                                return;
                            }
                        }
                        else      //scanner didn't report its color capabilities properly.
                        {           // assume that pseudo device is used.
                            logger.ApiMsg("This scanner reports false values for scanning " +
                                        "mode capabilities!\n");
                            logger.ApiMsg(" - It's assumed to support 24-bit color mode " +
                                        "scanning.\n");
                        }
                        logger.InfoMsg("Set the scanning resolution -- Scanner." +
                                "Resolution\n");
                        myScanner.Resolution = RESOLUTION;

                        logger.InfoMsg("Get the maximum scanning brightness -- Scanner." +
                                "MaxBrightness\n");
                        // A maximum of zero skips the brightness setting entirely.
                        if (myScanner.MaxBrightness != 0)
                        {
                            logger.InfoMsg("Set the scanning brightness -- Scanner." +
                                    "BrightnessInPercent\n");
                            myScanner.BrightnessInPercent = BRIGHTNESS;
                        }
                        logger.InfoMsg("Set 24-bit color (bits/pixel) -- Scanner." +
                                "BitsPerSample\n");
                        // Set after the capability check above, which either found the 24-bit flag
                        // in the mask or assumed it because the mask was empty.
                        myScanner.BitsPerSample = BITSPERSAM;

                        // setting the way that image should converted after scanning
                        logger.InfoMsg("Specify primary image conversion mode -- " +
                                "SettingCollection.ImageConversionMode\n");
                        // conversion to B/W
                        logger.InfoMsg("Without conversion to B/W -- CNV_NO\n");
                        mySettings.ImageConversionMode = IMG_CONVERSION.CNV_NO/*2*/;

                        logger.InfoMsg("Set scanning area -- Scanner.Area\n");
                        // The rectangle spans 1800 units on each axis, from 600 to 2400 for both
                        // width and height.
                        RECT rScanArea;
                        rScanArea.left = 600;
                        rScanArea.top = 600;
                        rScanArea.right = 2400;
                        rScanArea.bottom = 2400;
                        myScanner.Area = rScanArea;

                        // performing scanning by loading input image
                        logger.InfoMsg("Loading the specified image -- Page.Page\n");
                        // Everything configured on myScanner and mySettings above is in place
                        // before this constructor runs. The page is disposed at the end of the
                        // block, after both transformed copies have been released.
                        using (Page myPage = new Page(myScanner))
                        {
                            logger.InfoMsg("Save the whole color image -- Image.Save\n");
                            // The full-size image is saved before any transform is made from it.
                            myPage[(IMAGEINDEX)IMAGEINDEX.IMAGEINDEX_FIRSTPAGE].Save( logger.outputfolder + "Color300.jpg",
                                                                                        IMF_FORMAT.IMF_JPEG/* 15 */,
                                                                                        false, false);


                            logger.InfoMsg("Transform the image from 300 dpi to 100 dpi -- " +
                                        "Image.Transform\n");
                            IMG_INFO myImgInfo = myPage[(IMAGEINDEX)IMAGEINDEX.IMAGEINDEX_FIRSTPAGE].ImageInfo;
                            SIZE mySize = myImgInfo.Size;
                            // Integer division truncates: a width of 2550 becomes 850, and so does
                            // a width of 2551.
                            mySize.cx = mySize.cx / 3;   //new width
                            mySize.cy = mySize.cy / 3;   //new height
                            // Transform returns a new Page, disposed at the end of this block;
                            // myPage is used again for the grayscale copy below.
                            using (Page otherPage = myPage[(IMAGEINDEX)IMAGEINDEX.IMAGEINDEX_FIRSTPAGE].Transform(mySize, 24))
                            {

                                logger.InfoMsg("Save the 100-dpi color image -- Image.Save\n");
                                otherPage[(IMAGEINDEX)IMAGEINDEX.IMAGEINDEX_FIRSTPAGE].Save( logger.outputfolder + "Color100.jpg",
                                                                                            IMF_FORMAT.IMF_JPEG/* 15 */,
                                                                                            false, false);
                            }


                            logger.InfoMsg("Transform the 300-dpi color image to grayscale " +
                                        "-- Image.Transform\n");
                            // Built from myPage's first image, not from the reduced copy, which
                            // has already been disposed at this point.
                            using (Page grayscalePage = myPage[(IMAGEINDEX)IMAGEINDEX.IMAGEINDEX_FIRSTPAGE].Transform(8)) {             

                                logger.InfoMsg("Save the grayscale image -- Image.Save\n");
                                grayscalePage[(IMAGEINDEX)IMAGEINDEX.IMAGEINDEX_FIRSTPAGE].Save( logger.outputfolder + "Gray.jpg",
                                                                                                IMF_FORMAT.IMF_BMP/* 14 */,
                                                                                                false, false);
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
                // Only a CSDKException carries a Code; any other exception gets just the message
                // logged above.
                CSDKException csdkExcep = e as CSDKException;
                if (null != csdkExcep)
                {
                    // Two codes get a hint for the user; any other code is reported only through
                    // the message.
                    if (RecError.REC_SCANDRV_NOT_PRESENT/* 0x8004C518 */ == csdkExcep.Code)
                    {
                        logger.ErrMsgLn("Connect and turn on the scanner and select " +
                                    "it by the Scanner Setup Wizard\n");
                    }
                    else if (RecError.REC_SCAN_NOT_AVAILABLE/* 0x8004C547 */ == csdkExcep.Code)
                    {
                        logger.ApiMsg("The scanner is not available.\n");
                    }
                }
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine." +
                           "ForceQuit\n");
                // Runs on every path inside the try, including the early return for a missing
                // 24-bit mode and the case where no scanner is found.
                Engine.ForceQuit();  //PE_ONLY
                logger.InfoMsg("End of Sample36 application\n");
            }
        }
    }
}
