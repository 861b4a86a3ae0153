using System;
using System.Windows.Forms;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Recognition with user-handled checking and its callback handler.
	/// </summary>	
	public class RecSample37 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Both names go through MkInputPath/MkOutputPath in Do, and GetInput/GetOutput report them
		/// unchanged.
		/// </summary>
		private static string strInput  = "UWCB.TIF";
        private static string strOutput = "UWCB.TXT";

		public string GetDescription()
		{
			return "RECOGNIZING WITH USER-WRITTEN CHECKING.\r\n" +
				   "Loading a B/W image from a single-page image file. "+
				   "Recognizing without the support of user-written checking. "+
				   "Specifying a user written callback function to improve accuracy. "+
				   "Recognizing with the support of user-written checking.";
	
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList =  new ArrayList();
			FuncList.Add("Engine.Documents");
			FuncList.Add("Documents.Add");
			FuncList.Add("Document.Pages");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.AddWFInput");
			FuncList.Add("WFHandler.AddWFOutput");
			FuncList.Add("WFHandler.AddPagesByState");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.RecognitionLanguages");
			FuncList.Add("Document.Check");
			FuncList.Add("Document.Correction");
			FuncList.Add("Document.SpellLanguage");
			FuncList.Add("Document.Close");
			FuncList.Add("Pages.Count");
			FuncList.Add("Page.LocateZones");
			FuncList.Add("Page.UserZones");
			FuncList.Add("UserZones.Count");
			FuncList.Add("UserZone.Module");
			FuncList.Add("UserZone.Filter");
			FuncList.Add("RecognitionLanguages.DisableAll");
			FuncList.Add("RecognitionLanguage.Enabled");
		}

		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled=true;
			input   = strInput;
		}

        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled=true;
            output  = strOutput;
        }


		public void Do()
		{
			Documents						Documents = null;
			Document						Document  = null;
			Pages                           Pages     = null;
			Page                            Page      = null;
			UserZones						UserZones = null;
			WFHandler						WFHandler = null;
			WFProcInfo						WFProcInfo = null;
			RecognitionLanguages			RecognitionLanguages = null;
			RecognitionLanguage				RecognitionLanguage = null;

			try
			{
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample37 **");

				// *** Prepare input file and output directory.
				Console.Engine.GetDocuments(out Documents);

				// *** Invoke Documents.Add method to create a document object.
				Documents.Add(out Document);

				// *** Open the file specified and processing it according to Workflow 'Manual'.
				InfoMsg("Loading the specified image -- Document.LoadImage");
				Document.GetWFHandler(out WFHandler);

				// Clear Temporary Parameters.
				WFHandler.ClearTempParams();

                // Create workflow 'Manual'.
				WFHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_MANUAL), null, null);

				// Add the specified file as source.
				WFHandler.AddWFInput(MkInputPath(strInput), null);

                // WFProcInfo is still null here and is filled through the ref. Every later
                // StartWorkflow first disposes the previous WFProcInfo, so no earlier result
                // object is left undisposed when the ref is overwritten.
                WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				InfoMsg("Layout analysis, auto-zoning -- Page.LocateZones");
				Document.GetPages(ref Pages);
				// The page just loaded is taken as the last one in the collection. For this
				// single-page input that is the only page.
				Pages.GetItem(Pages.Count-1, ref Page ); 
				Page.LocateZones(0);

				// *** Set Module type and Character filter for each user zone.
				// *** For data, use PPC and digits only.
				InfoMsg("Loop for all the zones -- UserZones.Count");
				Page.GetUserZones(ref UserZones);
				// Every zone found by LocateZones gets the same module and digit filter. If no
				// zones are found, the loop does nothing.
				for (int i=0; i<UserZones.Count; i++)
				{
					UserZone UserZone = null;
					try 
					{
						LoopMsg("Getting zone: {0:d} -- Page.UserZones", i);
						UserZones.GetItem(i, ref UserZone);
						UserZone.Module = RECOGNITIONMODULE.RM_OMNIFONT_MTX;
						UserZone.Filter = CHR_FILTER.FILTER_DIGIT;
					}
					finally
					{
						// Each zone wrapper is released in the same iteration, before the next
						// GetItem fills the variable again.
						UserZone.Dispose();
					}
				}

				// *** Specify language for recognition.
				InfoMsg("Specify language for recognition: English only -- RecognitionLanguage.Enabled");
				Document.GetRecognitionLanguages(ref RecognitionLanguages);
				// DisableAll must come first, or languages enabled earlier would stay active next
				// to the one enabled below.
				RecognitionLanguages.DisableAll();
				// After DisableAll, only the language at index 0 is enabled.
				RecognitionLanguages.GetItem(0, ref RecognitionLanguage);
				RecognitionLanguage.Enabled=true;

				// *** Disable checking by Document.IF.Check.
				// *** Not even Check will be performed.
				InfoMsg("Disable checking -- Document.Check");
				// No OnCheck handler is attached yet, so the first recognition pass never calls
				// document_OnCheck.
				Document.Check = false;

				InfoMsg("** Recognizing WITHOUT any checking -- Page.Recognize");

				// *** Reset default parameter.
				WFHandler.ClearTempParams();

				// *** The default value of this parameter is true.
				WFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

				// Create workflow WFTYPE_RECOGNIZE.
				WFHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_RECOGNIZE), null, null);

				// Specify the page to be processed.
				WFHandler.AddPagesByState(Convert.ToInt32(PAGESTATE.PS_LOADED), Convert.ToInt32(PAGESTATE.PS_LOCATED));

				// Delete the resources filled in the specified reference parameter.
				WFProcInfo.Dispose();

				// *** Starting recognition.
				WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				// *** Image is deleted because Document.DeleteImageAfterRecognize is 'true'.
				// *** Load the image again for next recognition.
				InfoMsg("Loading the specified image -- Document.LoadImage");

				// Clear Temporary Parameters.
				WFHandler.ClearTempParams();

                // Create workflow 'Manual'.
				WFHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_MANUAL), null, null);

				// Add the specified file as sourc
				WFHandler.AddWFInput(MkInputPath(strInput), null);

				// Delete the resources filled in the specified reference parameter.
				WFProcInfo.Dispose();

                WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				// *** Get the page to be handled.
				// *** Reget the last page because Page is lost by LoadImage.
				InfoMsg("Layout analysis, auto-zoning -- Page.LocateZones");
				// Release the old Page wrapper before GetItem overwrites the ref.
				Page.Dispose();
				Pages.GetItem(Pages.Count-1, ref Page);
				Page.LocateZones(0);

				// *** Set Module type and Character filter for each user zone.
				// *** For data, use PPC and digits only.
				InfoMsg("Loop for all the zones -- UserZones.Count");
				// The old collection wrapper is released before GetUserZones fills the ref again
				// for the reloaded page.
				UserZones.Dispose();
				Page.GetUserZones(ref UserZones);
				for (int i=0; i<UserZones.Count; i++)
				{
					UserZone UserZone = null;
					try 
					{
						LoopMsg("Getting zone: {0:d} -- Page.UserZones", i);
						UserZones.GetItem(i, ref UserZone);
						UserZone.Module = RECOGNITIONMODULE.RM_OMNIFONT_MTX;
						UserZone.Filter = CHR_FILTER.FILTER_DIGIT;
					}
					finally
					{
						UserZone.Dispose();
					}
				}

				// *** Enable checking by Document.IF.Check.
				// *** Just the check is performed. The result is not reproduced.
				InfoMsg("Enable checking -- Document.Check");
				// Check, Correction and the OnCheck subscription are all set before the second
				// recognition workflow, so only that pass consults document_OnCheck.
				Document.Check = true;

				// *** Enable correction of recognition results.
				// *** Correction is applied for the recognition result that the user checking did.
				InfoMsg("Enable Correction -- Document.Correction");
				Document.Correction = true;

				// *** Disable spell checking.
				InfoMsg("Disable the spell checking (Language dictionary)  -- Document.SpellLanguage");
				Document.SpellLanguage = LANGUAGES.LANG_NO;

				// *** Set the user callback function.
				InfoMsg("Set the user callback function.");
				// The matching removal in the finally block builds a new delegate for the same
				// target and method. Delegate removal compares target and method, so it detaches
				// this subscription.
				Document.OnCheck += new Document.CheckHandler(this.document_OnCheck);

				InfoMsg("** Recognizing WITH the support of the user-written callback -- Page.Recognize");

				// *** Reset default parameter.
				WFHandler.ClearTempParams();

                // AutoProofreading is not more used, but set because of the safety.
                // The value of this parameter is true by default.
                WFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false,false);

                // Create workflow "Recognize Only"
                WFHandler.CreateWF((int)IWFTYPE.WFTYPE_RECOGNIZE, null, null);

                // Specify the page to be processed.
                WFHandler.AddPagesByState((int)PAGESTATE.PS_LOADED, (int)PAGESTATE.PS_LOCATED);

                // Delete the resources filled in the specified reference parameter.
                WFProcInfo.Dispose();

                // Start recognition. This performs recognition, Checking, Correction.
                // However, spell Checking is not performed.
                WFHandler.StartWorkflow(true, WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

                // Convert the results to output text file.
                InfoMsg("Convert the result to output text file -- Document.ConvertResults");           

                WFHandler.ClearTempParams();
                // Create workflow "Convert Only"
                WFHandler.CreateWF((int)Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_CONVERTONLY, null, null);

                // Specify the page to be processed.
                WFHandler.AddPagesByState((int)PAGESTATE.PS_ANY, (int)PAGESTATE.PS_LOADED);

                WFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");

                // Delete the resources filled in the specified reference parameter.
                WFProcInfo.Dispose();

                WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				InfoMsg("End of Sample37 program");				
			}
			catch(System.Runtime.InteropServices.COMException e)
			{
				// {0:x} prints the COM error code in hexadecimal.
				ErrMsg ("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
			}			
			catch(Exception e)
			{
				ErrMsg ("Error code = {0:s}", e.Message);
			}

			finally
			{
				// Each wrapper is tested for null because an exception can leave any of them
				// unassigned.
				if(Documents != null) Documents.Dispose();
				
				if(Document != null)
				{
			        InfoMsg("Clear the user callback function.");
					Document.OnCheck -= new Document.CheckHandler(this.document_OnCheck);

					Document.Dispose();
				}
				if(Pages != null) Pages.Dispose();
				if(Page != null) Page.Dispose();
				if(RecognitionLanguages != null) RecognitionLanguages.Dispose();
				if(RecognitionLanguage != null) RecognitionLanguage.Dispose();
				if(UserZones != null) UserZones.Dispose();
				if(WFHandler != null) WFHandler.Dispose();
                if(WFProcInfo != null) WFProcInfo.Dispose();
			}
		}
		/// <summary>
		/// *** The user-written callback function.
		/// *** After performing the checking process of Document.IF,
		/// the following function is called.
		/// *** This sample shows how to use the IF.OnCheck user-handled callback
		/// for Luhn check number verification for credit card numbers.
		/// </summary>
		/// <param name="Document"> The document for recognition.</param>
		/// <param name="Page"> The recognized page number.</param>
		/// <param name="Zone"> The zone number on the recognized page.</param>
		/// <param name="Word"> A text string that must be checked.</param>
		/// <param name="Opinion"> The user-handled checking result.</param>
		/// This callback function is called by the recognition engine when any new word is recognized
		/// on a zone.It returnes the decision about the acceptable of the word as the Opinion variant.
		/// The word for checking is given in the Word variable.
		/// (Without or before any corrections made by the engine.) 
		private void document_OnCheck(Galtarix.OmniPageCSDK.IproPlus.Document Document, int Page, int Zone, string Word, ref Galtarix.OmniPageCSDK.IproPlus.CHECKWORDRETURNCODE Opinion)
		{
			// The finally block runs on every exit, including the early return for the
			// registration string.
			try
			{
				String szWord = Word;
				// *** The recognition engine performs registration check with this string.
				if (szWord.CompareTo("*RegistrationCheck*") == 0)
				{
					// Success.
					Opinion = CHECKWORDRETURNCODE.CR_IF_CORRECT;
					// Answered before the Luhn loop, so this non-numeric string is never run
					// through the digit arithmetic.
					return;
				}

				ApiMsg("Content of the zone:{0:d} is {1:s}", Zone, szWord);

				// *** Perforn Luhn algorithm to check card number.
				int index;
				int sum;
				int n2;

				// Luhn sum over the word, read from the rightmost character. n2 is the weight,
				// alternating 1, 2, 1, ... starting at the last character.
				sum = 0; 
				n2 = 1;
				// An empty word skips the loop and leaves sum at 0, so it is judged CR_IF_CORRECT.
				for (index = Word.Length - 1 ; (index >=  0); index--)
				{
					// Worked example: for "59", 9*1 = 9 and 5*2 = 10 -> 1, giving a sum of 10, so
					// the word is correct.
					int digit = n2 * (int)(Word[index] - '0');
					// A doubled digit is 10..18. Subtracting 9 gives the sum of its two digits,
					// e.g. 7*2 = 14 -> 5.
					if (digit > 9)
						digit -= 9;
					sum += digit;
					if (n2 == 1) 
						n2 =2;
					else
						n2 = 1;
				}

				// Return success (CORRECT) if the number is multiple of 10.
				Opinion = ((sum % 10) == 0) ? Galtarix.OmniPageCSDK.IproPlus.CHECKWORDRETURNCODE.CR_IF_CORRECT : Galtarix.OmniPageCSDK.IproPlus.CHECKWORDRETURNCODE.CR_IF_NOT_CORRECT;

				// Only logs the decision. Opinion has already been set for the engine.
				ApiMsg("This value is {0:s}", ( Opinion== Galtarix.OmniPageCSDK.IproPlus.CHECKWORDRETURNCODE.CR_IF_CORRECT ? "CORRECT" : "NOT CORRECT" ));
			}
			finally
			{
				if(Document != null)
				{
					Document.Dispose();
				}
			}
		}
	}
}
