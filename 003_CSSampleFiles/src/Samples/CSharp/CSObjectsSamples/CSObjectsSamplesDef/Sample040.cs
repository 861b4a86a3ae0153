/*
 * Recognizes a MICR zone on a single-page image, on Windows only. It starts the engine and checks
 * the matrix recognizer module, then loads the image and its zone file. It adds the four MICR
 * symbol characters to the extra character set, turns off spell checking and recognizes the page.
 * Finally it converts the result to a Unicode plain text file. The code page and output format are
 * set after recognition but before Convert2DTXT, the step that writes the file. Exceptions are
 * logged, and the finally block shuts the engine down.
 */
using System;

using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.Runtime.InteropServices;

namespace CSObjectsSamples
{

     public class Sample040
     {

        public static string strRecDesc = "RECOGNIZING MICR (E-13B) ZONE.\n"+
                                   "Loading a B/W image from a single-page image file. "+
                                   "Specifying the MICR-specific "+
                                   " characters. Recognition. Conversion to UNICODE plain "+
                                   "text file.";
        /// <summary>
        /// API names in call order; the trailing numbers are array positions.
        /// </summary>
        public static string[] strRelated = new string[] { " Engine.Init",                  //0
                                                    " Engine.ModulesInfo",          //1                                                
                                                    " Page.Page",                   //2
                                                    " Page.LoadZones",              //3
                                                    " Languages.LanguagesPlus",     //4
                                                    " SpellLanguages.Spell",        //5
                                                    " Page.Recognize",              //6
                                                    " CodePages.Current",           //7
                                                    " SettingCollection.DTXTOutputformat", //8
                                                    " Page.Convert2DTXT",           //9
                                                    " Engine.ForceQuit"             //10
                                                  };
        public static string strInput = "MICR_SAMPLE.tif";

         // Linux needs the correct case always. Even if downloaded otherwise...
        public static string strOutput = "MICR_SAMPLE.txt";

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // This return comes before the try block, so on other platforms the engine is never
            // started or shut down.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                logger.InfoMsg("Not ported\n");
                return;
            }

            // MICR-specific characters.
            string strSymb = new string(new char[4] { '⑆', '⑇',
                                                                 '⑈', '⑉' });
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp " +
                           "Sample40 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);  //PE_ONLY
                logger.InfoMsg("Check whether the RM_MAT recognition module is " +
                           "available -- Engine.ModulesInfo\n");
                // RM_MICR has a module enum of MATRIX_RECOGNIZER
                if (Engine.ModulesInfo[(int)MODULEINDEX.MODULE_MATRIX].Version <= 0)
                {
                    // Stops the sample when the module reports no version; the finally block still
                    // runs on this return.
                    logger.ErrMsgLn("The RM_MAT recognition module is not installed.");
                    Engine.ForceQuit();
                    return;
                }

                using (SettingCollection mySettings = new SettingCollection())
                {
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    using (Page myPage = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, mySettings, false))
                    {

                        logger.InfoMsg("Load zones from a file -- Page.LoadZones\n");

                        // Loading zones from the file MICR_SAMPLE.ZON
                        myPage.LoadZones("MICR_SAMPLE" + ".zon");

                        logger.InfoMsg("Specify the additional LanguagesPlus characters" +
                                   " -- Languages.LanguagesPlus\n");

                        // Assigned before Recognize, on the same collection the page was built
                        // with.
                        mySettings.Languages.LanguagesPlus = strSymb;

                        logger.InfoMsg("Disable the Checking subsystem -- " +
                                   "SpellLanguages.Spell\n");
                        mySettings.SpellLanguages.Spell = false;

                        // Recognition.
                        logger.InfoMsg("Recognize image file MICR_SAMPLE.TIF -- Page." +
                                   "Recognize\n");

                        myPage.Recognize();

                        logger.InfoMsg("Set the output code page to UNICODE -- " +
                                   "CodePages.Current\n");
                        // Set after Recognize but before Convert2DTXT, which is the call that
                        // writes the text.
                        mySettings.CodePages.Current = "Unicode";

                        logger.InfoMsg("Set direct text settings -- SettingCollection." +
                                   "DTXTOutputformat\n");
                        mySettings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_APPEND;

                        // Conversion to the plain text file.
                        System.IO.File.Delete(logger.outputfolder + strOutput);
                        logger.InfoMsg("Conversion to output text file -- Page." +
                                                "Convert2DTXT\n");
                        // Writes to the logger's output folder under the name held in strOutput.
                        myPage.Convert2DTXT( logger.outputfolder + strOutput);
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- " +
                           "Engine.ForceQuit\n");
                Engine.ForceQuit();  //PE_ONLY
                logger.InfoMsg("End of Sample40 application\n");
            }
        }
    }
}
