/*
 * Checks that the bar code module is available, then reads a bar code from an image and logs it.
 * GetModuleInfos item 3 (commented BAR) is checked first, and if its Version is not positive the
 * sample logs the likely reasons and stops before any document exists. Otherwise it creates a
 * document, logs whether each bar code type is enabled, and enables only items 6 and 2 (commented
 * Code_128 and UPC_A). One workflow loads the image, zones it from the zone file and recognizes
 * it. The text before the first line break of the active page is reported as the bar code, and
 * every COM wrapper that was obtained is disposed in the finally block.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// summary description for RecSample34.
	/// </summary>
	public class RecSample34 : ISAppCSharp71.RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        /// <summary>
        /// Resolved through MkInputPath and handed to the workflow as its temp file-name parameter,
        /// which is set before CreateWF builds the zoning step.
        /// </summary>
        private static readonly String strZone = @"MIX_BAR.ZON";
        private static readonly String strInput = @"MIXED.TIF";

        /// <summary>
        /// Returned verbatim: the first line is the title and the rest lists the steps Do performs.
        /// </summary>
        public string GetDescription()
		{
			return	@"RECOGNIZING BAR CODES.
Getting information about the current setting of the bar code recognition module. Specifying requested bar code type(s). Loading an image. Loading a Zone file. Recognizing the bar code. Displaying the result and the type of the bar code.";
		}

		/// <summary>
		/// Builds a new list on every call, so callers never share or append to an earlier list.
		/// </summary>
		public void GetFunctionList(out System.Collections.ArrayList FuncList)
		{
			FuncList = new System.Collections.ArrayList();

			FuncList.Add("Engine.Documents");
			FuncList.Add("Engine.ModuleInfos");
			FuncList.Add("Documents.Add");
			FuncList.Add("Document.ActivePage");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.AddWFInput");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.BarcodeTypes");
			FuncList.Add("Document.Close");
			FuncList.Add("Page.CharacterArray");
			FuncList.Add("BarcodeTypes.DisableAll");
			FuncList.Add("BarcodeTypes.Count");
			FuncList.Add("BarcodeType.Name");
			FuncList.Add("BarcodeType.Enabled");
		}

		/// <summary>
		/// The input is an image file, so it is enabled and named.
		/// </summary>
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = true;
			input = strInput;
		}

		/// <summary>
		/// Disabled because Do only logs the recognized code and writes no output file.
		/// </summary>
		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled = false;
			output = "Memory";
		}

		public void Do()
		{
			Documents documents = null;
			Document document = null;
			WFHandler wfHandler = null;
			WFProcInfo wfProcInfo = null;
			ModuleInfos moduleInfos = null;
			ModuleInfo moduleInfo = null;
			BarcodeTypes barcodeTypes = null;
			BarcodeType barcodeType = null;
			Page ypage = null;

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample34 **");

				InfoMsg("Decide whether the recognition module is available -- Engine.ModuleInfos");
				Console.Engine.GetModuleInfos(ref moduleInfos);
				moduleInfos.GetItem(3	/*BAR*/, ref moduleInfo);

				// A Version of zero or less means the module cannot be used; the early return
				// still runs the finally, which then disposes only moduleInfos and moduleInfo.
				if (moduleInfo.Version <= 0)
				{
					ErrMsg("The BAR bar code module is not available !");
					ErrMsg("Possible reasons are:");
					ErrMsg("- the RM_BAR module is not present,");
					ErrMsg("- the RM_BAR module is not licensed.");
					InfoMsg("End of Sample34 program");
					return;
				}

				Console.Engine.GetDocuments(out documents);
				documents.Add(out document);

				InfoMsg("Get the enabled bar code types -- Engine.BarcodeTypes");
				document.GetBarcodeTypes(ref barcodeTypes);

				// Each enumerated type is disposed in its own finally, so its wrapper is released
				// even if logging throws; barcodeTypes itself stays alive for the settings below.
				foreach (BarcodeType bt in barcodeTypes)
				{
					try
					{
						if (bt.Enabled)
						{
							LoopMsg(@"Bar code type ""{0:s}"" is ENABLED.", bt.Name);
						}
						else
						{
							LoopMsg(@"Bar code type ""{0:s}"" is DISABLED.", bt.Name);
						}
					}
					finally
					{
						bt.Dispose();
					}
				}

				InfoMsg("Set the required bar code types -- Engine.BarcodeTypes");
				// Disabling everything first leaves exactly the two types enabled below active,
				// whatever the defaults were.
				barcodeTypes.DisableAll();
				barcodeTypes.GetItem(6 /*Code_128*/, ref barcodeType);
				barcodeType.Enabled = true;
				// Released before the same variable receives the next item; the second item is
				// disposed in the outer finally.
				barcodeType.Dispose();
				barcodeTypes.GetItem(2 /*UPC_A*/, ref barcodeType);
				barcodeType.Enabled = true;

				InfoMsg("Recognize MIXED.TIF file");
				document.GetWFHandler(out wfHandler);
				// Clears parameters left on the handler, so only the zone-file parameter set next
				// applies to this workflow.
				wfHandler.ClearTempParams();
				wfHandler.SetTempParam(Galtarix.OmniPageCSDK.IproPlus.WFStepParameters.SP_ATM_TEMPFILENAME, RecSampleBase.MkInputPath(strZone), false);
				wfHandler.CreateWF(WFStepFlag.CWFF_LOADIMG | WFStepFlag.CWFF_ZONEIMG | WFStepFlag.CWFF_RECOGNIZE | WFStepFlag.IWFT_WFS_DIRECT);
				wfHandler.AddWFInput(RecSampleBase.MkInputPath(strInput));
				// Runs the load, zone and recognize steps on the single input; the recognized
				// characters end up on the document's active page, which is read next.
				wfHandler.StartWorkflow(true, WFPROCMODE.WF_PM_SAVE, ref wfProcInfo);

				InfoMsg("Get the recognized text -- Page.CharacterArray");
				document.GetActivePage(ref ypage);

				IPROCHARACTER [] charArray = ypage.CharacterArray();
				String code = "";

				// Stops at the first CR or LF, so only the first recognized line is kept: codes
				// for 'A','B','\r','C' give "AB", and an empty array gives "".
				foreach (IPROCHARACTER c in charArray)
				{
					if (c.Code == Convert.ToInt32('\r') || c.Code == Convert.ToInt32('\n'))
						break;

					code += Convert.ToChar(c.Code).ToString();
				}

				ApiMsg(@"** Recognized bar code : {0:s} **", code);
				InfoMsg("End of Sample34 program");
			}
			catch (COMException cx)
			{
				// The {0:x} format prints the COM error code in hexadecimal.
				ErrMsg(@"Error code = {0:x} {1:s}", cx.ErrorCode, cx.Message);
				return;
			}
			catch (Exception x)
			{
				ErrMsg(@"Error code = {0:s}", x.Message);
				return;
			}
			finally
			{
				// Runs on every exit path, including the early return and both catches; each
				// wrapper is disposed only if it was actually obtained.
				if (wfHandler != null) wfHandler.Dispose();
				if (wfProcInfo != null) wfProcInfo.Dispose();
				
				if (documents != null) documents.Dispose();
				if (document != null) document.Dispose();
				if (barcodeTypes != null) barcodeTypes.Dispose();
				if (barcodeType != null) barcodeType.Dispose();
				if (moduleInfos != null) moduleInfos.Dispose();
				if (moduleInfo != null) moduleInfo.Dispose();
				if (ypage != null) ypage.Dispose();
			}
		}
	}
}
