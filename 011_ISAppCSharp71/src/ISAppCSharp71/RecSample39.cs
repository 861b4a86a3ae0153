using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Form processing of master and filled-in form.
	/// </summary>	
	public class RecSample39 : RecSampleBase, IRecSamplex
	{

        private static string strOutput = "SAMPLE39.TXT";

		public string GetDescription()
		{
			return "FORM PROCESSING.\r\n" +
				"Loading an unfilled, master form. "+
				"Analyzing its layout and saving it as embedded form-template. "+
				"Loading a filled-in form of the same type and applying the saved form template on it. "+
				"Recognizing the filled-in form and accessing the recognition results through memory. "+
				"Saving the recognition result to an ASCII text file. ";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList =  new ArrayList();
			FuncList.Add("Engine.Documents");
            FuncList.Add("Engine.Converters");
			FuncList.Add("Documents.Add");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.AddWFOutput");
			FuncList.Add("WFHandler.AddPageByIndex");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.Pages");
			FuncList.Add("Document.Close");
			FuncList.Add("Page.CreateFormTemplate");
			FuncList.Add("Page.SaveFormTemplate");
			FuncList.Add("Page.ApplyFormTemplate");
			FuncList.Add("Page.OCRZones");
			FuncList.Add("OCRZone.Type");
		}

		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled=false;
			// Input is disabled, so this text is only displayed. Do uses the hard-coded names set
			// at its start.
			input   = "FORM_SAMPLE1.TIF, *2.TIF";
		}

		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled=true;
			output  = strOutput;
		}


		public void Do()
		{
			Documents   Documents = null;
			Document    Document  = null;
            WFHandler WFHandler = null;
            WFProcInfo WFProcInfo = null;
			Pages		Pages     = null;
			Page        Page1     = null;
			Page        Page2     = null;
			OCRZones	OCRZones  = null;

			String strInputMaster = "FORM_SAMPLE1.TIF";
			String strInputFilled = "FORM_SAMPLE2.TIF";
            String strFormTemplateName = "Form01";

			try
			{
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample39 **");

				// *** Prepare input file and output directory.
				InfoMsg("Creating an empty document -- Documents.Add");
				Console.Engine.GetDocuments(out Documents);

				// *** Invoke Documents.Add method to create a document object.
				Documents.Add(out Document);

				// ******************** Create Form Template **********************

				InfoMsg("Loading master and filled-in form images -- Documents.LoadImage");
				Document.GetWFHandler(out WFHandler);

				// Clear Temporary Parameters.
				WFHandler.ClearTempParams();

                // Create workflow 'Manual'.
				WFHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_MANUAL), null, null);

				// Add the specified file as source
				WFHandler.AddWFInput(new string[]{MkInputPath(strInputMaster), MkInputPath(strInputFilled)}, null);

                // The two files are passed in this order, so the master form becomes page 0 and
                // the filled-in form page 1. The indices used below depend on that order.
                WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				Document.GetPages(ref Pages);

				// ********************
				//	Master form
				// ********************

				// Get the loaded image page (are next in order, master file first, filled-in form second)
				Pages.GetItem(0, ref Page1);
				Pages.GetItem(1, ref Page2);

				// Create form template
				// Automatic Form analysis then use form template for zoning the next form.
				// Newly recognized form structure is added to the list of known templates.
				InfoMsg("Creating form template using the master form -- Page.CreateFormTemplate");
				// The template is built only from the master page. The filled-in page is zoned
				// solely by applying it.
				Page1.CreateFormTemplate();

				// If the template is not to be retained when the document is closed,
				// the OCRZone objects could be obtained and later restored.
				InfoMsg("Saving form template embedded to the document -- Page.SaveFormTemplate");
				// The name and the bEmbedded flag must match the ApplyFormTemplate call below, or
				// the template saved here is not the one applied.
				Page1.SaveFormTemplate(strFormTemplateName, 
										true /* --> bEmbedded */);

				// ********************
				//	Filled-in form
				// ********************

                // Using template for filled-in form.
				InfoMsg("Applying saved form template to the filled-in form -- Page.ApplyFormTemplate");
				Page2.ApplyFormTemplate(strFormTemplateName, 
											true /*--> bEmbedded */);

				// ******************** Recognition **********************

				InfoMsg("Recognizing the filled-in form -- Page.Recognize");
				WFHandler.ClearTempParams();

				// AutoProofreading is not more used, but set because of the safety.
				// The value of this parameter is true by default.
                WFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

				// Create workflow 'Recognition Only'.
				WFHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_RECOGNIZE), null, null);

				// Add Page 2
				WFHandler.AddPageByIndex(1);

				// Releases the result of the loading run before StartWorkflow fills the ref again.
				WFProcInfo.Dispose();
                WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				InfoMsg("Accessing recognigion data -- Page.CharacterArray");

				// OCR Zones should be filled in by the recognition process.

				// Access the recognized characters.
				Page2.GetOCRZones(ref OCRZones);
				for(int i = 0; i < OCRZones.Count; i++)
				{
					OCRZone OCRZone = null;
					try
					{
						OCRZones.GetItem(i, ref OCRZone);

						// Only WT_FLOW zones are read. The zone index i is passed unchanged to
						// CharacterArray, while the log shows it one-based (i + 1).
						if(OCRZone.Type == Galtarix.OmniPageCSDK.IproPlus.ZONETYPE.WT_FLOW)
						{
							// Not form template zones, "Recognition Only" data zones
							String strValue = GetZoneText(Page2, i, 20);
							// Zone text is cut to 20 characters for the log.
							ApiMsg("The content of OCR Zone #{0:d} is: '{1:s}'.", i + 1, strValue);
						}
						else
						{
							ApiMsg("Skipping OCR Zone #{0:d} - OCRZone.Type <> WT_FLOW", i + 1);
						}
					}
					finally
					{
						if(OCRZone != null) OCRZone.Dispose();
					}
				}

				// Convert the results to output text file.
				InfoMsg("Convert the results to output text file -- Document.ConvertResults");

				WFHandler.ClearTempParams();

				// Create workflow 'Convert Only'
				WFHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_CONVERTONLY), null, null);

				// Specify the page to be processed.
                WFHandler.AddPageByIndex(1);

				WFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.Text");

				// Delete the resources filled in the specified reference parameter.
				WFProcInfo.Dispose();

				WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				InfoMsg("End of Sample39 program");				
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
				// Null checks cover exceptions thrown before a wrapper was assigned.
				if(Documents != null) Documents.Dispose();
				if(Document != null) Document.Dispose();
                if(WFHandler != null) WFHandler.Dispose();
                if(WFProcInfo != null) WFProcInfo.Dispose();
				if(Pages != null) Pages.Dispose();
				if(Page1 != null) Page1.Dispose();
				if(Page2 != null) Page2.Dispose();
				if(OCRZones != null) OCRZones.Dispose();
			}

		}		

		/// <summary>
		/// Builds the text of one OCR zone from its character array. A negative nMaxLen means no
		/// limit. When the text is cut, "..." is appended. Example: 25 characters with nMaxLen 20
		/// give the first 20 plus "...", 23 characters in all. An empty zone gives "".
		/// </summary>
		private string GetZoneText(Page oPage, int nOcrZoneIndex, int nMaxLen)
		{
			IPROCHARACTER[] ahCharacters = oPage.CharacterArray(nOcrZoneIndex, null);
			long nLen = ahCharacters.Length;
			if (nMaxLen >= 0)
				nLen = Math.Min(nLen, nMaxLen);

			String strText = "";
			for (int i = 0; i < nLen; i++)
			{
				IPROCHARACTER IhCharacter = (IPROCHARACTER)ahCharacters.GetValue(i);
				// Each recognized character adds exactly one char, taken from its Code.
				strText +=  Convert.ToChar(IhCharacter.Code).ToString();
			}
			if (nLen < ahCharacters.Length)
				strText += "...";

			return strText;
		}	
	}
}
