/*
 * Straightens a camera photo with 3D deskew, saves the corrected image as a TIF, then recognizes
 * it. The text is exported with Page.Convert2DTXT directly from the page, without a Document. The
 * deskew mode is set on the page's shared settings before Preprocess. The image is saved after
 * Preprocess and before Recognize.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
namespace CSObjectsSamples
{
    public class Sample052
    {
        public static string strRecDesc =
             "Digital Camera.\nLoading a 3D distorted digital camera image.Setting 3D deskew mode. Performing preprocess.Saving the corrected image. Performing recognition. Exporting the results in plain text format.";
        public static string[] strRelated = { " Engine.Init", " Page.Page", " SettingCollection.ImageDeskew",
            " Page.Preprocess", " Image.Save", " Page.Recognize", " SettingCollection.DTXTOutputformat", " Page.Convert2DTXT", " Engine.ForceQuit"};

        static public string strInput = "CameraImage.JPG";
        static public string strOutput = "SAMPLE52.TXT";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(System.IntPtr))
        {
            // This path is declared before the try block and built from outputfolder plus a
            // literal name.
            string strCorrectedImage = logger.outputfolder + "SAMPLE52.TIF";
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample52 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                using (SettingCollection globalSettings = new SettingCollection())
                {
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, globalSettings, false))
                    {
                        logger.InfoMsg("Performing 3D Deskew -- SettingCollection.ImageDeskew\n");
                        // The deskew mode is assigned after the page is loaded and before
                        // Preprocess is called on it.
                        globalSettings.ImageDeskew = IMG_DESKEW.DESKEW_3D;

                        logger.InfoMsg("Preprocessing the image -- Page.Preprocess\n");
                        page.Preprocess();

                        logger.InfoMsg("Saving deskew image -- Image.Save\n");
                        // The CURRENT_PAGE indexer selects the page's image, which is saved as
                        // FF_TIFNO. Doing this after Preprocess means the file holds the
                        // preprocessed image.
                        page[IMAGEINDEX.CURRENT_PAGE].Save(strCorrectedImage, IMF_FORMAT.FF_TIFNO, false, false);

                        logger.InfoMsg("Recognizing the loaded bitmap -- Page.Recognize\n");
                        page.Recognize();

                        logger.InfoMsg("Setting output format -- SettingCollection.DTXTOutputformat\n");
                        // DTXT is assigned on the shared settings right before Convert2DTXT.
                        globalSettings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT;

                        logger.InfoMsg("Export text -- Page.Convert2DTXT\n");
                        // Text is written from the page itself; neither a Document nor
                        // OutputFormats.Current takes part.
                        page.Convert2DTXT(logger.outputfolder + strOutput);
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown.
                logger.ErrMsgLn(exc.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample52 application\n");
            }
        }
    }
}
