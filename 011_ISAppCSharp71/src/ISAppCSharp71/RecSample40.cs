/*
 * Corrects a 3D-distorted image and recognizes it. The input image is copied to an intermediate
 * TIFF in the output folder, and the copy is reopened and deskewed. The deskewed copy is then
 * turned into a memory bitmap, loaded into a new document and preprocessed. A synchronous
 * recognize-and-convert workflow writes the result as plain text. The engine-side bitmap and image
 * collections are emptied only after that workflow has returned, and the finally block disposes
 * every wrapper that was obtained.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    /// <summary>
    /// 3D image deskewing as preprocessing step for recognition.
    /// </summary>	
    public class RecSample40 : RecSampleBase, IRecSamplex
    {
        /// <summary>
        /// Only the input name is exposed to the viewer; the intermediate and result file names are
        /// fixed inside Do.
        /// </summary>
        private static string strInput  = "3D-DeskewInp.jpg";
	
    	public string GetDescription()
		{
			return "3D DESKEW.\r\n" +
				"Loading a 3D-distorted image file. "+
				"Creating a 3D deskewed copy using the ImageFile object. "+
				"Loading the corrected image through memory. "+
				"Performing recognition. "+
				"Exporting the results in plain text format.";
			
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList =  new ArrayList();
			FuncList.Add("Engine.ImageFiles");
			FuncList.Add("Engine.MemoryBitmaps");
			FuncList.Add("Engine.Documents");
			FuncList.Add("Engine.Converters");
			FuncList.Add("ImageFiles.Add");
			FuncList.Add("ImageFiles.RemoveAll");
			FuncList.Add("MemoryBitmaps.RemoveAll");
			FuncList.Add("ImageFile.SaveAs");
			FuncList.Add("ImageFile.Deskew3D");
			FuncList.Add("ImageFile.CreateMemoryBitmap");
			FuncList.Add("Documents.Add");
			FuncList.Add("Document.LoadBitmap");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.AddWFOutput");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("WFHandler.AddPagesByState");
			FuncList.Add("Document.Close");
		}

		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled=true;
			input   = strInput;
		}

		public void GetOutput(out bool bEnabled, out string output)
		{
			// Disabled, so the string only tells the viewer which files Do writes: the deskewed
			// TIFF and a text file with the same base name.
			bEnabled=false;
			output  = "3D-DeskewOut.tif, *.txt";
		}


		public void Do()
		{
			Documents                   Documents  = null;
			Document                    Document   = null;
			Page                        Page       = null;
			ImageFiles					ImageFiles = null;
			ImageFile					ImageFile  = null;
			MemoryBitmaps				MemoryBitmaps = null;
			MemoryBitmap				MemoryBitmap  = null;
			WFHandler                   WFHandler   = null;
			WFProcInfo                  WFProcInfo  = null;

			// Both names go through MkOutputPath, so the text result is written next to the
			// deskewed copy in the output folder.
			String strIntermediate = "3D-DeskewOut.tif";
			String strResult = "3D-DeskewOut.txt";

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample40 **");

				// Load image file to be rotated with IProImageFiles.Add.
				// ImageFiles is a method for dealing with image files.
				// ImageFile is a method for dealing with a single image file.
				InfoMsg("Loading input image file -- ImageFiles.Add");
				Console.Engine.GetImageFiles(ref ImageFiles);
				ImageFiles.Add(MkInputPath(strInput), ref ImageFile);

				// Save a copy.
				InfoMsg("Making a copy to prepare transformation -- ImageFile.SaveAs");
				// The deskew is run on this copy, not on the file that was loaded, so the image
				// under the input path is left as it was.
				ImageFile.SaveAs(MkOutputPath(strIntermediate), IMF_FORMAT.IMFF_AUTODETECT, -1);

				// Load the saved image.
				InfoMsg("Loading copy to transform -- ImageFiles.Add");
				// Releases the wrapper of the original image before the same ref variable receives
				// the wrapper of the copy.
				ImageFile.Dispose();
				ImageFiles.Add(MkOutputPath(strIntermediate), ref ImageFile );

				// Perform 3D Deskew to transform source image
				InfoMsg("Performing 3D Deskew -- ImageFile.Deskew3D");
				ImageFile.Deskew3D(-1); 

				// Create memory bitmaps from the transformed image file
				InfoMsg("Creating a memory bitmap from the image file -- ImageFile.CreateMemoryBitmap");
				// The bitmap is created from the deskewed copy, so the document never sees the
				// distorted original.
				ImageFile.CreateMemoryBitmap(0, ref MemoryBitmap);

				// *** Prepare input file and output directory.
				InfoMsg("Creating an empty document -- Documents.Add");
				Console.Engine.GetDocuments(out Documents);

				// *** Invoke Documents.Add method to create a document object.
				Documents.Add(out Document);

				// Load bitmap.
				InfoMsg("Loading the image from memory -- Document.LoadBitmap");
				// The returned Page is used only for the preprocessing call below; the workflow
				// picks its pages by state, not through this reference.
				Document.LoadBitmap(MemoryBitmap, -1, ref Page);

				Page.ImagePreprocess();

				Document.GetWFHandler(out WFHandler);

				// Recognize and save.
				InfoMsg("Recognizing and saving the loaded bitmap"); 
				WFHandler.ClearTempParams();

				InfoMsg("Disable auto proofread feature");
				WFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

				// Create workflow 'Recognize and Convert'.
				WFHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_RECOGNIZEANDCONVERT), null, null);

				// Specify the page to be processed.
				WFHandler.AddPagesByState(Convert.ToInt32(PAGESTATE.PS_ANY), Convert.ToInt32(PAGESTATE.PS_LOADED));

				WFHandler.AddWFOutput(MkOutputPath(strResult), "Converters.Text.Text");

                // In synchronous mode this call returns after recognition and export have
                // finished, which is why the bitmap and image collections can be emptied right
                // after it.
                WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				// Release resource allocated while memory bitmap exists.
				InfoMsg("Free all resources allocated by the memory bitmap -- MemoryBitmaps.RemoveAll");
				// These removals are inside the try block, so after an exception they are skipped
				// and only the wrapper disposals in finally run.
				Console.Engine.GetMemoryBitmaps(ref MemoryBitmaps);
				MemoryBitmaps.RemoveAll();

				// Release resource allocated while image exists.
				InfoMsg("Free all resources allocated by the image file -- ImageFiles.RemoveAll");
				ImageFiles.RemoveAll();

				InfoMsg("End of Sample40 program");
				return;
			}

			catch(System.Runtime.InteropServices.COMException e)
			{
				ErrMsg ("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
			}			
			catch(Exception e)
			{
				ErrMsg ("Error code = {0:s}", e.Message);
			}

			finally
			{
				if(Documents != null) Documents.Dispose();
				if(Document != null) Document.Dispose();
				if(WFHandler != null) WFHandler.Dispose();
				if(WFProcInfo != null) WFProcInfo.Dispose();
				if(Page != null) Page.Dispose();
				if(ImageFiles != null) ImageFiles.Dispose();
				if(ImageFile != null) ImageFile.Dispose();
				if(MemoryBitmaps != null) MemoryBitmaps.Dispose();
				if(MemoryBitmap != null) MemoryBitmap.Dispose();
			}
		}
	}
}
