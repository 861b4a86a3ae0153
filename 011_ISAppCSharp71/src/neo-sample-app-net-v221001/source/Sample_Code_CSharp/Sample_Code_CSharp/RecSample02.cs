/*
 * Demonstrates the engine's ImageFile API, reporting each step through InfoMsg and ApiMsg. Do
 * loads the input image and prints its size, resolution and pixel depth. It then saves a TIFF
 * copy, reopens that copy, converts it to black and white and saves the result as PCX. Next it
 * looks up text for three fixed error codes. Finally it starts an input workflow on a separately
 * named file with wfhandler_OnWorkflowInfo attached, so workflow errors are printed by that
 * callback. Every engine object Do obtains is disposed in its finally block, whether the steps
 * succeed or throw.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    public class RecSample02 : RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        // input path
        private static String strInput = "LOW_RESOL_COLOR.JPG";

        // output path
        private static String strTempImg = "SAMPLE02.TIF";
        private static String strOutput = "SAMPLE2.PCX";
        /// <summary>
        /// Handed to AddWFInput as it stands, without going through MkInputPath like the other file
        /// names.
        /// </summary>
        private static String strMissingFile = "MissingFile.tif";


        public string GetDescription()
        {
            return 	"USING THE ImageFile OBJECT TO ENHANCE AND BINARIZE A " +
                "LOW RESOLUTION COLOR IMAGE.\r\n" +

                "Inquiry on attributes of the image. Create a copy in TIFF " +
                "format. Convert the TIFF image to B/W with " +
                "Resolution Enhancement option. Saving the image in PCX " +
                "format. Getting detailed error information.";

        }

        /// <summary>
        /// Builds a new list on every call; the entries are display strings naming the API members
        /// the sample touches, and nothing here invokes them.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList();
            FuncList.Add("Engine.GetErrorInfo");
            FuncList.Add("ImageFiles.Add");
            FuncList.Add("ImageFiles.RemoveAll");
            FuncList.Add("ImageFile.Info");
            FuncList.Add("ImageFile.Paletted");
            FuncList.Add("ImageFile.SaveAs");
            FuncList.Add("ImageFile.Convert2BW");
            FuncList.Add("ImageInfo.Width");
            FuncList.Add("ImageInfo.Height");
            FuncList.Add("ImageInfo.DPIX");
            FuncList.Add("ImageInfo.DPIY");
            FuncList.Add("ImageInfo.BytesPerLine");
            FuncList.Add("ImageInfo.BitsPerPixel");
            FuncList.Add("Engine.Documents");
            FuncList.Add("Documents.Add");
            FuncList.Add("Document.WFHandler");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("WFHandler.WorkflowError");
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
            // Every engine object starts as null so the finally block can dispose only those that
            // were actually obtained before a failure.
            ImageFile img = null;
            ImageInfo info = null;
            WFHandler wfHandler = null;
            WFProcInfo procInfo = null;

            Documents docs = null;
            Document doc = null;
            ImageFiles imgs = null;
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample02 **");
                InfoMsg("Loading the specified image -- ImageFiles.Add");

                (Console.Engine).GetImageFiles(ref imgs);
                // The engine's ImageFiles collection opens the input file and hands back an
                // ImageFile through the ref argument.
                imgs.Add(MkInputPath(strInput), ref img);

                InfoMsg("Get information about the specified image -- ImageFile.Info");
                // Page index 0 is queried, so only the first page's attributes are reported for a
                // multi-page input.
                img.Info(0, ref info);

                ApiMsg("Image horizontal size: {0}", info.Width);
                ApiMsg("Image vertical size  : {0}", info.Height);
                ApiMsg("Image horizontal Dot Per Inch: {0}", info.DPIX);
                ApiMsg("Image vertical Dot Per Inch  : {0}", info.DPIY);
                ApiMsg("Length of one pixel line in bytes: {0}", info.BytesPerLine);
                ApiMsg("Bits per Pixel: {0}", info.BitsPerPixel);
                // The paletted-or-grayscale distinction is only printed for 8 bits per pixel; any
                // other depth prints nothing extra.
                if (info.BitsPerPixel == 8)
                {
                    if (img.Paletted(0))
                        ApiMsg("Paletted color image.");
                    else
                        ApiMsg("Grayscale image.");
                }

                InfoMsg("Convert the image to TIFF - most image file operations are available only for TIFF images. -- ImageFile.SaveAs");
                img.SaveAs(MkOutputPath(strTempImg), IMF_FORMAT.FF_TIFF, -1);
                // The source ImageFile is released and the variable cleared before the TIFF copy
                // is opened into it, so a failing Add leaves null and the finally block does not
                // dispose the released object a second time.
                img.Dispose();
                img = null;
                imgs.Add(MkOutputPath(strTempImg), ref img);

                InfoMsg("Convert the TIFF color image to B/W with resolution enhancement in-place. -- ImageFile.Convert2BW");
                // The conversion works on the reopened TIFF copy, not on the original input, so
                // the PCX saved next holds the black-and-white result.
                img.Convert2BW(IMG_CONVERSION.CNV_AUTO, 50, 0, IMG_RESENH.RE_STANDARD, 0);

                InfoMsg("Save the whole image in PCX format -- ImgFile.SaveAs");
                img.SaveAs(MkOutputPath(strOutput), IMF_FORMAT.FF_PCX, -1);
                ApiMsg("Image saved as a PCX image file");

                InfoMsg("Free all resources allocated by the ImageFiles collection -- ImageFiles.RemoveAll");
                imgs.RemoveAll();

                InfoMsg("Some samples on how to get detailed error information");
                String strComponent;
                // The unchecked cast is needed because 0x8004C104 exceeds int.MaxValue; it keeps
                // the same 32 bits as a negative int. The third code has its high bit clear and
                // needs no cast.
                String strDescr = (Console.Engine).GetErrorInfo(unchecked((int)0x8004C104), out strComponent);
                ApiMsg("{0:s} : {1:s}", strComponent, strDescr);
                strDescr = (Console.Engine).GetErrorInfo(unchecked((int)0x8004C608), out strComponent);
                ApiMsg("{0:s} : {1:s}", strComponent, strDescr);
                strDescr = (Console.Engine).GetErrorInfo(0x0004C902, out strComponent);
                ApiMsg("{0:s} : {1:s}", strComponent, strDescr);

                InfoMsg("Sample on how to get detailed workflow error information");
                InfoMsg("Creating an empty document -- Documents.Add");
                (Console.Engine).GetDocuments(out docs);
                docs.Add(out doc);
                doc.GetWFHandler(out wfHandler);

                InfoMsg("Set the user callback function.");
                // The callback must be attached before StartWorkflow runs, or errors raised during
                // the workflow would not reach it.
                wfHandler.OnWorkflowInfo += new Galtarix.OmniPageCSDK.IproPlus.WFHandler.WorkflowInfoHandler(wfhandler_OnWorkflowInfo);

                InfoMsg("Loading the 'MissingFile.tif' image -- Document.LoadImage");
                wfHandler.ClearTempParams();
                wfHandler.CreateWF(Convert.ToInt32((IWFTYPE.WFTYPE_INPUTFILE)), null, null);
                wfHandler.AddWFInput(strMissingFile, null);
                // Runs the one-step input workflow just built, with the single file added above as
                // its only input.
                wfHandler.StartWorkflow(true, WFPROCMODE.WFMODE_SAFE, ref procInfo);

                InfoMsg("End of Sample02 program");

            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM failures print their HRESULT in hex; the general handler below has only a
                // message. Returning here still runs the finally block.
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
                // A new delegate for the same instance method compares equal to the one added, so
                // this detaches the callback before wfHandler itself is disposed.
                if (wfHandler != null)
                    wfHandler.OnWorkflowInfo -= new Galtarix.OmniPageCSDK.IproPlus.WFHandler.WorkflowInfoHandler(wfhandler_OnWorkflowInfo);

                if (img != null)
                    img.Dispose();
                if (info != null)
                    info.Dispose();
                if (wfHandler != null)
                    wfHandler.Dispose();
                if (procInfo != null)
                    procInfo.Dispose();
                if (docs != null)
                    docs.Dispose();
                if (doc != null)
                    doc.Dispose();
                if (imgs != null)
                    imgs.Dispose();
            }
        }
        /// <summary>
        /// Workflow event callback: reports step, object and text for error-severity events only,
        /// and disposes everything it was handed or fetched.
        /// </summary>
        private void wfhandler_OnWorkflowInfo(WFHandler Handler, WFSEVERITY Severity, WFInfoTag Info)
        {
            // Events of any other severity return at once, before any object is fetched, so
            // nothing is disposed for them.
            if (Severity != WFSEVERITY.WFSEV_WF_ERROR)
                return;

            WFStep step = null;
            WFObject obj = null;
            try
            {
                // Step and object come back through ref arguments and are disposed in the finally
                // block even if printing throws.
                Info.GetWFStep(ref step);

                Info.GetWFObject(ref obj);

                ApiMsg("WorkflowError Info: Step: '{0:s}'", step.Name);
                ApiMsg("WorkflowError Info: Object: '{0:s}'", obj.Name);
                ApiMsg("WorkflowError Info: Description: '{0:s}'", Info.InfoText);

            }
            finally
            {
                if (step != null)
                    step.Dispose();

                if (obj != null)
                    obj.Dispose();

                // The handler and info objects passed in by the event are disposed here as well,
                // not only the ones fetched above.
                if (Handler != null)
                    Handler.Dispose();

                if (Info != null)
                    Info.Dispose();
            }
        }
    }
}
