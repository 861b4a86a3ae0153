/*
 * Recognizes one TIFF with English as the only language and a character filter of digits,
 * lowercase letters and a few extra characters. A zone file is applied as a template and manual
 * zoning is enabled. Do sets the languages and filters on a new document and sets temp parameters
 * on its WFHandler. It then runs a WFT_ROC_EXP workflow into a text file. After the run, the
 * document's SettingManager saves the current settings to a settings file. COM objects are
 * released in the finally block.
 */
namespace ISAppCSharp71
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Galtarix.OmniPageCSDK.IproPlus;

    public class RecSample10: RecSampleBase, IRecSamplex
    {
        #region IRecSamplex impl.

        public string GetDescription()
        {
            return "RECOGNITION USING CHARACTER SET FILTERING.\r\n"
                + "Loading a B/W image from a single-page image file. "
                + "Specifying the Language environment as the English characters. "
                + "Applying filters and FilterPlus characters. "
                + "Saving all settings to a settings file for future use. "
                + "Recognition and conversion to the final output document.";
        }

        public void GetFunctionList(out ArrayList FuncList)
        {
            FuncList = new ArrayList();
            FuncList.Add("Engine.Documents");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.AddWFOutput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Document.RecognitionLanguages");
            FuncList.Add("RecognitionLanguages.DisableAll");
            FuncList.Add("RecognitionLanguage.ID");
            FuncList.Add("RecognitionLanguage.Enabled");
            FuncList.Add("Document.Filter");
            FuncList.Add("Document.FilterPlus");
            FuncList.Add("SettingManager.Save");
            FuncList.Add("Document.Close");
        }

        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = true;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = true;
            output = strOutput;
        }

        public void Do()
        {
            Documents pDocs = null;
            Document pDoc = null;
            RecognitionLanguages pLangs = null;
            WFHandler pHand = null;
            WFProcInfo pProc = null;
            SettingManager pManager = null;
            // Becomes Document.FilterPlus; the letter e, the period and the comma are allowed in
            // addition to the filter flags.
            string chrPlus = "e.,";

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample10 **");

                // Let's get started by getting the globally used Engine object which holds references
                // to the Documents and Converters containers, then we add a new document to
                // the Console's internal documents container
                Console.Engine.GetDocuments(out pDocs);
                pDocs.Add(out pDoc);

                // Set current recoglanguage
                InfoMsg("Set current recognition language -- Document.RecognitionLanguages");
                pDoc.GetRecognitionLanguages(ref pLangs);
                // Clearing every language first means that enabling English in the loop leaves
                // English as the only recognition language.
                pLangs.DisableAll();
                foreach (RecognitionLanguage l in pLangs)
                {
                    using (l)
                    {
                        if (l.ID == LANGUAGES.LANG_ENG)
                        {
                            l.Enabled = true;
                            // The break stops the search once English is found. using still
                            // disposes l on the way out, and every later language stays off from
                            // DisableAll.
                            break;
                        }
                    }
                }

                // Specify the character filter and specific characters
                InfoMsg("Set current filter and filter plus characters");
                // The three CHR_FILTER flags are combined with bitwise OR. FILTER_PLUS is one of
                // them, alongside the FilterPlus string set on the next line.
                pDoc.Filter = CHR_FILTER.FILTER_DIGIT | CHR_FILTER.FILTER_PLUS
                            | CHR_FILTER.FILTER_LOWERCASE;
                pDoc.FilterPlus = chrPlus;

                // Open the specified image file and recognize it into a text file
                InfoMsg("Processing the specified image");

                pDoc.GetWFHandler(out pHand);
                pHand.ClearTempParams();

                InfoMsg("Disable auto proofread feature");
                pHand.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

                InfoMsg("Applying an external zone file as a template");
                // The zone file path is built with MkInputPath, like the image, not with
                // MkOutputPath. It must be set before CreateWF and StartWorkflow so the run can
                // pick it up.
                pHand.SetTempParam(WFStepParameters.SP_ATM_TEMPFILENAME, MkInputPath(strZone), false);

                InfoMsg("Enabling manual zoning to view result");
                pHand.SetTempParam(WFStepParameters.SP_ATM_MANZONE, true, false);

                // Turns off the overwrite prompt for the export step, so re-running the sample
                // over an existing SAMPLE10.TXT does not stop at a prompt.
                pHand.SetTempParam(WFStepParameters.SP_EXP_OVERWRITEPROMPT, false, false);

                pHand.CreateWF(Convert.ToInt32(IWFTYPE.WFT_ROC_EXP), null, null);
                pHand.AddWFInput(MkInputPath(strInput), null);
                pHand.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");
                // The language, filter and temp-parameter settings above all have to be in place
                // before this call starts the run.
                pHand.StartWorkflow(true, WFPROCMODE.WFM_ALL, ref pProc);

                // Save settings
                InfoMsg("Save all the current settings-- Document.SaveSettings");
                // Settings are saved after the run, on the same document, so the file holds the
                // language, filter and FilterPlus values set above. Because this comes after
                // StartWorkflow, a failed run skips the save.
                pDoc.GetSettingManager(ref pManager);
                pManager.Save(MkOutputPath(strSetting), false, false);

                // Well, that's all for this time!
                InfoMsg("End of Sample10 program");
            }
            catch (COMException exc)
            {
                ErrMsg("Error code = {0:x} {1:s}", exc.ErrorCode, exc.Message);
            }
            catch (Exception ex)
            {
                ErrMsg("Error code = {0:s}", ex.Message);
            }
            finally // release unmanaged objects
            {
                // pManager and pLangs stay null if an earlier step throws, so their checks skip
                // the release.
                if (pHand != null)
                {
                    pHand.Dispose();
                }
                if (pProc != null)
                {
                    pProc.Dispose();
                }
                if (pDocs != null)
                {
                    pDocs.Dispose();
                }
                if (pDoc != null)
                {
                    pDoc.Dispose();
                }
                if (pManager != null)
                {
                    pManager.Dispose();
                }
                if (pLangs != null)
                {
                    pLangs.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// Four fixed names: the image and zone file are built as input paths, and the text and
        /// settings files as output paths.
        /// </summary>
        private static string strInput = "SAMPLE4.TIF";
        private static string strOutput = "SAMPLE10.TXT";
        private static string strZone = "SAMPLE4.ZON";
        private static string strSetting = "SAMPLE10.STS";
    }
}
