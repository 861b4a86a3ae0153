/*
 * Runs a bar code recognition demo. After starting the engine and confirming that the bar code
 * module reports a version, it logs the default enabled bar code types and narrows them to EAN/UPC
 * and Code 128. It then loads one page with a zone file and recognizes straight into a text file.
 * Text output is set to append in the Windows ANSI code page, so the file is deleted before
 * recognition. The file is then read back, up to 1024 bytes, and each byte is converted to a
 * Unicode character before the result is logged on one line. Any exception is logged, and the
 * finally block shuts the engine down on every path.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{

    public class Sample035
    {
        public static string strRecDesc = "RECOGNIZING BAR CODES.\nGetting information about the "+
                                   "current setting of the Bar code recognition modules. "+
                                   "Specifying requested bar code type(s). "+
                                   "Loading an image. Loading a Zone file. "+
                                   "Recognizing the bar code. Displaying the result and the type "+
                                   "of the bar code.";
        /// <summary>
        /// API names used by the sample in call order; the trailing numbers are array positions.
        /// </summary>
        public static string[] strRelated = new string[] { " Engine.Init",                  //0
                                                    " Engine.ModulesInfo",          //1
                                                    " Page.Page",                   //2
                                                    " BarTypes.Current",            //3
                                                    " BarTypes.GetName",            //4
                                                    " Page.LoadZones",              //5
                                                    " Page.Recognize",              //6
                                                    " SettingCollection.DTXTOutputformat",//7
                                                    " CodePages.Current",           //8
                                                    " CodePages.ConvertCodePageToUnicode", //9
                                                    " Engine.ForceQuit"             //10
                                                  };
        
        public static string strInput = "MIXED.TIF";
        public static string strOutput = "barcode.txt";
        static string strZone = "MIX_BAR.ZON";

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp " +
                           "Sample35 Application **\n");
                logger.InfoMsg("Initializing the Engine -- RecInit()\n");
                Engine.Init(null, null, false, logger.csdkHome);  //PE_ONLY
                logger.InfoMsg("Decide whether the recognition module is available -- " +
                           "RecGetModulesInfo()\n");

                // Returning here still passes through the finally block, so ForceQuit runs.
                if (Engine.ModulesInfo[(int)MODULEINDEX.MODULE_BAR/* 3 */].Version <= 0)
                {
                    logger.ErrMsgLn("The BAR bar code module is not available !");
                    logger.ErrMsgLn("Possible reasons are:");
                    logger.ErrMsgLn("- the RM_BAR module is not present,");
                    logger.ErrMsgLn("- the RM_BAR module is not licensed.");
                    return; /*  if there is no BAR module, there is nothing to do */
                }
                using (SettingCollection mySettings = new SettingCollection())
                {
                    string strMsg;
                    // Getting the enabled Bar code types
                    logger.InfoMsg("Get the enabled bar code types -- BarTypes.Current\n");
                    // Logs the default set before it is replaced below.
                    foreach (BAR_TYPE rBarType in mySettings.BarTypes.Current)
                    {
                        strMsg = "Bar code type \"" + BarTypes.GetName(rBarType) + "\" is " +
                                            "ENABLED.\n";
                        logger.LoopMsg(strMsg);
                    }
                    // Specifying the required bar code types
                    logger.InfoMsg("Set the required bar code types -- BarTypes.Current\n");
                    // Replaces the enabled set with exactly these two types; any type not listed
                    // here is no longer requested.
                    mySettings.BarTypes.Current = new BAR_TYPE[] {BAR_TYPE.BAR_TYPE_EAN_UPC, 
                                                                  BAR_TYPE.BAR_TYPE_CODE128};
                    
                    //Loading the specified image.
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    using (Page myPage = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, mySettings, false))
                    {
                        // Loading the Zone file.
                        logger.InfoMsg("Loading the Zone file -- RecLoadZones()\n");
                        myPage.LoadZones(strZone);
                        logger.InfoMsg("Set output text format -- SettingCollection." +
                            "DTXTOutputformat\n");
                        // Set on the same collection the page was built with, before Recognize
                        // writes the output file.
                        mySettings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_APPEND;
                        logger.InfoMsg("Set code page -- CodePages.Current\n");
                        mySettings.CodePages.Current = "Windows ANSI";

                        logger.InfoMsg("Recognizing the Bar code  -- Page.Recognize\n");
                        // Removes output from an earlier run, so that in append mode the file read
                        // back below holds only this recognition's text.
                        System.IO.File.Delete(logger.outputfolder + strOutput);
                        myPage.Recognize(logger.outputfolder + strOutput);
                        // Display the recognition results.
                        System.IO.FileStream fslzpBuf = System.IO.File.OpenRead(logger.outputfolder + strOutput);
                        // A new byte array is all zeros, so if the file is shorter than 1024 bytes
                        // the unread tail acts as a terminator for the loop below.
                        byte[] szlzpBuffer = new byte[1024];
                        fslzpBuf.Read(szlzpBuffer, 0, 1024);
                        fslzpBuf.Close();

                        System.Text.StringBuilder strResult1 = new System.Text.StringBuilder();
                        System.UIntPtr st = System.UIntPtr.Zero;

                        // Stops at the first zero byte or after 1024 bytes. Example: a file
                        // holding "123\r\n" yields '1', '2', '3', '\r', '\n', and the zero that
                        // follows ends the loop.
                        for (int i = 0; i < 1024; i++)
                        {
                            if (szlzpBuffer[i] == '\0')
                                break;
                            char lpwResult; 
                            // The state is reset for every byte because each byte is converted on
                            // its own as a one-byte string.
                            st = System.UIntPtr.Zero;
                            byte[] szAnsiStr = new byte[1];
                            szAnsiStr[0] = szlzpBuffer[i];
                            mySettings.CodePages.ConvertCodePageToUnicode(szAnsiStr, ref st, out lpwResult);
                            strResult1.Append(lpwResult);
                        }

                        // Line breaks are stripped so the bar code value shows on a single log
                        // line; for example, "123\r\n" is shown as "123".
                        logger.ApiMsgLn(String.Format("** Recognized bar code : {0} **", strResult1).Replace("\n", "").Replace("\r", ""));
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
                logger.InfoMsg("End of Sample35 application\n");
            }
        }
    }
}
