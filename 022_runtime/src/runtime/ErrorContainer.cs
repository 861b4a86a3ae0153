namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>How much of each error is shown.</summary>
	internal enum ErrorDiplayMode
	{
		/// <summary>The first line of each error.</summary>
		Short,

		/// <summary>Each error whole.</summary>
		Full
	}

	/// <summary>The errors of one source (a job item, a property...).</summary>
	internal class ComplexErrorDescription
	{
		public string Source { get; set; }

		public List<string> Errors { get; set; }
	}

	/// <summary>Shows the errors of one source under its name.</summary>
	internal class ErrorContainer : UserControl
	{
		private readonly Label SourceLabel = new Label { AutoSize = true, Dock = DockStyle.Top };
		private readonly Label ErrorsLabel = new Label { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(10, 0, 0, 0) };
		private List<string> errors = new List<string>();

		public ErrorContainer()
		{
			this.Controls.Add(this.ErrorsLabel);
			this.Controls.Add(this.SourceLabel);
		}

		public void SetErrors(string source, List<string> errors, ErrorDiplayMode mode)
		{
			this.SourceLabel.Text = source;
			this.errors = errors ?? new List<string>();
			this.UpdateErrors(mode);
		}

		public void UpdateErrors(ErrorDiplayMode mode)
		{
			this.ErrorsLabel.Text = string.Join("\r\n", this.errors.Select(e => mode == ErrorDiplayMode.Full ? e : e.Split('\r', '\n')[0]));
		}
	}
}
