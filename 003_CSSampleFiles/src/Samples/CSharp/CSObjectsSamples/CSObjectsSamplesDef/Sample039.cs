/*
 * Unused placeholder with "N/A" as input and output; running it only logs a message.
 */
using System;

using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
    public class Sample039
    {
        public static string strRecDesc = "Not used";
        public static string[] strRelated = new string[] { };

        public static string strInput = "N/A";
        public static string strOutput = "N/A";

        /// <summary>
        /// No engine calls are made, so the engine is never started or stopped.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            logger.InfoMsg("Not used sample\n");
        }
    }
}
