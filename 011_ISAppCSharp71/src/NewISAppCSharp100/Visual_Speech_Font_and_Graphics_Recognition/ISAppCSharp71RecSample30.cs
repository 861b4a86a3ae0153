/*
 * Runs a handprint recognition sample: it checks that the handprint module is present, loads one
 * image with a first workflow, lays a single user zone over the whole page, and runs a second
 * workflow that recognizes that zone and writes plain text. Both workflows use the same WFHandler
 * and WFProcInfo. Temporary parameters are therefore cleared before each CreateWF, and the first
 * run's info object is disposed before the second run fills it again. Every engine wrapper starts
 * as null so the finally block can release just the ones that were obtained.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    /// <summary>
    /// Sample exposed through IRecSamplex; the host reads its description, member list and file
    /// names, then calls Do.
    /// </summary>
    public class RecSample30 : RecSampleBase, IRecSamplex
    {
        public string GetDescription()
        {
            return "HANDWRITTEN TEXT RECOGNITION.\r\n" +
                "Loading a B/W image containing handwritten English text. " +
                "Creating a page-sized zone for handwritten text recognition. " +
                "Defining a local filter to validate uppercase letters and digits only. " +
                "Recognizing and saving the result.";
        }
        /// <summary>
        /// Lists the engine members this sample touches, as "Object.Member" strings; Do never reads
        /// this list.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList();
            FuncList.Add("Engine.Documents");
                FuncList.Add("Engine.Converters");
                FuncList.Add("Engine.ModuleInfos");
                FuncList.Add("Documents.Add");
                FuncList.Add("Document.ActivePage");
                FuncList.Add("WFHandler.ClearTempParams");
                FuncList.Add("WFHandler.CreateWF");
                FuncList.Add("WFHandler.AddWFInput");
                FuncList.Add("WFHandler.AddWFOutput");
                FuncList.Add("WFHandler.StartWorkflow");
                FuncList.Add("WFHandler.AddPagesByState");
                FuncList.Add("Document.Check");
                FuncList.Add("Document.Correction");
                FuncList.Add("Document.RecognitionLanguages");
                FuncList.Add("Document.Close");
                FuncList.Add("RecognitionLanguage.Enabled");
                FuncList.Add("Page.UserZones");
            FuncList.Add("Page.Image");
            FuncList.Add("UserZones.Add");
            FuncList.Add("UserZone.BoundingRect");
            FuncList.Add("UserZone.FillingMethod");
            FuncList.Add("UserZone.Module");
            FuncList.Add("UserZone.Filter");
            FuncList.Add("Image.ImageInfo");
            FuncList.Add("ImageInfo.Width");
            FuncList.Add("ImageInfo.Height");
                }
        /// <summary>
        /// Input comes from a file, so it reports enabled and returns the static image name that Do
        /// loads.
        /// </summary>
        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = true;
            input = strInput;
        }

        /// <summary>
        /// Output is a file too, so it reports enabled with the text file name that the second
        /// workflow writes.
        /// </summary>
        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = true;
            output = strOutput;
        }

        static string strInput = "DEMOICR2.TIF";
        static string strOutput = "SAMPLE30.TXT";
        /// <summary>
        /// Every step runs synchronously in order: module check, image load, language setup, zone
        /// definition, recognition. Any exception is reported rather than rethrown.
        /// </summary>
        public void Do()
        {
            Documents pDocs = null; Document pDoc = null; ImageInfo pImageInfo = null;
            UserZones pUserZones = null; UserZone pUserZone = null;
            WFHandler pWFHandler = null; WFProcInfo pWFProcInfo = null;
            ModuleInfos pModuleInfos = null; ModuleInfo pModuleInfo = null;
            RecognitionLanguages pRecLangs = null; RecognitionLanguage pRecLang = null;
            Page pPage = null; Image pImage = null;

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample30 **");
                InfoMsg("Check whether the INFO_RER recognition module is available" + " -- Engine.ModuleInfos");
                Console.Engine.GetModuleInfos(ref pModuleInfos);
                // The module table is indexed by the KRECMODULES value; a Version of zero or less
                // is handled as "not installed", and the whole sample is skipped.
                pModuleInfos.GetItem((int)(KRECMODULES.INFO_RER), ref pModuleInfo);
                if (pModuleInfo.Version <= 0)
                {
                    ErrMsg("The INFO_RER handprint recognition module is not installed !");
                }
                else
                {
                    Console.Engine.GetDocuments(out pDocs);
                    pDocs.Add(out pDoc);

                    InfoMsg("Loading the specified image");
                    pDoc.GetWFHandler(out pWFHandler);
                    // Clearing first keeps any parameters left over from an earlier sample out of
                    // this workflow.
                    pWFHandler.ClearTempParams();
                    pWFHandler.CreateWF(
                        Convert.ToInt32(IWFTYPE.IWFT_RECOGNIZE_CC), null, null);
                    pWFHandler.AddWFInput(MkInputPath(strInput));
                    // Passing true with WFP_SYNCHRON makes the call return only after the image is
                    // loaded, so the active page exists for the zone steps below.
                    pWFHandler.StartWorkflow(true, WFPROCMODE.WFP_SYNCHRON, ref pWFProcInfo);

                    InfoMsg("Set current languages -- Document.RecognitionLanguages");
                    pDoc.GetRecognitionLanguages(ref pRecLangs);
                    // After DisableAll only the language at index 0 is enabled, so recognition
                    // uses a single language.
                    pRecLangs.DisableAll();
                    pRecLangs.GetItem(0, ref pRecLang);
                    pRecLang.Enabled = true;

                    InfoMsg("Defining a page-sized zone");
                    pDoc.GetActivePage(ref pPage);
                    pPage.GetImage(ref pImage);
                    // The zone size comes from the unzoned image. For example, a 2480 x 3508 image
                    // gives a rectangle at 0,0 that is 2480 wide and 3508 high, covering the page.
                    pImage.ImageInfo(IMAGEINDEX.IMDI_UNZONED, ref pImageInfo);
                    IPRORECT rcZone = new IPRORECT();
                    rcZone.left = rcZone.top = 0;
                    rcZone.Width = pImageInfo.Width;
                    rcZone.Height = pImageInfo.Height;
                    pPage.GetUserZones(ref pUserZones);
                    // Adds one flow zone; its rectangle, filling method, recognition module and
                    // character filter are set right after.
                    pUserZones.Add(ZONETYPE.WT_FLOW, -1, ref pUserZone);
                    pUserZone.BoundingRect = rcZone;
                    pUserZone.ZoneFillingMethod = FILLINGMETHOD.FM_HANDPRINT;
                    pUserZone.Module = RECOGNITIONMODULE.RM_RER;
                    // The filter flags are ORed, so the zone accepts uppercase letters and digits
                    // together.
                    pUserZone.Filter = (CHR_FILTER.FILTER_UPPERCASE | CHR_FILTER.FILTER_DIGIT);
                    
                    InfoMsg("Processing active page");
                    // Clears the load workflow's parameters so that only the auto-proofread
                    // setting applies to recognition.
                    pWFHandler.ClearTempParams();
                    InfoMsg("Disable auto proofread feature");
                    pWFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false);
                    pWFHandler.CreateWF(
                        Convert.ToInt32(IWFTYPE.IWFT_RECOGNIZE_CCR), null, null);
                    // Pages are selected by state rather than from an input file, so the page
                    // loaded above, with its user zone, is the one that gets recognized.
                    pWFHandler.AddPagesByState(Convert.ToInt32(PAGESTATE.IPP_UZ_AUTO),
                        Convert.ToInt32(PAGESTATE.IPP_EMPTY));
                    pWFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");
                    // The first run's info object is released here because the next StartWorkflow
                    // assigns a new one through the same ref variable.
                    pWFProcInfo.Dispose();
                    pWFHandler.StartWorkflow(true, WFPROCMODE.WFP_SYNCHRON, ref pWFProcInfo);
                }

                InfoMsg("End of Sample30 program");
            }
            catch (COMException cEx)
            {
                // COM failures print the HRESULT in hex with its message; other exceptions print
                // only the message.
                ErrMsg("Error code = {0:x} {1:s}", cEx.ErrorCode, cEx.Message);
            }
            catch (Exception ex)
            {
                ErrMsg("Error code = {0:s}", ex.Message);
            }
            finally
            {
                // Each wrapper may still be null if an exception hit early or the module was
                // missing, hence the checks.
                if (pWFHandler != null) pWFHandler.Dispose();
                if (pWFProcInfo != null) pWFProcInfo.Dispose();
                if (pDocs != null) pDocs.Dispose();
                if (pDoc != null) pDoc.Dispose();
                if (pImageInfo != null) pImageInfo.Dispose();
                if (pUserZones != null) pUserZones.Dispose();
                if (pUserZone != null) pUserZone.Dispose();
                if (pModuleInfos != null) pModuleInfos.Dispose();
                if (pModuleInfo != null) pModuleInfo.Dispose();
                if (pPage != null) pPage.Dispose();
                if (pImage != null) pImage.Dispose();
                if (pRecLangs != null) pRecLangs.Dispose();
                if (pRecLang != null) pRecLang.Dispose();
            }
        }
    }
}
