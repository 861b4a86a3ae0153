/*
 * Initializes the engine, opens an existing PDF through the RecPDF manager, adds a "Linearize"
 * command to it and lets Optimize write the result to the output folder. The nested using blocks
 * dispose the document before the manager. The finally block shuts the engine down however the
 * method exits.
 */
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.RecPDF;
using System;

namespace CSObjectsSamples
{
    public class Sample072
    {
        public static string strRecDesc = "RecPDF API supports Global PDF File Manipulations.\n.\n";
        public static string[] strRelated = {
            " Engine.Init",
            " RecPDF.Initialize",
            " PDF.Manager.OptOpenDocument",
            " PDF.OptDocument.OptAddCommand",
            " PDF.OptDocument.Optimize",
            " Engine.ForceQuit"
        };
        public static string strInput = "172.pdf";
        public static string strOutput = "Sam72.pdf";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {

            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample72 Application **\n");


                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");

                Engine.Init(null, null, true, logger.csdkHome);
                if ((int)Engine.RECERR == 312324)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                logger.InfoMsgLn("Initialize RecPDF - RecPDF.Initialize()");
                // The manager returned here opens the document and stays alive until the document
                // block has finished.
                using (Manager pdf = RecPDF.Initialize())
                {
                    using (OptDocument doc = pdf.OptOpenDocument(strInput))
                    {
                        // Added before Optimize, which receives the output path built from the
                        // output folder.
                        doc.OptAddCommand("Linearize");

                        doc.Optimize(logger.outputfolder + strOutput);
                    }
                }
            }
            catch (RecAPIError rErr)
            {
                // RecAPIError is caught before the general handler so its type and code can be
                // logged; the code is printed in hexadecimal.
                logger.ErrMsgLn("Error type = " + rErr.ErrorType + " Error code = " + rErr.ErrorCode.ToString("X"));
            }
            catch (Exception err)
            {
                logger.ErrMsgLn(err.Message);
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
