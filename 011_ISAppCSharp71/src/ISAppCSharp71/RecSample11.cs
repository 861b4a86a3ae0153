/*
 * Recognizes a single-page TIFF into RTF2000 output, then reads the active page's recognition
 * statistics and prints them. Do adds a document, turns off auto proofread and runs a WFT_ROC_EXP
 * workflow. Only after that run returns does it fetch the active page and that page's Statistics
 * object. It prints seven counts and five timings. The other members report the description, the
 * API list and the fixed file names, and COM objects are released in the finally block.
 */
namespace ISAppCSharp71
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Galtarix.OmniPageCSDK.IproPlus;

    public class RecSample11 : RecSampleBase, IRecSamplex
    {
        #region IRecSamplex impl.

        public string GetDescription()
        {
            return "RECOGNIZING, RECOGNITION STATISTICS, WORDPROCESSOR OUTPUT.\r\n"
                + "Quick-recognizing a B/W single-page image file. "
                + "Inquiry and display of recognition statistics. Selecting output format for final output document. ";
        }

        /// <summary>
        /// The list covers every Statistics property printed in Do, in the same order as the output
        /// lines.
        /// </summary>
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
            FuncList.Add("Document.Close");
            FuncList.Add("Page.Statistics");
            FuncList.Add("Statistics.CharNum");
            FuncList.Add("Statistics.WordNum");
            FuncList.Add("Statistics.RejectedCharNum");
            FuncList.Add("Statistics.SuspectWordNum");
            FuncList.Add("Statistics.ZoneNum");
            FuncList.Add("Statistics.TableNum");
            FuncList.Add("Statistics.GraphicsNum");
            FuncList.Add("Statistics.ImageLoadTime");
            FuncList.Add("Statistics.PreprocTime");
            FuncList.Add("Statistics.DecompTime");
            FuncList.Add("Statistics.RecognitionTime");
            FuncList.Add("Statistics.FullRecognitionTime");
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
            // Filled only after the workflow has run, from the page that was recognized.
            Statistics pStats = null;
            WFHandler pHand = null;
            WFProcInfo pProc = null;
            Page pPage = null;

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample11 **");

                // Let's get started by getting the globally used Engine object which holds references
                // to the Documents and Converters containers
                // Then we add a new document to the Console's internal documents container
                Console.Engine.GetDocuments(out pDocs);
                pDocs.Add(out pDoc);

                // Open the specified image file then recognize it into a Word document
                InfoMsg("Processing the specified image");

                pDoc.GetWFHandler(out pHand);
                pHand.ClearTempParams();

                InfoMsg("Disable auto proofread feature");
                // Set after ClearTempParams so it survives the clear, and before CreateWF so the
                // workflow sees it.
                pHand.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

                pHand.CreateWF(Convert.ToInt32(IWFTYPE.WFT_ROC_EXP), null, null);
                pHand.AddWFInput(MkInputPath(strInput), null);
                // Output uses the RTF2000 converter and is written to the file named by strOutput.
                pHand.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.RTF2000");
                pHand.StartWorkflow(true, WFPROCMODE.WFM_ALL, ref pProc);

                // Get statistics
                InfoMsg("Info on the recognition process -- Page.Statistics");
                // The active page is read after StartWorkflow returns, so its statistics describe
                // the recognition that just ran, not an empty page.
                pDoc.GetActivePage(ref pPage);
                pPage.GetStatistics(ref pStats);

                // {0:d} formats each value as a decimal integer, and the padded labels keep the
                // numbers lined up in one column.
                ApiMsg("Recognized characters: {0:d}", pStats.CharNum);
                ApiMsg("Recognized words:      {0:d}", pStats.WordNum);
                ApiMsg("Rejected characters:   {0:d}", pStats.RejectedCharNum);
                ApiMsg("Suspected words:       {0:d}", pStats.SuspectWordNum);
                ApiMsg("Total zone count:      {0:d}", pStats.ZoneNum);
                ApiMsg("Table count:           {0:d}", pStats.TableNum);
                ApiMsg("Graphics count:        {0:d}", pStats.GraphicsNum);

                // Timing values are printed as they come, with the same integer format and no unit
                // conversion.
                ApiMsg("Image loading time:    {0:d}", pStats.ImageLoadTime);
                ApiMsg("Preprocessing time:    {0:d}", pStats.PreprocTime);
                ApiMsg("Decomposition time:    {0:d}", pStats.DecompTime);
                ApiMsg("Recognition time:      {0:d}", pStats.RecognitionTime);
                ApiMsg("Full recognition time: {0:d}", pStats.FullRecognitionTime);

                // Well, that's all for this time!
                InfoMsg("End of Sample11 program");
            }
            catch (COMException exc)
            {
                // COMException is handled first so its error code is shown in hex. Any other
                // exception reports only its message.
                ErrMsg("Error code = {0:x} {1:s}", exc.ErrorCode, exc.Message);
            }
            catch (Exception ex)
            {
                ErrMsg("Error code = {0:s}", ex.Message);
            }
            finally // release unmanaged objects
            {
                // If the workflow throws, pPage and pStats are never assigned, and their null
                // checks skip them.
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
                if (pStats != null)
                {
                    pStats.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// The same static names are used for display and by Do to build paths.
        /// </summary>
        private static string strInput = "SAMPLE5.TIF";
        private static string strOutput = "SAMPLE11.DOC";
    }
}
