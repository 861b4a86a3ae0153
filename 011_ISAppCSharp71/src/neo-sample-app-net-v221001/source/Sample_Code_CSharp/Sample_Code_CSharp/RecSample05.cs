/*
 * Saves only a rectangular region of a loaded page, in a format other than the input's. Do creates
 * a Document, loads the input through a one-step input-file workflow and takes the first page. It
 * then writes a fixed square area of that page's preprocessed image to a BMP file with
 * SaveImageArea. Engine objects are disposed in the finally block whether or not the steps
 * succeed.
 */
using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    public class RecSample05 : RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        // input/output paths
        private static String strInput = "SAMPLE1.TIF";
        private static String strOutput = "SAMPLE05.BMP";

        public RecSample05()
        {
        }

        public string GetDescription()
        {
            return "SAVING PART OF AN IMAGE.\n" +

                "Loading a B/W image from a single-page image file. " +
                "Saving a portion of the image using " +
                "different image file format.";

        }

        /// <summary>
        /// Gives display names of the API members used; the list is rebuilt on each call and
        /// nothing in it is invoked.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList();
            FuncList.Add("Documents.Add");
            FuncList.Add("Document.WFHandler");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Document.Pages");
            FuncList.Add("Document.Close");
            FuncList.Add("Pages.Item");
            FuncList.Add("Page.SaveImageArea");
        }
        public void GetInput(out bool bEnabled, out System.String input)
        {
            bEnabled = true;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out System.String output)
        {
            bEnabled = true;
            output = strOutput;
        }

        public void Do()
        {
            // Null until obtained, so cleanup only disposes objects that exist.
            Documents docs = null;
            Document doc = null;
            Pages pages = null;
            Page page = null;
            WFHandler wfHandler = null;
            WFProcInfo procInfo = null;

            // Output format for the saved area; changing it changes the written format, not the
            // output file name.
            IMF_FORMAT imgFormat = IMF_FORMAT.FF_BMP;

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample05 **");

                (Console.Engine).GetDocuments(out docs);
                docs.Add(out doc);

                InfoMsg("Loading the Specified Image -- Document.LoadImage");
                doc.GetWFHandler(out wfHandler);
                wfHandler.ClearTempParams();
                wfHandler.CreateWF(Convert.ToInt32((IWFTYPE.WFTYPE_INPUTFILE)), null, null);
                wfHandler.AddWFInput(MkInputPath(strInput), null);
                // The page is only available after this workflow run has loaded the file into the
                // document.
                wfHandler.StartWorkflow(true, WFPROCMODE.WFMODE_SAFE, ref procInfo);

                doc.GetPages(ref pages);
                // Index 0 is the first page, the only one of the single-page input.
                pages.GetItem(0, ref page);

                InfoMsg("Save portion of the image -- Page.SaveImageArea");
                IPRORECT rect;
                rect = new IPRORECT();
                // The area starts 10 pixels in from the left and top edges and is 290 wide and 290
                // high, so it reaches to 300 in both directions; e.g. a 2000 by 3000 image yields
                // a 290 by 290 BMP cut from near its top-left corner.
                rect.left = rect.top = 10;
                rect.Width = rect.Height = 290;
                // The region is taken from the IMAGE_INVERTED_PREPROCESSED variant of the page,
                // not from the raw file.
                page.SaveImageArea(MkOutputPath(strOutput), imgFormat, ref rect, IMAGEINDEX.IMAGE_INVERTED_PREPROCESSED,false);
                ApiMsg("Part of the image saved in file SAMPLE05.BMP.");

                InfoMsg("End of Sample05 program");

            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM errors print the HRESULT in hex, other exceptions only their message; the
                // finally block still runs after the return.
                ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
                return;
            }
            catch (Exception e)
            {
                ErrMsg("Error code = {0:s}", e.Message);
                return;
            }
            finally
            {
                if (wfHandler != null)
                    wfHandler.Dispose();
                if (procInfo != null)
                    procInfo.Dispose();
                if (docs != null)
                    docs.Dispose();
                if (doc != null)
                    doc.Dispose();
                if (pages != null)
                    pages.Dispose();
                if (page != null)
                    page.Dispose();
            }
        }

    }
}
