/*
 * Builds a two-page PDF from two TIFF images, then removes its first page with RecPDF and logs the
 * page count before and after. CopyPage loads page 0 of an image and saves its active image into
 * the output PDF, first without append and then with it. RunSample then opens that PDF through one
 * RecPDF manager, queues a page deletion on an operation and executes it. The count helper reopens
 * the file on each call, so the second count reads the result only after the document and
 * operation used for the deletion have been disposed.
 */
using System;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;
using Document = Galtarix.OmniPageCSDK.RecPDF.Document;

namespace CSObjectsSamples
{
	public class Sample059 {
		//definitions
		public static string strRecDesc = "DELETING A PAGE FROM A PDF FILE.\n" +
            "Create a 2-page file, then delete the first page by RecPDF. ";

        public static string [] strRelated = { " Engine.Init",
                                        " Page.Page",
                                        " Image.Save",
                                        " RecPDF.RecPDF.Initialize", 
                                        " RecPDF.Manager", 
                                        " RecPDF.Manager.OpenDocument", 
                                        " RecPDF.Manager.CreateOperation",
                                        " RecPDF.Document", 
                                        " RecPDF.Document.PageCount",
                                        " RecPDF.Operation.DeletePage",
                                        " RecPDF.PDFException",
                                        " Engine.ForceQuit",
                                      };

        /// <summary>
        /// The list only describes the inputs; RunSample names both TIFF files directly.
        /// </summary>
        public static string strInput = "TEST1.TIF,SAMPLE2.TIF";
        public static string strOutput = "sample59.pdf";

        //implementation
        private static void CheckPageCountWithRecPDF(Logger logger, RecPDF.Manager manager, string fileName)
        {

          // Opens its own document on the shared manager and disposes it at once, so the file is
          // not left open between counts.
          logger.InfoMsg("Open the specified pdf file in a disposable object for checking page count -- RecPDF.Manager.OpenDocument()\n");
          using (Document doc = manager.OpenDocument(System.IO.Path.GetFullPath(fileName)))
          {

            logger.InfoMsg("Get the count of pages in the pdf file -- RecPDF.Document.PageCount\n");
            logger.ApiMsgLn("Number of pages in the pdf = " + doc.PageCount.ToString());
          }
        }

        /// <summary>
        /// Loads only image index 0 of the source and saves its active image as PDF to the
        /// destination, with append handed straight to Image.Save.
        /// </summary>
        private static void CopyPage(Logger logger, String source, String destination, Boolean append)
        {
          logger.InfoMsgLn("Load image file -- Page.Page");
          using(Page page1 = new Page(System.IO.Path.GetFullPath(source), 0))
          {
            //Save pages of the Image to the multi-page PDF file
            if (append == true)
            {
              logger.InfoMsgLn("Append image file -- Image.Save");
            }
            else
            {
              logger.InfoMsgLn("Save image file -- Image.Save");
            }
            page1[IMAGEINDEX.IIMG_CURRENT_ACTIVE].Save(System.IO.Path.GetFullPath(destination), IMF_FORMAT.IMF_PDF_R, append);
          }
        }

        public static void RunSample( Logger logger, IntPtr windowhndl = default)
        {
            logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample59 Application **\n");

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

              // The first save runs with append false and the second with true, so the output is
              // meant to hold TEST1 then SAMPLE2. logger.outputfolder is joined without a
              // separator and must already end with one.
              CopyPage(logger, "TEST1.TIF", logger.outputfolder + "sample59.pdf", false);
              CopyPage(logger, "SAMPLE2.TIF", logger.outputfolder + "sample59.pdf", true);

              logger.InfoMsg("Create a disposable RecPDF manager object -- RecPDF.Initialize()\n");
              using (RecPDF.Manager km = RecPDF.RecPDF.Initialize())
              {

                // Expected to report 2 here, one page per saved image.
                CheckPageCountWithRecPDF(logger, km, logger.outputfolder + strOutput);

                logger.InfoMsg("Open Pdf file -- Manager.OpenDocument()\n");
                using (Document docSrc = km.OpenDocument(System.IO.Path.GetFullPath(logger.outputfolder + strOutput)))
                {
                  logger.InfoMsg("Start operation and add document to it -- Manager.CreateOperationI()\n");
                  using (Operation operation = km.CreateOperation(docSrc))
                  {

                    logger.InfoMsg("Delete first page in PDF file -- Operation.DeletePage()\n");
                    // Page indexes are zero-based here, so { 0 } names the first page, as the log
                    // line states.
                    operation.DeletePage(docSrc, new Int32[] { 0 });

                    logger.InfoMsg("Execute operation -- Operation.Execute()\n");
                    // DeletePage only assigns the deletion to the operation, and Execute is the
                    // step that applies it to the file.
                    operation.Execute();
                  }
                }

                // Runs after docSrc is disposed and counts the changed file; with the two-page
                // input it is expected to report 1.
                CheckPageCountWithRecPDF(logger, km, logger.outputfolder + strOutput);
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
              logger.InfoMsg("End of Sample59 application\n");
            }
        }
    }
}
