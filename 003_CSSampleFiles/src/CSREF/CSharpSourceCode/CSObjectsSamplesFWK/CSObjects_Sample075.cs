/*
 * Finds handwritten areas on the first page of one image, logs their bounding boxes and saves a
 * cleaned image of the result page. After Engine.Init, the page is loaded and preprocessed and a
 * rectangle covering the whole current image is built. CreateHandwritingPage then produces
 * resultPage, whose user zones hold the detected areas. Each zone's box is printed, the result
 * page's current image is saved as TIFF and the page is disposed, and Engine.ForceQuit runs in
 * finally.
 */
using System;
using System.Threading;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample075
    {
        #region Description strings

        // main description string for this sample
        public static string strRecDesc = "Handwritten zone detection.\n";

        // string array listing keywords from documentation for related classes,
        // interfaces, methods, functions, structures, and unions
        public static string[] strRelated = 
        {
        " Engine.Init",
        " Document hDoc = new Document(...)\n",
        " using (ImageFile imagefile = new ImageFile(...))\n",
        " imagefile.PageCount\n",
        " page.Page\n",
        " page.Preprocess()\n",
        " page.Recognize()\n",
        " hDoc.InsertPage()\n",
        " settings.OutputFormats.Current\n",
        " settings.OutputFormats.OutputLevel\n",
        " settings[settingName].IntValue\n",
        " hDoc.Convert(outfile)\n",
        " settings.SetDefaults()\n",
        " Engine.ForceQuit",
        };
        #endregion

        #region Input and output files
        // Input file(s)
        public static string strInput = "newposa_red_006.tif";

        // Output file(s)
        public static string strOutput = "newposa_red_006.Cleaned.tif";
        #endregion
        /// <summary>
        /// Zero-pads the number's text to at least four characters so logged coordinates line up:
        /// 37 gives "0037", 12345 stays "12345", and -5 gives "00-5".
        /// </summary>
        private static string PadLeft(int input)
        {
            return input.ToString().PadLeft(4, '0');
        }
        public static void RunSample(Logger logger, IntPtr windowHandle = default(IntPtr))
        {
            try
            {
                // Initiates the sample.
                // Write out the title.
                logger.InfoMsg("** Title: OmniPage Capture Development System "
                               + "CSharp Sample75 Application **\n");

                // Initiates the CSDK engine.
                logger.InfoMsg("Initializing RecApiPlus -- please read documentation about"
                               + " the proper sequence\n");
                Engine.Init(null, null, true, logger.csdkHome);

                if (Engine.RECERR == RecErrorCodes.kRecOCRWarning)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection collection = new SettingCollection(
                                                      new SettingCollection()))
                {
                    //  create pages
                    using (Page page = new Page(strInput, 0, collection, false))
                    {     //  Preprocess the image
                        page.Preprocess();

                        Page resultPage = null;
                        // Read after Preprocess, so the size used below is that of the current
                        // image at this point.
                        Image currentImage = page[IMAGEINDEX.II_CURRENT];
                        // Covers the whole image; for a 2480 by 3508 image the rectangle is (0, 0,
                        // 2480, 3508).
                        RECT cleanRect = new RECT(0, 0, currentImage.ImageInfo.Size.cx,
                                                  currentImage.ImageInfo.Size.cy);
                        // resultPage starts as null and is filled by this call through the ref
                        // argument; it is a separate page that this code disposes itself.
                        page.CreateHandwritingPage(
                            ref resultPage,
                            CREATEHANDWRINGPAGEMODE.CHPM_CLEAN_HANDWRITING,
                            cleanRect
                            );

                        int nZones = resultPage.UserZones.Count;
                        // With no zones only the message is logged; the loop below is skipped and
                        // the result image is still saved.
                        if (nZones == 0)
                        {
                            logger.InfoMsg("No Handwritten Area detected");
                        }
                        for (int i = 0; i < nZones; i++)
                        {
                            // Coordinates are taken in the current image's space, the same space
                            // as the rectangle passed above.
                            ZONE z = resultPage.UserZones[i].GetZoneInfo(IMAGEINDEX.II_CURRENT);
                            logger.InfoMsgLn("l: " + PadLeft(z.rectBBox.left) +
                                             " t: " + PadLeft(z.rectBBox.top) +
                                             " r: " + PadLeft(z.rectBBox.right) +
                                             " b: " + PadLeft(z.rectBBox.bottom));
                        }

                        if (resultPage != null)
                        {
                            if (strOutput != null)
                            {
                                resultPage[IMAGEINDEX.II_CURRENT].Save($"{logger.outputfolder}{strOutput}",
                                                                        IMF_FORMAT.IMF_TIFF, false, true);
                            }
                            Thread.Sleep(2500);
                            // Disposed by hand because resultPage, unlike page, is not in a using
                            // block.
                            resultPage.Dispose();
                        }
                    }
                }
                return;
            }
            catch (Exception e)
            {
                // Every error, engine errors included, reaches this single handler, which logs
                // only the message.
                logger.ErrMsgLn(e.Message);
                return;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine" +
                               " -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample75 application\n");
            }
        }
    }
}
