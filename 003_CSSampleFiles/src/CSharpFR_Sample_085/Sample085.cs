/*
 * Starts the engine, logs a warning if a recognition module failed to load, builds a setting
 * collection from a second newly created collection and disposes it at once, then shuts the engine
 * down in the finally block whatever happened. The file names listed in the method are never
 * opened and nothing is converted, so the only visible output is the log.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample085
    {
        #region descriptions

        public static string strRecDesc = "\n";
        public static int bInput = 5;
        public static int bOutput = 1;

        public static string[] strRelated =
            {
                " kRecInit\n",
                " kRecQuit"
            };

        #endregion strDesc

        #region datafiles

        public static string strInput = "Sample85.zon";
        public static string strOutput = "SAMPLE85.CSV";
        //Conversion form:CSV

        public static int nSample = 85;

        #endregion datafiles

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            try
            {
                RECERR rComplete = Engine.RECERR;
                string[] files = { "form1.pdf", "form2.pdf", "form3.tif", "filled_with_AR.tif", "Filled_with_Galtarix_PDF_Reader.tif" };

                logger.InfoMsg($"** Title: OmniPage Capture Development System CSharp Sample{nSample} Application **\n");

                logger.InfoMsg("Initializing the Engine -- kRecInit()\n");
                // The third argument is false here, as in Sample079, while the profile-based
                // samples pass true.
                Engine.Init(null, null, false, logger.csdkHome);

                // A module load failure is only logged, so execution still goes on to create the
                // setting collection.
                if (Engine.RECERR == RECERR.RPPERR_MODULE_NOT_LOADED)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see kRecGetModulesInfo()\n");
                }

                // The outer collection is built from a fresh one and disposed at the end of the
                // empty block, while the engine is still initialised.
                using (SettingCollection settingCollection = new SettingCollection(new SettingCollection()))
                {
                }
            }
            catch (Exception ex)
            {
                // Exception.ToString adds the exception type and stack trace to the message, so
                // this log line is longer than in the other samples.
                logger.ErrMsgLn($"Error: {ex.Message} Exc: {ex}");
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // This also runs when Init itself threw, so ForceQuit can be reached for an engine
                // that never started.
                Engine.ForceQuit();
                logger.InfoMsg($"End of Sample{nSample} application\n");
            }
        }
    }
}
