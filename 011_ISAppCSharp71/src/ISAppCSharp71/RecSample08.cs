/*
 * Recognizes one black-and-white TIFF into a plain-text file, after listing the engine's
 * converters and configuring the text converter and the document's rejection symbol. Do adds a
 * document to the engine's Documents container and prints every converter's display name and name.
 * It then sets CodePage on "Converters.Text.Text" and the rejection symbol, and only after that
 * builds and starts a WFT_ROC_EXP workflow through the document's WFHandler. The other IRecSamplex
 * members report the description, the API names used and the fixed file names. Every COM object
 * obtained is released in the finally block.
 */
namespace ISAppCSharp71
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Galtarix.OmniPageCSDK.IproPlus;

    public class RecSample08: RecSampleBase, IRecSamplex
    {
        #region IRecSamplex impl.

        public string GetDescription()
        {
            return "RECOGNITION, AND OUTPUT FORMATS."
                +"Loading a B/W image from a single-page image file. Enumeration of available Converters. "
                +"Specifying rejection symbol and code page for the plain text converter. "
                +"Recognition and conversion to the output file specified.";
        }

        public void GetFunctionList(out ArrayList FuncList)
        {
            // A new ArrayList is built on each call, so changes a caller makes to it never reach
            // later calls.
            FuncList = new ArrayList();
            FuncList.Add("Documents.Add");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.AddWFOutput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Document.RejectionSymbol");
            FuncList.Add("Document.Close");
            FuncList.Add("Converter.Name");
            FuncList.Add("Converter.DisplayName");
            FuncList.Add("Converter.Property");
        }

        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = true;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out string output)
        {
            // Both sides are enabled here, and they report the same static names that Do passes to
            // MkInputPath and MkOutputPath.
            bEnabled = true;
            output = strOutput;
        }

        public void Do()
        {
            Documents pDocs = null;
            Document pDoc = null;
            Converters pConvs = null;
            Converter pConv = null;
            WFHandler pHand = null;
            WFProcInfo pProc = null;
            string rejSymbol = "*";
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample08 **");

                // Let's get started by getting the globally used Engine object which holds references to the
                // Documents and Converters containers
                // Then we add a new document to the Console's internal documents container
                Console.Engine.GetDocuments(out pDocs);
                pDocs.Add(out pDoc);

                // Show available converters
                InfoMsg("List of available Converters -- Converter.DisplayName");
                Console.Engine.GetConverters(out pConvs);
                foreach (Converter p in pConvs)
                {
                    // Each converter handed out by the enumerator is disposed as soon as its names
                    // are printed, instead of waiting for the finally block.
                    using (p)
                    {
                        ListMsg("Converter: {0} ({1})", p.DisplayName, p.Name);
                    }
                }

                // Set Code Page for the text converter
                InfoMsg("Set Code Page for the text conversion -- Converter.Property");
                // The name fetched here is the same one passed to AddWFOutput below, and CodePage
                // is set to 437 before StartWorkflow runs.
                pConvs.GetItem("Converters.Text.Text", out pConv);
                pConv["CodePage"] = 437;

                // Specify the rejection symbol (the default rejection symbol is for the original document)
                InfoMsg("Set the symbol for unrecognized chars -- Document.RejectionSymbol");
                // Set on the document before the workflow is created and started, so the symbol is
                // already in place when recognition runs.
                pDoc.RejectionSymbol = rejSymbol;

                // Open the specified image file then recognize it into a text file
                InfoMsg("Processing the specified image");

                pDoc.GetWFHandler(out pHand);
                pHand.ClearTempParams();

                InfoMsg("Disable auto proofread feature");
                // Comes after ClearTempParams, so the clear cannot undo it; each sample sets it
                // again for its own run.
                pHand.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

                pHand.CreateWF(Convert.ToInt32(IWFTYPE.WFT_ROC_EXP), null, null);
                pHand.AddWFInput(MkInputPath(strInput), null);
                pHand.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");
                // The workflow type, the single input and the single output must all be set up
                // before this call starts the run.
                pHand.StartWorkflow(true, WFPROCMODE.WFM_ALL, ref pProc);

                // Well, that's all for this time!
                InfoMsg("End of Sample08 program");
            }
            catch (COMException exc)
            {
                // COMException has to be caught before the general Exception it derives from.
                // {0:x} prints ErrorCode in lowercase hex, so -1 shows as ffffffff.
                ErrMsg("Error code = {0:x} {1:s}", exc.ErrorCode, exc.Message);
            }
            catch (Exception ex)
            {
                ErrMsg("Error code = {0:s}", ex.Message);
            }
            finally // release unmanaged objects
            {
                // Each release is guarded by a null check, so if an early call throws, only the
                // objects already handed out are disposed.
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
            }
        }

        #endregion

        /// <summary>
        /// Static names are shared by GetInput, GetOutput and Do, so the displayed names always
        /// match the files actually processed.
        /// </summary>
        private static string strInput = "SAMPLE1.TIF";
        private static string strOutput = "SAMPLE08.TXT";
    }
}
