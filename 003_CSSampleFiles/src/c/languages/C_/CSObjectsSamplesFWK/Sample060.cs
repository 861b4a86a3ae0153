/*
 * Opens two PDFs on one RecPDF manager, creates an operation holding both, then lists the
 * documents the operation reports and reads each document's link back to its operation. The
 * operation is created from the documents already open, so both stay open in their using blocks
 * while it exists. The nesting disposes the operation first, then the second and first documents,
 * then the manager. Nothing is written, so there is no output file.
 */
using System;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;
using Document = Galtarix.OmniPageCSDK.RecPDF.Document;

namespace CSObjectsSamples
{
	public class Sample060 {
		//definitions
		public static string strRecDesc = "PDF FILES IN OPERATION.\n" +
            "Enumerating the PDF files previously added to an operation. " +
            "Getting the operation to where the PDF files are assigned.";

        public static string [] strRelated = { " Engine.Init",
                                        " RecPDF.RecPDF.Initialize",
                                        " RecPDF.Manager",
                                        " RecPDF.Manager.OpenDocument",
                                        " RecPDF.Document",
                                        " RecPDF.CreateOperation",
                                        " RecPDF.Operation",
                                        " RecPDF.Operation.Documents",
                                        " RecPDF.Document.Operation",
										" RecPDF.PDFException",
                                        " Engine.ForceQuit",
                                      };

        /// <summary>
        /// Listed for the runner; RunSample opens both files by literal name, relative to the
        /// working directory.
        /// </summary>
        public static string strInput = "formtxiC.pdf,1col.pdf";
        public static string strOutput = "N/A";

        //implementation
        public static void RunSample( Logger logger, IntPtr windowhndl = default)
        {
            logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample60 Application **\n");

            logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
            try
            {
              Engine.Init(null, null, false, logger.csdkHome);

              if (Engine.RECERR == RECERR.RECERR_MODULEINITWARNING)
              {
                logger.InfoMsg("Module initialization warning. One or more\n");
                logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
              }
              

              logger.InfoMsg("Create a disposable RecPDF manager object -- RecPDF.Initialize()\n");
              using (RecPDF.Manager km = RecPDF.RecPDF.Initialize())
              {

                logger.InfoMsg("Open the specified pdf file in a disposable object -- RecPDF.Manager.OpenDocument()\n");
                using (Document doc1 = km.OpenDocument(System.IO.Path.GetFullPath("formtxiC.pdf")))
                {

                  logger.InfoMsg("Open a second pdf file -- RecPDF.Manager.OpenDocument()\n");
                  using (RecPDF.Document doc2 = km.OpenDocument(System.IO.Path.GetFullPath("1col.pdf")))
                  {

                    logger.InfoMsg("Create a disposable operation object - RecPDF.Manager.CreateOperation()\n");
                    // Both documents are passed at creation, so the operation starts with two
                    // entries and needs no AddDocument call.
                    using (RecPDF.Operation op1 = km.CreateOperation(doc1, doc2))
                    {

                      logger.InfoMsg("Get document list - RecPDF.Operation.Documents\n");
                      // Documents is read once into a list; its Count is expected to be 2 here,
                      // and each entry's Path is logged.
                      System.Collections.Generic.IList<RecPDF.Document> opDocs = op1.Documents;
                      logger.ApiMsgLn("Count of documents in operation: " + opDocs.Count.ToString());
                      foreach(Document doc in opDocs)
                      {
                        logger.ApiMsgLn("Found PDF file: " + doc.Path);
                      }

                      logger.InfoMsg("Get the operation where the PDF file takes part -- RecPDF.Document.Operation\n");
                      // Document.Operation gives the reverse link from a document to the operation
                      // it was added to; both reads happen inside op1's using block, while that
                      // operation still exists.
                      RecPDF.Operation operation1 = doc1.Operation;

                      logger.InfoMsg("Get the operation where the second PDF file takes part -- RecPDF.Document.Operation\n");
                      RecPDF.Operation operation2 = doc2.Operation;
                    }
                  }
                }
              }
            }
            catch (RecAPIError ex)
            {
              // Engine errors carry a type and a code, and the code is logged in hexadecimal;
              // other exceptions are logged by message.
              logger.ErrMsgLn("Error type = " + ex.ErrorType + " Error code = " + ex.ErrorCode.ToString("X"));
            }
            catch (Exception ex)
            {
              logger.ErrMsgLn(ex.Message);
            }
            finally
            {
              logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
              // Runs whether or not the engine started, so every exit path releases it.
              Engine.ForceQuit();
              logger.InfoMsg("End of Sample60 application\n");
            }
        }
    }
}
