/*
 * Follows the same steps as the English spell-checking sample, but for German. Do enables only the
 * LANG_GER recognition language, spell-checks in German with automatic correction, and sets the
 * recognition trade-off to TO_ACCURATE. It then writes the bitmap-to-text result through the XML
 * converter to SAMPLE26.XML. GetDescription, GetFunctionList, GetInput and GetOutput only report
 * fixed text and file names. All document settings are applied before the workflow is created, and
 * every engine object Do acquires is disposed in the finally block whether or not a step throws.
 */
using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// RecSample26.cs
	/// </summary>
	public class RecSample26 : RecSampleBase, IRecSamplex 
	{
		public string GetDescription()
		{
			return "SETTING TRADE-OFF. RECOGNIZING WITH CHECKING. SPELL CHECKING GERMAN TEXT.\r\n" +
				"Setting the parameters of the checker to recognize and check German text. Specifying recognition trade-off. Recognizing a B/W image from a single-page image file. Saving it in a special format (XML).";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList ();
			FuncList.Add ("Engine.Documents");
			FuncList.Add ("Engine.Converters");
			FuncList.Add ("Documents.Add");
			FuncList.Add ("WFHandler.ClearTempParams");
			FuncList.Add ("WFHandler.CreateWF");
			FuncList.Add ("WFHandler.AddWFInput");
			FuncList.Add ("WFHandler.AddWFOutput");
			FuncList.Add ("Document.SpellLanguage");
			FuncList.Add ("Document.Check");
			FuncList.Add ("Document.Correction");
			FuncList.Add ("Document.RMTradeOff");
			FuncList.Add ("Document.Close");
			FuncList.Add ("Document.RecognitionLanguages");
			FuncList.Add ("RecognitionLanguages.DisableAll");
			FuncList.Add ("RecognitionLanguage.Enabled");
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
			WFHandler wfh = null;
			WFProcInfo wfpi = null;
			RecognitionLanguages rls = null;
			RecognitionLanguage rl = null;


			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample25 **");

				Console.Engine.GetDocuments(out docs);

				docs.Add (out doc);


				//
				// Set the recognition and spell checking parameters. Activate the checker. Enable automatic correction.
				//
				// Specify the recogniton language.
				// Recognition Languages property, RecognitionLanguages collection, RecognitionLanguage object
				InfoMsg("Set current languages -- Document.RecognitionLanguages");
				doc.GetRecognitionLanguages(ref rls);
				// Disabling all languages first means that enabling German below leaves it as the
				// only active recognition language.
				rls.DisableAll();
				// The LANGUAGES value is cast to int and used directly as the position in the
				// collection.
				rls.GetItem((int)LANGUAGES.LANG_GER, ref rl);
				rl.Enabled = true;


				// Check property
				InfoMsg("Enable/disable spell checking -- Document.Check");
				doc.Check = true;


				// Correction property
				InfoMsg("Automatic correction of misrecognized words -- Document.Correction");
				doc.Correction = true;

				// This property sets the language for spell checking. Language is an enumeration of supported languages.
				// SpellingLanguage property, SpellLanguages collection, SpellLanguage Object
				InfoMsg("Specify language for spell checking -- Document.SpellLanguage");
				// The spell language is set to the same German value as the recognition language,
				// so checking and correction work on German text.
				doc.SpellLanguage = LANGUAGES.LANG_GER;

				// RMTradeOff property
				InfoMsg("Specify recognition trade-off -- Document.RMTradeOff");
				// Beyond the English sample, this also selects the accurate recognition trade-off;
				// like the other settings it is set before the workflow is built.
				doc.TradeOff = RMTRADEOFF.TO_ACCURATE;

				//
				// Processing the specified images.
				//

				InfoMsg("Processing the specified image");
				doc.GetWFHandler(out wfh);
				// Clearing leftover temporary parameters ensures only the autoproofread setting
				// below reaches this workflow.
				wfh.ClearTempParams();

				InfoMsg("Disable auto proofread feature");
				wfh.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

				// Generate a workflow. Input file is specified by the first argument.
				wfh.CreateWF(Convert.ToInt32(IWFTYPE.IWFT_BITMAP_TO_TEXT), null, null);
				wfh.AddWFInput(MkInputPath(strInput), null);
				// Converters.Text.XML selects XML output, matching the .XML extension of
				// strOutput.
				wfh.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.XML");
				wfh.StartWorkflow (true, WFPROCMODE.IWFM_ASYNC | WFPROCMODE.IWFM_SYNC, ref wfpi);

				InfoMsg("End of Sample26 program");
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				// COM errors are logged with their code in hex; other exceptions fall to the next
				// handler, and neither rethrows.
				ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
			}
			catch (System.Exception e)
			{
				ErrMsg("Error code = {0:s}", e.Message);
			}
			finally
			{
				// Each release is guarded because any step may throw before its object was
				// obtained.
				if (wfh != null) wfh.Dispose();
				if (wfpi != null) wfpi.Dispose();
				if (docs != null) docs.Dispose();
				if (doc != null) doc.Dispose();
				if (rls != null) rls.Dispose();
				if (rl != null) rl.Dispose();
			}

		}

		private const string strInput = "SAMPLE1.TIF";
		private const string strOutput = "SAMPLE26.XML";

	}
}
