using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// RECOGNIZING DOCUMENTS FROM MULTI-PAGE IMAGE FILE.
	/// Recognizing all pages from a B/W multi-page image file. Setting output format.
	/// </summary>
	public class RecSample14 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Input and output file names.
		/// </summary>
		private static string strInput  = "SAMPLEM.TIF";   // Input multi-page image file
		private static string strOutput = "SAMPLE14.TXT";  // Output text file

		/// <summary>
		/// Provides title and the short description of the current sample application.
		/// </summary>
		/// <returns>Title and the short description of the sample.</returns>
		public string GetDescription()
		{
			return "RECOGNIZING FROM MULTI-PAGE IMAGE FILE.\r\n"
				+ "Recognizing all pages from a B/W multi-page image file. Setting output format.";
		}

		/// <summary>
		/// Provides a list of API functions used in the current sample application.
		/// </summary>
		/// <param name="FuncList">API function list.</param>
		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();
			FuncList.Add("Engine.Documents");
			FuncList.Add("Document.Pages");
			FuncList.Add("Documents.Add");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.AddWFInput");
			FuncList.Add("WFHandler.AddWFOutput");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("WFHandler.AddPagesByState");
			FuncList.Add("Document.Close");
			FuncList.Add("Pages.Count");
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
			Pages     objPages = null;
			WFHandler objWFHandler = null;
			WFProcInfo objWFProcInfo = null;
			int nPages = 0;

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample14 **");

				Console.Engine.GetDocuments(out objDocuments);
				objDocuments.Add(out objDocument);

				InfoMsg("Loading the specified image -- Document.LoadImage");
				objDocument.GetWFHandler(out objWFHandler);
				objWFHandler.ClearTempParams();
				// A load-only workflow runs first so the pages are in the document before they are
				// counted and converted.
				objWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.IW_LOAD), null, null);
				objWFHandler.AddWFInput(MkInputPath(strInput), null);
				objWFHandler.StartWorkflow(true, WFPROCMODE.WF_PROC_NONE, ref objWFProcInfo);

				InfoMsg("Get number of loaded pages -- Document.Pages.Count");
				// nPages is only reported. The convert workflow below selects pages by their state
				// flags, not by this count.
				objDocument.GetPages(ref objPages);
				nPages = objPages.Count;
				ApiMsg("Number of pages in the image file = {0:d}\n", nPages);

				InfoMsg("Recognizing pages and converting the result");
				// The temp parameters used by the load workflow are cleared, so the convert
				// workflow starts from the proofread setting alone.
				objWFHandler.ClearTempParams();
				InfoMsg("Disable auto proofread feature");
				objWFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);
				objWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.IW_CONVERT), null, null);
				// No input file is added here. The workflow works on the pages already loaded,
				// chosen by state with ALL_MASK and IS_PAGE_EMPTY as the arguments.
				objWFHandler.AddPagesByState(
					Convert.ToInt32(PAGESTATE.ALL_MASK),
					Convert.ToInt32(PAGESTATE.IS_PAGE_EMPTY));
				objWFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");
				// The load workflow's info object is released before StartWorkflow replaces the
				// reference; otherwise it would never be disposed. The finally block then disposes
				// only the second one.
				objWFProcInfo.Dispose();
				objWFHandler.StartWorkflow(true, WFPROCMODE.WF_PROC_NONE, ref objWFProcInfo);

				InfoMsg("End of Sample14 program");
			}
			catch (System.Runtime.InteropServices.COMException eCOM)
			{
				ErrMsg("Error code = {0:x} {1:s}", eCOM.ErrorCode, eCOM.Message);
			}
			catch (System.Exception eAny)
			{
				ErrMsg("Error code = {0:s}", eAny.Message);
			}
			finally
			{
				// Each object is released only if it was obtained, so a failure before a step
				// leaves that reference null and it is skipped.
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
				if (objPages != null)
				{
					objPages.Dispose();
				}
			}
		}
	}
}
