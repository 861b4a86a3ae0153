/*
 * Scans one page in grayscale and sets the document to convert gray to B/W on load with automatic
 * adaptive thresholding, then saves the result as TIFF. If no scanner is configured, the scanner
 * wizard is offered once and the count is checked again. The color mode is chosen from the
 * scanner's reported abilities, falling back to GRAY2 when no gray mode exists. The scan runs as a
 * synchronous workflow bound to the selected scanner by name, and the image is saved only if at
 * least one page came back.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    public class RecSample32 : RecSampleBase, IRecSamplex
    {
        public string GetDescription()
        {
            return "SCANNING WITH AUTOMATIC ADAPTIVE THRESHOLDING.\r\n" +
                "Asking whether the scanner supports grayscale. " +
                "Scanning in gray. During the loading process the image will be automatically converted to B/W. " +
                "Saving the loaded image.";
        }
        /// <summary>
        /// Lists the engine members involved; the host only displays this list.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList();
                FuncList.Add("Engine.Documents");
                FuncList.Add("Engine.Scanners");
                FuncList.Add("Scanners.ScannerWizard");
                FuncList.Add("Scanners.Item");
            FuncList.Add("Scanner.AvailableColorModes");
            FuncList.Add("Scanner.ColorMode");
            FuncList.Add("Scanner.Resolution");
                FuncList.Add("Documents.Add");
                FuncList.Add("Document.Conversion");
                FuncList.Add("WFHandler.ClearTempParams");
                FuncList.Add("WFHandler.CreateWF");
                FuncList.Add("WFHandler.StartWorkflow");
                FuncList.Add("Document.Close");
            FuncList.Add("Document.SaveImages");
            }
        /// <summary>
        /// Input comes from a scanner, not a file, so it reports disabled and returns "Scanner" as
        /// a label.
        /// </summary>
        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = false;
            input = "Scanner";
        }

        /// <summary>
        /// Output is enabled and names the TIFF file that SaveImages writes.
        /// </summary>
        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = true;
            output = strOutput;
        }

        static string strOutput = "SCANNEDB.TIF";
        public void Do()
        {
            Pages pPages = null;
            Documents pDocs = null; Document pDoc = null;
            Scanners pScanners = null; Scanner pScanner = null;
            WFHandler pWFHandler = null; WFProcInfo pWFProcInfo = null;
            // Scan resolution applied to the scanner before the workflow starts.
            int nResolution = 300; 
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample32 **");
                Console.Engine.GetScanners(ref pScanners);
                // An empty list launches the wizard, and the second check below decides whether
                // the wizard added a scanner.
                if (pScanners.Count == 0)
                {
                    InfoMsg("No configured scanners found, launching Scanner Wizard" + " -- Scanners.ScannerWizard");
                    pScanners.ScannerWizard("CSDK Ipro Sample", IntPtr.Zero, false);
                }
                if (pScanners.Count == 0)
                {
                    InfoMsg("No configured scanner found. Skipping rest of the sample code.");
                }
                else
                {
                    InfoMsg("Creating an empty document -- Documents.Add");
                    Console.Engine.GetDocuments(out pDocs);
                    pDocs.Add(out pDoc);

                    InfoMsg("Set gray-to-B/W conversion mode -- Document.Conversion");
                    InfoMsg("Automatic adaptive thresholding -- CNV_AUTO");
                    // Set before the scan so that the conversion applies while the gray image is
                    // loaded into the document.
                    pDoc.Conversion = IMG_CONVERSION.CNV_AUTO;

                    InfoMsg("Accessing the first available scanner -- Scanners.Item");
                    // Always uses the scanner at index 0, even when several are configured.
                    pScanners.GetItem(0, ref pScanner);
                    InfoMsg("Initializing the selected scanner -- Scanner.Init");
                    pScanner.Init(false, "");

                    InfoMsg("Ask whether the scanner supports grayscale scanning -- Scanner.AvailableColorModes");
                    RSDII nAvailColorMode = pScanner.AvailableColorModes;
                    RSDII nColorMode;
                    // Masks the reported modes against both gray flags. If neither bit is set the
                    // scan falls back to GRAY2, and the log notes that adaptive thresholding is
                    // not used.
                    if ((nAvailColorMode & (RSDII.RSD_GRAY256 | RSDII.RSD_GRAY16)) == 0)
                    {
                        ApiMsg("The scanner does not support grayscale scanning!");
                        ApiMsg("Scanning without Automatic adaptive thresholding.");
                        nColorMode = RSDII.RSD_GRAY2;
                    }
                    else
                    {
                        // 256-level gray is preferred. A scanner reporting GRAY16 and GRAY256 gets
                        // GRAY256, and one reporting only GRAY16 gets GRAY16.
                        nColorMode = ((nAvailColorMode & RSDII.RSD_GRAY256) != 0) ?
                            nColorMode = RSDII.RSD_GRAY256 : nColorMode = RSDII.RSD_GRAY16;
                    }

                    InfoMsg("Set grayscale level (bits/pixel) -- Scanner.ColorMode");
                    pScanner.ColorMode = nColorMode;
                    InfoMsg("Set the scanning resolution -- Scanner.Resolution");
                    pScanner.Resolution = nResolution;

                    InfoMsg("Loading the image from the scanner -- Document.ScanImage");
                    pDoc.GetWFHandler(out pWFHandler);
                    pWFHandler.ClearTempParams();
                    // The scanner name passed as a temporary parameter tells the scan workflow
                    // which device to use.
                    pWFHandler.SetTempParam(WFStepParameters.SP_SCI_SCANNERNAME, pScanner.Name);
                    pWFHandler.CreateWF(
                        Convert.ToInt32(IWFTYPE.IWFT_SCAN_RECOGNIZE_CCR), null, null);
                    // Synchronous, so the page count read below reflects the finished scan.
                    pWFHandler.StartWorkflow(true, WFPROCMODE.WFP_SYNCHRON, ref pWFProcInfo);
                    
                    pDoc.GetPages(ref pPages);
                    ApiMsg("Number of scanned pages = {0:d}", pPages.Count);
                    // The save is skipped when the scan produced no pages, for example when the
                    // feeder was empty.
                    if (pPages.Count > 0)
                    {
                        InfoMsg("Save the image as a TIFF file -- Document.SaveImages");
                        pDoc.SaveImages(MkOutputPath(strOutput),
                            IMF_FORMAT.IMF_TIFF, true,
                            null, null,
                            null, null);
                    }
                }

                InfoMsg("End of Sample32 program");
            }
            catch (COMException cEx)
            {
                // COM errors print a hex code and message; other exceptions print only the
                // message.
                ErrMsg("Error code = {0:x} {1:s}", cEx.ErrorCode, cEx.Message);
            }
            catch (Exception ex)
            {
                ErrMsg("Error code = {0:s}", ex.Message);
            }
            finally
            {
                // Each wrapper is checked for null, since an early exception or the no-scanner
                // branch can leave it unassigned.
                if (pWFHandler != null) pWFHandler.Dispose();
                if (pWFProcInfo != null) pWFProcInfo.Dispose();
                if (pDocs != null) pDocs.Dispose();
                if (pDoc != null) pDoc.Dispose();
                if (pScanners != null) pScanners.Dispose();
                if (pScanner != null) pScanner.Dispose();
                if (pPages != null) pPages.Dispose();
            }
        }
    }
}
