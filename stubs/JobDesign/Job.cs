/*
 * Job.cs -- stand-in for the job designer's built-in part (Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn): a job,
 * its import of a workflow file (.xwf), the designer's own settings and the OCR engine it works with. NOT the maker's
 * designer. These types use neither System.Activities nor WPF, so they run under Mono (XWFToXML uses them).
 *
 * Job.LoadXWF reads a workflow file in the plain form that the engine stand-in runs (see the top of
 * stubs/recapiplus_workflow.cpp: GALTARIX-STANDIN-WORKFLOW 1; LOAD [PROMPT] file; RECOGNIZE [languages]; PROOFREAD;
 * EXPORT [PROMPT] converter file [LAUNCH]) and gives one built-in CSDK job item of the workflow XML that the OCRServer
 * stand-in runs:
 *     LOAD      -> CWFF_LOADIMG and an Input (the file's full path; a relative name is taken from the workflow's folder,
 *                  "~/" is the home folder)
 *     RECOGNIZE -> CWFF_RECOGNIZE, and the Setting Kernel.Languages (the languages as named) when languages are named
 *     PROOFREAD -> CWFF_PROOFREAD
 *     EXPORT    -> CWFF_EXPORTDOC, the Output (full path) and the Converter
 * PROMPT and LAUNCH (a dialog, opening the result) have no counterpart in a job: the job takes the files as named.
 * Job.Settings is the designer's settings dialog without a window: it prints the settings, their values and the file
 * that keeps them.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn
{
	using System;
	using System.Configuration;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;

	/// <summary>The workflow step flags of the built-in CSDK job item (the engine's CWFF_ values) and the designer's own.</summary>
	[Flags]
	public enum BUILTIN_FLAGS
	{
		CWFF_UNKNOWN = 0x00000000,
		CWFF_LOADIMG = 0x00000004,
		CWFF_PREPROCIMG = 0x00000008,
		CWFF_ZONEIMG = 0x00000010,
		CWFF_RECOGNIZE = 0x00000020,
		CWFF_PROOFREAD = 0x00000040,
		CWFF_EXPORTDOC = 0x00000080,
		CWFF_SCANIMAGE = 0x00000200,
		CWFF_MARKTEXT = 0x00001000,
		CWFF_FORMDATAEXT = 0x00002000,

		/// <summary>The workflow reads bar codes (its SelectedBarTypes).</summary>
		FlagBarCode = 0x01000000
	}

	/// <summary>What a workflow gives.</summary>
	public static class OutputType
	{
		/// <summary>A file written by a converter.</summary>
		public const BUILTIN_FLAGS File = BUILTIN_FLAGS.CWFF_EXPORTDOC;
	}

	/// <summary>The job items of a job and the workflow XML that they write.</summary>
	public class JobItemContainer
	{
		public JobItemContainer(XDocument workflow)
		{
			this.Workflow = workflow;
		}

		public XDocument Workflow { get; private set; }

		public string InputXMLText
		{
			get
			{
				return this.Workflow.ToString();
			}
		}
	}

	public static class Job
	{
		/// <summary>The built-in CSDK job item's class.</summary>
		public const string CSDKClsid = "{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}";

		/// <summary>A workflow file as a job of one built-in CSDK job item.</summary>
		public static JobItemContainer LoadXWF(string filename)
		{
			var lines = File.ReadAllLines(filename).Select(l => l.Trim()).Where(l => l.Length > 0 && l[0] != '#').ToList();
			if (lines.Count == 0 || lines[0] != "GALTARIX-STANDIN-WORKFLOW 1")
			{
				throw new FormatException("Not a workflow file: " + filename);
			}

			var folder = Path.GetDirectoryName(Path.GetFullPath(filename));
			Func<string, string> resolve = name => name.StartsWith("~/") ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), name.Substring(2)) : Path.Combine(folder, name);
			var flags = BUILTIN_FLAGS.CWFF_UNKNOWN;
			var inputs = new XElement("Inputs", new XAttribute("type", "array"));
			var rest = new XElement("JobItem");
			foreach (var line in lines.Skip(1))
			{
				var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).ToList();
				if (words.Count > 1 && words[1].Equals("PROMPT", StringComparison.OrdinalIgnoreCase))
				{
					words.RemoveAt(1);
				}
				if (words.Count == 4 && words[3].Equals("LAUNCH", StringComparison.OrdinalIgnoreCase))
				{
					words.RemoveAt(3);
				}
				var step = words[0].ToUpperInvariant();
				if (step == "LOAD" && words.Count == 2)
				{
					flags |= BUILTIN_FLAGS.CWFF_LOADIMG;
					inputs.Add(new XElement("Input", new XAttribute("type", "string"), new XAttribute("value", resolve(words[1]))));
				}
				else if (step == "RECOGNIZE")
				{
					flags |= BUILTIN_FLAGS.CWFF_RECOGNIZE;
					var languages = line.Substring(words[0].Length).Trim();
					if (languages.Length > 0)
					{
						rest.Add(new XElement("Settings", new XElement("Setting", new XAttribute("settingname", "Kernel.Languages"), new XAttribute("type", "string"), new XAttribute("value", languages))));
					}
				}
				else if (step == "PROOFREAD" && words.Count == 1)
				{
					flags |= BUILTIN_FLAGS.CWFF_PROOFREAD;
				}
				else if (step == "EXPORT" && words.Count == 3)
				{
					flags |= BUILTIN_FLAGS.CWFF_EXPORTDOC;
					rest.AddFirst(new XElement("Output", new XAttribute("type", "string"), new XAttribute("value", resolve(words[2]))),
						new XElement("Converter", new XAttribute("type", "string"), new XAttribute("value", words[1])));
				}
				else
				{
					throw new FormatException(string.Format("{0}: no such workflow step: {1}", filename, line));
				}
			}

			var jobitem = new XElement("JobItem", new XAttribute("clsid", CSDKClsid), new XAttribute("name", "CSDK"),
				new XElement("Type", new XAttribute("type", "string"), new XAttribute("value", flags.ToString().Replace(", ", "|"))));
			if (inputs.HasElements)
			{
				jobitem.Add(inputs);
			}
			jobitem.Add(rest.Elements());
			return new JobItemContainer(new XDocument(new XElement("Workflow", jobitem)));
		}

		/// <summary>The designer's settings: printed with their values and the file that keeps them.</summary>
		public static void Settings()
		{
			var settings = Properties.Settings.Default;
			foreach (SettingsProperty property in settings.Properties)
			{
				Console.WriteLine("{0} = {1}", property.Name, settings[property.Name]);
			}
			Console.WriteLine("Kept in {0}", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
		}
	}
}

namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn.Properties
{
	using System.Configuration;

	/// <summary>The designer's user settings.</summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		/// <summary>The designer shows the raw names of settings and converter properties.</summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DeveloperMode
		{
			get
			{
				return (bool)this["DeveloperMode"];
			}
			set
			{
				this["DeveloperMode"] = value;
			}
		}
	}
}

namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn.CSDK
{
	using System;
	using Galtarix.OmniPageCSDK.IproPlus;

	/// <summary>The OCR engine (IproPlus) that the designer works with.</summary>
	public static class CSDK
	{
		private static Engine engine = null;

		/// <summary>The engine, started and initialised on first use. If it cannot start, the designer is offline:
		/// the first use throws why, later ones give null.</summary>
		public static Engine Engine
		{
			get
			{
				if (engine == null && !Offline)
				{
					try
					{
						var started = new Engine();
						started.Init();
						engine = started;
					}
					catch (Exception)
					{
						Offline = true;
						throw;
					}
				}
				return engine;
			}
		}

		/// <summary>The designer works without the engine.</summary>
		public static bool Offline { get; private set; }
	}

	/// <summary>A group of settings or converter properties that a job item writes as one piece of its XML.</summary>
	public class XMLSnippet
	{
	}
}
