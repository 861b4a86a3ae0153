/*
 * Appends two recognized pages to a copied PDF through RecPDF, then merges the text recognized on
 * the second page into a page of that PDF. PageWithHandle exposes the raw page handle that
 * AppendImage and MergeText take. Both pages are loaded with one shared SettingCollection and
 * recognized before RecPDF is initialized. A three-step loop creates a fresh operation over the
 * same open document for each step, and a counter tracks pages so the merge step can address one
 * by index. The pages' using blocks enclose the manager and document, so both pages outlive every
 * RecPDF object.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;
using Document = Galtarix.OmniPageCSDK.RecPDF.Document;

namespace CSObjectsSamples
{
    //Helper classes
    public class PageWithHandle : Page
    {
        /// <summary>
        /// Passes everything to the base Page constructor; null settings is the default and is
        /// forwarded unchanged.
        /// </summary>
        public PageWithHandle(String filename, Int32 index, SettingCollection settings = null) :
            base(filename, index, settings)
        {                
        }

        /// <summary>
        /// Makes the base Page's Handle readable from outside the class, as the IntPtr that the
        /// RecPDF operations below take as a page.
        /// </summary>
        public IntPtr HPAGE
        {
            get
            {
                return base.Handle;
            }
        }
    }

	public class Sample062 {
		//definitions
        public static string strRecDesc = "ADDING A HPAGE TO A PDF FILE VIA RECPDF.\n" +
            "Adding a page loaded by KernelAPI to a PDF file opened by RecPDF. " +
            "Merging text into a recently added image-only page in the PDF file. ";

        public static string [] strRelated = { " Engine.Init",
                                        " Page.Page",
                                        " Page.Recognize",
                                        " RecPDF.RecPDF.Initialize", 
                                        " RecPDF.Manager", 
                                        " RecPDF.OpenDocument", 
                                        " RecPDF.Document",
                                        " RecPDF.CreateOperation",
                                        " RecPDF.AppendImage",
                                        " RecPDF.MergeText",
                                        " RecPDF.PDFException",
                                        " Engine.ForceQuit",
                                      };

        /// <summary>
        /// sample62s.pdf is the base that gets copied; the other two are each loaded as a single
        /// page.
        /// </summary>
        public static string strInput = "sample62s.pdf,sample62s1.pdf,sample62s2.pdf";
        public static string strOutput = "sample62.pdf";

        //implementation
        private static void CopyFile(string source, string destination)
        {
          File.Delete(destination);
          File.Copy(source, destination);
          File.SetAttributes(destination, File.GetAttributes(destination) & ~FileAttributes.ReadOnly);
        }

        public static void RunSample( Logger logger, IntPtr windowhndl = default)
        {
            
            logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample62 Application **\n");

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

              using (SettingCollection settingsMainThread = new SettingCollection())
              {
                  logger.InfoMsg("Load the source image -- Page.Page\n");
                  using (PageWithHandle page = new PageWithHandle(Path.GetFullPath("sample62s1.pdf"), 0, settingsMainThread))
                  {
                      logger.InfoMsg("Recognize image -- Page.Recognize\n");
                      // The first page is recognized too, though only its image is appended in
                      // case 0.
                      page.Recognize();

                      logger.InfoMsg("Load the second source image -- Page.Page\n");
                      using (PageWithHandle page2 = new PageWithHandle(Path.GetFullPath("sample62s2.pdf"), 0, settingsMainThread))
                      {
                          logger.InfoMsg("Recognize image -- Page.Recognize\n");
                          // page2 must be recognized here, since its text is what case 2 merges
                          // into the PDF.
                          page2.Recognize();

                          logger.InfoMsg("Create a disposable RecPDF manager object -- RecPDF.Initialize()\n");
                          using (RecPDF.Manager km = RecPDF.RecPDF.Initialize())
                          {
                              string fileNameSrc = Path.GetFullPath("sample62s.pdf");
                              // The target goes under the output folder by plain concatenation, so
                              // outputfolder must already end with a separator.
                              string fileNameTarget = logger.outputfolder + "Sample62.pdf";

                              // Deletes any earlier output, copies the base PDF and clears its
                              // read-only bit, so RecPDF edits a fresh copy.
                              CopyFile(fileNameSrc, fileNameTarget);

                              logger.InfoMsg("Open the specified pdf file in a disposable object -- RecPDF.Manager.OpenDocument()\n");
                              using (Document doc = km.OpenDocument(fileNameTarget))
                              {
                                  // Counts pages as they are added. Starting from 1, it is 2 after
                                  // case 0 and 3 after case 1, so case 2 uses zero-based index 3 -
                                  // 1 = 2, the third page.
                                  UInt32 iPageIndex = 1;
                                  for (int iTestCase = 0; iTestCase < 3; ++iTestCase)
                                  {
                                      // Each pass builds and disposes its own operation on the
                                      // same open document, so every step is executed before the
                                      // next one is queued.
                                      using (RecPDF.Operation op = km.CreateOperation(doc))
                                      {
                                          switch (iTestCase)
                                          {
                                              case 0:
                                                  // Locking the page wrapper spans both queuing its
                                                  // raw handle and Execute, so the page object is held
                                                  // for as long as RecPDF works with that handle.
                                                  lock (page)
                                                  {
                                                      logger.InfoMsg("Assing inserting image of HPAGE into PDF file to an operation -- RecPDF.Operation.AppendImage\n");
                                                      // The flag is false here and true in case 1; the log
                                                      // lines call the first an insert and the second an
                                                      // append.
                                                      op.AppendImage(doc, false, page.HPAGE);
                                                      logger.InfoMsg("Execute operation -- RecPDF.Operation.Execute\n");
                                                      op.Execute();

                                                      iPageIndex++;
                                                  }
                                                  break;

                                              case 1:
                                                  lock (page2)
                                                  {
                                                      logger.InfoMsg("Appending image of HPAGE into PDF file to an operation -- RecPDF.Operation.AppendImage\n");
                                                      op.AppendImage(doc, true, page2.HPAGE);
                                                      logger.InfoMsg("Execute operation -- RecPDF.Operation.Execute\n");
                                                      op.Execute();

                                                      iPageIndex++;
                                                  }
                                                  break;

                                              case 2:
                                                  lock (page2)
                                                  {
                                                      logger.InfoMsg("Assign merging recognized text into PDF file to an operation -- RecPDF.Operation.MergeText\n");
                                                      // Merges page2's recognized text at zero-based index
                                                      // 2; if the copied PDF started with one page, that
                                                      // is the page whose image was appended in case 1.
                                                      op.MergeText(doc, (int)iPageIndex - 1, page2.HPAGE);
                                                      logger.InfoMsg("Execute operation -- RecPDF.Operation.Execute\n");
                                                      op.Execute();
                                                  }
                                                  break;
                                          }
                                      }
                                  }
                              }
                          }
                      }
                  }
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
              logger.InfoMsg("End of Sample62 application\n");
            }
        }
    }
}
