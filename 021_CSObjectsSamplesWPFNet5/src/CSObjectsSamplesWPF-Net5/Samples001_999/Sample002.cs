/*
 * Loads the first page of a color JPEG and logs its size, resolution, line length and bit depth.
 * It then converts the image to black and white and writes the result as a PCX file in the
 * logger's output folder. The SettingCollection is created first and passed to the Page
 * constructor, so its conversion mode is set before the image loads. The converted image is a
 * second Page nested in the first, and the using blocks dispose the converted page, the source
 * page and the settings in that order, all before the finally block calls Engine.ForceQuit.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    /// <summary>
    ///  = = = = = DESCRIPTION OF THE SAMPLE. = = = = = <br />
    ///  LOADING A LOW-RESOLUTION 24-BIT COLOR IMAGE FROM AN IMAGE FILE.
    ///  Inquiry on attributes of the image. Convert the image to B/W
    ///  with Resolution Enhancement option. Saving the image in PCX format.
    ///  <br />
    /// <br />
    ///  = = = = = RELATED OBJECTS AND METHODS. = = = = = <br />
    ///  Engine.Init <br />
    ///  Page.Page <br />
    ///  SettingCollection.ImageConversionMode <br />
    ///  Image.Paletted <br />
    ///  Image.ImageInfo <br />
    ///  Page.ConvertToBW <br />
    ///  Image.Save <br />
    ///  Engine.ForceQuit
    ///
    ///
    /// </summary>
    public class Sample002
    {
        public static string strRecDesc = "LOADING A LOW-RESOLUTION 24-BIT COLOR IMAGE FROM AN IMAGE FILE.\n" +
                            "Inquiry on attributes of the image. Convert the image to B/W with Resolution " +
                            "Enhancement option. Saving the image in PCX format. ";

        public static string[] strRelated = {   " Engine.Init"," Page.Page",
                                          " SettingCollection.ImageConversionMode",
                                          " Image.Paletted"," Image.ImageInfo",
                                          " Page.ConvertToBW",
                                          " Image.Save" ," Engine.ForceQuit"};

        /// <summary> Input image files </summary>
        public static string strInput = "LOW_RESOL_COLOR.JPG";

        /// <summary> Output image files </summary>
        public static string strOutput = "SAMPLE02_O.PCX";


        /// <summary> Main execution function. </summary>
        /// <param name="logger"> Logger object used to record progress of the sample. </param>
        /// <param name="windowhndl"> system handle for the main windows of the sample (optional) </param>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // Declared outside the try and assigned in the using statements below; those blocks
            // dispose them, and nothing reads them afterwards.
            SettingCollection settings = null;
            Page page = null;
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample02 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                    Engine.Init(null, null, false, logger.csdkHome);
                // Only the module warning is reported; any other non-fatal status left in
                // Engine.RECERR passes without a message.
                if (Engine.RECERR == RECERR.REC_WRN_MODULE_INIT)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (settings = new SettingCollection())
                {
                    // Assigned before the Page constructor receives this collection, so the mode
                    // is already set while the image loads.
                    settings.ImageConversionMode = IMG_CONVERSION.IMG_CONV_256COLOR_TO_BW;

                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    // strInput is passed as a bare file name, unlike the output path, which gets
                    // the output folder prefix. IMGF_FIRSTPAGE selects the file's first page.
                    using (page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                    {
                        logger.InfoMsg("Get information about the specified image -- Image.ImageInfo\n");
                        // IMAGE_RAW indexes the page's raw image; its ImageInfo is read once into
                        // imInfo and reused by every log line below.
                        IMG_INFO imInfo = page[IMAGEINDEX.IMAGE_RAW].ImageInfo;


                        // Size and DPI are pairs: cx is the horizontal value, cy the vertical one.
                        logger.ApiMsg("Image horizontal size: " + imInfo.Size.cx.ToString() + " pixels\n");
                        logger.ApiMsg("Image vertical size  : " + imInfo.Size.cy.ToString() + " pixels\n");

                        logger.ApiMsg("Image horizontal resolution: " + imInfo.DPI.cx.ToString() + " Dot Per Inch\n");
                        logger.ApiMsg("Image vertical resolution: " + imInfo.DPI.cy.ToString() + " Dot Per Inch\n");

                        logger.ApiMsgLn("Length of one pixel line in bytes: " + imInfo.BytesPerLine.ToString());
                        logger.ApiMsgLn("Bits per Pixel: " + imInfo.BitsPerPixel.ToString());

                        // The palette question is asked only for 8-bit images: Paletted true is
                        // reported as a palette-color image, false as grayscale. Other depths,
                        // such as 24, skip the check.
                        if (imInfo.BitsPerPixel == 8)
                        {
                            logger.InfoMsg("Is original image is paletted? -- Image.Paletted\n");
                            if (page[IMAGEINDEX.IMAGE_RAW].Paletted)
                                logger.ApiMsg("Palette-color image.\n");
                            else
                                logger.ApiMsg("8-bit grayscale image.\n");
                        }

                        logger.InfoMsg("Convert the color image to B/W with resolution enhancement. -- Page.ConvertToBW\n");
                        // ConvertToBW returns a new Page owned by this inner using block, while
                        // page stays open until its own block ends. The numeric arguments go to
                        // the SDK unchanged.
                        using (Page page1 = page.ConvertToBW(IMG_CONVERSION.IMG_CONV_THRESHOLD, 50, 0, IMG_RESENH.IMG_RESENH_4WHITE))
                        {
                            logger.InfoMsg("Save the whole image -- Image.Save\n");
                            // The path is plain concatenation, so outputfolder must end with a
                            // separator; with "out/" the file becomes "out/SAMPLE02_O.PCX".
                            page1[IMAGEINDEX.IMAGE_RAW].Save(logger.outputfolder + strOutput, IMF_FORMAT.IMF_PCX, false, false);
                            logger.ApiMsg("Image saved as a PCX image file\n");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from Init to Save, is logged and ends the run.
                logger.ErrMsgLn(ex.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Runs after the using blocks have disposed the pages and settings, since those
                // blocks close inside the try.
                Engine.ForceQuit();

                logger.InfoMsg("End of Sample02 application\n");
            }
        }
    }
}
