/*
 * Shows the smallest RecPDF round trip: start the engine, create a RecPDF manager, open one PDF
 * from the working directory and log its page count. The manager and document sit in nested using
 * blocks, so the document is disposed before the manager, and both before the finally block shuts
 * the engine down. Engine errors are logged with their type and hexadecimal code, and any other
 * exception by its message only.
 */
using System;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;
using Document = Galtarix.OmniPageCSDK.RecPDF.Document;

namespace CSObjectsSamples
{
	public class Sample058 {
		//definitions
		public static string strRecDesc = "INITIALIZING RECPDF, LOADING A PDF FILE AND GETTING THE NUMBER OF PAGES.\n" +
            "Initializing the PDF manager API - RecPDF. Loading a PDF file, and getting the number of its pages.";

        public static string [] strRelated = { " Engine.Init", 
                                        " RecPDF.RecPDF.Initialize", 
                                        " RecPDF.Manager", 
                                        " RecPDF.Manager.OpenDocument", 
                                        " RecPDF.Document", 
                                        " RecPDF.Document.PageCount",
                                        " RecPDF.PDFException",
                                        " Engine.ForceQuit",
                                      };

        /// <summary>
        /// A bare file name, turned into an absolute path against the current working directory
        /// when the document is opened.
        /// </summary>
        public static string strInput = "formtxiC.pdf";
        public static string strOutput = "N/A";

        //implementation
        public static void RunSample( Logger logger, IntPtr windowhndl = default)
        {
            logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample58 Application **\n");

            logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
            try
            {
              Engine.Init(null, null, false, logger.csdkHome);

              // A module warning is logged but not treated as fatal, and the sample carries on
              // after it.
              if (Engine.RECERR == RECERR.RECERR_MODULEINITWARNING)
              {
                logger.InfoMsg("Module initialization warning. One or more\n");
                logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
              }

              logger.InfoMsg("Create a disposable RecPDF manager object -- RecPDF.Initialize()\n");
              using (Manager km = RecPDF.RecPDF.Initialize())
              {

                logger.InfoMsg("Open the specified pdf file in a disposable object -- RecPDF.Manager.OpenDocument()\n");
                using (Document doc = km.OpenDocument(System.IO.Path.GetFullPath(strInput)))
                {

                  logger.InfoMsg("Get the count of pages in the pdf file -- RecPDF.Document.PageCount\n");
                  logger.ApiMsgLn("Number of pages in the pdf = " + doc.PageCount.ToString());
                }
              }
            }
            catch (RecAPIError ex)
            {
              // ToString("X") prints the code in hexadecimal, so an error code of 255 is logged as
              // FF.
              logger.ErrMsgLn("Error type = " + ex.ErrorType + " Error code = " + ex.ErrorCode.ToString("X"));
            }
            catch (Exception ex)
            {
              logger.ErrMsgLn(ex.Message);
            }
            finally
            {
              logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
              // Runs in finally, so the engine is released on success and after either catch,
              // including when Init itself threw.
              Engine.ForceQuit();
              logger.InfoMsg("End of Sample58 application\n");
            }
        }
    }
}
