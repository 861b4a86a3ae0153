/*
 * Loads a black-and-white image, runs automatic zoning, then adds a new zone, changes the filter
 * of an existing one and removes another. Do drives one load-image workflow on a new document,
 * fetches the active page, and edits its zone list through UserZones after LocateZones has filled
 * it. A single oUserZone variable is reused, first for the added zone and then for the updated
 * one. Nothing is written to disk, and every obtained engine object is disposed in the finally
 * block.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;


using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Inserting, updating and deleting zones.
	/// Load a B/W image, auto-zone. Insert a new zone, update (modify) an existing one and delete a zone.
	/// </summary>
	public class RecSample24 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Image read by Do through MkInputPath.
		/// </summary>
		static string strInput = "SAMPLE1.TIF";

		public string GetDescription()
		{
			return "INSERTING, UPDATING AND DELETING ZONES.\r\n"+
				   "Loading a B/W image, auto-zoning. Inserting a new zone, updating (modifying) "+
				   "an existing one and deleting a zone.";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();

			// Functions called
			FuncList.Add("Engine.Documents");
			FuncList.Add("Documents.Add");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.AddWFInput");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.ActivePage");
			FuncList.Add("Document.Close");
			FuncList.Add("Page.LocateZones");
			FuncList.Add("Page.UserZones");
			FuncList.Add("UserZones.Remove");
			FuncList.Add("UserZones.Add");
			
			// Functions called
			FuncList.Add("UserZone.BoundingRect");
			FuncList.Add("UserZone.Module");
			FuncList.Add("UserZone.FillingMethod");
			FuncList.Add("UserZone.Filter");
		}
	
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = true;
			input = strInput;
		}

		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled = false;
			output = "N/A";
		}

		public void Do()
		{
			Page		oPage			= null;
			Documents	oDocs			= null;
            Document	oDoc			= null;
			UserZones	oUserZones		= null;
			UserZone	oUserZone		= null;
            WFHandler	oWFHandler		= null;
            WFProcInfo	WFProcInfo		= null;
			
			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample24 **");

				Console.Engine.GetDocuments(out oDocs);
				oDocs.Add(out oDoc);
				
				InfoMsg("Loading the specified image");
				oDoc.GetWFHandler(out oWFHandler);
                oWFHandler.ClearTempParams();
                oWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.WFTYPE_LOADIMAGE),null,null);
                oWFHandler.AddWFInput(MkInputPath(strInput),null);
                oWFHandler.StartWorkflow(true,WFPROCMODE.WFPM_SYNC,ref WFProcInfo);              
				
				InfoMsg("Layout analysis, automatic decomposition -- Page.LocateZones");
				oDoc.GetActivePage(ref oPage);
                oPage.LocateZones(0);


				// Insert a zone
				InfoMsg("Now an additional zone will be defined -- UserZones.Add");
				oPage.GetUserZones(ref oUserZones);
				// The new zone is created with automatic type and returned through oUserZone,
				// whose properties are then set one by one.
				oUserZones.Add(ZONETYPE.WT_AUTO , -1, ref oUserZone);

				// Left and top are both 10 and width and height both 300, giving a square 300
				// units on a side whose top-left corner is at (10, 10).
				IPRORECT BoundingRect = new IPRORECT();
				BoundingRect.left = BoundingRect.top = 10;
				BoundingRect.Width = BoundingRect.Height = 300;

				//new zone size, module, shading method and filter setup
				oUserZone.BoundingRect = BoundingRect;
				oUserZone.ZoneFillingMethod = FILLINGMETHOD.FM_DEFAULT;
				oUserZone.Module = RECOGNITIONMODULE.RM_AUTO;
				oUserZone.Filter = CHR_FILTER.FILTER_ALL;

				// Update a zone
				InfoMsg("Now an existing zone will be updated");
				// Release last UserZone item first
				oUserZone.Dispose();
				// Index 1 is the second entry of the zone list, counting from 0 as GetItem(0) does
				// elsewhere; only its filter changes, to digits.
				oUserZones.GetItem(1, ref oUserZone);
				oUserZone.Filter = CHR_FILTER.FILTER_DIGIT;
				
				//Delete a zone
				InfoMsg("Delete a zone from the zone list -- UserZones.Remove");
				// Index 2 is removed from the list as it stands after the insertion; with fewer
				// than three zones, any exception the call raises goes to the catch blocks.
				oUserZones.Remove(2);
				
				InfoMsg("End of Sample24 program");
			}
			catch(COMException ce)
			{
				// COM errors are reported with their code in hex, other exceptions with their
				// message only.
				ErrMsg("Error code = {0:x} {1:s}", ce.ErrorCode, ce.Message);
			}
			catch(Exception e)
			{
				ErrMsg("Error code = {0:s}", e.Message);
			}
			finally
			{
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
				// oUserZone holds whichever zone was fetched last, the one from GetItem(1) on a
				// normal run, so only that one is disposed here.
				if (oUserZone != null)
                    oUserZone.Dispose();
			} 
		}
	}
}
