/*
 * Recognizes a single-page TIFF without writing a file, then reads the recognized characters back
 * from the active page in memory. Do builds a workflow from load and recognize step flags rather
 * than a predefined type, and adds an input but no output. After the run it calls CharacterArray
 * on the active page, prints the array length, and prints up to the first 20 characters. COM
 * objects are released in the finally block.
 */
namespace ISAppCSharp71
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Galtarix.OmniPageCSDK.IproPlus;

    public class RecSample12 : RecSampleBase, IRecSamplex
    {
        #region IRecSamplex impl.

        public string GetDescription()
        {
            return "RECOGNIZING, EXPORT THROUGH MEMORY.\r\n"
                + "Loading a B/W image from a single-page image file. Exporting the output to the application through memory.";
        }

        public void GetFunctionList(out ArrayList FuncList)
        {
            FuncList = new ArrayList();
            FuncList.Add("Engine.Documents");
            FuncList.Add("Documents.Add");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.AddWFOutput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Document.ActivePage");
            FuncList.Add("Document.Close");
            FuncList.Add("Page.CharacterArray");
        }

        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = true;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out string output)
        {
            // Output is disabled and shown as "Memory" because Do adds no workflow output; the
            // result is read from the page instead.
            bEnabled = false;
            output = "Memory";
        }

        public void Do()
        {
            Documents pDocs = null;
            Document pDoc = null;
            WFHandler pHand = null;
            WFProcInfo pProc = null;
            Page pPage = null;
            IPROCHARACTER[] Chars = null;

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample12 **");

                Console.Engine.GetDocuments(out pDocs);
                pDocs.Add(out pDoc);

                // Processing the specified image
                InfoMsg("Processing the specified image");
                pDoc.GetWFHandler(out pHand);
                pHand.ClearTempParams();
                // Step flags are OR-ed together in place of an IWFTYPE value; the export step is
                // left out, which is why no AddWFOutput follows.
                pHand.CreateWF(WFStepFlag.CWFF_LOADIMG | WFStepFlag.CWFF_RECOGNIZE 
                                | WFStepFlag.IWFT_WFS_DIRECT, null, null);
                pHand.AddWFInput(MkInputPath(strInput), null);
                pHand.StartWorkflow(true, WFPROCMODE.WFM_ALL, ref pProc);

                InfoMsg("Get a pointer to the recognized text -- Document.ActivePage.CharacterArray");
                pDoc.GetActivePage(ref pPage);
                // Read after StartWorkflow returns, so the array holds what the run recognized on
                // the active page.
                Chars = pPage.CharacterArray(null, null);

                ApiMsg("Length of the text buffer: {0:d}", Chars.Length);
                InfoMsg("  # Your APP can process the text here! #");

                // At this point our APP can process the copied text, but we'll just print the beginning of it
                string strChars = "";
                // Each element adds one character, so the preview stops at 20. For example, 150
                // elements give the first 20 characters, 5 elements give all 5, and an empty array
                // leaves strChars empty.
                foreach (IPROCHARACTER character in Chars)
                {
                    strChars += Convert.ToChar(character.Code).ToString();
                    if (strChars.Length == 20) break;
                }

                ApiMsg("The beginning of the recognized text is: {0:s}...", strChars);

                // Well, that's all for this time!
                InfoMsg("End of Sample12 program");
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
                // Chars is a managed array, so only the COM objects are disposed here, each one
                // only if it was obtained.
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
                if (pPage != null)
                {
                    pPage.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// Only an input name is needed, since the result never leaves memory.
        /// </summary>
        private static string strInput = "SAMPLE1.TIF";
    }
}
