/*
 * Builds a spelling user dictionary holding one fixed word, saves it into a new document, and then
 * recognizes an image with checking limited to that dictionary. The dictionary is created, filled,
 * saved with SaveAs and closed through the engine's UDManager. The document then refers to it by
 * the saved name, so SaveAs has to come before SetUserDictionary. Recognition runs as one
 * synchronous workflow that loads the input, recognizes it and writes text.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    public class RecSample31 : RecSampleBase, IRecSamplex
    {
        public string GetDescription()
        {
            return "RECOGNIZING WITH UD-CHECKING. MAINTAINING THE USER DICTIONARY.\r\n" +
                "Creating a new User dictionary. " +
                "Adding items (literals) to the User dictionary. " +
                "Recognition using the User dictionary only.";
        }
        /// <summary>
        /// Lists the engine members this sample uses; the host only displays the list.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList(); 
                FuncList.Add("Engine.Documents");
            FuncList.Add("Engine.UDManager");
            FuncList.Add("Documents.Add");
                FuncList.Add("WFHandler.ClearTempParams");
                FuncList.Add("WFHandler.CreateWF");
                FuncList.Add("WFHandler.AddWFInput");
                FuncList.Add("WFHandler.AddWFOutput");
                FuncList.Add("Document.Check");
                FuncList.Add("Document.Correction");
                FuncList.Add("Document.SpellLanguage");
                FuncList.Add("Document.SetUserDictionary");
                FuncList.Add("Document.Close");
            FuncList.Add("UDManager.Create");
            FuncList.Add("UDManager.SaveAs");
            FuncList.Add("UDManager.UDSections");
            FuncList.Add("UDManager.Close");
            FuncList.Add("UDSections.Add");
            FuncList.Add("UDSection.UDItems");
            FuncList.Add("UDItems.Add");
    }
        /// <summary>
        /// Reports file input enabled and returns the image name that the workflow loads.
        /// </summary>
        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = true;
            input = strInput;
        }

        /// <summary>
        /// Reports file output enabled and returns the text file that the workflow writes.
        /// </summary>
        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = true;
            output = strOutput;
        }

        static string strInput = "SAMPLE1.TIF";
        static string strOutput = "SAMPLE31.TXT";
        /// <summary>
        /// The dictionary file, section and word names are local constants that feed the UDManager
        /// calls.
        /// </summary>
        public void Do()
        {
            Documents pDocs = null; Document pDoc = null;
            UDManager pUDM = null; UDSections pUDSects = null; UDSection pUDSect = null;
            UDItems pUDItems = null; UDItem pUDItem = null;
            WFHandler pWFHandler = null; WFProcInfo pWFProcInfo = null;
            string strUserDictName = "USERDICT.DIC";
            string strSectionName = "SectionA";
            string strItemName = "RECOGNITA";
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample31 **");
                Console.Engine.GetDocuments(out pDocs);
                pDocs.Add(out pDoc);

                InfoMsg("** Creating a new spelling user dictionary:");
                Console.Engine.GetUDManager(ref pUDM);
                // Create starts a new empty dictionary in the manager, and the section and item
                // calls below add to it.
                pUDM.Create();

                InfoMsg("** Adding word to the user dictionary");
                pUDM.GetUDSections(ref pUDSects);
                pUDSects.Add(strSectionName, ref pUDSect);
                pUDSect.GetUDItems(ref pUDItems);
                // Adds the single word as UD_FIXED to the section created just above.
                pUDItems.Add(strItemName, ITEMATTRIBUTE.UD_FIXED, ref pUDItem);

                InfoMsg("- Saves the user dictionary to the document-- UDManager.SaveAs");
                // Saves under strUserDictName inside pDoc; SetUserDictionary uses this same name
                // later.
                pUDM.SaveAs(strUserDictName, pDoc);

                InfoMsg("- Closes user dictionary -- UDManager.Close");
                // The dictionary is closed once saved, because from here on the document reaches
                // it by name.
                pUDM.Close();

                InfoMsg("** Recognizing with user dictionary:");
                InfoMsg("Enable spell after recognition -- Document.Check");
                pDoc.Check = true;
                InfoMsg("Enable correction of misrecognized words -- Document.Correction");
                pDoc.Correction = true;
                InfoMsg("Disable any spell language  -- Document.SpellLanguage");
                // ~0 is -1 with all bits set, cast to LANGUAGES; the log line states the intent
                // that no spell language is used, leaving only the user dictionary.
                pDoc.SpellLanguage = (LANGUAGES)~0;
                InfoMsg("Set User Dictionary  -- Document.UserDictionary");
                pDoc.SetUserDictionary(strUserDictName, true);

                InfoMsg("Processing the specified image");
                pDoc.GetWFHandler(out pWFHandler);
                // Clears any earlier temporary parameters, then turns auto-proofreading off for
                // this run only.
                pWFHandler.ClearTempParams();
                InfoMsg("Disable auto proofread feature");
                pWFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false);
                pWFHandler.CreateWF(
                    Convert.ToInt32(IWFTYPE.IWFT_RECOGNIZE_CCRW), null, null);
                pWFHandler.AddWFInput(MkInputPath(strInput));
                pWFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");
                // A synchronous run, so the output file is complete when this call returns.
                pWFHandler.StartWorkflow(true, WFPROCMODE.WFP_SYNCHRON, ref pWFProcInfo);

                InfoMsg("End of Sample31 program");
            }
            catch (COMException cEx)
            {
                // COM errors are printed with a hex code and message; all other exceptions print
                // only the message.
                ErrMsg("Error code = {0:x} {1:s}", cEx.ErrorCode, cEx.Message);
            }
            catch (Exception ex)
            {
                ErrMsg("Error code = {0:s}", ex.Message);
            }
            finally
            {
                // Any wrapper can be null after an early exception, so each one is checked before
                // Dispose.
                if (pWFHandler != null) pWFHandler.Dispose();
                if (pWFProcInfo != null) pWFProcInfo.Dispose();
                if (pDocs != null) pDocs.Dispose();
                if (pDoc != null) pDoc.Dispose();
                if (pUDM != null) pUDM.Dispose();
                if (pUDSects != null) pUDSects.Dispose();
                if (pUDSect != null) pUDSect.Dispose();
                if (pUDItems != null) pUDItems.Dispose();
                if (pUDItem != null) pUDItem.Dispose();
            }
        }
    }
}
