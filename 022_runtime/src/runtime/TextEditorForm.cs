/*
 * Dialogs that edit a text in a multi-line, unwrapped box with OK and Cancel buttons. The caller
 * passes a title and a starting font size, sets and reads EditedText, and can read FontSize back
 * after the dialog closes. While the dialog is open, the Ctrl+wheel handler may have changed the
 * size one point at a time, never below six. The two subclasses only fix the title.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A dialog that edits a text (a job item's script or parameters) in a fixed-width font; Ctrl+mouse wheel changes
	/// the font size, which the wizard keeps for the next time.
	/// </summary>
	internal class TextEditorForm : Form
	{
		private readonly TextBox editor = new TextBox { Multiline = true, AcceptsReturn = true, AcceptsTab = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

		public TextEditorForm(string title, double fontsize)
		{
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			this.Controls.Add(this.editor);
			this.Controls.Add(buttons);
			this.CancelButton = cancel;
			this.Text = title;
			this.Size = new Size(800, 600);
			// A size of zero or below falls back to 10 points, so it never reaches the Font
			// constructor, which throws for sizes that are not positive.
			this.FontSize = fontsize > 0 ? fontsize : 10;
			this.editor.MouseWheel += (s, e) =>
			{
				if ((Control.ModifierKeys & Keys.Control) != 0)
				{
					// Each wheel event moves the size by one point, whatever the Delta's
					// magnitude. For example, Delta 120 at 10 gives 11, while Delta -120 at 6
					// stays at 6 through Math.Max.
					this.FontSize = System.Math.Max(6, this.FontSize + (e.Delta > 0 ? 1 : -1));
				}
			};
		}

		public string EditedText
		{
			get
			{
				return this.editor.Text;
			}
			set
			{
				this.editor.Text = value;
			}
		}

		public double FontSize
		{
			get
			{
				return this.editor.Font.SizeInPoints;
			}
			set
			{
				this.editor.Font = new Font(FontFamily.GenericMonospace, (float)value);
			}
		}
	}

	internal class CSharpTextEditorForm : TextEditorForm
	{
		public CSharpTextEditorForm(double fontsize)
			: base("C# Script", fontsize)
		{
		}
	}

	internal class XMLTextEditorForm : TextEditorForm
	{
		public XMLTextEditorForm(double fontsize)
			: base("XML Parameters", fontsize)
		{
		}
	}
}
