/*
 * Recognizes every page of a multi-page TIFF into one text file. Direct text output is set on the
 * shared settings, an ImageFile is opened read-only, and its PageCount is read. Each page index is
 * then loaded as a Page and passed to Recognize with the same output path. Each Page is disposed
 * before the next one is loaded, while the ImageFile stays open for the whole loop.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
namespace CSObjectsSamples
{
    public class Sample057
    {
        public static string strRecDesc =
            "RECOGNIZING FROM MULTI-PAGE IMAGE FILE WITH DIRECT TEXT OUTPUT.\nRecognizing all pages from a multi-page image file. Saving output to a single text file.";
        public static string[] strRelated = { " Engine.Init", " SettingCollection.DTXTOutputformat", " ImageFile.ImageFile",
            " ImageFile.PageCount", " Engine.ForceQuit"};
        static public string strInput = "SAMPLEM.TIF";
        static public string strOutput = "SAMPLE57.TXT";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(System.IntPtr))
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample57 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == ErrorValues.RECWAR_MODULESERRORS)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection globalSettings = new SettingCollection())
                {
                    logger.InfoMsg("Set direct output text format -- SettingCollection.DTXTOutputformat\n");
                    // This is set before the ImageFile and the pages exist, so every page is
                    // created with it already in place.
                    globalSettings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT;

                    logger.InfoMsg("Open the specified image file -- ImageFile.ImageFile\n");
                    // The file is opened read-only, with FF_TIFF stated explicitly.
                    using (Galtarix.OmniPageCSDK.Objects.ImageFile imageFile = new ImageFile(strInput, FILEOPENMODE.FILE_READONLY, IMF_FORMAT.FF_TIFF, globalSettings))
                    {
                        logger.InfoMsg("Get number of pages in the image file -- ImageFile.PageCount\n");
                        int iPageCount = imageFile.PageCount;
                        logger.ApiMsgLn("Number of pages in the image file = " + iPageCount.ToString());

                        // Indices run from 0 to iPageCount−1, so 3 pages give 0, 1 and 2. A count
                        // of zero means Recognize is never called.
                        for (int iCurPage = 0; iCurPage < iPageCount; iCurPage++)
                        {
                            logger.LoopMsgLn("Load page #" + iCurPage.ToString() + " -- Page.Page");
                            // The page is built from the open imageFile and an index rather than
                            // from a file name.
                            using (Galtarix.OmniPageCSDK.Objects.Page page = new Page(imageFile, iCurPage, globalSettings, false))
                            {

                                logger.LoopMsgLn("Process page #" + iCurPage.ToString() + " appending it to the result text -- Page.Recognize");
                                // Every iteration passes the same output path.
                                page.Recognize(logger.outputfolder + strOutput);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // An error on any page ends the loop; only its message is logged.
                logger.ErrMsgLn(exc.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample57 application\n");
            }
        }
    }
}
