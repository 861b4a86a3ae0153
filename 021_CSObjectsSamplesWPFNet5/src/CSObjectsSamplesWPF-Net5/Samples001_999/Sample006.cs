using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    /// <summary>
    ///  = = = = = DESCRIPTION OF THE SAMPLE. = = = = = <br />
    ///  CREATING MULTI-PAGE IMAGE FILES.
    ///  Loading B/W images from single-page image files. Saving the images into
    ///  the same multi-page image file. Inquiring the number of pages in a
    ///  multi-page image file.
    /// <br />
    /// <br />
    ///  = = = = = RELATED OBJECTS AND METHODS. = = = = = <br />
    ///  Engine.Init <br />
    ///  ImageFile.ImageFile <br />
    ///  ImageFile.PageCount <br />
    ///  ImageFile.CopyPage <br />
    ///  Engine.ForceQuit
    /// </summary>
    public class Sample006
    {
        public static string strRecDesc = "CREATING MULTI-PAGE IMAGE FILES.\n" +
                            "Loading B/W images from single-page image files. Saving the images into the same " +
                            "multi-page image file. Inquiring the number of pages in a multi-page image file.";

        public static string[] strRelated = {   " Engine.Init"," ImageFile.ImageFile","" +
                                          " ImageFile.PageCount"," ImageFile.CopyPage",
                                          " Engine.ForceQuit"};


        /// <summary> Input image files </summary>
        public static string strInput = "SAMPLE1.TIF,SAMPLE2.TIF";

        /// <summary> Output image files </summary>
        public static string strOutput = "SAMPLE06.TIF";

        
        /// <summary> Main execution function. </summary>
        /// <param name="logger"> Logger object used to record progress of the sample. </param>
        /// <param name="windowhndl"> system handle for the main windows of the sample (optional) </param>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // These names repeat the comma list in strInput. Keep both in step.
            string input1 = "SAMPLE1.TIF";
            string input2 = "SAMPLE2.TIF";


            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample06 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                    Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == RECERR.REC_WRN_MODULE_INIT)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                // FILE_OVERWRITE starts the output file afresh, so any earlier run's pages are
                // gone before copying.
                using (ImageFile signature = new ImageFile(logger.outputfolder + strOutput, FILEOPENMODE.FILE_OVERWRITE,
                        IMF_FORMAT.IMF_TIF_AUTO, null))
                {
                    // On a freshly created file PageCount throws FILERR_NULLFILE. That code is
                    // treated as an empty file, and any other error is rethrown.
                    try
                    {
                        logger.InfoMsg("Get number of pages in the image file -- ImageFile.PageCount\n");
                        logger.ApiMsgLn("Number of pages in the image file = " + signature.PageCount.ToString());
                    }
                    catch (CSDKException vex)
                    {
                        if (vex.Code == RECERR.FILERR_NULLFILE)
                            logger.ApiMsgLn("The file is just created.");
                        else
                            throw vex;
                    }

                    logger.InfoMsg("Copies selected image from a multi- or single-page\n");
                    logger.InfoMsg("image file and appends it to another image file.\n");
                    logger.InfoMsg("Copy source image SAMPLE1.TIF -- ImageFile.CopyPage\n");
                    // The source is opened read-only and disposed as soon as its page has been
                    // copied.
                    using (ImageFile imageFile1 = new ImageFile(input1, FILEOPENMODE.FILE_READONLY))
                    {
                        // A destination index of -1 appends the page. 0 selects the first page of
                        // the source.
                        signature.CopyPage(-1, imageFile1, 0);
                    }

                    logger.InfoMsg("Get number of pages in the image file -- ImageFile.PageCount\n");
                    // Each CopyPage adds one page, so the count goes 1 and then 2 after the second
                    // copy.
                    logger.ApiMsgLn("Number of pages in the image file = " + signature.PageCount.ToString());

                    logger.InfoMsg("Copy source image SAMPLE2.TIF -- ImageFile.CopyPage\n");
                    using (ImageFile imageFile2 = new ImageFile(input2, FILEOPENMODE.FILE_READONLY))
                    {
                        signature.CopyPage(-1, imageFile2, 0);
                    }

                    logger.InfoMsg("Get number of pages in the image file -- ImageFile.PageCount\n");
                    logger.ApiMsgLn("Number of pages in the image file = " + signature.PageCount.ToString());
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

                logger.InfoMsg("End of Sample06 application\n");
            }
        }
    }
}
