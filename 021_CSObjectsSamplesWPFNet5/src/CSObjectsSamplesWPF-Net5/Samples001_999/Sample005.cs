using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    /// <summary>
    ///  = = = = = DESCRIPTION OF THE SAMPLE. = = = = = <br />
    ///  SAVING PART OF AN IMAGE.
    ///  Loading a B/W image from a single-page image file. Saving a portion of
    ///  the image using different image file format.
    /// <br />
    /// <br />
    ///  = = = = = RELATED OBJECTS AND METHODS. = = = = = <br />
    ///  Engine.Init <br />
    ///  Page.Page <br />
    ///  Image.SaveImageArea <br />
    ///  Engine.ForceQuit
    /// </summary>
    public class Sample005
    {
        public static string strRecDesc = "SAVING PART OF AN IMAGE.\n" +
                            "Loading a B/W image from a single-page image file. Saving a portion of the " +
                            "image using different image file format.";

        public static string[] strRelated = {   " Engine.Init"," Page.Page",
                                          " Image.SaveImageArea"," Engine.ForceQuit"};


        /// <summary> Input image files </summary>
        public static string strInput = "SAMPLE1.TIF";


        /// <summary> Output image files </summary>
        public static string strOutput = "SAMPLE05.BMP";


        /// <summary> Main execution function. </summary>
        /// <param name="logger"> Logger object used to record progress of the sample. </param>
        /// <param name="windowhndl"> system handle for the main windows of the sample (optional) </param>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // BMP matches the extension of strOutput. Changing one without the other gives a
            // misleading file name.
            IMF_FORMAT format = IMF_FORMAT.IMF_BMP;

            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample05 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                    Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == RECERR.REC_WRN_MODULE_INIT)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                logger.InfoMsg("Loading the specified image -- Page.Page\n");
                using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, null, false))
                {
                    logger.InfoMsg("Save portion of the image -- Image.SaveImageArea\n");
                    // RECT is a struct, so all four fields must be assigned before it can be
                    // passed. Here right minus left and bottom minus top each give 290, measured
                    // from (10,10).
                    RECT area;
                    area.left = 10;
                    area.top = 10;
                    area.right = 300;
                    area.bottom = 300;

                    // Only the area is written, in the given format. The page itself is not
                    // changed.
                    page[IMAGEINDEX.IMAGE_RAW].SaveImageArea(logger.outputfolder + strOutput, area, format, false);
                    logger.ApiMsg("Part of the image saved in file SAMPLE05.BMP.\n");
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

                logger.InfoMsg("End of Sample05 application\n");
            }
        }
    }
}
