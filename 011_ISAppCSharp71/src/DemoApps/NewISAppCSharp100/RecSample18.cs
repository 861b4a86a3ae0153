using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// SCANNING IN COLOR, ADJUSTING SCANNER SETTINGS.
	/// Scanning a page in color, specifying some scanner parameters (resolution, color mode).
	/// Saving the scanned image.
	/// </summary>
	public class RecSample18 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Input and output file names.
		/// </summary>
		private static string strOutput = "SCANNED.TIF";   // Output image file.

		/// <summary>
		/// Provides title and the short description of the current sample application.
		/// </summary>
		/// <returns>Title and the short description of the sample.</returns>
		public string GetDescription()
		{
			return "SCANNING IN COLOR, ADJUSTING SCANNER SETTINGS.\r\n"
				+ "Scanning a page in color, specifying some scanner parameters (resolution, color mode). "
				+ "Saving the scanned image.";
		}

		/// <summary>
		/// Provides a list of API functions used in the current sample application.
		/// </summary>
		/// <param name="FuncList">API function list.</param>
		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();
			FuncList.Add("Engine.Scanners");
			FuncList.Add("Engine.Documents");
			FuncList.Add("Documents.Add");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.ActivePage");
			FuncList.Add("Document.Close");
			FuncList.Add("Document.SaveImages");
			FuncList.Add("Scanners.ScannerWizard");
			FuncList.Add("Scanners.Item");
			FuncList.Add("Scanner.Init");
			FuncList.Add("Scanner.Resolution");
			FuncList.Add("Scanner.AvailableColorModes");
			FuncList.Add("Scanner.ColorMode");
		}

		/// <summary>
		/// Provides input file names. This function is called from the main program module. 
		/// Do not call this function in your code.
		/// </summary>
		/// <param name="bEnabled">By default is TRUE.</param>
		/// <param name="input">Input file names.</param>
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = false;
			input = "Scanner";
		}

		/// <summary>
		/// Provides output file names. This function is called from the main program module. 
		/// Do not call this function in your code.
		/// </summary>
		/// <param name="bEnabled">By default is TRUE.</param>
		/// <param name="output">Output file names.</param>
		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled = true;
			output = strOutput;
		}

		/// <summary>
		/// This function runs the sample code. ISAppUI module calls this function when you
		/// specified input and output file names; and clicked the “GO!” button.
		/// </summary>
		public void Do()
		{
			Documents         objDocuments = null;
			Document          objDocument = null;
			Pages             objPages = null;
			Scanners          objScanners = null;
			Scanner           objScanner = null;
			WFHandler         objWFHandler  = null;
			WFProcInfo		  objWFProcInfo = null;
			const int         nReso = 300;
			// This is the requested colour mode. It is applied only if the scanner reports support
			// for it.
			const RSDII       iColorMode = RSDII.rsdiiColour;

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample18 **");

				Console.Engine.GetScanners(ref objScanners);

				if (objScanners.Count == 0)
				{
					InfoMsg("No configured scanners found, launching Scanner Wizard -- "
						+ "Scanners.ScannerWizard");
					objScanners.ScannerWizard("CSDK Ipro Sample", (IntPtr)0, false);
				}

				// The count is checked again because the wizard may have configured a scanner. If
				// it did not, no document is created and nothing else runs.
				if (objScanners.Count == 0)
				{
					InfoMsg("No configured scanner found. Skipping rest of the sample code.");
				}
				else
				{
					InfoMsg("Creating an empty document -- Documents.Add");
					Console.Engine.GetDocuments(out objDocuments);
					objDocuments.Add(out objDocument);

					InfoMsg("Accessing the first available scanner -- Scanners.Item");
					// Only the first scanner is used, even when several are configured.
					objScanners.GetItem(0, ref objScanner);
					InfoMsg("Initializing the selected scanner -- Scanner.Init");
					objScanner.Init(false, "");

					InfoMsg("Set the scanning resolution -- Scanner.Resolution");
					// Resolution is set on the scanner object before the scan workflow, which uses
					// the scanner's current settings.
					objScanner.Resolution = nReso;

					InfoMsg("Set scanning color resolution -- Scanner.ColorMode");
					// AvailableColorModes is a set of bit flags. An empty intersection means
					// colour is not offered; the scanner then keeps its current mode and the scan
					// still runs.
					if ((objScanner.AvailableColorModes & iColorMode) != RSDII.rsdiiUnknown)
					{
						objScanner.ColorMode = iColorMode;
					}

					InfoMsg("Loading the image from the scanner");
					objDocument.GetWFHandler(out objWFHandler);

					objWFHandler.ClearTempParams();
					// The workflow is given the name of the scanner set up above, so it scans with
					// that device and its settings.
					objWFHandler.SetTempParam(WFStepParameters.SP_SCI_SCANNERNAME, objScanner.Name, false);
					// No output is added. The scanned image stays in the document and is saved
					// separately below.
					objWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.IW_SCAN), null, null);
					objWFHandler.StartWorkflow(true, WFPROCMODE.WF_PROC_NONE, ref objWFProcInfo);
					objDocument.GetPages(ref objPages);
					ApiMsg("Number of scanned pages = {0:d}", objPages.Count);

					// When nothing was scanned no file is written, so an existing file is left
					// untouched. Otherwise it is overwritten.
					if (objPages.Count > 0)
					{
						InfoMsg("Save the image as a TIF-LZW file -- Document.SaveImages");
						objDocument.SaveImages(
							MkOutputPath(strOutput),	// File name
							IMF_FORMAT.FF_TIFLZW,		// TIF LZW format
							true);						// Overwrite
					}
				}

				InfoMsg("End of Sample18 program");
			}
			catch (System.Runtime.InteropServices.COMException eCOM)
			{
				ErrMsg("Error code = {0:x} {1:s}", eCOM.ErrorCode, eCOM.Message);
			}
			catch (System.Exception eAny)
			{
				ErrMsg("Error code = {0:s}", eAny.Message);
			}
			finally
			{
				// Each object is released only if it was obtained. On the no-scanner path the
				// document and scanner references stay null and are skipped.
				if (objWFHandler != null)
				{
					objWFHandler.Dispose();
				}
				if (objWFProcInfo != null)
				{
					objWFProcInfo.Dispose();
				}
				if (objDocuments != null)
				{
					objDocuments.Dispose();
				}
				if (objDocument != null)
				{
					objDocument.Dispose();
				}
				if (objPages != null)
				{
					objPages.Dispose();
				}
				if (objScanners != null)
				{
					objScanners.Dispose();
				}
				if (objScanner != null)
				{
					objScanner.Dispose();
				}
			}
		}
	}
}
