using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// HANDLING GRAY IMAGES, SPECIFYING THRESHOLD VALUE.
	/// Loading a gray image file with specified threshold value.
	/// Recognition, Conversion to text format.
	/// </summary>
	public class RecSample16 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Input and output file names.
		/// </summary>
		private static string strInput  = "SAMPLEG.TIF";   // Input gray image file
		private static string strOutput = "SAMPLE16.TXT";  // Output text file

		/// <summary>
		/// Provides title and the short description of the current sample application.
		/// </summary>
		/// <returns>Title and the short description of the sample.</returns>
		public string GetDescription()
		{
			return "HANDLING GRAY IMAGES, SPECIFYING THRESHOLD VALUE.\r\n"
				+ "Loading a gray image file with specified threshold value. "
				+ "Recognition, Conversion to text format.";
		}

		/// <summary>
		/// Provides a list of API functions used in the current sample application.
		/// </summary>
		/// <param name="FuncList">API function list.</param>
		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();
			FuncList.Add("Engine.Documents");
			FuncList.Add("Engine.Converters");
			FuncList.Add("Documents.Add");
			FuncList.Add("Document.Conversion");
			FuncList.Add("Document.BrightnessThreshold");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.AddWFInput");
			FuncList.Add("WFHandler.AddWFOutput");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.Close");
		}

		/// <summary>
		/// Provides input file names. This function is called from the main program module. 
		/// Do not call this function in your code.
		/// </summary>
		/// <param name="bEnabled">By default is TRUE.</param>
		/// <param name="input">Input file names.</param>
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = true;
			input = strInput;
		}

		/// <summary>
		/// Provides output file names. This function is called from the main program module. 
		/// Do not call this function in your code.
		/// </summary>
		/// <param name="bEnabled">By default is TRUE.</param>
		/// <param name="output">Output file names.</param>
		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled = true;
			output = strOutput;
		}

		/// <summary>
		/// This function runs the sample code. ISAppUI module calls this function when you
		/// specified input and output file names; and clicked the “GO!” button.
		/// </summary>
		public void Do()
		{
			Documents objDocuments = null;
			Document  objDocument = null;
			WFHandler objWFHandler = null;
			WFProcInfo objWFProcInfo = null;
			// This fixed threshold is applied through BrightnessThreshold, which this sample pairs
			// with CNV_SET. Sample 15 uses Brightness with CNV_AUTO instead.
			const int nThreshold = 100;

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample16 **");

				Console.Engine.GetDocuments(out objDocuments);
				objDocuments.Add(out objDocument);

				InfoMsg("Set gray-to-B/W conversion mode -- Document.Conversion");
				InfoMsg("Thresholding with a given value -- CNV_SET");
				// The mode is set before the threshold value, and both are set before the
				// workflow, since thresholding happens when the gray image is loaded.
				objDocument.Conversion = IMG_CONVERSION.CNV_SET;

				InfoMsg("Setting the thresholding value -- Document.BrightnessThreshold");
				objDocument.BrightnessThreshold = nThreshold;

				InfoMsg("Processing the specified image");
				objDocument.GetWFHandler(out objWFHandler);
				objWFHandler.ClearTempParams();
				InfoMsg("Disable auto proofread feature");
				objWFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);
				// A single recognize workflow loads the file, recognizes it and writes the text
				// output.
				objWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.IW_RECOGNIZE), null, null);
				objWFHandler.AddWFInput(MkInputPath(strInput), null);
				objWFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");
				objWFHandler.StartWorkflow(true, WFPROCMODE.WF_PROC_NONE, ref objWFProcInfo);

				InfoMsg("End of Sample16 program");
			}
			catch(System.Runtime.InteropServices.COMException eCOM)
			{
				ErrMsg("Error code = {0:x} {1:s}", eCOM.ErrorCode, eCOM.Message);
			}
			catch(System.Exception eAny)
			{
				ErrMsg("Error code = {0:s}", eAny.Message);
			}
			finally
			{
				// Only objects that were obtained are released. A failure before a step leaves its
				// reference null.
				if (objWFHandler != null)
				{
					objWFHandler.Dispose();
				}
				if (objWFProcInfo != null)
				{
					objWFProcInfo.Dispose();
				}
				if (objDocuments != null)
				{
					objDocuments.Dispose();
				}
				if (objDocument != null)
				{
					objDocument.Dispose();
				}
			}
		}
	}
}
