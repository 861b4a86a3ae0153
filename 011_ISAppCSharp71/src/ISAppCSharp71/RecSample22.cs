/*
 * Loads a black-and-white image and lets the engine find its zones, which are saved to a template
 * file. It then applies zones from another template and recognizes the page to a text file. Do
 * reuses one document and one workflow handler for two workflows: a load-image workflow fed by the
 * input path, and a full-text workflow that picks pages by state and writes through the text
 * converter. The zone steps run on the active page between the two workflows, so recognition sees
 * the page as it stands after the second template is applied. All obtained objects are disposed in
 * the finally block.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Handling zones. Page-layout analysis (auto-zoning).
	/// Load a B/W image, auto-zone. Save the zones to a zone file, load another zone file, then recognize 
	/// the image.
	/// </summary>
	public class RecSample22 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// SAMPLE1.ZON is written through MkOutputPath, while TEST1.ZON is read through
		/// MkInputPath.
		/// </summary>
		static string strZoneTemplate1 = "SAMPLE1.ZON";
		static string strZoneTemplate2 = "TEST1.ZON";
		static string strInput  = "SAMPLE1.TIF";
		static string strOutput = "SAMPLE22.TXT";

		public string GetDescription()
		{
			return "HANDLING ZONES. PAGE-LAYOUT ANALYSIS (AUTO-ZONING).\r\n" +
				"Loading a B/W image, auto-zoning. Saving the zones to a zone file, loading "+
				"another zone file, then recognizing the image.";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();

			// Functions called
			FuncList.Add("Engine.Documents");
			FuncList.Add("Engine.Converters");
			FuncList.Add("Documents.Add");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.AddWFInput");
			FuncList.Add("WFHandler.AddWFOutput");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.ActivePage");
			FuncList.Add("Document.Close");
			FuncList.Add("Page.LocateZones");
			FuncList.Add("Page.UserZones");
			FuncList.Add("Page.ApplyZoneTemplate");
			FuncList.Add("UserZones.SaveTemplate");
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
			Page oPage	= null;
			Documents oDocs = null;
            Document oDoc = null;
            WFHandler oWFHandler = null;
            WFProcInfo WFProcInfo = null;
			UserZones oUserZones = null;


			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample22 **");

				Console.Engine.GetDocuments(out oDocs);
				oDocs.Add(out oDoc);
				
				InfoMsg("Loading the specified image");
				oDoc.GetWFHandler(out oWFHandler);
                oWFHandler.ClearTempParams();
                oWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.WFTYPE_LOADIMAGE),null,null);
                oWFHandler.AddWFInput(MkInputPath(strInput),null);
                // The load workflow runs in WFPM_SYNC mode, and the active page is fetched
                // straight after it.
                oWFHandler.StartWorkflow(true,WFPROCMODE.WFPM_SYNC,ref WFProcInfo);              
				
				InfoMsg("Layout analysis, automatic decomposition -- Page.LocateZones");
				oDoc.GetActivePage(ref oPage);
                // LocateZones fills the page's user zones, which the next step writes to the
                // template file.
                oPage.LocateZones(0);


				InfoMsg("Save zones into a file -- UserZones.SaveTemplate");
				oPage.GetUserZones(ref oUserZones);
                oUserZones.SaveTemplate(MkOutputPath(strZoneTemplate1),true);

				InfoMsg("Load zones from a file -- Page.ApplyZoneTemplate");
                // Because this follows the save, the saved file holds the automatically located
                // zones, and recognition below runs on the page as it stands after this template
                // is applied.
                oPage.ApplyZoneTemplate(MkInputPath(strZoneTemplate2), false);
				
				InfoMsg("Processing active page");
				// Parameters are cleared again so nothing set for the load workflow carries into
				// recognition; auto proofreading is then switched off for this run.
				oWFHandler.ClearTempParams();
				InfoMsg("Disable auto proofread feature");
				oWFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false);
                oWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.WFTYPE_FULLTEXT), null, null);
                // Pages are chosen by state through AddPagesByState, and the result goes to
                // SAMPLE22.TXT through the converter named "Converters.Text.Text".
                oWFHandler.AddPagesByState(Convert.ToInt32(PAGESTATE.PS_ONLYACTIVE), Convert.ToInt32(PAGESTATE.PS_NEW));
                oWFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");
                // The first run's WFProcInfo is disposed before the variable is reused as the ref
                // target of the second StartWorkflow, so the finally block handles only the second
                // one.
                WFProcInfo.Dispose();
                oWFHandler.StartWorkflow(true, WFPROCMODE.WFPM_SYNC, ref WFProcInfo);
				
				
				InfoMsg("End of Sample22 program");
			}
			catch(COMException ce)
			{
				// COM errors are reported with their code in hex; other exceptions only with their
				// message.
				ErrMsg("Error code = {0:x} {1:s}", ce.ErrorCode, ce.Message);
			}
			catch(Exception e)
			{
				ErrMsg("Error code = {0:s}", e.Message);
			}
			finally
			{
				// Objects are disposed only when they were obtained, so a failure during loading
				// releases just the handler, documents and whatever else existed by then.
				if (oWFHandler != null)
                    oWFHandler.Dispose();
                if ( WFProcInfo != null)
                    WFProcInfo.Dispose();
                if ( oDocs != null)
                    oDocs.Dispose();
                if ( oDoc != null)
                    oDoc.Dispose();
				if ( oPage != null)
                    oPage.Dispose();
				if (oUserZones != null)
					oUserZones.Dispose();
			} 
		}
	}
}
