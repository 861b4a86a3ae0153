/*
 * Builds a PDF by copying one of the inputs into the output folder and then appending the first
 * page of three more PDFs to it, one RecPDF operation per source. The target document stays open
 * across the loop. Each source is opened, added with the target to a fresh operation, copied from,
 * executed and disposed in turn. CopyFile prepares a writable target, and CheckPageCountWithRecPDF
 * reopens the result afterwards to log its page count.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;
using Document = Galtarix.OmniPageCSDK.RecPDF.Document;

namespace CSObjectsSamples
{
	public class Sample061 {
		//definitions
        public static string strRecDesc = "APPENDING A PDF FILE FROM MULTIPLE PDF FILES.\n" +
            "Appending pages to a PDF file from multiple sources.\n";

        public static string[] strRelated = { " Engine.Init",
                                        " RecPDF.RecPDF.Initialize", 
                                        " RecPDF.Manager", 
                                        " RecPDF.Manager.OpenDocument", 
                                        " RecPDF.Document",
                                        " RecPDF.Document.PageCount",
                                        " RecPDF.Manager.CreateOperation",
                                        " RecPDF.Operation",
                                        " RecPDF.Operation.AddDocument",
                                        " RecPDF.Operation.Execute",
                                        " RecPDF.PDFException",
                                        " Engine.ForceQuit",
                                      };

        /// <summary>
        /// The first name is the base that gets copied; the other three are the page sources, named
        /// again in RunSample.
        /// </summary>
        public static string strInput = "1col.pdf,french_legal.pdf,mag255b3.pdf,redtext.pdf";
        public static string strOutput = "Sample61.pdf";

        //implementation
        private static void CheckPageCountWithRecPDF(Logger logger, RecPDF.Manager manager, string fileName)
        {

          logger.InfoMsg("Open the specified pdf file in a disposable object for checking page count -- RecPDF.Manager.OpenDocument()\n");
          using (Document doc = manager.OpenDocument(System.IO.Path.GetFullPath(fileName)))
          {

            logger.InfoMsg("Get the count of pages in the pdf file -- RecPDF.Document.PageCount\n");
            logger.ApiMsgLn("Number of pages in the pdf = " + doc.PageCount.ToString());
          }
        }

        private static void CopyFile(string source, string destination)
        {
          // File.Delete does nothing when the file is missing, and File.Copy without an overwrite
          // flag throws if the destination exists, so deleting first lets the sample run again.
          File.Delete(destination);
          File.Copy(source, destination);
          // File.Copy keeps the source's attributes, so a read-only input would give a read-only
          // target; only that bit is cleared and the rest are kept.
          File.SetAttributes(destination, File.GetAttributes(destination) & ~FileAttributes.ReadOnly);
        }

        public static void RunSample( Logger logger, IntPtr windowhndl = default)
        {
           logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample61 Application **\n");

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
                 string fileNameSrc = Path.GetFullPath("1col.pdf");
                // outputfolder is concatenated without a separator and must already end with one.
                string fileNameTarget = logger.outputfolder + "Sample61.pdf";

                CopyFile(fileNameSrc, fileNameTarget);

                logger.InfoMsg("Open the specified pdf file in a disposable object -- RecPDF.Manager.OpenDocument()\n");
                using (Document target_doc = km.OpenDocument(fileNameTarget))
                {
                  string[] source_doc_inputs = {"french_legal.pdf",
                                                "mag255b3.pdf",
                                                "redtext.pdf"};
                  for(Int32 iInputIndex = 0; iInputIndex < source_doc_inputs.Length; iInputIndex++)
                  {
                    logger.InfoMsg("Open a source pdf file -- RecPDF.Manager.OpenDocument()\n");
                    using (Document source_doc = km.OpenDocument(Path.GetFullPath(source_doc_inputs[iInputIndex])))
                    {
                      logger.InfoMsg("Create a disposable operation object - RecPDF.Manager.CreateOperation()\n");
                      // A new empty operation is made for each source and both documents are added
                      // to it, so each copy is executed before the next source is opened.
                      using (RecPDF.Operation operation = km.CreateOperation())
                      {
                        logger.InfoMsg("Assign a page copying to the operation - RecPDF.Operation.AddDocument\n");
                        operation.AddDocument(target_doc);
                        operation.AddDocument(source_doc);
                        // Zero-based indexes: the array { 0 } selects only the first page of the
                        // source.
                        Int32[] piPageNumbers = new Int32[1];
                        piPageNumbers[0] = 0;
                        // Copies into target_doc from source_doc; the target position is given as
                        // -1 and stays the same on every pass.
                        operation.CopyPage(target_doc, -1, source_doc, piPageNumbers);

                        logger.InfoMsg("Execute operation - copy page -- RecPDF.Operation.Execute\n");
                        // Nothing changes in the target until Execute runs; the operation is
                        // disposed right after, before source_doc closes.
                        operation.Execute();
                      }
                    }
                  }
                }

                // Called after target_doc is closed, so it reads the file from disk; the count
                // should be the base file's pages plus three, one per source.
                CheckPageCountWithRecPDF(logger, km, fileNameTarget);
              }
            }
            catch (RecAPIError ex)
            {
              logger.ErrMsgLn("Error type = " + ex.ErrorType + " Error code = " + ex.ErrorCode.ToString("X"));
            }
            catch (Exception ex)
            {
              logger.ErrMsgLn(ex.Message);
            }
            finally
            {
              logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
              Engine.ForceQuit();
              logger.InfoMsg("End of Sample61 application\n");
            }
        }
    }
}
