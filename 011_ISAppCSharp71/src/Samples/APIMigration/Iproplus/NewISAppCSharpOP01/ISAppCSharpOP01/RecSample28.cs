/*
 * Recognizes SAMPLE1.TIF into memory with a workflow that has no output step, then builds
 * SAMPLE28.TXT by hand from the active page's character collection. For each recognized character,
 * Do writes as many spaces as GetSpaceInfo reports before it. It then writes either a line break,
 * when the character is flagged as a fresh line, or the character itself. The characters are read
 * only after StartWorkflow returns, from the page the workflow left active. The writer uses
 * ASCIIEncoding, which writes characters outside 7-bit ASCII as '?'.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// RecSample28.cs
	/// </summary>
	public class RecSample28 : RecSampleBase, IRecSamplex 
	{
		public string GetDescription()
		{
			return "LOW LEVEL CUSTOM FORMATTING.\r\n" +
				"Recognizing an image into the memory. Accessing low level recognition information (Character collection), manipulating it. Custom converting the text into a file.";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList ();
			FuncList.Add ("Engine.Documents");
			FuncList.Add ("Documents.Add");
			FuncList.Add ("WFHandler.ClearTempParams");
			FuncList.Add ("WFHandler.CreateWF");
			FuncList.Add ("WFHandler.AddWFInput");
			FuncList.Add ("WFHandler.StartWorkflow");
			FuncList.Add ("Document.ActivePage");
			FuncList.Add ("Document.Close");
			FuncList.Add ("Page.Characters");
			FuncList.Add ("Characters.Count");
			FuncList.Add ("Character.Code");
			FuncList.Add ("Character.Data");
			FuncList.Add ("Character.GetSpaceInfo");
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
			// Bit mask tested against Character.Data; when this low bit is set, the character is
			// written as a line break.
			const int CH_TYPE_FRESH_LINE = 0x0001;

			Page page = null;
			Documents docs = null;
			Document doc = null;
			Characters chrs = null;
			WFHandler wfh = null;
			WFProcInfo wfpi = null;

			long i, length;
			int measureL = 0, measureR = 0;


			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample28 **");


				Console.Engine.GetDocuments(out docs);

				docs.Add (out doc);

				//
				// Convert the image.
				//
				InfoMsg("Processing the specified image");
				doc.GetWFHandler(out wfh);
				wfh.ClearTempParams();

				// Load and recognize steps are combined with the direct flag, and no AddWFOutput
				// follows, so the result stays in the document instead of being written by a
				// converter.
				wfh.CreateWF (WFStepFlag.CWFF_LOADIMG | WFStepFlag.CWFF_RECOGNIZE | WFStepFlag.IWFT_WFS_DIRECT, null, null);

				wfh.AddWFInput (MkInputPath(strInput), null);

				wfh.StartWorkflow (true, WFPROCMODE.IWFM_ASYNC | WFPROCMODE.IWFM_SYNC, ref wfpi);


				//
				//  Get the low-level module data: The active page's collection of recognized characters.
				//
				// ActivePage property, Page object,  Characters method
				InfoMsg("Get character collection of the recognized text -- Document.ActivePage.Characters");
				doc.GetActivePage(ref page);
				// chrs receives the page's recognized characters; the two null arguments are
				// passed through unchanged.
				page.Characters(null, null, ref chrs);

				length = chrs.Count;
				ApiMsg("Length of the text buffer: {0:d}", length);

				//
				//  Converting the resultant Unicode text
				//  into ASCII Code Page 850 text file
				//
				InfoMsg("Convert the recognized text (UNICODE) to Code Page 850 (ASCII).");
				// The false argument overwrites any existing file, and 512 is the writer's buffer
				// size.
				using(StreamWriter sw = new StreamWriter(MkOutputPath(strOutput), false, new ASCIIEncoding(), 512))
				{
					foreach(Galtarix.OmniPageCSDK.IproPlus.Character chr in chrs)
						try
						{
							// measureL is the spacing before this character, used as a count of
							// spaces; for example, 3 writes three spaces before the character or
							// line break.
							chr.GetSpaceInfo(ref measureL, ref measureR);
							for(i=0; i<measureL; i++)
								sw.Write(' ');

							// Example: Data 0x0003 has the low bit set, so "\r\n" is written and
							// the character code is skipped; Data 0x0002 writes
							// Convert.ToChar(Code).
							if((chr.Data & CH_TYPE_FRESH_LINE) != 0)
								sw.Write("\r\n");
							else
								sw.Write(Convert.ToChar(chr.Code));
						}
						finally
						{
							// Each character object is released even if writing it throws.
							chr.Dispose();
						}
					// A NUL character is written after the last one, so the file ends with a 0
					// byte.
					sw.Write('\0');
				}

				InfoMsg("End of Sample28 program");
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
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
				if (chrs != null) chrs.Dispose();
				if (page != null) page.Dispose();
			}
		}

		private const string strInput = "SAMPLE1.TIF";
		private const string strOutput = "SAMPLE28.TXT";
	}
}
