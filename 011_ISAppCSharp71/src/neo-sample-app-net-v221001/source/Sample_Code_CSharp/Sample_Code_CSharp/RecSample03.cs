/*
 * Runs a single-step preprocessing demonstration on a one-page black-and-white image. Do sets
 * deskew, rotation and inversion modes on a new Document before any image exists, echoing the
 * stored values back. It then loads the input through a one-step input-file workflow. Calling
 * ImagePreprocess on the first page applies those document settings, and the preprocessed image is
 * saved as PCX. Engine objects are released in the finally block regardless of outcome.
 */
using System;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    public class RecSample03 : RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        // input/output paths
        private static String strInput = "SAMPLE1.TIF";
        private static String strOutput = "SAMPLE03.PCX";

        public RecSample03()
        {
        }

        public string GetDescription()
        {
            return 	"IMAGE PREPROCESSING IN ONE STEP: INVERTING, DESKEWING AND ROTATING.\r\n" +

                "Loading a B/W image from a single-page image file. " +
                "Forcing image inversion, automatic image rotation and " +
                "deskewing. Saving the preprocessed image.";

        }

        /// <summary>
        /// Returns display names of the API members used; the list is rebuilt on each call and
        /// nothing in it is executed.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList();
            FuncList.Add("Documents.Add");
            FuncList.Add("Document.Deskew");
            FuncList.Add("Document.Rotation");
            FuncList.Add("Document.Inversion");
            FuncList.Add("Document.Close");
            FuncList.Add("Page.ImagePreprocess");
            FuncList.Add("Document.WFHandler");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Page.SaveImage");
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
            // Initialised to null so the finally block disposes only objects that were actually
            // created.
            Documents docs = null;
            Document doc = null;
            Pages pages = null;
            Page page = null;
            WFHandler wfHandler = null;
            WFProcInfo procInfo = null;

            // Local starting values; deskew and inversion are written to the document below, while
            // the rotation value is overwritten by a read before being used.
            IMG_ROTATE imgRotate = IMG_ROTATE.ROT_NO;
            IMG_DESKEW imgDeskew = IMG_DESKEW.DSK_AUTO;
            IMG_INVERT imgInvert = IMG_INVERT.INV_YES;

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample03 **");
                (Console.Engine).GetDocuments(out docs);
                docs.Add(out doc);

                InfoMsg("Set Deskewing mode -- Document.Deskew");
                // The document settings are set before the image is loaded and before
                // ImagePreprocess, which uses whatever the document holds at that point.
                doc.Deskew = imgDeskew;
                InfoMsg("Get Image Deskewing mode -- Document.Deskew");
                // Read back after writing, so the printed value is what the document actually
                // stored.
                imgDeskew = doc.Deskew;
                ApiMsg("Current image deskew setting = {0}", imgDeskew.ToString());

                InfoMsg("Get default image rotation -- Document.Rotation");
                // Read before the assignment below, so the printed rotation is the document's
                // prior setting, not ROT_AUTO.
                imgRotate = doc.Rotation;
                ApiMsg("Current image rotation setting = {0}", imgRotate.ToString());
                InfoMsg("Set image rotation -- Document.Rotation");
                doc.Rotation = IMG_ROTATE.ROT_AUTO;

                InfoMsg("Set Inversion mode -- Document.Inversion");
                doc.Inversion = imgInvert;
                InfoMsg("Get Image Inversion mode -- Document.Inversion");
                imgInvert = doc.Inversion;
                ApiMsg("Current image inversion setting = {0}", imgInvert.ToString());

                InfoMsg("Loading the specified image -- Document.LoadImage");
                doc.GetWFHandler(out wfHandler);
                wfHandler.ClearTempParams();
                // Builds a one-step input-file workflow; ClearTempParams runs first so no earlier
                // temporary workflow parameters carry over.
                wfHandler.CreateWF(Convert.ToInt32((IWFTYPE.WFTYPE_INPUTFILE)), null, null);
                wfHandler.AddWFInput(MkInputPath(strInput), null);
                // Loading happens by running the workflow; the document has no page until this
                // returns.
                wfHandler.StartWorkflow(true, WFPROCMODE.WFMODE_SAFE, ref procInfo);

                InfoMsg("Image preprocessing using current settings -- Image.Preprocess");
                doc.GetPages(ref pages);
                // Index 0 selects the first page, which is the only one for the single-page input.
                pages.GetItem( 0, ref page);
                page.ImagePreprocess();

                InfoMsg("Save image file -- Image.Save()");
                // Writes the image variant selected by IMAGE_INVERTED_PREPROCESSED, which is the
                // one ImagePreprocess just produced.
                page.SaveImage(MkOutputPath(strOutput), IMF_FORMAT.FF_PCX, IMAGEINDEX.IMAGE_INVERTED_PREPROCESSED,false);
                ApiMsg("Image saved in file SAMPLE03.PCX.");

                InfoMsg("End of Sample03 program");

            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM errors show their HRESULT in hex; other exceptions only their message. The
                // return still runs the finally block.
                ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
                return;
            }
            catch (System.Exception e)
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
