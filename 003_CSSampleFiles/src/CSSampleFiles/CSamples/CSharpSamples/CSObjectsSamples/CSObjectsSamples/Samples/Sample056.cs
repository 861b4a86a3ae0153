/*
 * Reads a DataMatrix barcode. Recognition is limited to that bar type, the page and its zone file
 * are loaded, and the page is recognized straight to a text file, which is then read back and
 * logged. The barcode's type and position come from the first LETTER of the page's current image.
 * The output file is deleted before Recognize so that a file left by an earlier run is not read
 * instead.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
    public class Sample056
    {
        public static string strRecDesc =
            "RECOGNIZING DATAMATRIX(2D) BARCODE.\nGetting information about the current setting of the Bar code recognition modules. Setting the default recognition modul. Specifying requested barcode type. Setting output format. Loading an image. Loading a Zone file. Recognizing the barcode. Displaying the result, the type and the location of the barcode.";
        public static string[] strRelated = { " Engine.Init", " Engine.ModulesInfo", " SettingCollection.DefaultRecognitionModule",
            " BarTypes.Current", " SettingCollection.DTXTOutputformat", " Page.Page", " Page.LoadZones", " Page.Recognize", " BarTypes.GetName", " Engine.ForceQuit"};
        
        static public string strInput = "SAMPLE56.TIF";
        static public string strOutput = "SAMPLE56.TXT";
        /// <summary>
        /// The zone file name is bare like strInput and private because only RunSample uses it.
        /// </summary>
        private static string strZone = "SAMPLE56.ZON";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(System.IntPtr))
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample56 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == ErrorValues.RECWAR_MODULESERRORS)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }


                logger.InfoMsg("Decide whether the recognition module is available -- Engine.ModulesInfo\n");
                // ModulesInfo is indexed by RM_BAR and its Version is logged.
                logger.ApiMsgLn("The RM_BAR module is available. Version : " + Engine.ModulesInfo[RecognitionModule.RM_BAR].Version.ToString());

                using (SettingCollection globalSettings = new SettingCollection())
                {
                    logger.InfoMsg("Set the required barcode types -- BarTypes.Current\n");
                    // The bar type list holds DataMatrix only and is set before the page is
                    // loaded.
                    globalSettings.BarTypes.Current = new BAR_TYPE[] { BAR_TYPE.BT_DATAMATRIX };

                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, globalSettings, false))
                    {

                        logger.InfoMsg("Loading the Zone file -- Page.LoadZones\n");
                        // Zones are loaded after the page is created and before Recognize.
                        page.LoadZones(strZone);

                        logger.InfoMsg("Set output text format -- SettingCollection.DTXTOutputformat\n");
                        globalSettings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT;

                        logger.InfoMsg("Recognizing the barcode  -- Page.Recognize\n");
                        // File.Delete does not throw when the file is absent, so a first run gets
                        // past this line too.
                        File.Delete(logger.outputfolder + strOutput);
                        // The DTXT format was just set on the shared settings, and Recognize with
                        // a path writes the text to that file.
                        page.Recognize(logger.outputfolder + strOutput);

                        string text = File.ReadAllText(logger.outputfolder + strOutput);
                        // Line breaks are stripped so the result logs on one line; for example,
                        // "ABC\r\n" becomes "** Recognized barcode : ABC **".
                        logger.InfoMsgLn(("** Recognized barcode : " + text + " **").Replace("\n", "").Replace("\r", ""));

                        LETTER[] letters = page[IMAGEINDEX.CURRENT_PAGE].GetLetters();
                        // RH_BARTYPE takes the bar type from the first letter's info field, and
                        // GetName turns that value into text.
                        string strType = BarTypes.GetName(LETTER.RH_BARTYPE(letters[0].info));
                        logger.ApiMsgLn("Type of the recognized barcode: \"" + strType + "\"");

                        logger.InfoMsg("Ask the position of the recognized barcode -- from LETTER\n");
                        // Left, top, width and height all come from that same first letter.
                        logger.ApiMsgLn("-- Left  : " + letters[0].left.ToString());
                        logger.ApiMsgLn("-- Top  :  " + letters[0].top.ToString());
                        logger.ApiMsgLn("-- Width : " + letters[0].width.ToString());
                        logger.ApiMsgLn("-- Height: " + letters[0].height.ToString());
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
                logger.InfoMsg("End of Sample56 application\n");
            }
        }
    }
}
