/*
 * Recognises handwritten English on the first page of DEMOICR2.TIF, accepting only uppercase
 * letters and digits, and writes the text to SAMPLE31.TXT in the output folder. After initialising
 * the engine, RunSample checks that the RER module reports a version. It then loads the page, sets
 * English and the Windows ANSI code page, fills one page-sized zone bound to RER with a combined
 * character filter, inserts it, recognises and converts the result to text. Settings and the page
 * are disposed by their using blocks. Engine.ForceQuit in finally runs whether recognition
 * succeeded, the module was missing or an exception was logged.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample031
    {
        public static string strRecDesc
             = "HANDWRITTEN TEXT RECOGNITION." + "\n" +
                "Loading a B/W image containing handwritten English text. Creating a page-sized zone " +
                "for handwritten text recognition. Defining a local filter to validate uppercase letters and digits only. " +
                "Recognizing and saving the result.";

        public static string[] strRelated = { " Engine.Init",
                                    " Engine.ModulesInfo",
                                    " Page.Page",
                                    " Languages.Current",
                                    " CodePages.Current",
                                    " Image.ImageInfo",
                                    " UserZones.InsertInputZone",
                                    " Page.Recognize",
                                    " SettingCollection.DTXTOutputformat",
                                    " Page.Convert2DTXT",
                                    " Engine.ForceQuit"};

        public static string strInput = "DEMOICR2.TIF";
        public static string strOutput = "SAMPLE31.TXT";


        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            // Created before the try and filled in field by field inside it, once the image size
            // is known.
            ZONE Zone = new ZONE();

            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample31 Application **\n");

                logger.InfoMsg(
                    "Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                logger.InfoMsg(
                    "Check whether the RER recognition module is available -- Engine.ModulesInfo\n");
                // A version of 0 or below is treated as RER not installed; loading, recognition
                // and output are then skipped, and only the error is logged.
                if (Engine.ModulesInfo[(int)KRECMODULES.KRM_RER].Version <= 0)
                {
                    logger.ErrMsgLn(
                      "The RER handprint recognition module is not installed.");
                }
                else
                {
                    using (SettingCollection Settings = new SettingCollection())
                    {
                        logger.InfoMsg(
                            "Loading the specified image -- Page.Page\n");

                        using (Page Page = new Page(strInput,
                            RecAPIConstants.IMGF_FIRSTPAGE,
                            Settings,
                            false))
                        {
                            logger.InfoMsg(
                              "Set current languages -- Languages.Current\n");
                            // A one-element array, so English is the only recognition language for
                            // this run.
                            Settings.Languages.Current = new LANGUAGES[1] { LANGUAGES.LNG_ENGLISH };


                            logger.InfoMsg(
                              "Set code page -- CodePages.Current\n");
                            Settings.CodePages.Current = "Windows ANSI";



                            logger.InfoMsg(
                                "Get information about the specified image -- Image.ImageInfo\n");
                            IMG_INFO ImgInfo = Page[IMAGEINDEX.IMGI_LOGIMG].ImageInfo;

                            // The box starts at the image origin, and right and bottom take the
                            // image size; e.g. a 1700 by 2200 image gives a zone from (0,0) to
                            // (1700,2200) covering the whole page.
                            Zone.rectBBox.left = 0;
                            Zone.rectBBox.top = 0;
                            Zone.rectBBox.right = ImgInfo.Size.cx;
                            Zone.rectBBox.bottom = ImgInfo.Size.cy;
                            Zone.fm = FILLINGMETHOD.FM_SIMPLE;
                            Zone.rm = RECOGNITIONMODULE.RM_RER;
                            // The two flags are combined with bitwise OR, so the zone's filter is
                            // the union of the uppercase and numeric character sets.
                            Zone.filter = CHR_FILTER.CF_UPPERCASE | CHR_FILTER.CF_NUMERIC;
                            Zone.type = ZONETYPE.ZT_PAGE;
                            Zone.chk_sect = null;
                            Zone.chk_fn = null;
                            Zone.chk_control = CHKCONTROL.ZCH_CONFNO;
                            Zone.userdata = 0;

                            logger.InfoMsg(
                                "Inserting a zone -- UserZones.InsertInputZone\n");
                            // Inserted at index 0 on the logical image before Recognize, so the
                            // zone is already in place when recognition runs.
                            Page.UserZones.InsertInputZone(
                                Zone,
                                0,
                                IMAGEINDEX.IMGI_LOGIMG);

                            logger.InfoMsg(
                              "Recognize DEMOICR2.TIF file -- Page.Recognize\n");
                            Page.Recognize();


                            logger.InfoMsg(
                                "Set direct text settings -- SettingCollection.DTXTOutputformat\n");
                            // Set before Convert2DTXT so the output is written in the regular
                            // direct-text format.
                            Settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXTOF_REGULAR;

                            // Removes output left by an earlier run before conversion writes a new
                            // file; File.Delete raises no error when the file is missing.
                            System.IO.File.Delete(logger.outputfolder + strOutput);

                            logger.InfoMsg(
                                "Conversion to output text file -- Page.Convert2DTXT\n");
                            Page.Convert2DTXT(logger.outputfolder + strOutput);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged; the finally block that follows still
                // releases the engine.
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg(
                    "Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg(
                    "End of Sample31 application\n");
            }

        }
    }
}
