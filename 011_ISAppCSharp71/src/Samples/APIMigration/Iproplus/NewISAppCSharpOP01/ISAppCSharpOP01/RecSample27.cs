/*
 * Prints four lists read from the engine itself, with no document, input file or output file:
 * installed modules with version and init code, selectable recognition languages, output
 * converters, and installed spell-checking languages. Each list is fetched as a collection and
 * walked with foreach. Each item is disposed in an inner finally right after it is printed, while
 * the collections are disposed in the outer finally. GetInput and GetOutput report input and
 * output as disabled, with "N/A", because Do uses no files.
 */
using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	///  RecSample27.cs
	/// </summary>
	public class RecSample27 : RecSampleBase, IRecSamplex 
	{
		public string GetDescription()
		{
			return "LIST-TYPE ATTRIBUTES OF THE CAPTURE SDK.\r\n" +
				"Listing modules of the ENGine, selectable languages, installed language dictionaries, available output formats.";
		}

		public void GetFunctionList(out ArrayList FuncList)
		{
			FuncList = new ArrayList ();
			FuncList.Add ("Engine.ModuleInfos");
			FuncList.Add ("Engine.RecognitionLanguages");
			FuncList.Add ("Engine.Converters");
			FuncList.Add ("Engine.SpellLanguages");
			FuncList.Add ("ModuleInfos.Count");
			FuncList.Add ("ModuleInfo.Version");
			FuncList.Add ("ModuleInfo.InitCode");
			FuncList.Add ("RecognitionLanguages.Count");
			FuncList.Add ("RecognitionLanguage.ID");
			FuncList.Add ("Converters.Count");
			FuncList.Add ("Converter.Name");
			FuncList.Add ("Converter.DisplayName");
			FuncList.Add ("Converter.Extension");
			FuncList.Add ("SpellLanguages.Count");
			FuncList.Add ("SpellLanguage.ID");
		}

		public void GetInput(out bool bEnabled, out System.String input)
		{
			bEnabled = false;
			input = "N/A";
		}


		public void GetOutput(out bool bEnabled, out System.String output)
		{
			bEnabled = false;
			output = "N/A";
		}

		public void Do()
		{
			Converters ocs = null;
			ModuleInfos mis = null;
			RecognitionLanguages rls = null;
			SpellLanguages sps = null;


			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample27 **");

				// Engine Attributes

				//
				//  List of installed modules.
				//  MODULEINFO object, MODULEINFOS collection
				InfoMsg("Information on the modules of the Engine -- Engine.ModulesInfos");
				// The collection is kept in a local outside the loop so the outer finally can
				// release it even if printing an item throws.
				Console.Engine.GetModuleInfos(ref mis);
				foreach(Galtarix.OmniPageCSDK.IproPlus.ModuleInfo mi in mis)
					try
					{
						// Module ID and init code are turned into strings before formatting; the
						// version is printed as a number.
						LoopMsg("Module_{0:s} = {1:d}, {2:X}", mi.ID.ToString (), mi.Version, mi.InitCode.ToString());
					}
					finally
					{
						// Disposing each item in its own finally releases it even when its line
						// fails, before the exception reaches the outer handlers.
						mi.Dispose();
					}

				//
				//  List of selectable recognition languages.
				//  RecognitionLanguage property,RECOGNITIONLANGUAGE object, RecognitionLanguages collection
				InfoMsg("List of available recognition languages -- Engine.RecognitionLanguages");
				Console.Engine.GetRecognitionLanguages(ref rls);
				foreach(Galtarix.OmniPageCSDK.IproPlus.RecognitionLanguage rl in rls)
					try
					{
						ListMsg("{0:s}", rl.ID.ToString ());
					}
					finally
					{
						rl.Dispose();
					}
				//
				//  List of available output formats.
				//
				InfoMsg("List of available output formats -- Engine.Converters");
				Console.Engine.GetConverters(out ocs);
				foreach(Galtarix.OmniPageCSDK.IproPlus.Converter oc in ocs)
					try
					{
						// Each converter is listed by display name, file extension and Name.
						ListMsg("File Format: {0:s}({1:s})  Name: {2:s}", oc.DisplayName, oc.Extension, oc.Name);
					}
					finally
					{
						oc.Dispose();
					}

				//
				// List of language dictionaries.
				//
				InfoMsg("List of available language dictionaries -- Engine.SpellLanguages");
				Console.Engine.GetSpellLanguages(ref sps);
				foreach(SpellLanguage sl in sps)
					try
					{
						LANGUAGES language = sl.ID;
						// LANG_AUTO gets a readable label instead of its enum name; every other ID
						// is printed with ToString.
						if(language == LANGUAGES.LANG_AUTO)
							ListMsg("Automatic Language Selection");
						else
							ListMsg("{0:s}", language.ToString ());
					}
					finally
					{
						sl.Dispose();
					}

				InfoMsg("End of Sample27 program.");
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				// COM errors show their code in hex; all other exceptions are handled below, and
				// neither handler rethrows.
				ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
			}
			catch (System.Exception e)
			{
				ErrMsg("Error code = {0:s}", e.Message);
			}
			finally
			{
				if (ocs != null) ocs.Dispose();
				if (mis != null) mis.Dispose();
				if (rls != null) rls.Dispose();
				if (sps != null) sps.Dispose();
			}

		}
	}
}
