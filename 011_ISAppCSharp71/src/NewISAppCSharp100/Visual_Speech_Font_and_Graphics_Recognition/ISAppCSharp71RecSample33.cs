/*
 * Recognizes checkbox marks on an image whose zones come from a zone file, then prints YES, NO or
 * Rejected for each mark next to a fixed label. It checks that the OMR module is installed, logs
 * and then sets the document's frame and sensitivity options, and runs one synchronous workflow
 * built from step flags for loading, zoning with the zone file, and recognition. Zone results are
 * read back in order from the active page's character collection, and per-zone wrappers are
 * released inside the loop.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    public class RecSample33 : RecSampleBase, IRecSamplex
    {
        public string GetDescription()
        {
            return "RECOGNIZING OPTICAL MARKS.\r\n" +
                "Loading an image. Loading a Zone file. Recognizing optical marks (checkboxes). " +
                "Using Character collection. Displaying the result.";
        }
        /// <summary>
        /// Lists the engine members used; the host only displays the list.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList(); 
            FuncList.Add("Engine.Documents");
                FuncList.Add("Engine.ModuleInfos");
            FuncList.Add("ModuleInfo.Version");
                FuncList.Add("Documents.Add");
                FuncList.Add("WFHandler.ClearTempParams");
                FuncList.Add("WFHandler.CreateWF");
                FuncList.Add("WFHandler.AddWFInput");
                FuncList.Add("WFHandler.StartWorkflow");
                FuncList.Add("Document.ActivePage");
                FuncList.Add("Document.Close");
                FuncList.Add("Document.OMRFrame");
                FuncList.Add("Document.OMRSensitivity");
                FuncList.Add("Page.OCRZones");
                FuncList.Add("Page.Characters");
                FuncList.Add("OCRZones.Count");
                FuncList.Add("Character.Code");
        }
        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = true;
            input = strInput;
        }

        /// <summary>
        /// Results go to the log instead of a file, so output reports disabled with "Memory" as a
        /// label.
        /// </summary>
        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = false;
            output = "Memory";
        }

        /// <summary>
        /// Zone template passed to the workflow, resolved through the same input path as the image.
        /// </summary>
        static string strZone = "MIX_OMR.ZON";
        /// <summary>
        /// Labels paired by index with OCR zones in order: zone 0 prints as Apple, zone 1 as Grape,
        /// zone 2 as Peach.
        /// </summary>
        static string[] LeadingTxt = 
    {
			"Apple",
			"Grape",
			"Peach"
	};
        static string strInput = "MIXED.TIF";
        public void Do()
        {
            Documents pDocs = null; Document pDoc = null;
            WFHandler pWFHandler = null; WFProcInfo pWFProcInfo = null;
            ModuleInfos pModuleInfos = null; ModuleInfo pModuleInfo = null;
            OCRZones pOCRZones = null; Page pPage = null;
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample33 **");
                InfoMsg("Check whether the RM_OMR recognition module is available" + " -- Engine.ModuleInfos");
                Console.Engine.GetModuleInfos(ref pModuleInfos);
                // A Version of zero or less means the OMR module is missing, and the sample stops
                // there.
                pModuleInfos.GetItem((int)(KRECMODULES.INFO_OMR), ref pModuleInfo);
                if (pModuleInfo.Version <= 0)
                {
                    ErrMsg("The RM_OMR recognition module is not installed !");
                }
                else
                {
                    Console.Engine.GetDocuments(out pDocs);
                    pDocs.Add(out pDoc);

                    InfoMsg("Inquiring the OMR recognition parameters");
                    // Logs the current settings before they are overwritten, so the defaults can
                    // be seen.
                    ApiMsg("frame detection = {0:s}, sensitivity = {1:s}",
                        pDoc.OMRFrame.ToString(), pDoc.OMRSensitivity.ToString());

                    InfoMsg("Set the OMR recognition parameters");
                    pDoc.OMRFrame = OMR_FRAME.FRAME_YES;
                    pDoc.OMRSensitivity = OMR_SENSE.SENSE_NORMAL;

                    InfoMsg("Recognize MIXED.TIF file");
                    pDoc.GetWFHandler(out pWFHandler);
                    pWFHandler.ClearTempParams();
                    // The zone file path is given through SP_ATM_TEMPFILENAME, and the zoning step
                    // uses it in place of automatic zoning.
                    pWFHandler.SetTempParam(WFStepParameters.SP_ATM_TEMPFILENAME, MkInputPath(strZone));
                    // The workflow is composed directly from step flags: load, zone, recognize. No
                    // output step is added, so results stay in the document.
                    pWFHandler.CreateWF(
                        Convert.ToInt32(WFStepFlag.CWFF_LOADIMG | WFStepFlag.CWFF_ZONEIMG
                            | WFStepFlag.CWFF_RECOGNIZE | WFStepFlag.IWFT_WFS_DIRECT), null, null);
                    pWFHandler.AddWFInput(MkInputPath(strInput));
                    pWFHandler.StartWorkflow(true, WFPROCMODE.WFP_SYNCHRON, ref pWFProcInfo);

                    InfoMsg("We simply display the recognized information.");
                    pDoc.GetActivePage(ref pPage);
                    pPage.GetOCRZones(ref pOCRZones);

                    string str;
                    // Stops at whichever is smaller. With 5 zones and 3 labels the loop runs 3
                    // times, and with 2 zones it runs twice.
                    long nCount = Math.Min(pOCRZones.Count, LeadingTxt.Length);
                    for (int i = 0; i < nCount; ++i)
                    {
                        Character pChar = null;
                        Characters pChars = null;
                        try
                        {
                            // Takes the characters of zone i; Type.Missing leaves the optional
                            // second argument at its default.
                            pPage.Characters((object)i, System.Type.Missing, ref pChars);
                            pChars.GetItem(0, ref pChar);
                            // Only the first character is read. '0' maps to NO, '1' maps to YES,
                            // and any other code counts as Rejected.
                            if (pChar.Code == Convert.ToInt32('0'))
                                str = "NO";
                            else if (pChar.Code == Convert.ToInt32('1'))
                                str = "YES";
                            else
                                str = "Rejected";

                            LoopMsg("{0:s}: {1:s}", LeadingTxt[i], str);
                        }
                        finally
                        {
                            // Per-zone wrappers are released on every iteration, even if reading a
                            // character throws.
                            if (pChars != null) pChars.Dispose();
                            if (pChar != null) pChar.Dispose();
                        }
                    }
                }

                InfoMsg("End of Sample33 program");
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
                // Null checks cover wrappers never assigned because of the missing-module branch
                // or an early exception.
                if (pWFHandler != null) pWFHandler.Dispose();
                if (pWFProcInfo != null) pWFProcInfo.Dispose();
                if (pDocs != null) pDocs.Dispose();
                if (pDoc != null) pDoc.Dispose();
                if (pOCRZones != null) pOCRZones.Dispose();
                if (pModuleInfos != null) pModuleInfos.Dispose();
                if (pModuleInfo != null) pModuleInfo.Dispose();
                if (pPage != null) pPage.Dispose();
            }
        }
    }
}
