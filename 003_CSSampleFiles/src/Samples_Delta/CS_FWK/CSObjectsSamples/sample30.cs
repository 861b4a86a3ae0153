/*
 * Recognises handwritten digits on the first page of DEMOICR.TIF and writes them as text to
 * SAMPLE30.TXT in the output folder. RunSample returns at once on non-Windows platforms. Otherwise
 * it initialises the engine, checks that the HNR module reports a version, loads the page, covers
 * the whole logical image with one input zone bound to HNR and the numeric filter, recognises it
 * and converts the result to a text file. The zone is inserted before Recognize, and the text
 * format is set before Convert2DTXT. After the platform check, the finally block calls
 * Engine.ForceQuit on every path.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample030
    {
        public static string strRecDesc
             = "HANDWRITTEN NUMERAL RECOGNITION." + "\n" +
                "Defining a page-sized zone for handwritten numeral recognition. " +
                "Defining a local filter to validate digits only, excluding the plus and minus signs, " +
                "the comma and the period. Recognizing handwritten numbers from a B/W image.";

        public static string[] strRelated = { " Engine.Init",
									" Engine.ModulesInfo",
									" Page.Page",
									" CodePages.Current",
									" Image.ImageInfo",
									" UserZones.InsertInputZone",
									" Page.Recognize",
									" SettingCollection.DTXTOutputformat",
									" Page.Convert2DTXT",
									" Engine.ForceQuit"};

        public static string strInput = "DEMOICR.TIF";
        public static string strOutput = "SAMPLE30.TXT";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {

            // The check comes before the try, so on other platforms neither Engine.Init nor
            // Engine.ForceQuit is called.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                logger.InfoMsg("Not ported\n");
                return;
            }

            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample30 Application **\n");

                logger.InfoMsg(
                    "Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                logger.InfoMsg(
                    "Check whether the HNR recognition module is available -- Engine.ModulesInfo\n");
                // A version of 0 or below is treated as the HNR module being absent. The run then
                // logs an error and skips loading and recognition, but still reaches ForceQuit in
                // finally.
                if (Engine.ModulesInfo[(int)KRECMODULES.KRM_HNR].Version <= 0)
                {
                    logger.ErrMsgLn(
                      "The HNR handprint recognition module is not installed.");
                }
                else
                {
                    using (SettingCollection Settings = new SettingCollection())
                    {
                        logger.InfoMsg(
                            "Loading the specified image -- Page.Page\n");

                        using (Page Page = new Page(
                            strInput,
                            RecAPIConstants.IMGF_FIRSTPAGE,
                            Settings,
                            false))
                        {

                            logger.InfoMsg(
                              "Set code page -- CodePages.Current\n");
                            // Set on the settings before recognition and conversion, so the text
                            // file is produced in the Windows ANSI code page.
                            Settings.CodePages.Current = "Windows ANSI";


                            logger.InfoMsg(
                                "Get information about the specified image -- Image.ImageInfo\n");
                            IMG_INFO imginfo = Page[IMAGEINDEX.IMGI_LOGIMG].ImageInfo;

                            // The bounding box runs from (0,0) to the width and height reported by
                            // ImageInfo, so one zone covers the whole page; e.g. a 2480 by 3508
                            // image gives right = 2480 and bottom = 3508.
                            var Zone = new ZONE
                            {
                                rectBBox = { left = 0, top = 0, right = imginfo.Size.cx, bottom = imginfo.Size.cy },
                                fm = FILLINGMETHOD.FM_SIMPLE,
                                rm = RECOGNITIONMODULE.RM_HNR,
                                filter = CHR_FILTER.CF_NUMERIC,
                                type = ZONETYPE.ZT_PAGE,
                                chk_sect = null,
                                chk_fn = null,
                                chk_control = CHKCONTROL.ZCH_CONFNO,
                                userdata = 0
                            };

                            logger.InfoMsg(
                                "Inserting a zone -- UserZones.InsertInputZone\n");
                            // Inserted at index 0 of the page's user zones, in coordinates of the
                            // logical image, before Recognize runs.
                            Page.UserZones.InsertInputZone(
                                Zone,
                                0,
                                IMAGEINDEX.IMGI_LOGIMG);



                            logger.InfoMsg("Deleting the recognition data file from a previous session, if exists");
                            // File.Delete does not throw when the file is missing, so a first run
                            // goes on. Output left by an earlier run is removed before conversion
                            // writes the new file.
                            File.Delete(logger.outputfolder + strOutput);


                            logger.InfoMsg(
                              "Recognize DEMOICR.TIF file -- Page.Recognize\n");
                            Page.Recognize();


                            logger.InfoMsg(
                                "Set direct text settings -- SettingCollection.DTXTOutputformat\n");
                            // Set before Convert2DTXT so the file is written in the regular
                            // direct-text format.
                            Settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXTOF_REGULAR;

                            logger.InfoMsg(
                                "Conversion to output text file -- Page.Convert2DTXT\n");
                            Page.Convert2DTXT(logger.outputfolder + strOutput);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is logged; Settings and Page have already been disposed by
                // their using blocks when the exception left them.
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg(
                    "Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg(
                    "End of Sample30 application\n");
            }
        }
    }
}
