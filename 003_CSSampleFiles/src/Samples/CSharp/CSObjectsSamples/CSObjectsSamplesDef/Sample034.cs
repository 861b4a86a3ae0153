/*
 * Runs a checkbox (optical mark) recognition demo. It starts the engine and stops early if the OMR
 * module reports no version. Otherwise it loads one image page with a zone file, logs the current
 * OMR settings and then sets them to their minimum values, recognizes into memory, and prints a
 * YES, NO or Rejected verdict for each returned letter. The SettingCollection is passed to the
 * Page when the Page is built, and the OMR parameters are changed on that same collection
 * afterwards, before Recognize runs. Recognition data is freed before the page is disposed. The
 * finally block shuts the engine down on every path, including the early return and any exception.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{

    public class Sample034
    {
        /// <summary>
        /// Description text of the sample; the line break after the title separates the title from
        /// the step summary.
        /// </summary>
        public static string strRecDesc = "LETTER STRUCTURE OUTPUT, RECOGNIZING OPTICAL MARKS.\n"+
                                   "Loading an image. Loading a Zone file. Recognizing "+
                                   "optical marks (checkboxes) using Letter structure "+
                                   "output (memory). Displaying the result.";
        /// <summary>
        /// API names the sample exercises, in call order; the trailing numbers are the positions in
        /// the array.
        /// </summary>
        public static string[] strRelated = new string[] { " Engine.Init",                     //0
                                                    " Engine.ModulesInfo",             //1
                                                    " SettingCollection.GetOmrParams", //2
                                                    " SettingCollection.SetOmrParams", //3
                                                    " Page.Page",                      //4
                                                    " Page.LoadZones",                 //5
                                                    " Page.Recognize",                 //6
                                                    " Image.GetLetters",               //7
                                                    " Page.FreeRecognitionData",       //8
                                                    " Engine.ForceQuit"                //9
                                                  };

        public static string strInput = "MIXED.TIF";
        public static string strOutput = "Memory";
        static string strZone = "MIX_OMR.ZON";
        /// <summary>
        /// Labels indexed by the zone number of each recognized letter, so zones 0, 1 and 2 map to
        /// Apple, Grape and Peach. A letter from any other zone index throws
        /// IndexOutOfRangeException, which the catch block logs.
        /// </summary>
        static string[] LeadingTxt =  { "Apple",  "Grape",  "Peach" };

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp " +
                           "Sample34 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);  //PE_ONLY

                logger.InfoMsg("Check whether the OMR recognition module is available -- " +
                           "Engine.ModulesInfo\n");
                // A version of zero or less means the module is absent. Returning here still runs
                // the finally block, so the engine is shut down.
                if (Engine.ModulesInfo[(int)MODULEINDEX.MODULE_OMR/*4*/].Version <= 0)
                {
                    logger.ErrMsgLn("The OMR checkmark recognition module is not " +
                                "installed.");
                    return;   /*  if there is no OMR module, there is nothing to do */
                }

                using (SettingCollection mySettings = new SettingCollection())
                {
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    using (Page myPage = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, mySettings, false))
                    {

                        logger.InfoMsg("Loading the Zone file -- Page.LoadZones\n");
                        myPage.LoadZones(strZone);
                        logger.InfoMsg("Inquiring the OMR recognition parameters -- " +
                                   "SettingCollection.GetOmrParams\n");
                        bool bCarebleSense;      /* get CarebleSense */
                        OMR_FRAME rOmrFrame;     /* get OmrFrame */
                        OMR_SENSE rOmrLevel;     /* get OmrLevel */
                        // These values are only read to be logged; none of them is used for the
                        // settings applied below.
                        mySettings.GetOmrParams(out bCarebleSense, out rOmrFrame, 
                                                out rOmrLevel);
                        // When bCarebleSense is true the log reports three possible mark values,
                        // otherwise two.
                        logger.ApiMsgLn((bCarebleSense ? "Three" : "Two") +                
                                    " possible values, frame detection = " +                    
                                    rOmrFrame.ToString() + ", sensitivity = " +
                                    rOmrLevel.ToString());

                        logger.InfoMsg("Set the OMR recognition parameters -- " +
                                   "SettingCollection.SetOmrParams\n");
                        mySettings.SetOmrParams(false, OMR_FRAME.OFH_MIN, OMR_SENSE.OSH_MIN);
                        logger.InfoMsg("Recognizing to memory -- Page.Recognize\n");
                        // No output file is given, so the results stay in memory and are read back
                        // through GetLetters below.
                        myPage.Recognize();
                        logger.InfoMsg("Get a pointer to the recognized text -- " +
                                   "Image.GetLetters\n");
                        logger.InfoMsg("A memory object is created containing a copy " +
                                   "of the recognition data\n");
                        LETTER[] letters =
                            myPage[IMAGEINDEX.IMAGEINDEX_FIRSTPAGE/* 2 */].GetLetters();
                        logger.InfoMsg("We simply display the recognized information.\n");
                        for (int i = 0; i < letters.Length; i++)
                        {
                            string strMark;
                            // Each letter's code holds the mark verdict: character '0' is reported
                            // as NO, '1' as YES, and any other code as Rejected.
                            if (letters[i].code == '0')
                                strMark = "NO";
                            else if (letters[i].code == '1')
                                strMark = "YES";
                            else
                                strMark = "Rejected";

                            logger.ApiMsgLn(LeadingTxt[letters[i].zone] + ": " + strMark);
                        }
                        logger.InfoMsg("Free the recognition data belonging to the " +
                                   "image -- Page.FreeRecognitionData\n");
                        // Called while myPage is still alive, inside its using block, before the
                        // page is disposed.
                        myPage.FreeRecognitionData();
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
                // Reached on success, after the early module return and after a logged exception
                // alike.
                Engine.ForceQuit();  //PE_ONLY
                logger.InfoMsg("End of Sample34 application\n");
            }
        }
    }
}
