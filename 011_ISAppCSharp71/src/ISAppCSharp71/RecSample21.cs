/*
 * Scans black-and-white pages from the feeder of the first configured scanner with default
 * settings and saves them together in one multipage DCX file. Do looks up or configures a scanner,
 * initializes it and reads its paper-source mask, stopping with a message if neither feeder flag
 * is present. Otherwise it resets the scanner to defaults and picks the feeder with pad when
 * available. It then creates an empty document, runs a scan-image workflow on it, and saves
 * whatever pages arrived. The finally block disposes every engine object that was obtained, on
 * success or failure.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Scanning with ADF (Automatic Document Feeder).
	/// Get B/W pages from the scanner's ADF one after another with default scanner settings. Handle missing or 
	/// empty ADF situations. Save the pages into a multiple-page image file.
	/// </summary>
	public class RecSample21 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Output file name returned by GetOutput and written by Do through MkOutputPath.
		/// </summary>
		static string strOutput = "SCANNED.DCX";

		public string GetDescription()
		{
			return "SCANNING WITH ADF (Automatic Document Feeder).\r\n"+
				   "Getting B/W pages from the scanner's ADF one after another with default "+
				   "scanner settings. Handling missing or empty ADF situations. Saving the "+
				   "pages into a multiple-page image file.";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();

			// Functions called
			FuncList.Add("Engine.Scanners");
			FuncList.Add("Engine.Documents");
			FuncList.Add("Documents.Add");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("Document.Close");
			FuncList.Add("Document.SaveImages");
			FuncList.Add("Scanners.ScannerWizard");
			FuncList.Add("Scanners.Item");
			FuncList.Add("Scanner.Init");
			FuncList.Add("Scanner.AvailablePaperSources");
			FuncList.Add("Scanner.PaperSource");
		}
	
		/// <summary>
		/// Input is reported as disabled; the string only describes the hardware the sample
		/// expects.
		/// </summary>
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = false;
			input = "Scanner with an ADF";
		}

		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled = true;
			output = strOutput;
		}

		public void Do()
		{
			Documents    oDocs = null;
			Document     oDoc  = null;
			Pages		 oPages = null;
			Scanners	 oScanners = null;
			Scanner		 oScanner = null;	
			WFHandler    oWFHandler = null;
            WFProcInfo   WFProcInfo = null;
			// Get number of scanned pages
			int         dwPages   = 0;
			RSDPS dwPaperSource;
			
			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample21 **");

				
				// The wizard runs only when no scanner is configured, and Count is checked again
				// afterwards so an empty list still ends the sample with a message.
				Console.Engine.GetScanners(ref oScanners);
				if(oScanners.Count==0)
				{
					InfoMsg("No configured scanners found, launching Scanner Wizard -- Scanners.ScannerWizard");
					oScanners.ScannerWizard("CSDK Ipro Sample",IntPtr.Zero,false);
				}
				if(oScanners.Count==0)
					InfoMsg("No configured scanner found. Skipping rest of the sample code.");
				else
				{
					InfoMsg("Accessing the first available scanner -- Scanners.Item");
					oScanners.GetItem(0, ref oScanner);

					InfoMsg("Initializing the selected scanner -- Scanner.Init");
					oScanner.Init(false,"");
					
					// The paper-source mask is read once after Init and used both for the feeder
					// check and to choose the source.
					dwPaperSource = oScanner.AvailablePaperSources;

					// The flags are compared as Int32 bit masks; the sample continues if either
					// DRPS_ADF_PAD or DRPS_ADF is set, so for example a mask with only DRPS_ADF
					// goes on and selects DRPS_ADF below.
					if((((Int32)dwPaperSource&(Int32)RSDPS.DRPS_ADF_PAD)==0) && (((Int32)dwPaperSource&(Int32)RSDPS.DRPS_ADF)==0))
						ApiMsg("Scanner's ADF is not connected or missing! Skipping rest of the sample code.");
					else
					{
						InfoMsg("Set scanner default setting -- Scanner.SetDefaults");
						// Defaults are applied before PaperSource is assigned, so a reset by
						// SetDefaults cannot undo the chosen source.
						oScanner.SetDefaults();

						InfoMsg("Set the paper source of the scanner -- Scanner.PaperSource");
						if(((Int32)dwPaperSource&(Int32)RSDPS.DRPS_ADF_PAD)!=0)
						{
							// using ADF with pad, prefered than DRPS_ADF
							oScanner.PaperSource = RSDPS.DRPS_ADF_PAD;	
						}
						else
						{
							oScanner.PaperSource = RSDPS.DRPS_ADF;
						}
					

						InfoMsg("Creating an empty document -- Documents.Add");
						Console.Engine.GetDocuments(out oDocs);
						// The document is created only after the feeder check passes, so a missing
						// feeder leaves oDocs and oDoc null and nothing is disposed for them.
						oDocs.Add(out oDoc);

						InfoMsg("Reading from the scanner's ADF");
						oDoc.GetWFHandler(out oWFHandler);
						oWFHandler.ClearTempParams();
						// Temporary parameters are cleared first, then the scanner is named by its
						// Name property; StartWorkflow runs in WFPM_SYNC mode and the pages are
						// read right after it.
						oWFHandler.SetTempParam(WFStepParameters.SP_SCI_SCANNERNAME, oScanner.Name);
						oWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.WFTYPE_SCANIMAGE),null,null);
						oWFHandler.StartWorkflow(true,WFPROCMODE.WFPM_SYNC,ref WFProcInfo);              
						oDoc.GetPages(ref oPages);
                
						// The count is only logged; SaveImages is called even when it is zero.
						dwPages = oPages.Count;
						ApiMsg("{0:d} pages were scanned.", dwPages);
                    
						InfoMsg("Save the scanned images as a multipage DCX file -- Document.SaveImages");
						// DCX is a multipage format, so the document's pages are saved together in
						// one file.
						oDoc.SaveImages(MkOutputPath(strOutput),IMF_FORMAT.IMF_DCX,true,null,null,null,null);
					}
				}
				InfoMsg("End of Sample21 program");
			}
			catch(COMException ce)
			{
				// COM errors show their code in hex; any other exception shows only its message.
				ErrMsg("Error code = {0:x} {1:s}", ce.ErrorCode, ce.Message);
			}
			catch(Exception e)
			{
				ErrMsg("Error code = {0:s}", e.Message);
			}
			finally
			{
				// Only objects actually obtained are disposed; if the sample stopped at the feeder
				// check, just the two scanner objects are released.
				if (oWFHandler != null)
                    oWFHandler.Dispose();
                if ( WFProcInfo != null)
                    WFProcInfo.Dispose();
                if ( oDocs != null)
                    oDocs.Dispose();
                if ( oDoc != null)
                    oDoc.Dispose();
				if ( oScanners != null)
                    oScanners.Dispose();
				if ( oScanner != null)
                    oScanner.Dispose();
                if ( oPages != null)
                    oPages.Dispose();
			} 
		}
	}
}
