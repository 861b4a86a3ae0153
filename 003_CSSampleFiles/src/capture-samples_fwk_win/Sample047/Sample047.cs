/*
 * Logs one message and returns without starting the engine; its description field says Not used,
 * and its related-member list is empty.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample047
    {
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            logger.InfoMsg("Not used sample\n");
        }

        public static string strRecDesc = "Not used";
        public static string[] strRelated = new string[0];
        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "SAMPLE47.RTF";
    }
}
