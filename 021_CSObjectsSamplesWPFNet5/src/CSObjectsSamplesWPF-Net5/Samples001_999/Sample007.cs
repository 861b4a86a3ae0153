using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System.Runtime.InteropServices;

namespace CSObjectsSamples
{
    /// <summary>
    ///  = = = = = DESCRIPTION OF THE SAMPLE. = = = = = <br />
    ///  DISPLAYING AN IMAGE ON THE SCREEN.
    ///  Loading B/W images from single-page image files. Exporting a portion
    ///  of it for displaying purposes.
    /// <br />
    /// <br />
    ///  = = = = = RELATED OBJECTS AND METHODS. = = = = = <br />
    ///  Engine.Init <br />
    ///  SettingCollection.SetImageFormat <br />
    ///  Page.Page <br />
    ///  Image.ImageInfo <br />
    ///  Image.GetImageArea <br />
    ///  Engine.ForceQuit
    /// </summary>
    public class Sample007
    {
        public static string strRecDesc = "DISPLAYING AN IMAGE ON THE SCREEN.\n" +
                            "Loading B/W images from single-page image files. Exporting a portion of it " +
                            "for displaying purposes.";

        public static string[] strRelated = {   " Engine.Init"," SettingCollection.SetImageFormat",
                                          " Page.Page"," Image.ImageInfo"," Image.GetImageArea",
                                          " Engine.ForceQuit"};
        
        /// <summary> Input image files </summary>
        public static string strInput = "SAMPLE1.TIF";


        /// <summary> Output image files </summary>
        public static string strOutput = "N/A";


        /// <summary> Main execution function. </summary>
        /// <param name="logger"> Logger object used to record progress of the sample. </param>
        /// <param name="windowhndl"> system handle for the main windows of the sample (optional) </param>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // Sample not ported - only appliceable with Windows Platform.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // This returns before Init, so the try and finally blocks never run and ForceQuit
                // is not called.
                logger.InfoMsg("Not ported\n");
                return;
            }

            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample07 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                    Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == RECERR.REC_WRN_MODULE_INIT)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }


                logger.InfoMsg("Loading the specified image -- Page.Page\n");
                using (SettingCollection settings = new SettingCollection())
                {
                    using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                    {
                        logger.InfoMsg("Get information about the specified image -- Image.ImageInfo\n");
                        // The size is read before the GetImageArea call, because imInfo is passed
                        // by ref there and the area is built from its values.
                        IMG_INFO imInfo = page[IMAGEINDEX.IMAGE_RAW].ImageInfo;


                        logger.InfoMsg("Specify some image attributes for the bitmap to be created -- settings.SetImgFormat()\n");
                        logger.InfoMsg("like: lineorder, padding and RGBorder\n");
                        // Bottom-up line order, DWORD row padding and BGR order match the Windows
                        // bitmap layout. This must be set before GetImageArea.
                        settings.SetImageFormat(IMG_LINEORDER.IMG_BOTTOM_UP, IMG_PADDING.IMG_PAD_DWORD, IMG_RGBORDER.IMG_ORDER_BGR);


                        logger.InfoMsg("Copy image area into a Windows GDI+ Bitmap -- Image.GetImageArea()\n");
                        // The area covers the whole image, from (0,0) to the image width and
                        // height.
                        RECT area;
                        area.left = 0;
                        area.top = 0;
                        area.right = imInfo.Size.cx;
                        area.bottom = imInfo.Size.cy;
                        // imInfo is passed by ref, so the call may replace its contents. Its size
                        // is copied into area first.
                        page[IMAGEINDEX.IMAGE_RAW].GetImageArea(area, ref imInfo);

                        logger.InfoMsg("  # Here your application can use the Windows bitmap or do something else! #\n");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrMsgLn(ex.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg("End of Sample07 application\n");
            }
        }
    }
}
