/*
 * Scans one grayscale page from the first configured scanner and saves it as a TIFF, querying the
 * scanner's capabilities before each setting is applied. Do runs the whole sequence in one try
 * block. It finds or configures a scanner and creates an empty document. It then sets the color
 * mode, resolution, contrast, brightness, dropout color and scan area, runs a scan-image workflow
 * on the document, and saves any pages it produced. Every engine object obtained along the way is
 * disposed in the finally block, whether the run finished or failed.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Scanning, adjusting scanner settings.
	/// Inquire and specify different scanner parameters (resolution, grayscale level, brightness, contrast, dropout 
	/// color, scanning area). Scan the gray image. Save the image in gray.
	/// </summary>
	public class RecSample20 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Bare file name shared by GetOutput and Do; Do passes it through MkOutputPath, so the
		/// name shown to the user and the file written stay the same.
		/// </summary>
		static string strOutput = "SCANNEDG.TIF";

		public string GetDescription()
		{
			return "SCANNING IN GRAY, ADJUSTING SCANNER SETTINGS.\r\n" +
				   "Inquiring and specifying different scanner parameters (resolution, grayscale level, "+
				   "brightness, contrast, dropout color, scanning area). Scanning the gray image. " +
				   "Saving the image in gray.";
		}

		/// <summary>
		/// Builds the list of engine API names the sample exercises, in the order they are added;
		/// the caller receives a new list on each call.
		/// </summary>
		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();

			// Functions called
			FuncList.Add("Engine.Scanners");
			FuncList.Add("Engine.Documents");
			FuncList.Add("Documents.Add");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("Document.Conversion");
			FuncList.Add("Document.Close");
			FuncList.Add("Document.SaveImages");
			FuncList.Add("Scanners.ScannerWizard");
			FuncList.Add("Scanners.Item");
			FuncList.Add("Scanner.Init");
			FuncList.Add("Scanner.AvailableColorModes");
			FuncList.Add("Scanner.ColorMode");
			FuncList.Add("Scanner.Resolution");
			FuncList.Add("Scanner.ContrastMax");
			FuncList.Add("Scanner.Contrast");
			FuncList.Add("Scanner.BrightnessMax");
			FuncList.Add("Scanner.Brightness");
			FuncList.Add("Scanner.AvailableDropouts");
			FuncList.Add("Scanner.Dropout");
			FuncList.Add("Scanner.SetScanArea");
		}
	
		/// <summary>
		/// Input is reported as disabled, so the string is only a label naming the scanner as the
		/// source, not a file path.
		/// </summary>
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = false;	// no input
			input = "Scanner";
		}

		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled = true;
			output = strOutput;
		}

		public void Do()
		{
            Documents oDocs              = null;
            Document oDoc                = null;
            Pages    oPages              = null;
			Scanners oScanners			 = null;
			Scanner  oScanner			 = null;
			WFHandler oWFHandler		 = null;
            WFProcInfo WFProcInfo        = null;

			// Requested scan settings; the color mode, contrast, brightness and dropout are
			// checked against the scanner's reported capabilities before use, while the resolution
			// is set directly.
			RSDII dwColorMode     = RSDII.DRII_GRAY8;
			int   dwResolution    = 150;
			int   dwContrastValue = 50;
			// dwContrast and dwBrightness receive the scanner's maximum values, which decide
			// whether the requested value of 50 is sent at all.
			int   dwContrast;
			int   dwBrightnessValue = 50;
			int   dwBrightness;
			RSDLC dwDropout  = RSDLC.DRLC_REMOVE_RED;
			
			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample20 **");

				// The wizard is offered only when no scanner is configured; Count is read again
				// afterwards because the wizard may have added one, and a still-empty list ends
				// the sample before any document is created.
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
					InfoMsg("Creating an empty document -- Documents.Add");
					Console.Engine.GetDocuments(out oDocs);
					oDocs.Add(out oDoc);

					InfoMsg("Specify image loading conversion mode -- Document.Conversion");
					InfoMsg("Without conversion to B/W -- CNV_NO");
					// CNV_NO keeps the scanned image in gray rather than converting it to black
					// and white on load, which the grayscale TIFF output depends on.
					oDoc.Conversion = (IMG_CONVERSION) IMG_CONVERSION.CNV_NO;

					InfoMsg("Accessing the first available scanner -- Scanners.Item");
					// Index 0 picks the first scanner in the collection; Init is called before any
					// capability or setting below is read or written.
					oScanners.GetItem(0, ref oScanner);

					InfoMsg("Initializing the selected scanner -- Scanner.Init");
					oScanner.Init(false,"");

					InfoMsg("Ask whether the scanner supports grayscale scanning -- Scanner.AvailableColorModes");
					// AvailableColorModes is a bit mask; the AND is nonzero only when the 8-bit
					// gray flag is among the supported modes, and otherwise the else branch
					// reports it and nothing is scanned.
					if((oScanner.AvailableColorModes & dwColorMode)!=0)
					{				
						oScanner.ColorMode = dwColorMode;
	
						InfoMsg("Set the scanning resolution -- Scanner.Resolution");
						oScanner.Resolution = dwResolution;
	
						InfoMsg("Get the maximum scanning contrast -- Scanner.ContrastMax");
						dwContrast = oScanner.ContrastMax;
						ApiMsg("The maximum scanning contrast is {0:d}",dwContrast);
						
						// A maximum of zero skips SetContrast; any nonzero maximum, for example
						// 100, leads to a request of 50.
						if(dwContrast!=0)
						{
							InfoMsg("Set the scanning contrast -- Scanner.Contrast");
							oScanner.SetContrast(false,dwContrastValue);
						}
						InfoMsg("Get the maximum scanning brightness -- Scanner.BrightnessMax");
						dwBrightness = oScanner.BrightnessMax;
						ApiMsg("The maximum scanning brightness is {0:d}",dwBrightness);

						// Same rule as contrast: a zero maximum brightness leaves the scanner's
						// brightness untouched.
						if(dwBrightness!=0)
						{
							InfoMsg("Set the scanning brightness -- Scanner.Brightness");
							oScanner.SetBrightness(false,dwBrightnessValue);
						}

						InfoMsg("Get scanner's dropout color capabilities -- Scanner.DropoutCapa");
						// Dropout capabilities are also a bit mask; red is applied only if its
						// flag is present, and the scan still goes ahead without a dropout color
						// otherwise.
						if((oScanner.AvailableDropouts & dwDropout)!=0)
						{
							InfoMsg("Set dropout color for scanning -- Scanner.Dropout");
							oScanner.Dropout = dwDropout;
						}
						else
							ApiMsg("This scanner does not support RED as dropout color!");
						
						InfoMsg("Set scanning area -- Scanner.SetArea");
						// The scan area is the last setting made before the scan workflow starts.
						oScanner.SetScanArea(0,0,9600,14100);
	
						InfoMsg("Loading the image from the scanner");
						// Temporary parameters are cleared first, then the scanner is named by its
						// Name property; StartWorkflow is called in WFPM_SYNC mode and the page
						// count is read straight after it.
						oDoc.GetWFHandler(out oWFHandler);
						oWFHandler.ClearTempParams();
						oWFHandler.SetTempParam(WFStepParameters.SP_SCI_SCANNERNAME, oScanner.Name);
						oWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.WFTYPE_SCANIMAGE),null,null);
						oWFHandler.StartWorkflow(true,WFPROCMODE.WFPM_SYNC,ref WFProcInfo);              
                        
						// Only a nonzero page count leads to SaveImages, so a scan that yielded no
						// pages writes no file.
						oDoc.GetPages(ref oPages);
						ApiMsg("Number of scanned pages = {0:d}",oPages.Count);
						if(oPages.Count > 0)
						{
							InfoMsg("Save the image as a TIFF file -- Document.SaveImages");
							// Pages are written as TIFF under the output folder; the trailing
							// arguments are left null.
							oDoc.SaveImages(MkOutputPath(strOutput),IMF_FORMAT.IMF_TIF,true,null,null,null,null);
						}
						
					}
					else
						ApiMsg("This scanner does not support 8-bit grayscale scanning!\nSkipping rest of the sample code.");
				}
				
				InfoMsg("End of Sample20 program");
			}
			catch(COMException ce)
			{
				// COMException is caught before Exception because it derives from it; its
				// ErrorCode is shown in hex beside the message.
				ErrMsg("Error code = {0:x} {1:s}", ce.ErrorCode, ce.Message);
			}
			catch(Exception e)
			{
				ErrMsg("Error code = {0:s}", e.Message);
			}
			finally
			{
                // Each object is disposed only if it was obtained, so a failure partway through
                // releases just what had been created up to that point.
                if ( oWFHandler != null)
                    oWFHandler.Dispose();
                if ( WFProcInfo != null)
                    WFProcInfo.Dispose();
                if  (oDocs != null )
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
