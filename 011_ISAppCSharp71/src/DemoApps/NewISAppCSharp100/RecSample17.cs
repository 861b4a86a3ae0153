using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// WORKING WITH THE SCANNING SUBSYSTEM.
	/// Displaying the Scanner Wizard if no configured scanner is detected.
	/// Checking the availability of the configured scanners, initialization and inquiry on scanner
	/// characteristics. Saving the available scanner settings into a setting file 
	/// </summary>
	public class RecSample17 : RecSampleBase, IRecSamplex
	{
		/// <summary>
		/// Output file name.
		/// </summary>
		private static string strScanSts = "ISAPPSCAN.STS";

		/// <summary>
		/// Provides title and the short description of the current sample application.
		/// </summary>
		/// <returns>Title and the short description of the sample.</returns>
		public string GetDescription()
		{
			return "WORKING WITH THE SCANNING SUBSYSTEM.\r\n"
				+ "Displaying the Scanner Wizard if no configured scanner is detected. "
				+ "Checking the availability of the configured scanners, initialization and inquiry on scanner characteristics. "
				+ "Saving the available scanner settings into a setting file ";
		}

		/// <summary>
		/// Provides a list of API functions used in the current sample application.
		/// </summary>
		/// <param name="FuncList">API function list.</param>
		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList();
			FuncList.Add("Engine.Scanners");
			FuncList.Add("Scanners.ScannerWizard");
			FuncList.Add("Scanners.Item");
			FuncList.Add("Scanners.SaveSettings");
			FuncList.Add("Scanner.Init");
			FuncList.Add("Scanner.Name");
			FuncList.Add("Scanner.Version");
			FuncList.Add("Scanner.GetScannerSize");
		}

		/// <summary>
		/// Provides input file names. This function is called from the main program module. 
		/// Do not call this function in your code.
		/// </summary>
		/// <param name="bEnabled">By default is TRUE.</param>
		/// <param name="input">Input file names.</param>
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = false;
			input = "N/A";
		}

		/// <summary>
		/// Provides output file names. This function is called from the main program module. 
		/// Do not call this function in your code.
		/// </summary>
		/// <param name="bEnabled">By default is TRUE.</param>
		/// <param name="output">Output file names.</param>
		public void GetOutput(out bool bEnabled, out string output)
		{
			// Neither name is user-editable here. The settings file name is fixed in strScanSts.
			bEnabled = false;
			output = "N/A";
		}

		/// <summary>
		/// This function runs the sample code. ISAppUI module calls this function when you
		/// specified input and output file names; and clicked the “GO!” button.
		/// </summary>
		public void Do()
		{
			Scanners objScanners = null;
			int iWidth = 0;
			int iHeight = 0;

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample17 **");

				Console.Engine.GetScanners(ref objScanners);

				// The wizard may or may not configure a scanner, and the count is not checked
				// again. With no scanner the loop below does nothing, and the settings are still
				// saved.
				if (objScanners.Count == 0)
				{
					InfoMsg("No configured scanners found, launching Scanner Wizard -- " + "Scanners.ScannerWizard");
					objScanners.ScannerWizard("CSDK Ipro Sample", (IntPtr)0, false);
				}

				int iScannerNumber = 0;
				InfoMsg("Querying configured scanners -- Scanner.Item");
				foreach(Scanner objScanner in objScanners)
				{
					try
					{
						// The prefix increment numbers scanners from 1 in the log.
						LoopMsg("Initializing Scanner_{0:d}. " +
							"This may take up to one or two minues", ++iScannerNumber);
						// Each scanner is initialized just before it is queried, and this can be
						// slow.
						objScanner.Init(false, "");

						InfoMsg("    Get the name of the scanner model -- Scanner.Name");
						ApiMsg("    Scanner model: {0:s}", objScanner.Name);
						InfoMsg("    Get the scanner version string -- Scanner.Version");
						ApiMsg("    Scanner version: {0:s}", objScanner.Version);
						InfoMsg("    Get the dimensions of the scanning area -- Scanner.ScannerSize");
						// Both values are in 1/1200 inch. For example, a width of 10200 is 10200 /
						// 1200 = 8.5 inches.
						objScanner.GetScannerSize(ref iWidth, ref iHeight);
						ApiMsg("    Available scanning area = ({0:d}, {1:d}) 1/1200 inch", iWidth, iHeight);
					}
					finally
					{
						// Each enumerated scanner is disposed even when Init or a query throws.
						// The exception still reaches the outer catch, which ends the loop and
						// skips SaveSettings.
						objScanner.Dispose();
					}
				}

				InfoMsg("Saving available scanner settings to ISAPPSCAN.STS");
				objScanners.SaveSettings(MkOutputPath(strScanSts));
				InfoMsg("End of Sample17 program");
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
				// The collection is released only if it was obtained.
				if (objScanners != null)
				{
					objScanners.Dispose();
				}
			}
		}
	}
}
