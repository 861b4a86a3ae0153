/*
 * Starts the engine with module initialization, writes one log line for each output-format name
 * the engine reports, then releases the engine in the finally block whether the listing succeeded
 * or threw.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample043
    {
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample43 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                // moduleInitialization is passed as true here, unlike in Sample042.
                Engine.Init(csdkHOME: logger.csdkHome, moduleInitialization: true);

                logger.InfoMsg("List Output Formats -- OutputFormats.Formats\n");
                // Formats is read straight from the OutputFormats type, with no SettingCollection
                // created; an empty list logs no Format lines and raises no error.
                foreach (string format in OutputFormats.Formats)
                {
                    logger.ApiMsgLn("Format:" + format);
                }
            }
            catch (Exception except)
            {
                logger.ErrMsgLn(except.Message);
                return;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample43 application\n");
            }
        }

        public static string strRecDesc = "ENUMERATING OUTPUT FORMATS.\n" +
                                          "Initializing by ApiPlus engine. Getting all the output format strings.";
        public static string[] strRelated = { " Engine."+nameof(Engine.Init),
                                              " OutputFormats."+nameof(OutputFormats.Formats),
                                              " Engine."+nameof(Engine.ForceQuit)};
        /// <summary>
        /// N/A records that this sample reads and writes no files.
        /// </summary>
        public static string strInput = "N/A";
        public static string strOutput = "N/A";
    }
}
