/*
 * Loads a black-and-white image, runs automatic zoning on it, and logs the position, size and
 * recognition settings of the first zone found before removing all zones. Do drives one load-image
 * workflow on a new document, then works on the active page. LocateZones fills the page's zone
 * list, the count is logged, and the zone at index 0 is read property by property. Nothing is
 * written to disk, which is why GetOutput reports no output. All obtained engine objects are
 * disposed in the finally block.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Auto-zoning, zone properties display.
	/// Load a B/W image, auto-zone. Inquire and display of zone properties.
	/// </summary>
	public class RecSample23 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// The only file the sample reads; Do resolves it with MkInputPath.
		/// </summary>
		static string strInput  = "SAMPLE1.TIF";

		public string GetDescription()
		{
			return "AUTO-ZONING, ZONE PROPERTY DISPLAY.\r\n"+
				   "Loading a B/W image, auto-zoning. Inquiry and display of zone properties.";
		}

		/// <summary>
		/// Lists the API names shown for this sample; the zone properties form a second group added
		/// after the page and zone-list calls.
		/// </summary>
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
			FuncList.Add("UserZones.Count");
			FuncList.Add("UserZones.RemoveAll");

			// Functions called
			FuncList.Add("UserZone.Type");
			FuncList.Add("UserZone.BoundingRect");
			FuncList.Add("UserZone.Module");
			FuncList.Add("UserZone.FillingMethod");
			FuncList.Add("UserZone.Filter");
			FuncList.Add("UserZone.UserDictSection");
			FuncList.Add("UserZone.IgnoreCase");
			FuncList.Add("UserZone.DisableUserDict");
			FuncList.Add("UserZone.DisableVerticalDict");
			FuncList.Add("UserZone.DisableSpellLangDict");
            FuncList.Add("UserZone.DisableCorrection"); 
            FuncList.Add("UserZone.DisableUserCheck");  
			FuncList.Add("UserZone.IgnoreWhiteSpace");  
			FuncList.Add("UserZone.CheckFullLines");    
			FuncList.Add("UserZone.IncludePunctuation");
			FuncList.Add("UserZone.CorrectProperNames");
		}
	
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = true;
			input = strInput;
		}

		public void GetOutput(out bool bEnabled, out string output)
		{
			// Output is disabled and labelled N/A because the sample only writes messages.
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
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample23 **");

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
                oPage.LocateZones(0);


				// The zone count is logged before any zone is read, so a run where LocateZones
				// found nothing shows a count of zero before the GetItem(0) call.
				oPage.GetUserZones(ref oUserZones);
				ApiMsg("Number of zones = {0:d}", oUserZones.Count);
				
				InfoMsg("Get the first zone of the image -- UserZones.Item");
				// Index 0 is the first zone; BoundingRect is read once into a local, and its left,
				// top, width and height are logged from that local.
				oUserZones.GetItem(0, ref oUserZone);
				IPRORECT BoundingRect = oUserZone.BoundingRect;

				// Get and display the zone and some of its properties
				InfoMsg("Get info about this zone of the image");
				ApiMsg("Zone coordinate left    = {0:d}",	BoundingRect.left);
				ApiMsg("Zone coordinate top     = {0:d}",	BoundingRect.top);
				ApiMsg("Zone width              = {0:d}",	BoundingRect.Width);
				ApiMsg("Zone height             = {0:d}",	BoundingRect.Height);
				// Enumeration and flag properties are turned into text with ToString so they fit
				// the {0:s} format; UserDictSection is passed as it is.
				ApiMsg("Recognition module      = {0:s}",	oUserZone.Module.ToString());
				ApiMsg("Filling method          = {0:s}",	oUserZone.ZoneFillingMethod.ToString());
				ApiMsg("Zone Type               = {0:s}",	oUserZone.Type.ToString());
				ApiMsg("Zone filter             = {0:s}",	oUserZone.Filter.ToString());
				ApiMsg("Dictionary section      = {0:s}",	oUserZone.UserDictSection);
				ApiMsg("Ignore case             = {0:s}",	oUserZone.IgnoreCase.ToString());
				ApiMsg("User dictionary         = {0:s}",	oUserZone.DisableUserDict.ToString());
				ApiMsg("Vertical dictionary     = {0:s}",	oUserZone.DisableVerticalDict.ToString());
				ApiMsg("Language dictionary     = {0:s}",	oUserZone.DisableSpellLangDict.ToString());
				ApiMsg("Correction enabled      = {0:s}",	oUserZone.DisableCorrection.ToString());
				ApiMsg("User check enabled      = {0:s}",	oUserZone.DisableUserCheck.ToString());
				ApiMsg("Ignore white space      = {0:s}",	oUserZone.IgnoreWhiteSpace.ToString());
				ApiMsg("Check full lines        = {0:s}",	oUserZone.CheckFullLines.ToString());
				ApiMsg("Include punctuation     = {0:s}",	oUserZone.IncludePunctuation.ToString());
				ApiMsg("Correct proper names    = {0:s}",	oUserZone.CorrectProperNames.ToString());
				
				InfoMsg("Delete all zones from the zone list -- UserZones.RemoveAll");
				// RemoveAll clears the page's zone list after the report, leaving the page without
				// zones.
				oUserZones.RemoveAll();

				InfoMsg("End of Sample23 program");
			}
			catch(COMException ce)
			{
				// COMException is handled first since it derives from Exception; its code is shown
				// in hex.
				ErrMsg("Error code = {0:x} {1:s}", ce.ErrorCode, ce.Message);
			}
			catch(Exception e)
			{
				ErrMsg("Error code = {0:s}", e.Message);
			}
			finally
			{
				// Each object is disposed only if it was obtained; oUserZone is released here as
				// well as the collection it came from.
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
				if (oUserZone != null)
                    oUserZone.Dispose();
			} 
		}
	}
}
