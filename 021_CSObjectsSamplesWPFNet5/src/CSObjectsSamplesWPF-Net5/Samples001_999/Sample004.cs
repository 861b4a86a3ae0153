using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    /// <summary>
    ///  = = = = = DESCRIPTION OF THE SAMPLE. = = = = = <br />
    ///  IMAGE PRE-PROCESSING STEPS PERFORMED SEPARATELY.
    ///  Loading a noisy B/W image from a single-page image file.
    ///  Step 1: Despeckling the image. Step 2: Rotating the image. Step 3:
    ///  Inverting the image. Step 4: Deskewing the image. Saving the
    ///  pre-processed image.
    /// <br />
    /// <br />
    ///  = = = = = RELATED OBJECTS AND METHODS. = = = = = <br />
    ///  Engine.Init <br />
    ///  Page.Page <br />
    ///  Page.Despecle <br />
    ///  Page.Rotate <br />
    ///  Page.Invert <br />
    ///  Page.Deskew <br />
    ///  Image.Save <br />
    ///  Engine.ForceQuit
    /// </summary>
    public class Sample004
    {
        public static string strRecDesc = "IMAGE PRE-PROCESSING STEPS PERFORMED SEPARATELY.\n" +
                            "Loading a noisy B/W image from a single-page image file. Step 1: Despeckling " +
                            "the image. Step 2: Rotating the image. Step 3: Inverting the image. Step 4: " +
                            "Deskewing the image. Saving the pre-processed image.";

        public static string[] strRelated = {   " Engine.Init"," Page.Page",
                                          " Page.Despecle"," Page.Rotate"," Page.Invert",
                                          " Page.Deskew"," Image.Save"," Engine.ForceQuit"};


        /// <summary> Input image files </summary>
        public static string strInput = "NOISY_BW.TIF";


        /// <summary> Output image files </summary>
        public static string strOutput = "SAMPLE04.TIF";


        /// <summary> Main execution function. </summary>
        /// <param name="logger"> Logger object used to record progress of the sample. </param>
        /// <param name="windowhndl"> system handle for the main windows of the sample (optional) </param>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // IMG_ROT_IF_NEEDED leaves the rotation decision to the engine. Invert below runs
            // unconditionally.
            IMG_ROTATE rot = IMG_ROTATE.IMG_ROT_IF_NEEDED;
            // This value is passed to Deskew as it stands.
            int angle = 50;


            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample04 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                    Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == RECERR.REC_WRN_MODULE_INIT)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }


                logger.InfoMsg("Loading the specified image -- Page.Page\n");
                // Passing null settings loads the page with the engine defaults.
                using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, null, false))
                {
                    logger.InfoMsg("Perform noise removal on the image -- Page.Despeckle\n");
                    // Each step changes the page in place. The order follows the class summary:
                    // despeckle, rotate, invert, deskew. Reordering changes what the later steps
                    // work on.
                    page.Despeckle();


                    logger.InfoMsg("Perform Image Rotation -- Page.Rotate\n");
                    page.Rotate(rot);


                    logger.InfoMsg("Perform Image Inversion -- Page.Invert\n");
                    page.Invert();


                    logger.InfoMsg("Deskewing the image -- Page.Deskew\n");
                    page.Deskew(angle);


                    logger.InfoMsg("Save the image as a file -- Image.Save\n");
                    // TIFG4 is the output format. The message below names the file by fixed text,
                    // not from strOutput.
                    page[IMAGEINDEX.IMAGE_RAW].Save(logger.outputfolder + strOutput, IMF_FORMAT.IMF_TIFG4, false, false);
                    logger.ApiMsg("Image saved in file SAMPLE04.TIF (in TIFF G4 format).\n");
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

                logger.InfoMsg("End of Sample04 application\n");
            }
        }
    }
}
