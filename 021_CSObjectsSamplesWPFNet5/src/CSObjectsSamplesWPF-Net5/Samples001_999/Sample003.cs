/*
 * Loads the first page of a TIFF and sets deskew, rotation and inversion modes on the
 * SettingCollection the page was built with. It then runs one preprocessing pass and saves the
 * result as PCX. The modes are only assigned to the collection; Page.Preprocess takes no
 * arguments, so every mode must be set before that call. The nested using blocks keep the
 * collection alive until the page is disposed. Each mode is read back and logged after it is
 * handled, and the engine is shut down in finally whether or not a step fails.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    /// <summary>
    ///  = = = = = DESCRIPTION OF THE SAMPLE. = = = = = <br />
    ///  IMAGE PRE-PROCESSING IN ONE STEP: INVERTING, DESKEWING AND ROTATING.
    ///  Loading a B/W image from a single-page image file. Forcing image
    ///  inversion, automatic image rotation and deskewing. Saving the
    ///  pre-processed image.
    /// <br />
    /// <br />
    ///  = = = = = RELATED OBJECTS AND METHODS. = = = = = <br />
    ///  Engine.Init <br />
    ///  Page.Page <br />
    ///  SettingCollection.ImageDeskew <br />
    ///  SettingCollection.ImageRotation <br />
    ///  SettingCollection.ImageInvert <br />
    ///  Page.PreprocessImage <br />
    ///  Image.Save <br />
    ///  Engine.ForceQuit
    /// </summary>
    public class Sample003
    {
        public static string strRecDesc = "IMAGE PRE-PROCESSING IN ONE STEP: INVERTING, DESKEWING AND ROTATING.\n" +
                            "Loading a B/W image from a single-page image file. Forcing image inversion, " +
                            "automatic image rotation and deskewing. Saving the pre-processed image.";

        public static string[] strRelated = {   " Engine.Init", " Page.Page",
                                          " SettingCollection.ImageDeskew",
                                          " SettingCollection.ImageRotation",
                                          " SettingCollection.ImageInvert",
                                          " Page.PreprocessImage", " Image.Save",
                                          " Engine.ForceQuit" };

        /// <summary> Input image files </summary>
        public static string strInput = "SAMPLE1.TIF";

        /// <summary> Output image files </summary>
        public static string strOutput = "SAMPLE03.PCX";
        
        /// <summary> Main execution function. </summary>
        /// <param name="logger"> Logger object used to record progress of the sample. </param>
        /// <param name="windowhndl"> system handle for the main windows of the sample (optional) </param>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // These locals start as the modes to apply. deskw and invert are assigned to the
            // collection and then overwritten by the read-back. rot is first overwritten by the
            // collection's default and then set to IMG_ROT_ALWAYS again before being assigned.
            IMG_DESKEW deskw = IMG_DESKEW.IMG_ALWAYS_DESKEW;
            IMG_ROTATE rot = IMG_ROTATE.IMG_ROT_ALWAYS;
            IMG_INVERT invert = IMG_INVERT.IMG_INV_ALWAYS;

            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample03 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                    Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == RECERR.REC_WRN_MODULE_INIT)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }


                // The page receives this collection at construction; the modes are assigned to it
                // only after loading, ahead of Preprocess.
                using (SettingCollection settings = new SettingCollection())
                {
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                    {
                        logger.InfoMsg("Set Deskewing mode -- SettingCollection.ImageDeskew\n");
                        settings.ImageDeskew = deskw;

                        logger.InfoMsg("Get Image Deskewing mode -- SettingCollection.ImageDeskew\n");
                        // Reading back after the assignment logs the value the collection actually
                        // holds, not the local that was assigned.
                        deskw = settings.ImageDeskew;
                        logger.ApiMsgLn("Current image deskew setting = " + deskw.ToString());


                        logger.InfoMsg("Get default image rotation -- SettingCollection.ImageRotation\n");
                        // This read comes before the assignment below, so the logged value is the
                        // collection's default rather than IMG_ROT_ALWAYS.
                        rot = settings.ImageRotation;
                        logger.ApiMsgLn("Current image rotation setting = " + rot.ToString());

                        logger.InfoMsg("Set image rotation -- SettingCollection.ImageRotation()\n");
                        rot = IMG_ROTATE.IMG_ROT_ALWAYS;
                        settings.ImageRotation = rot;


                        logger.InfoMsg("Set Inversion mode -- SettingCollection.ImageInvert\n");
                        settings.ImageInvert = invert;

                        logger.InfoMsg("Get Image Inversion mode -- SettingCollection.ImageInvert\n");
                        invert = settings.ImageInvert;
                        logger.ApiMsgLn("Current image inversion setting = " + invert.ToString());

                        logger.InfoMsg("Image pre-processing using current settings -- Page.PreprocessImage\n");
                        // Must follow all three assignments above; moved earlier, it would run
                        // with whatever modes the collection held at that point.
                        page.Preprocess();

                        logger.InfoMsg("Save image file -- Image.Save\n");
                        // Saves the raw image after preprocessing. outputfolder is joined by plain
                        // concatenation, so it must end with a separator.
                        page[IMAGEINDEX.IMAGE_RAW].Save(logger.outputfolder + strOutput, IMF_FORMAT.IMF_PCX, false, false);
                        // The file name is written literally here, so this message must be edited
                        // together with strOutput.
                        logger.ApiMsg("Image saved in file SAMPLE03.PCX.\n");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any step, including a missing input file, are logged and end the
                // run.
                logger.ErrMsgLn(ex.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Called even when Init failed, because it sits in finally.
                Engine.ForceQuit();

                logger.InfoMsg("End of Sample03 application\n");
            }
        }
    }
}
