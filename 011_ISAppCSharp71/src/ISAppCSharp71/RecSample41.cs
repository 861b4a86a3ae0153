/*
 * Runs a whole processing chain defined by the workflow file Sample41.xwf. An empty document is
 * created, and its workflow handler loads that file from the input folder and starts it
 * synchronously. The steps that run, and any prompts for the image or the export target, come from
 * the workflow file, not from this code.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Workflow with recognition. Workflow created by Visual Toolbox.
	/// </summary>	
	public class RecSample41 : RecSampleBase, IRecSamplex
	{
		private static string strInput = "Sample41.xwf";

		public string GetDescription()
		{
			return "WORKFLOW-BASED PROCESSING\n" +
				"(WORKFLOW CREATED BY VISUAL TOOLBOX).\r\n" +
				"Create an empty document. " +
				"Execute Sample41.xwf workflow: " +
				"Loading an image (prompt for input), Recognizing (in English), Proofreading, "+
				"Exporting results (prompt for output - defaulting to PDF, Save and Launch)";
	
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList =  new ArrayList();
			FuncList.Add("Engine.Documents");
			FuncList.Add("Documents.Add");
			FuncList.Add("WFHandler.LoadWF");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.Close");
		}

		public void GetInput(out bool bEnabled, out string input)
		{
			// Disabled because the workflow file supplies its own input; the name is shown for
			// information only.
			bEnabled=false;
			input = strInput;
		}

		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled=false;
			// The placeholder only signals that the output location is chosen while the workflow
			// runs.
			output = "<Prompt>";
		}

		public void Do()
		{
			Documents			Documents = null;
			Document			Document = null;
            WFHandler           WFHandler = null;
            WFDescInfo          WFDescInfo = null;
            WFProcInfo          WFProcInfo = null;

			try
			{
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample41 **");				

				InfoMsg("Creating an empty document -- Documents.Add");
				Console.Engine.GetDocuments(out Documents);
				Documents.Add(out Document);
				InfoMsg("Initiating workflow execution");
				
				Document.GetWFHandler(out WFHandler);
				// All steps come from the loaded file, so no CreateWF, AddWFInput or AddWFOutput
				// calls come before the start.
				WFHandler.LoadWF(MkInputPath(strInput), out WFDescInfo);
				WFHandler.StartWorkflow(true, WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				InfoMsg("End of Sample41 program");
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
                // WFDescInfo is filled by LoadWF and not read afterwards, but it is still disposed
                // along with the other wrappers.
                if(WFDescInfo != null) WFDescInfo.Dispose();
			}
		}
	}
}
