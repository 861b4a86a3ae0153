/*
 * Placeholder entry with an empty related-API list; running it only logs that the sample has been
 * withdrawn.
 */
using System;

using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
    public class Sample037
    {
        public static string strRecDesc = "Deprecated sample.";
        public static string[] strRelated = new string[] { };

        //MAILADDR.TIF : deprecated sample.
        public static string strInput = "MAILADDR.TIF";
        public static string strOutput = "MAILADDR.TXT";

        /// <summary>
        /// Makes no engine calls, so there is nothing to shut down afterwards.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            logger.InfoMsg("Withdrawn sample\n");
        }
    }
}
