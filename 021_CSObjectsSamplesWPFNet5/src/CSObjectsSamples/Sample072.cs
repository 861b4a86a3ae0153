/*
 * Opens 172.pdf through the RecPDF manager, queues a "Linearize" command on the document and
 * writes the optimized result to Sam72.pdf in the output folder. The engine is initialized first.
 * The manager and the document live in nested using blocks, so the document is released before the
 * manager. A RecAPIError is logged with its type and hexadecimal code, any other exception by its
 * message, and Engine.ForceQuit runs on every path.
 */
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System;

namespace CSObjectsSamples
{
    public class Sample072
    {
        public static string strRecDesc = "RecPDF API supports Global PDF File Manipulations.\n" +
        ".\n";
        public static string[] strRelated = { " Engine.Init", " RecPDF.Initialize", " PDF.Manager.OptOpenDocument", " PDF.OptDocument.OptAddCommand",
                                                   " PDF.OptDocument.Optimize", " Engine.ForceQuit" };
        public static string strInput = "172.pdf";  //input PDF file
        public static string strOutput = "Sam72.pdf"; // output PDF file

        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            //----------------------------------------------------------------------------------------
            // Sample Explanation:
            // ---------------------------------------------------------------------------------------
            // Global PDF File Manipulations (Flatten command) is demonstrated
            //----------------------------------------------------------------------------------------
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample72 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);
                if (Engine.RECERR == ErrorCode.WRN_RMODULES_NOT_INITIALIZED)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                logger.InfoMsgLn("Initialize RecPDF - RecPDF.Initialize()");

                using(Galtarix.OmniPageCSDK.RecPDF.Manager pdfman = Galtarix.OmniPageCSDK.RecPDF.RecPDF.Initialize())
                {
                    // The input name has no folder, so it is resolved against the current working
                    // directory.
                    using (Galtarix.OmniPageCSDK.RecPDF.OptDocument pdfdoc = pdfman.OptOpenDocument(Sample072.strInput))
                    {
                        // Commands are queued on the document; Optimize then writes the output to
                        // the path it is given.
                        pdfdoc.OptAddCommand("Linearize");
                        pdfdoc.Optimize(logger.outputfolder + strOutput);
                    }
                }
            }
            catch (Galtarix.OmniPageCSDK.RecPDF.RecAPIError pdferr)
            {
                // The code is printed in hexadecimal, so an error code of 255 is logged as "FF".
                logger.ErrMsgLn("Error type = " + pdferr.ErrorType.ToString() + " Error code = " + pdferr.ErrorCode.ToString("X"));
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg("End of Sample72 application\n");
            }
        }

    }
}
