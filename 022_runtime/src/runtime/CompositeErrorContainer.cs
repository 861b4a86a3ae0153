/*
 * Shows a source caption above a vertical stack of ErrorContainer controls, one per
 * ComplexErrorDescription. SetErrors puts the first entry into the designer-made Error control and
 * adds a new container per row for the rest. It then fixes each panel at its measured preferred
 * size. UpdateErrors re-renders every container in the error table with a new display mode.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	internal partial class CompositeErrorContainer : UserControl
	{
		public CompositeErrorContainer()
		{
			this.InitializeComponent();
		}

		public void SetErrors(string source, List<ComplexErrorDescription> list, ErrorDiplayMode mode)
		{
			this.SuspendLayout();
			this.MainTable.SuspendLayout();
			this.ErrorTable.SuspendLayout();
			this.BorderPanel.SuspendLayout();

			var listcount = list.Count;
			// The designer table starts with one row, so the count changes only for other list
			// lengths; with an empty list the row count becomes 0 and the loop never runs.
			if (listcount != 1)
			{
				this.ErrorTable.RowCount = listcount;
			}

			// Set Source
			this.SourceLabel.SuspendLayout();
			this.SourceLabel.Text = source;
			this.SourceLabel.ResumeLayout(false);

			// Set Errors
			for (int i = 0; i < listcount; ++i)
			{
				// Entry 0 reuses the existing Error control, so three entries give that control
				// plus two new ones in rows 1 and 2.
				if (i == 0)
				{
					this.Error.SetErrors(list[i].Source, list[i].Errors, mode);
					continue;
				}

				var error = new ErrorContainer();
				error.SuspendLayout();
				error.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				error.AutoSize = true;
				error.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				error.Margin = new Padding(0);
				error.Padding = new Padding(0);

				error.SetErrors(list[i].Source, list[i].Errors, mode);
				this.ErrorTable.Controls.Add(error, 0, i);
				error.ResumeLayout();
			}

			// Each panel is measured with no size limit and then pinned with AutoSize off,
			// innermost first (border, error table, main table, control), so every outer
			// measurement sees inner sizes already set.
			var maxsize = new Size(int.MaxValue, int.MaxValue);

			var size = this.BorderPanel.GetPreferredSize(maxsize);
			this.BorderPanel.AutoSize = false;
			this.BorderPanel.Size = size;
			this.BorderPanel.ResumeLayout(true);

			size = this.ErrorTable.GetPreferredSize(maxsize);
			this.ErrorTable.AutoSize = false;
			this.ErrorTable.Size = size;
			this.ErrorTable.ResumeLayout(true);

			size = this.MainTable.GetPreferredSize(maxsize);
			this.MainTable.AutoSize = false;
			this.MainTable.Size = size;
			this.MainTable.ResumeLayout(true);

			size = this.GetPreferredSize(maxsize);
			this.AutoSize = false;
			this.Size = size;
			this.ResumeLayout(true);
		}

		public void UpdateErrors(ErrorDiplayMode mode)
		{
			foreach (ErrorContainer container in this.ErrorTable.Controls)
			{
				(container as ErrorContainer).UpdateErrors(mode);
			}
		}
	}
}
