using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// The program recognizes documents compiled from several single-page image files.
	/// Recognizing B/W pages from several single-page image files. Setting output format.
	/// Wordprocessor output (Microsoft Word).
	/// </summary>
	public class RecSample13 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Input and output file names.
		/// </summary>
		static string strInput  = "SAMPLE1.TIF,*2.TIF,*3.TIF";
		static string strOutput = "SAMPLE13.DOC";

		/// <summary>
		/// Provides title and the short description of the current sample application.
		/// </summary>
		/// <returns>Title and the short description of the sample.</returns>
		public string GetDescription()
		{
			return "RECOGNIZING DOCUMENTS COMPILED FROM SEVERAL SINGLE-PAGE IMAGE FILES.\r\n"
				+ "Recognizing B/W pages from several single-page image files. Setting output format. "
				+ "Wordprocessor output (Microsoft Word).";
		}

		/// <summary>
		/// Provides a list of API functions used in the current sample application.
		/// </summary>
		/// <param name="FuncList">API function list.</param>
		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();
			FuncList.Add("Engine.Documents");
			FuncList.Add("Documents.Add");
			FuncList.Add("WFHandler.ClearTempParams");
			FuncList.Add("WFHandler.CreateWF");
			FuncList.Add("WFHandler.AddWFInput");
			FuncList.Add("WFHandler.AddWFOutput");
			FuncList.Add("WFHandler.StartWorkflow");
			FuncList.Add("Document.Close");
			FuncList.Add("Converter.FormattingLevel");
		}

		/// <summary>
		/// Provides input file names. This function is called from the main program module. 
		/// Do not call this function in your code.
		/// </summary>
		/// <param name="bEnabled">By default is TRUE.</param>
		/// <param name="input">Input file names.</param>
		public void GetInput(out bool bEnabled, out string input)
		{
			// Input is reported as not editable because the file list is fixed by the loop in Do.
			bEnabled = false;
			input = strInput;
		}

		/// <summary>
		/// Provides output file names. This function is called from the main program module. 
		/// Do not call this function in your code.
		/// </summary>
		/// <param name="bEnabled">By default is TRUE.</param>
		/// <param name="output">Output file names.</param>
		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled = true;
			output = strOutput;
		}

		/// <summary>
		/// This function runs the sample code. ISAppUI module calls this function when you
		/// specified input and output file names; and clicked the “GO!” button.
		/// </summary>
		public void Do()
		{
			Documents         objDocuments = null;
			Document          objDocument = null;
			Converters        objConverters = null;
			Converter         objConverter = null;
			WFHandler         objWFHandler  = null;
			WFProcInfo		  objWFProcInfo = null;
			// This value sets both the array size and the loop bound. Raising it adds SAMPLE4.TIF
			// and onward to the single workflow input.
			const int iMaxSampleNum = 3;
			string[] astrInputFile = new string[iMaxSampleNum];

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample13 **");

				InfoMsg("Initializing conversion to Word format, RFP format level -- " + "Converter.FormattingLevel");
				// The formatting level is set on the engine's RTF2000 converter object.
				// AddWFOutput below names the same converter, so both names must change together.
				Console.Engine.GetConverters(out objConverters);
				objConverters.GetItem("Converters.Text.RTF2000", out objConverter);
				objConverter.FormattingLevel = CONV_FORMATLEVEL.CnvFormattingRFP;

				Console.Engine.GetDocuments(out objDocuments);
				objDocuments.Add(out objDocument);

				InfoMsg("Loading the specified image -- Document.LoadImage");
				InfoMsg("Loop for reading a number of single-page image files");
				InfoMsg("  Loading single-page image files -- Document.LoadImage");
				InfoMsg("  Recognizing SAMPLEx.TIF files -- Document.Recognize");
				// The loop starts at 1 so the numbers match the file names, and each path is
				// stored at i - 1. For example, pass 1 writes SAMPLE1.TIF to slot 0 and pass 3
				// writes SAMPLE3.TIF to slot 2. The loop only builds paths; loading and
				// recognition happen in the one workflow below.
				for (int i = 1; i <= iMaxSampleNum; i++)
				{
					LoopMsg("  Pass {0:d} of {1:d}...", i, iMaxSampleNum);
					string temp = string.Format("SAMPLE{0}.TIF", i);
					astrInputFile[i - 1] = MkInputPath(temp);
				}

				objDocument.GetWFHandler(out objWFHandler);
				// Temp parameters are cleared first so that only the proofread setting below
				// applies to this workflow.
				objWFHandler.ClearTempParams();
				InfoMsg("Disable auto proofread feature");
				objWFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, false, false);
				objWFHandler.CreateWF(Convert.ToInt32(IWFTYPE.IW_RECOGNIZE), null, null);
				// All three paths are passed as one input to one workflow, which writes a single
				// output file.
				objWFHandler.AddWFInput(astrInputFile, null);
				objWFHandler.AddWFOutput(MkOutputPath(strOutput), "Converters.Text.RTF2000");
				objWFHandler.StartWorkflow(true, WFPROCMODE.WF_PROC_NONE, ref objWFProcInfo);

				InfoMsg("End of Sample13 program -- ");
			}
			catch (System.Runtime.InteropServices.COMException eCOM)
			{
				ErrMsg("Error code = {0:x} {1:s}", eCOM.ErrorCode, eCOM.Message);
			}
			catch (System.Exception eAny)
			{
				ErrMsg("Error code = {0:s}", eAny.Message);
			}
			finally
			{
				// Each object is released only if it was obtained. When a step throws early, the
				// later references stay null and are skipped.
				if (objWFHandler != null)
				{
					objWFHandler.Dispose();
				}
				if (objWFProcInfo  != null)
				{
					objWFProcInfo.Dispose();
				}
				if (objDocuments != null)
				{
					objDocuments.Dispose();
				}
				if (objDocument != null)
				{
					objDocument.Dispose();
				}
				if (objConverters != null)
				{
					objConverters.Dispose();
				}
				if (objConverter != null)
				{
					objConverter.Dispose();
				}
			}
		}
	}
}
