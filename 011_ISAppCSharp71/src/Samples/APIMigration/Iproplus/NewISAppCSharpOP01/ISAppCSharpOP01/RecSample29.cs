/*
 * Recognizes handwritten digits from DEMOICR.TIF using two workflows on the same handler. Do first
 * checks the version of item 5 in the engine's module list and, if it is not positive, logs an
 * error and does no recognition. Otherwise a load workflow brings the image into a new document,
 * and spell checking and correction are turned off. One user zone covering the whole original
 * image is then set to handprint filling, the RM_HNR module and a digit filter. A second,
 * recognize-only workflow processes the document's pages and writes text to SAMPLE29.TXT, and all
 * acquired objects are disposed in the finally block.
 */
using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// RecSample29.cs
	/// </summary>
	public class RecSample29 : RecSampleBase, IRecSamplex 
	{
		public string GetDescription()
		{
			return "HANDWRITTEN NUMERAL RECOGNITION.\r\n" +
				"Defining a page-sized zone for handwritten numeral recognition. Defining a local filter to validate digits only, excluding the plus and minus signs, the comma and the period. Recognizing handwritten numbers from a B/W image.";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList ();
			FuncList.Add ("Engine.Documents");
			FuncList.Add ("Engine.Converters");
			FuncList.Add ("Engine.ModuleInfos");
			FuncList.Add ("Documents.Add");
			FuncList.Add ("Document.ActivePage");
			FuncList.Add ("WFHandler.ClearTempParams");
			FuncList.Add ("WFHandler.CreateWF");
			FuncList.Add ("WFHandler.AddWFInput");
			FuncList.Add ("WFHandler.AddWFOutput");
			FuncList.Add ("WFHandler.StartWorkflow");
			FuncList.Add ("WFHandler.AddPagesByState");
			FuncList.Add ("Document.Check");
			FuncList.Add ("Document.Correction");
			FuncList.Add ("Document.Close");
			FuncList.Add ("Page.UserZones");
			FuncList.Add ("Page.Image");
			FuncList.Add ("UserZones.Add");
			FuncList.Add ("UserZone.BoundingRect");
			FuncList.Add ("UserZone.FillingMethod");
			FuncList.Add ("UserZone.Module");
			FuncList.Add ("UserZone.Filter");
			FuncList.Add ("Image.ImageInfo");
			FuncList.Add ("ImageInfo.Width");
			FuncList.Add ("ImageInfo.Height");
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

			Documents docs = null;
			Document doc = null;
			ImageInfo image = null;
			UserZones zones = null;
			UserZone zone = null;
			WFHandler wfh = null;
			WFProcInfo wfpi = null;
			ModuleInfos mis = null;
			ModuleInfo mi = null;
			Page page = null;
			Image img = null;

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample29 **");


				InfoMsg("Check whether the RM_HNR recognition module is available -- Engine.ModuleInfos");
				Console.Engine.GetModuleInfos(ref mis);
				// Item 5 is the only module checked; a version of 0 or less is treated as not
				// installed.
				mis.GetItem(5, ref mi);
				// In the not-installed branch no document is created, but the end message below is
				// still logged.
				if(mi.Version <= 0)
					ErrMsg("The RM_HNR handprint recognition module is not installed !");

				else
				{
					Console.Engine.GetDocuments(out docs);
					docs.Add (out doc);

					//
					//  Load the image from disk.
					//

					InfoMsg("Loading the specified image");
					doc.GetWFHandler(out wfh);
					wfh.ClearTempParams();
					// This first workflow only loads the image; recognition waits until the zone
					// is defined.
					wfh.CreateWF (Convert.ToInt32 (IWFTYPE.IWFT_LOAD), null, null);
					wfh.AddWFInput (MkInputPath(strInput), null);
					wfh.StartWorkflow (true, WFPROCMODE.IWFM_ASYNC | WFPROCMODE.IWFM_SYNC, ref wfpi);


					// Disable automatic spell check and automatic correction of misrecognized words.

					// Check property, Correction property
					doc.Check = false;
					doc.Correction = false;


					//
					//  Page-sized zone definition.
					//
					InfoMsg("Defining a page-sized zone");
					doc.GetActivePage (ref page);
					page.GetImage(ref img);
					// ImageInfo for the ORIGINAL image supplies the page size used for the zone.
					img.ImageInfo(IMAGEINDEX.ORIGINAL, ref image);
					IPRORECT boundingRect = new IPRORECT();
					// Example: a 2480 x 3508 original gives a zone from (0,0) with Width 2480 and
					// Height 3508, the whole page.
					boundingRect.left = boundingRect.top = 0;
					boundingRect.Width = image.Width;
					boundingRect.Height = image.Height;

					page.GetUserZones (ref zones);
					// The new flow-type zone is returned in zone; the -1 argument is passed
					// through as is.
					zones.Add (ZONETYPE.WT_FLOW, -1, ref zone);

					// UserZone.BoundingRect property
					zone.BoundingRect = boundingRect;

					// 
					// For more information about setting this properties, please see
					// the help file.
					zone.ZoneFillingMethod = FILLINGMETHOD.FM_HANDPRINT;
					// Filling method, module and filter are set on the zone rather than the
					// document, so they apply to this zone.
					zone.Module = RECOGNITIONMODULE.RM_HNR;
					zone.Filter = CHR_FILTER.FILTER_DIGIT;


					//
					//  Active page processing.
					//
					InfoMsg("Processing active page");
					// Temporary parameters from the load workflow are cleared before the recognize
					// workflow is built on the same handler.
					wfh.ClearTempParams();

					InfoMsg("Disable auto proofread feature");
					wfh.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

					wfh.CreateWF (Convert.ToInt32(IWFTYPE.IWFT_RECOGNIZE), null, null);
					// No input file is added here; pages are chosen by state from the document
					// loaded above.
					wfh.AddPagesByState (Convert.ToInt32(PAGESTATE.PAGE_ST_STARTED), Convert.ToInt32(PAGESTATE.PAGE_ST_NONE));
					wfh.AddWFOutput (MkOutputPath(strOutput), "Converters.Text.Text");
					// The WFProcInfo from the load workflow is released before StartWorkflow fills
					// wfpi again, since the finally block disposes only the last one.
					wfpi.Dispose();
					wfh.StartWorkflow (true, WFPROCMODE.IWFM_ASYNC | WFPROCMODE.IWFM_SYNC, ref wfpi);
				}
				InfoMsg("End of Sample29 program");
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				// COM errors are logged with their code in hex; other exceptions go to the next
				// handler, and neither rethrows.
				ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
			}
			catch (System.Exception e)
			{
				ErrMsg("Error code = {0:s}", e.Message);
			}
			finally
			{
				if (wfh != null) wfh.Dispose();
				if (wfpi != null) wfpi.Dispose();
				if (docs != null) docs.Dispose();
				if (doc != null) doc.Dispose();
				if (image != null) image.Dispose();
				if (zones != null) zones.Dispose();
				if (zone != null) zone.Dispose();
				if (mis != null) mis.Dispose();
				if (mi != null) mi.Dispose();
				if (page != null) page.Dispose();
				if (img != null) img.Dispose();
			}

		}

		private const string strInput = "DEMOICR.TIF";
		private const string strOutput = "SAMPLE29.TXT";
	}
}
