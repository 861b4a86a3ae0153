/*
 * Writes one page image under four compression combinations for comparison: the FAST and
 * ADVANCED_QUALITY tradeoffs, each at CompressionLevel 2 and then 4. For each combination, the
 * original image is saved as a .jpg and a .jp2 file. The page is then converted to a text-on-image
 * PDF with a JPEG2000 image and to another with a JPEG2000 MRC image. Recognition runs once, after
 * the first two saves, and its result serves all eight PDFs. Each file name encodes the tradeoff
 * and level assigned just before it, and all changes are made on the one SettingCollection the
 * Page was loaded with.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
    public class Sample068
    {
        public static string strRecDesc = "DEMO THE NEW API FOR SETTING COMPRESSION LEVELS FOR PDF JP2 JPG outputs";
        public static string[] strRelated = { " Engine.Init", " Page.Page", " Page.Recognize", " SettingCollection.DTXTOutputformat", " SettingCollection.CompressionLevel", " Image.Save", " Engine.ForceQuit" };
        public static string strInput = "038.jpg";
        public static string strOutput = "Sample68*.*";

        /// <summary>
        /// The order of the setter calls carries the meaning. Each Save and Convert2DTXT is named
        /// after the CompressionTradeoff, CompressionLevel and DTXTOutputformat last assigned, so
        /// moving a setter shifts which outputs its name describes.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            string strCurDir = Directory.GetCurrentDirectory();
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample68 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);
                if (Engine.RECERR == ArgTypes.RecErrorCode.RecWarnModuleInit)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection settings = new SettingCollection())
                {
                    logger.InfoMsg("Load the specified image -- Page.Page\n");

                    using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                    {
                        // First combination: the FAST tradeoff at level 2. Every output named
                        // Fast_Level_2 is written while these two values hold.
                        settings.CompressionTradeoff = COMPRESSION_TRADEOFF.COMPRESSION_TRADEOFF_FAST;

                        settings.CompressionLevel = 2;

                        // File.Delete raises no error when the named file does not exist, so a run
                        // with no earlier outputs proceeds past these calls.
                        File.Delete("Sample68_Fast_Level_2.jpg");
                        logger.InfoMsg("kRecSaveImgF Sample68_Fast_Level_2.jpg\n");
                        // Saving the original image does not depend on recognition, which is why
                        // both image files come before Recognize.
                        page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "Sample68_Fast_Level_2.jpg", ArgTypes.IMF_FORMAT.IFF_JPEG2, false, false);

                        File.Delete("Sample68_Fast_Level_2.jp2");
                        logger.InfoMsg("kRecSaveImgF Sample68_Fast_Level_2.jp2\n");
                        page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "Sample68_Fast_Level_2.jp2", ArgTypes.IMF_FORMAT.IFF_JP2_FILEFORMAT, false, false);

                        logger.InfoMsg("Recognize...\n");
                        // Recognition runs only here; all eight Convert2DTXT calls below reuse its
                        // result.
                        page.Recognize();

                        logger.InfoMsg("Set output format -- SettingCollection.DTXTOutputformat\n");

                        // Convert2DTXT writes in the DTXTOutputformat currently set. The format
                        // alternates between plain JPEG2000 and MRC within every combination, so
                        // it is reassigned before each PDF.
                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_TEXT_ON_IMAGE_PDF_WITH_JPEG2000_IMAGE;

                        File.Delete("Sample68_Fast_Level_2.pdf");
                        logger.InfoMsg("kRecConvert2DTXT Sample68_Fast_Level_2.pdf\n");
                        page.Convert2DTXT(logger.outputfolder + "Sample68_Fast_Level_2.pdf");

                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_TEXT_ON_IMAGE_PDF_WITH_JPEG2000_MRC_IMAGE;

                        File.Delete("Sample68_Fast_Level_2_mrc.pdf");
                        logger.InfoMsg("kRecConvert2DTXT Sample68_Fast_Level_2_mrc.pdf\n");
                        page.Convert2DTXT(logger.outputfolder + "Sample68_Fast_Level_2_mrc.pdf");

                        // Only the level changes here; the tradeoff stays FAST, which matches the
                        // Fast_Level_4 names.
                        settings.CompressionLevel = 4;

                        File.Delete("Sample68_Fast_Level_4.jpg");
                        logger.InfoMsg("kRecSaveImgF Sample68_Fast_Level_4.jpg\n");
                        page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "Sample68_Fast_Level_4.jpg", ArgTypes.IMF_FORMAT.IFF_JPEG2, false, false);

                        File.Delete("Sample68_Fast_Level_4.jp2");
                        logger.InfoMsg("kRecSaveImgF Sample68_Fast_Level_4.jp2\n");
                        page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "Sample68_Fast_Level_4.jp2", ArgTypes.IMF_FORMAT.IFF_JP2_FILEFORMAT, false, false);

                        // Switched back from MRC, which the previous conversion left set, to the
                        // plain JPEG2000 PDF format.
                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_TEXT_ON_IMAGE_PDF_WITH_JPEG2000_IMAGE;

                        File.Delete("Sample68_Fast_Level_4.pdf");
                        logger.InfoMsg("kRecConvert2DTXT Sample68_Fast_Level_4.pdf\n");
                        page.Convert2DTXT(logger.outputfolder + "Sample68_Fast_Level_4.pdf");

                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_TEXT_ON_IMAGE_PDF_WITH_JPEG2000_MRC_IMAGE;

                        File.Delete("Sample68_Fast_Level_4_mrc.pdf");
                        logger.InfoMsg("kRecConvert2DTXT Sample68_Fast_Level_4_mrc.pdf\n");
                        page.Convert2DTXT(logger.outputfolder + "Sample68_Fast_Level_4_mrc.pdf");

                        // Second tradeoff. The level must be assigned again because it is still 4
                        // from the block above, while these outputs are named Level_2.
                        settings.CompressionTradeoff = COMPRESSION_TRADEOFF.COMPRESSION_TRADEOFF_ADVANCED_QUALITY;

                        settings.CompressionLevel = 2;

                        File.Delete("Sample68_Advanced_Level_2.jpg");
                        logger.InfoMsg("kRecSaveImgF Sample68_Advanced_Level_2.jpg\n");
                        page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "Sample68_Advanced_Level_2.jpg", ArgTypes.IMF_FORMAT.IFF_JPEG2, false, false);

                        File.Delete("Sample68_Advanced_Level_2.jp2");
                        logger.InfoMsg("kRecSaveImgF Sample68_Advanced_Level_2.jp2\n");
                        page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "Sample68_Advanced_Level_2.jp2", ArgTypes.IMF_FORMAT.IFF_JP2_FILEFORMAT, false, false);

                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_TEXT_ON_IMAGE_PDF_WITH_JPEG2000_IMAGE;

                        File.Delete("Sample68_Advanced_Level_2.pdf");
                        logger.InfoMsg("kRecConvert2DTXT Sample68_Advanced_Level_2.pdf\n");
                        page.Convert2DTXT(logger.outputfolder + "Sample68_Advanced_Level_2.pdf");

                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_TEXT_ON_IMAGE_PDF_WITH_JPEG2000_MRC_IMAGE;

                        File.Delete("Sample68_Advanced_Level_2_mrc.pdf");
                        logger.InfoMsg("kRecConvert2DTXT Sample68_Advanced_Level_2_mrc.pdf\n");
                        page.Convert2DTXT(logger.outputfolder + "Sample68_Advanced_Level_2_mrc.pdf");

                        // Last combination: ADVANCED_QUALITY at level 4, with the same four
                        // outputs in the same order.
                        settings.CompressionLevel = 4;

                        File.Delete("Sample68_Advanced_Level_4.jpg");
                        logger.InfoMsg("kRecSaveImgF Sample68_Advanced_Level_4.jpg\n");
                        page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "Sample68_Advanced_Level_4.jpg", ArgTypes.IMF_FORMAT.IFF_JPEG2, false, false);

                        File.Delete("Sample68_Advanced_Level_4.jp2");
                        logger.InfoMsg("kRecSaveImgF Sample68_Advanced_Level_4.jp2\n");
                        page[IMAGEINDEX.IIDX_ORIGINAL].Save(logger.outputfolder + "Sample68_Advanced_Level_4.jp2", ArgTypes.IMF_FORMAT.IFF_JP2_FILEFORMAT, false, false);

                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_TEXT_ON_IMAGE_PDF_WITH_JPEG2000_IMAGE;

                        File.Delete("Sample68_Advanced_Level_4.pdf");
                        logger.InfoMsg("kRecConvert2DTXT Sample68_Advanced_Level_4.pdf\n");
                        page.Convert2DTXT(logger.outputfolder + "Sample68_Advanced_Level_4.pdf");

                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_OUTPUT_TEXT_ON_IMAGE_PDF_WITH_JPEG2000_MRC_IMAGE;

                        File.Delete("Sample68_Advanced_Level_4_mrc.pdf");
                        logger.InfoMsg("kRecConvert2DTXT Sample68_Advanced_Level_4_mrc.pdf\n");
                        page.Convert2DTXT(logger.outputfolder + "Sample68_Advanced_Level_4_mrc.pdf");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrMsgLn(ex.Message);
            }
            finally
            {
                // Runs whether the conversions finished or an exception was logged: the directory
                // is restored and the engine is shut down.
                Directory.SetCurrentDirectory(strCurDir);

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample68 application\n");
            }
        }
    }
}
