/*
 * BuiltIn.cs -- stand-in for the job designer's built-in job items (Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn):
 * the CSDK workflow item and the scripted item, as the designer shows them. NOT the maker's designer. They are
 * System.Activities activities (see JobDesign.cs): built, not run under Mono.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn
{
	using System.ComponentModel;
	using Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn.CSDK;

	/// <summary>The built-in CSDK job item: an engine workflow of the steps in Type.</summary>
	[DisplayName("Workflow")]
	public class Workflow : JobItem
	{
		public Workflow()
		{
			this.DisplayName = "CSDK";
		}

		[Category("Workflow")]
		public BUILTIN_FLAGS Type { get; set; }

		/// <summary>The converter of CWFF_EXPORTDOC (e.g. Converters.Text.RTF2000).</summary>
		[Category("Workflow")]
		public string Converter { get; set; }

		/// <summary>The converters' properties, one group a converter (its name with '_' for '.').</summary>
		[Browsable(false)]
		public XMLSnippet Properties { get; set; }

		/// <summary>The bar codes read when Type has FlagBarCode.</summary>
		[Category("Workflow")]
		public BAR_TYPE SelectedBarTypes { get; set; }
	}

	/// <summary>A job item whose work is a C# script (run by the OCR server's scripting job item).</summary>
	[DisplayName("Scripted job item")]
	public class ScriptedJobItem : JobItem
	{
		public ScriptedJobItem()
		{
			this.clsid = "{6CB28ACD-B91B-48C8-936A-05739AC2ABF3}";
			this.DisplayName = "Script";
			this.XMLOutputRequired = true;
		}

		/// <summary>The script: a class deriving from Galtarix.OmniPageCSDK.IproPlus.JobItem.</summary>
		[Category("Script")]
		public string CSharpScript { get; set; }

		/// <summary>The script's parameters, an XML fragment.</summary>
		[Category("Script")]
		public string XMLParameters { get; set; }
	}
}
