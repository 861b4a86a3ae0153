/*
 * Walks the engine through one lifecycle to show status and error reporting. RunSample initializes
 * the engine and logs its version, serial number, timeout, per-module status and UI language. It
 * then provokes a load failure and logs what the CSDKException carries, and
 * DemonstrateGettingErrorText formats three fixed warning codes. Engine.Init must come first, and
 * Engine.ForceQuit sits in the finally block so it runs on every path, including when Init itself
 * throws.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    /// <summary>
    ///  = = = = = DESCRIPTION OF THE SAMPLE. = = = = = <br />
    ///  INITIALIZATION OF THE ENGINE. ERROR HANDLING.
    ///  Engine specific parameters. Inquiry on Version and Serial numbers.
    ///  Inquiry on resident status of recognition modules. Engine Timeout.
    ///  Modules of the Engine. Getting textual and supplementary error information.
    ///  Termination of the Engine.
    /// <br />
    /// <br />
    ///  = = = = = RELATED OBJECTS AND METHODS. = = = = = <br />
    ///  Engine.Init <br />
    ///  Engine.SerialNumber <br />
    ///  Engine.ModulesInfo <br />
    ///  SettingCollection.TimeOut <br />
    ///  Engine.Version   <br />
    ///  SettingCollection.UILanguage   <br />
    ///  RecErr.ExtendedCode   <br />
    ///  RecErr.ExtendedInfo <br />
    ///  RecErr.ExtendedCode <br />
    ///  RecErr.Code <br />
    ///  RecErr.Message <br />
    ///  RecErr.GetMessage   <br />
    ///  RecErr.GetErrorInfo <br />
    ///  Engine.ForceQuit
    /// </summary>
    public class Sample001
    {
        /// <summary>
        /// Holds the class summary as a runtime string, with a newline after the heading sentence.
        /// </summary>
        public static string strRecDesc = "INITIALIZATION OF THE ENGINE. ERROR HANDLING.\n"
                                    + "Engine specific parameters. Inquiry on Version and Serial numbers. "
                                    + "Inquiry on resident status of recognition modules. Engine Timeout. "
                                    + "Modules of the Engine. Getting textual and supplementary error information. "
                                    + "Termination of the Engine.";

        /// <summary>
        /// The "" + before " Engine.ModulesInfo" is joined to that literal, so it adds no empty
        /// entry and the array holds 14 strings, with " RecErr.ExtendedCode" appearing twice.
        /// </summary>
        public static string[] strRelated = {   " Engine.Init", " Engine.SerialNumber","" +
                                          " Engine.ModulesInfo"," SettingCollection.TimeOut",
                                          " Engine.Version", " SettingCollection.UILanguage",
                                          " RecErr.ExtendedCode", " RecErr.ExtendedInfo",
                                          " RecErr.ExtendedCode", " RecErr.Code",
                                          " RecErr.Message", " RecErr.GetMessage",
                                          " RecErr.GetErrorInfo", " Engine.ForceQuit"  };

        /// <summary>
        /// No input or output file is configured; the missing file used to provoke an error is
        /// hard-coded in RunSample.
        /// </summary>
        public static string strInput = "N/A"; //Input image files
        public static string strOutput = "N/A"; //Output image files

        
        /// <summary>
        /// Logs one line "hex: symbol: message" for rc. The symbol comes from GetErrorInfo, and
        /// Check(rc, true) runs before GetMessage is read. Any CSDKException it raises is
        /// swallowed. Because the log call is in finally, the line is also written when Check
        /// throws something else, which then propagates to the caller's catch.
        /// </summary>
        private static void DemonstrateGettingErrorText(Logger logger, RECERR rc)
        {
            CSDKException.GetErrorInfo(rc, out string symbol);
            try {
                CSDKException.Check(rc, true);
            }
            catch (CSDKException) {}
            finally
            {
                logger.ApiMsgLn(rc.ToString("X") + ": " + symbol +": " + CSDKException.GetMessage());
            }
        }
       
        /// <summary> Main execution function. </summary>
        /// <param name="logger"> Logger object used to record progress of the sample. </param>
        /// <param name="windowhndl"> system handle for the main windows of the sample (optional) </param>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {

            string str;

            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample01 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                    // Warnings do not stop the sample; the outcome is read afterwards from
                    // Engine.RECERR, and only the two codes tested below produce a message.
                    Engine.Init(null, null, false, logger.csdkHome);
                if (Engine.RECERR == RECERR.REC_WRN_MODULE_INIT)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }
                else
                    if (Engine.RECERR == RECERR.CLS_ERR_NEED_CHECK)
                {
                    // For this status the extended code is printed as a day count, e.g. an
                    // extended code of 7 gives "... in 7 days."
                    logger.InfoMsg(string.Format("Licence Service can not check (no Internet connection) validation" +
                                        " of the license in {0} days.\n", CSDKException.GetExtendedCode()));
                }

                logger.InfoMsg( "Inquiring the version number of Capture SDK  -- Engine.Version()\n" );
                logger.ApiMsgLn("Capture SDK version number = " + Engine.Version);


                logger.InfoMsg("Inquiring Engine's serial number -- Engine.SerialNumber\n");
                logger.ApiMsgLn("Engine's serial number: " + Engine.SerialNumber);

                logger.InfoMsg(	"Inquiring the Engine's module timeout setting -- SettingCollection.TimeOut\n");
                using (var settings = new SettingCollection())
                {
                    // INFINITE is tested first so the sentinel is reported as OFF rather than
                    // printed as a millisecond count.
                    if (settings.TimeOut == RecAPIConstants.INFINITE)
                    {
                        logger.ApiMsg("The Engine Timeout is switched OFF (INFINITE).\n" );
                    }
                    else
                    {
                        logger.ApiMsg("The Engine Timeout is set to " + settings.TimeOut.ToString() + " ms.\n");
                    }
                }

                logger.InfoMsg(	"Information on the modules of the Engine -- Engine.ModulesInfo\n" );
                // Labels come from casting a running counter to KRECMODULES, so they are right
                // only while ModulesInfo yields entries in KRECMODULES order from value 0; the
                // third entry, for example, is labelled (KRECMODULES)2.
                int nModule = 0;
                foreach (KRECMODULEINFO moduleInfo in Engine.ModulesInfo)
                {
                    logger.ListMsgLn("Module:" + ((KRECMODULES)nModule++).ToString() + " Version:" + moduleInfo.Version.ToString() +
                                           " Error:" + moduleInfo.InitError.ToString("x"));
                }

                logger.InfoMsg( "Get the User Interface language -- SettingCollection.UILanguage()\n" );
                logger.ApiMsgLn("Current UI language: " + SettingCollection.UILanguage);


                logger.InfoMsg(	"Forcing the generation of an error by loading a non-existing image file\n" );
                try {
                    // Only the exception matters here; when the load fails, control goes straight
                    // to the catch below.
                    Page page1 = new Page("FooBar.tif", 0, null, false);
                }
                catch (CSDKException ex)
                {
                    // Casting to int before ToString("X") prints uppercase hex without padding,
                    // e.g. 255 becomes "FF".
                    logger.ApiMsgLn("Error code = " + ((int)ex.Code).ToString("X"));

                    logger.InfoMsg("Getting supplementary error information -- RecErr.ExtendedCode, RecErr.ExtendedInfo\n");
                    logger.ApiMsgLn("Extended error code: " + ex.ExtendedCode);
                    logger.ApiMsgLn("Supplementary text:   " + ex.ExtendedInfo);

                    logger.InfoMsg("Getting error information -- RecErr.GetErrorInfo\n");
                    str = null; //When function returns this will contain a string with error symbol.
                    // Category and symbol are looked up for the status currently held in
                    // Engine.RECERR, not for ex.Code.
                    RETCODEINFO category = CSDKException.GetErrorInfo(Engine.RECERR, out str);
                    logger.ApiMsgLn("Error category: " + category);
                    logger.ApiMsgLn("Error symbol:    " + str);

                    logger.InfoMsg("Getting error text in User language -- RecErr.Message\n");
                    logger.ApiMsgLn("Error:" + ex.Message);
                }

                logger.InfoMsg("Get textual error information -- kRecGetErrorInfo() and kRceGetErrorUIText()\n");
                // Each call formats a fixed warning code that no engine call produced here, so
                // only the lookup and message functions are exercised.
                DemonstrateGettingErrorText(logger, RECERR.REC_WRN_MODULE_INIT);
                DemonstrateGettingErrorText(logger, RECERR.REC_WRN_LIC_SHORTLY);
                DemonstrateGettingErrorText(logger, RECERR.REC_WRN_SEEK_ERROR);
            }
            catch (Exception ex)
            {
                // Any exception not handled above, including one from Engine.Init, is only logged;
                // the finally block still shuts the engine down.
                logger.ErrMsgLn(ex.Message);
            }
            finally
            {
                logger.InfoMsg( "Free all resources allocated by the Engine -- Engine.ForceQuit()\n" );
                Engine.ForceQuit();

                logger.InfoMsg("End of Sample01 application\n");
            }
        }
    }
}
