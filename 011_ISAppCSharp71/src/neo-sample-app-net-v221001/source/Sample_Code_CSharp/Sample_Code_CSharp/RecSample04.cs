/*
 * Shows the preprocessing operations applied one at a time instead of in a single call. Do
 * switches off every automatic despeckle, inversion, rotation and deskew setting on a new
 * Document, so the loaded image is changed only by the explicit calls that follow. After loading
 * the input through a one-step workflow it takes the first page's Image and applies despeckle,
 * left rotation, whole-image inversion and deskew in that order. It then saves the result as TIFF
 * G4. All engine objects are disposed in the finally block on success or failure.
 */
using System;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    public class RecSample04 : RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        // input/output paths
        private static String strInput = "NOISY_BW.TIF";
        private static String strOutput = "SAMPLE04.TIF";

        public RecSample04() : base()
        {
        }

        public string GetDescription()
        {
            return "IMAGE PREPROCESSING STEPS PERFORMED SEPARATELY.\r\n" +
                "Loading a B/W image from a single-page image file. " +
                "Step 1: Despeckling the image. " +
                "Step 2: Rotating the image. " +
                "Step 3: Inverting the image. " +
                "Step 4: Deskewing the image. " +
                "Saving the preprocessed image.";

        }

        /// <summary>
        /// Provides display names of the API members this sample uses; a fresh list is built per
        /// call and nothing in it is invoked.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList();
            FuncList.Add("Document.DespeckleMode");
            FuncList.Add("Document.Inversion");
            FuncList.Add("Document.Rotation");
            FuncList.Add("Document.Deskew");
            FuncList.Add("Document.WFHandler");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Document.Pages");
            FuncList.Add("Document.Close");
            FuncList.Add("Pages.Item");
            FuncList.Add("Page.Image");
            FuncList.Add("Page.SaveImage");
            FuncList.Add("Image.Despeckle");
            FuncList.Add("Image.Rotate");
            FuncList.Add("Image.Invert");
            FuncList.Add("Image.Deskew");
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
            // Null until obtained, so the finally block skips objects that were never created.
            Documents docs = null;
            Document doc = null;
            Pages pages = null;
            Page page = null;
            Image image = null;
            WFHandler wfHandler = null;
            WFProcInfo procInfo = null;
            ImageInfo imgInfo = null;
            IPRORECT rect;
            // Passed unchanged to Image.Deskew in the last processing step.
            int nSkewThreshold = 50;
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample04 **");

                (Console.Engine).GetDocuments(out docs);
                docs.Add(out doc);

                InfoMsg("Disabling Automatic Despeckle -- Document.DespeckleMode");
                // All four automatic modes are disabled before loading, so the loaded image is not
                // already despeckled, inverted, rotated or deskewed when the manual steps run.
                doc.DespeckleMode = false;

                InfoMsg("Disabling Automatic Inversion -- Document.Inversion");
                doc.Inversion = IMG_INVERT.INV_NO;

                InfoMsg("Disabling Automatic Rotation -- Document.Rotation");
                doc.Rotation = IMG_ROTATE.ROT_NO;

                InfoMsg("Disabling Automatic Deskew -- Document.Deskew");
                doc.Deskew = IMG_DESKEW.DSK_NO;

                // Echoes the four settings back from the document to confirm they were stored.
                ApiMsg("Current Despeckle Mode = {0}", doc.DespeckleMode);
                ApiMsg("Current Image Inversion Setting = {0}", doc.Inversion.ToString());
                ApiMsg("Current Image Rotation Setting = {0}", doc.Rotation.ToString());
                ApiMsg("Current Image Deskew Setting = {0}", doc.Deskew.ToString());

                InfoMsg("Loading the Specified Image -- Document.LoadImage");
                doc.GetWFHandler(out wfHandler);
                wfHandler.ClearTempParams();
                wfHandler.CreateWF(Convert.ToInt32((IWFTYPE.WFTYPE_INPUTFILE)), null, null);
                wfHandler.AddWFInput(MkInputPath(strInput), null);
                // The one-step input workflow loads the file into the document; pages exist only
                // after it completes.
                wfHandler.StartWorkflow(true, WFPROCMODE.WFMODE_SAFE, ref procInfo);

                doc.GetPages(ref pages);
                pages.GetItem(0, ref page);
                // The page's Image object is the target of the four manual operations; each one
                // acts on the result of the previous.
                page.GetImage(ref image);

                InfoMsg("Perform Image Despeckle -- Image.Despeckle");
                image.Despeckle();

                InfoMsg("Perform Image Rotation -- Image.Rotate");
                image.Rotate(IMG_ROTATE.ROT_LEFT);

                InfoMsg("Perform Image Inversion -- Image.Invert");
                rect = new IPRORECT();
                // The rectangle starts at the origin and its size is read from the current image,
                // so the inversion covers the whole image.
                rect.left = rect.top = 0;
                // Size is queried after Rotate, so the rectangle matches the image as it stands
                // after rotation rather than the loaded dimensions.
                image.ImageInfo(IMAGEINDEX.IMAGE_INVERTED_PREPROCESSED, ref imgInfo);
                rect.Width = imgInfo.Width;
                rect.Height = imgInfo.Height;
                image.Invert(ref rect);

                InfoMsg("Deskewing the image -- Image.Deskew");
                // Deskew runs last, after inversion, on the rotated and inverted image.
                image.Deskew(nSkewThreshold);

                InfoMsg("Save the image as a file -- Page.SaveImage");
                // Writes the IMAGE_INVERTED_PREPROCESSED variant, which carries the changes made
                // by the manual steps, in TIFF G4 format.
                page.SaveImage(MkOutputPath(strOutput), IMF_FORMAT.FF_TIFFG4, IMAGEINDEX.IMAGE_INVERTED_PREPROCESSED,false);
                ApiMsg("Image saved in file SAMPLE04.TIF (in TIFF G4 format).");

                InfoMsg("End of Sample04 program");

            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM errors print their HRESULT in hex, others only their message; the finally
                // block runs after either return.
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
                if (image != null)
                    image.Dispose();
                if (imgInfo != null)
                    imgInfo.Dispose();
            }
        }
    }
}
