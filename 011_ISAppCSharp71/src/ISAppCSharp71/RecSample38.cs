using System;
using System.Windows.Forms;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Single zone MICR recognition.
	/// </summary>	
	public class RecSample38 : RecSampleBase, IRecSamplex
	{
		private static string strInput  = "MICR_SAMPLE.TIF"; 
		private static string strOutput = "MICR_SAMPLE.TXT";

		public string GetDescription()
		{
			return "RECOGNIZING MICR (E-13B) ZONE.\r\n" + 
                   "Loading a B/W image from a single-page image file." +
				   "Specifying the MICR-specific characters." +
				   "Recognition. Conversion to UNICODE plain text file.";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList =  new ArrayList();
			FuncList.Add("Engine.Documents");
            FuncList.Add("Documents.Add");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
			FuncList.Add("WFHandler.AddWFOutput");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.LanguagePlus");
			FuncList.Add("Document.Check");
			FuncList.Add("Document.Close");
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
			Document						Document = null;
            WFHandler                       WFHandler = null;
            WFProcInfo                      WFProcInfo = null;
			// Assigned unchanged to Document.LanguagePlus below. These characters are recognized
			// in addition to the enabled languages.
			string							strLanguagePlus = "⑆⑇⑈⑉";

			try
			{
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample38 **");

				// *** Prepare input file and output directory.
				Console.Engine.GetDocuments(out Documents);

				// *** Invoke Documents.Add method to create a document object.
				Documents.Add(out Document);

				// *** Set user-specified characters with the LanguagePlus Property.
				// *** LanguagePlus contains LanguagePlus Characters for OCR Technology Test1.
				InfoMsg("Specify the additional LanguagesPlus characters --- Document.SetLanguagesPlus");
				Document.LanguagePlus = strLanguagePlus;
				
				// *** To perform the spell check for the alphabet beginning with capital 
				// "R". Disabled checking by communication area.
				InfoMsg("Disable the Checking subsystem --- Document.SetCheck");
				// With checking off, no user checking takes part in this recognition.
				Document.Check = false;

				InfoMsg("Processing the specified image");

				// Set temporary parameters.
				Document.GetWFHandler(out WFHandler);
				WFHandler.ClearTempParams();

				// *** Set SP_ATM_TEMPFILENAME as temporary parameter.
				WFHandler.SetTempParam(WFStepParameters.SP_ATM_TEMPFILENAME, MkInputPath("MICR_SAMPLE.ZON"), false);

				// *** Set SP_PRO_AUTOPROOFREAD as temporary parameter. The value of this parameter is true by default.
                InfoMsg("Disable auto proofread feature");
				WFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);

				// Create workflow 'MICR/OCR-Band Recognition'.
				WFHandler.CreateWF(Convert.ToInt32(Galtarix.OmniPageCSDK.IproPlus.IWFTYPE.WFTYPE_FORMFIELDONLY), null, null);

				// Add the specified file as source
				WFHandler.AddWFInput(MkInputPath(strInput), null);

				// Add the specified file as output.
				WFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.UText");

                // One synchronous run loads the image, recognizes it with the zone file above, and
                // writes the UText output.
                WFHandler.StartWorkflow(true, Galtarix.OmniPageCSDK.IproPlus.WFPROCMODE.WFPROCMODE_SYNC, ref WFProcInfo);

				// *** Exit.
				InfoMsg("End of Sample38 program");
				// Returning from inside try still runs the finally block, so the wrappers are
				// released on this path too.
				return;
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
			}
		}
	}
}
