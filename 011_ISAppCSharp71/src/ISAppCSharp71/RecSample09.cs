/*
 * Recognizes a single-page TIFF with only English and German enabled, extra characters added, and
 * True Page formatting on the RTF2000 converter. Do adds a document and disables all of its
 * recognition languages, then turns the two wanted ones back on. It sets LanguagePlus and
 * configures the converter, and only then runs a WFT_ROC_EXP workflow whose output names that same
 * converter. The remaining members report the description, the API list and the fixed file names.
 * COM objects are released in the finally block.
 */
namespace ISAppCSharp71
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Galtarix.OmniPageCSDK.IproPlus;

    public class RecSample09: RecSampleBase, IRecSamplex
    {
        #region IRecSamplex impl.

        public string GetDescription()
        {
            return "RECOGNITION OF A MULTILINGUAL DOCUMENT.\r\n"
                +"Loading a B/W image from a single-page image file. Specifying the Language environment "
                +"(language selection and LanguagesPlus characters). "
                +"Recognition. Conversion to Microsoft Word format, retaining formatting information.";
        }

        public void GetFunctionList(out ArrayList FuncList)
        {
            FuncList = new ArrayList();
            FuncList.Add("Documents.Add");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.AddWFOutput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Document.LanguagePlus");
            FuncList.Add("Document.Close");
            FuncList.Add("RecognitionLanguages.DisableAll");
            FuncList.Add("RecognitionLanguage.Enabled");
            FuncList.Add("Converters.Item");
            FuncList.Add("Converter.FormattingLevel");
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
            // Kept in a local variable, not just used inline, so the finally block can release the
            // collection.
            RecognitionLanguages pLangs = null;
            Converters pConvs = null;
            Converter pConv = null;
            WFHandler pHand = null;
            WFProcInfo pProc = null;
            // Assigned to LanguagePlus below; these two accented letters are recognized in
            // addition to the enabled languages.
            string lplus = "éÉ";

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample09 **\n");

                // Let's get started by getting the globally used Engine object which holds references to the
                // Documents and Converters containers
                // Then we add a new document to the Console's internal documents container
                Console.Engine.GetDocuments(out pDocs);
                pDocs.Add(out pDoc);

                // Modifies current recoglangs
                InfoMsg("Set current languages -- Document.RecognitionLanguages\n");
                pDoc.GetRecognitionLanguages(ref pLangs);
                // DisableAll runs first, so once the loop ends only English and German are
                // enabled, whatever the document had on before.
                pLangs.DisableAll();
                // The loop has no break because two IDs are wanted; every language is visited, and
                // each one is disposed right after its check.
                foreach (RecognitionLanguage l in pLangs)
                {
                    using (l)
                    {
                        if (l.ID == LANGUAGES.LANG_ENG || l.ID == LANGUAGES.LANG_GER)
                        {
                            l.Enabled = true;
                        }
                    }
                }

                // Specify additional character
                InfoMsg("Specify additional characters to be recognized -- Document.LanguagePlus\n");
                // Set before the workflow starts, so recognition sees the extra characters.
                pDoc.LanguagePlus = lplus;

                // Get Word Converters
                InfoMsg("Get Word Converter and set formatting level to True Page -- "
                        +"Converter.FormattingLevel\n");
                Console.Engine.GetConverters(out pConvs);
                // This converter name is the one passed to AddWFOutput below, so the
                // FormattingLevel change must happen before StartWorkflow.
                pConvs.GetItem("Converters.Text.RTF2000", out pConv);

                // Set Formatting level
                pConv.FormattingLevel = CONV_FORMATLEVEL.CONV_FORMAT_TRUEPAGE;

                // Open the specified image file then recognize it into a Word document
                InfoMsg("Processing the specified image");

                pDoc.GetWFHandler(out pHand);
                pHand.ClearTempParams();

                InfoMsg("Disable auto proofread feature");
                // Auto proofread is turned off after the clear, so the clear cannot remove the
                // setting.
                pHand.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

                pHand.CreateWF(Convert.ToInt32(IWFTYPE.WFT_ROC_EXP), null, null);
                pHand.AddWFInput(MkInputPath(strInput), null);
                // Output goes through the RTF2000 converter configured above, to the file named by
                // strOutput.
                pHand.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.RTF2000");
                pHand.StartWorkflow(true, WFPROCMODE.WFM_ALL, ref pProc);

                // Well, that's all for this time!
                InfoMsg("End of Sample09 program\n");
            }
            catch (COMException exc)
            {
                // {0:x} prints the COM error code in lowercase hex; other exception types fall
                // through to the plain message below.
                ErrMsg("Error code = {0:x} {1:s}", exc.ErrorCode, exc.Message);
            }
            catch (Exception ex)
            {
                ErrMsg("Error code = {0:s}", ex.Message);
            }
            finally // release unmanaged objects
            {
                // Null checks let a failure at any step release just the objects obtained so far,
                // including the language collection.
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
                if (pConvs != null)
                {
                    pConvs.Dispose();
                }
                if (pConv != null)
                {
                    pConv.Dispose();
                }
                if (pLangs != null)
                {
                    pLangs.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// These names feed both the viewer's input and output fields and the paths used in Do.
        /// </summary>
        private static string strInput = "SAMULLNG.TIF";
        private static string strOutput = "SAMPLE09.DOC";
    }
}
