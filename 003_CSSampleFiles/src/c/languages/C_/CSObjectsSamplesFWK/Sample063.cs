/*
 * Gives an image-only PDF a text layer by recognizing a page loaded from the source and merging
 * that text into a copy in the output folder. The copy is made first with a delete, a copy and a
 * read-only clear. A shared SettingCollection set to graphics-only PDF processing is then used to
 * load, preprocess and recognize page 0 of the source. RecPDF opens the copy, queues MergeText
 * with the recognized page's handle and executes it.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
	class Sample063
  {
	  //definitions
	  public static string strRecDesc = "RECOGNIZE IMAGE ONLY PDF AND MERGE RECOGNIZED TEXT.\n" +
		  "Load PDF file and recognize it.\n" +
		  "Load PDF file with RecPDF and merge recognized text to it.\n" +
		  "Execute operation."; 

	  public static string [] strRelated = { " Engine.Init",
										" RecPDF.RecPDF.Initialize", 
										" RecPDF.Manager", 
										" Page.Page",
										" Page.Preprocess",
										" Page.Recognize",
		                                " RecPDF.OpenDocument", 
		                                " RecPDF.Document",
		                                " RecPDF.CreateOperation",
		                                " RecPDF.Operation",
		                                " RecPDF.MergeText",
										" RecPDF.PDFException",
										" RecPDF.Operation.Execute",
										" Engine.ForceQuit",
									  };

	  public static string strInput = "sample_to_searchable_test.pdf";
	  /// <summary>
	  /// Written under logger.outputfolder by plain concatenation, so the folder string must end
	  /// with a separator.
	  /// </summary>
	  public static string strOutput = "sample63.pdf";

	  //implementation
	  public static void RunSample( Logger logger, IntPtr windowhndl = default)
	  {
          logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample63 Application **\n");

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

				string fileNamePdfSrc = Path.GetFullPath(strInput);
				string fileNamePdfTgt = logger.outputfolder + strOutput;

				logger.InfoMsgLn("Duplicate a PDF file to use as a target file");

				// File.Delete ignores a missing file and File.Copy throws on an existing one, so
				// deleting first lets the sample run again.
				File.Delete(fileNamePdfTgt);
				File.Copy(fileNamePdfSrc, fileNamePdfTgt); 
				// File.Copy keeps the source attributes; clearing only ReadOnly leaves the target
				// writable and keeps the other bits.
				File.SetAttributes(fileNamePdfTgt, File.GetAttributes(fileNamePdfTgt) & ~FileAttributes.ReadOnly);

				using (SettingCollection settingsMainThread = new SettingCollection())
				{
					logger.InfoMsgLn("Initialize RecPDF - RecPDF.Initialize()");
					using (RecPDF.Manager km = RecPDF.RecPDF.Initialize())
					{
						logger.InfoMsgLn("Set Kernel.OcrMgr.PDF.ProcessingMode to PDF_PM_GRAPHICS_ONLY - SettingCollection class' default indexer");
						// Set before the page is built from this collection, so the PDF is loaded
						// and recognized with graphics-only processing.
						settingsMainThread["Kernel.OcrMgr.PDF.ProcessingMode"].EnumValue = ArgTypes.PDF_PROC_MODE.PDF_PM_GRAPHICS_ONLY;

						logger.InfoMsgLn("Load PDF file - Page.Page");
						// The page is read from the source file, not the copy; the text recognized
						// from it is merged into the copy at the same page index 0.
						using (PageWithHandle page = new PageWithHandle(fileNamePdfSrc, 0, settingsMainThread))
						{
							logger.InfoMsgLn("Preprocess PDF file to prepare non-text areas - Page.Preprocess");
							page.Preprocess();
							logger.InfoMsgLn("Recognize non-text areas on the image - Page.kRecRecognize()");
							page.Recognize();


							logger.InfoMsgLn("Open PDF file in RecPDF and add to an operation - Manager.OpenDocument(), Manager.CreateOperation()");
							using (RecPDF.Document doc = km.OpenDocument(fileNamePdfTgt))
							using (RecPDF.Operation op = km.CreateOperation(doc))
							{
								// Little trick to keep the page locked while both RecPDF.MergeText executes
								// and all C++/NET wrappers are debound from unmanaged code.

								logger.InfoMsgLn("Merge recognized text to PDF - Operation.MergeText()");
								lock (page)
								{
									// Page index 0 is the first page of the copy, matching page 0
									// loaded from the source.
									op.MergeText(doc, 0, page.HPAGE);
								}
								logger.InfoMsgLn("No need to lock image anymore, it can be unlocked");

								logger.InfoMsgLn("Execute merge - Operation.Execute()");
								// Runs after the lock is released; until this call the merge is
								// only queued.
								op.Execute();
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
			  logger.InfoMsg("End of Sample63 application\n");
		  }
	  }
  }
}
