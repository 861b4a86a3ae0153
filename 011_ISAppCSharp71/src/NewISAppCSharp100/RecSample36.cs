/*
 * Recognizes an address image twice, first without and then with a user dictionary that holds one
 * regular expression, and converts the second result to a text file. One workflow handler runs
 * every step. Before each run the handler's temp parameters are cleared and a new workflow is
 * created. Inputs or pages are added, and the previous wfProcInfo is disposed before StartWorkflow
 * fills the ref again. Between the two runs the image is reloaded and its zones are located again,
 * so the page and zone wrappers are fetched anew. The dictionary name must match in SaveAs and
 * SetUserDictionary, and every wrapper is disposed in the finally block.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// summary description for RecSample36.
	/// </summary>
	public class RecSample36 : ISAppCSharp71.RecSampleBase, ISAppCSharp71.IRecSamplex
	{
        /// <summary>
        /// Read by both full workflows.
        /// </summary>
        private static readonly String strInput = @"MAILADDR.TIF";
        /// <summary>
        /// Written only by the final conversion workflow.
        /// </summary>
        private static readonly String strOutput = @"MAILADDR.TXT";

        public string GetDescription()
		{ 
			return	@"RECOGNIZING WITH UD-CHECKING. REGULAR EXPRESSIONS.
Loading a B/W image from a single-page image file. Recognizing without the support of the regular expression. Specifying a regular expression to improve accuracy. Recognizing with the support of the regular expression.";
		}

		public void GetFunctionList(out System.Collections.ArrayList FuncList)
		{
			FuncList = new System.Collections.ArrayList();

			FuncList.Add("Engine.Documents" );
			FuncList.Add("Engine.Converters" );
			FuncList.Add("Engine.UDManager" );
			FuncList.Add("Documents.Add" );
			FuncList.Add("WFHandler.ClearTempParams" );
			FuncList.Add("WFHandler.CreateWF" );
			FuncList.Add("WFHandler.AddWFInput" );
			FuncList.Add("WFHandler.AddWFOutput" );
			FuncList.Add("WFHandler.AddPagesByState" );
			FuncList.Add("WFHandler.StartWorkflow" );
			FuncList.Add("Document.RecognitionLanguages" );
			FuncList.Add("Document.SpellLanguage" );
			FuncList.Add("Document.LocateZones" );
			FuncList.Add("Document.SetUserDictionary" );
			FuncList.Add("Document.ActivePage" );
			FuncList.Add("Document.Close" );
			FuncList.Add("UDManager.Create" );
			FuncList.Add("UDManager.SaveAs" );
			FuncList.Add("UDManager.UDSections" );
			FuncList.Add("UDManager.Close" );
			FuncList.Add("UDSections.Add" );
			FuncList.Add("UDSection.UDItems" );
			FuncList.Add("UDItems.Add" );
			FuncList.Add("RecognitionLanguages.DisableAll" );
			FuncList.Add("RecognitionLanguage.Enabled" );
			FuncList.Add("Page.UserZones" );
			FuncList.Add("UserZone.Module" );
			FuncList.Add("UserZone.CheckFullLines" );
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
			// Used both to save the dictionary into the document and to attach it for the second
			// recognition, so the two uses must agree.
			String userDict = "MAILADDR.DIC";
			String regExpr = ".*@.*\\.(com|org|gov|mil|net)";
			String userDictSection = "SectionA";
			Documents documents = null;
			Document document = null;
			Page wpage = null;
			RecognitionLanguages langs = null;
			RecognitionLanguage lang = null;
			UserZones userZones = null;
			UserZone uzone = null;
			UDManager udManager = null;
			UDSections udSections = null;
			UDSection udSection = null;
			UDItems udItems = null;
			UDItem udItem = null;
			WFHandler wfHandler = null;
			WFProcInfo wfProcInfo = null;

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample36 **");

				Console.Engine.GetDocuments( out documents );
				documents.Add(out document);

				InfoMsg("Loading the specified image -- Document.LoadImage");
				document.GetWFHandler(out wfHandler);
				wfHandler.ClearTempParams();
				// The full workflow loads the input image into the document; recognition is run
				// separately below.
				wfHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.IWF_ISIS_FULL));
				wfHandler.AddWFInput(RecSampleBase.MkInputPath(strInput));
				wfHandler.StartWorkflow(true, WFPROCMODE.WF_PM_SAVE, ref wfProcInfo);

				InfoMsg("Enable English only");
				document.GetRecognitionLanguages(ref langs);
				// With everything disabled, only item 0 (commented English US) is active for both
				// recognitions.
				langs.DisableAll();

				langs.GetItem(0 /*English US*/, ref lang);
				lang.Enabled = true;

				InfoMsg("Select language for spell checking -- Document.SpellLanguage");
				document.SpellLanguage = LANGUAGES.LANG_AUTO;

				// Locates zones on the loaded page, producing the user zones whose first entry is
				// changed below.
				document.LocateZones();

				InfoMsg("Updating a zone");
				document.GetActivePage(ref wpage);
				wpage.GetUserZones(ref userZones);
				userZones.GetItem(0, ref uzone);
				uzone.Module = RECOGNITIONMODULE.RM_OMNIFONT_MTX;

				InfoMsg("** Recognizing without the support of the regular expression -- Document.Recognize");
				wfHandler.ClearTempParams();
				// The proofreading step parameter is set to false for this run only, because
				// ClearTempParams wipes it before the next workflow.
				wfHandler.SetTempParam(Galtarix.OmniPageCSDK.IproPlus.WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);
				wfHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.IWF_SINGLE_PAGE_RECOGNIZE));
				// Pages are chosen by state rather than by file, so this workflow recognizes the
				// page that is already loaded.
				wfHandler.AddPagesByState(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.PAGESTATE.PGS_UNRECOGNIZED), Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.PAGESTATE.PGS_LOCATED));
				// Released before StartWorkflow puts a new info object into the same ref; every
				// later run repeats this.
				wfProcInfo.Dispose();
				wfHandler.StartWorkflow(true, WFPROCMODE.WF_PM_SAVE, ref wfProcInfo);

				InfoMsg("** Creating a new User dictionary and adding the regular expression to it.");
				Console.Engine.GetUDManager(ref udManager);
				// Builds the dictionary in order: create it, add one named section, then add one
				// item to that section.
				udManager.Create();

				udManager.GetUDSections(ref udSections);
				udSections.Add(userDictSection, ref udSection);

				udSection.GetUDItems(ref udItems);
				// The IATTR_REGEXP attribute marks the string as a pattern instead of a plain
				// word.
				udItems.Add(regExpr, ITEMATTRIBUTE.IATTR_REGEXP, ref udItem);

				InfoMsg("- Saves the user dictionary to the document-- UDManager.SaveAs");
				udManager.SaveAs(userDict, document);

				InfoMsg("- Closes user dictionary -- UDManager.Close");
				// Closed after saving; the second recognition uses the copy saved into the
				// document.
				udManager.Close();

				wfHandler.ClearTempParams();
				// Reloads the original image, so the second recognition starts from the same input
				// as the first.
				wfHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.IWF_ISIS_FULL));
				wfHandler.AddWFInput(RecSampleBase.MkInputPath(strInput));
				wfProcInfo.Dispose();
				wfHandler.StartWorkflow(true, WFPROCMODE.WF_PM_SAVE, ref wfProcInfo);

				document.LocateZones(0, RUNPAGE.RUN_INHERIT);

				InfoMsg("Updating a zone");
				// The old page and zone wrappers are released before the variables are filled
				// again from the reloaded page.
				wpage.Dispose();
				userZones.Dispose();
				uzone.Dispose();

				document.GetActivePage(ref wpage);
				wpage.GetUserZones(ref userZones);
				userZones.GetItem(0, ref uzone);
				uzone.Module = RECOGNITIONMODULE.RM_OMNIFONT_MTX;
				uzone.CheckFullLines = true;

				InfoMsg("Set User Dictionary  -- Document.UserDictionary");
				// Attached before the recognition workflow, so the saved regular expression
				// applies to this run.
				document.SetUserDictionary(userDict, true);

				InfoMsg("** Recognizing with the support of the regular expression -- Document.Recognize");
				wfHandler.ClearTempParams();
				wfHandler.SetTempParam(Galtarix.OmniPageCSDK.IproPlus.WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);
				wfHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.IWF_SINGLE_PAGE_RECOGNIZE));
				wfHandler.AddPagesByState(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.PAGESTATE.PGS_UNRECOGNIZED), Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.PAGESTATE.PGS_LOCATED));
				wfProcInfo.Dispose();
				wfHandler.StartWorkflow(true, WFPROCMODE.WF_PM_SAVE, ref wfProcInfo);

				InfoMsg("Convert the result to output text file -- Document.ConvertResults");
				wfHandler.ClearTempParams();
				wfHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.IWF_PAGES_CONVERT));
				// Converts pages selected by these two states through the named text converter
				// into the output file.
				wfHandler.AddPagesByState(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.PAGESTATE.PGS_RECOGNIZED), Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.PAGESTATE.PGS_UNRECOGNIZED));
				wfHandler.AddWFOutput(RecSampleBase.MkOutputPath(strOutput), "Converters.Text.Text");
				wfProcInfo.Dispose();
				wfHandler.StartWorkflow(true, WFPROCMODE.WF_PM_SAVE, ref wfProcInfo);

				InfoMsg("End of Sample36 program");
			}
			catch (COMException cx)
			{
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
				// Runs on every exit path; each wrapper is disposed only if it was obtained before
				// the exit.
				if (documents != null) documents.Dispose();
				if (document != null) document.Dispose();
				if (wpage != null) wpage.Dispose();
				if (langs != null) langs.Dispose();
				if (lang != null) lang.Dispose();
				if (userZones != null) userZones.Dispose();
				if (uzone != null) uzone.Dispose();
				if (udManager != null) udManager.Dispose();
				if (udSections != null) udSections.Dispose();
				if (udSection != null) udSection.Dispose();
				if (udItems != null) udItems.Dispose();
				if (udItem != null) udItem.Dispose();
				if (wfHandler != null) wfHandler.Dispose();
				if (wfProcInfo != null) wfProcInfo.Dispose();
			}
			return;
		}
	}
}
