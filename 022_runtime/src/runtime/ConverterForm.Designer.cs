namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System.Windows.Forms;

	internal partial class ConverterForm : Form
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.MainTable = new System.Windows.Forms.TableLayoutPanel();
			this.TakeALookAtPanel = new System.Windows.Forms.TableLayoutPanel();
			this.Errors = new System.Windows.Forms.TextBox();
			var flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			var label1 = new System.Windows.Forms.Label();
			flowLayoutPanel1.SuspendLayout();
			this.MainTable.SuspendLayout();
			this.TakeALookAtPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			flowLayoutPanel1.AutoSize = true;
			flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			flowLayoutPanel1.Controls.Add(this.ButtonOK);
			flowLayoutPanel1.Controls.Add(this.ButtonCancel);
			flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			flowLayoutPanel1.Location = new System.Drawing.Point(3, 612);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new System.Drawing.Size(839, 41);
			flowLayoutPanel1.TabIndex = 0;
			flowLayoutPanel1.WrapContents = false;
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(754, 3);
			this.ButtonOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 10);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 28);
			this.ButtonOK.TabIndex = 0;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler(this.OnOK);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(666, 3);
			this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 3, 10, 10);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 28);
			this.ButtonCancel.TabIndex = 1;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(3, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(112, 20);
			label1.TabIndex = 0;
			label1.Text = "Take a look at:";
			// 
			// MainTable
			// 
			this.MainTable.AutoSize = true;
			this.MainTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.MainTable.ColumnCount = 1;
			this.MainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.MainTable.Controls.Add(flowLayoutPanel1, 0, 2);
			this.MainTable.Controls.Add(this.TakeALookAtPanel, 0, 1);
			this.MainTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTable.Location = new System.Drawing.Point(0, 0);
			this.MainTable.Name = "MainTable";
			this.MainTable.RowCount = 3;
			this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.MainTable.Size = new System.Drawing.Size(845, 656);
			this.MainTable.TabIndex = 0;
			// 
			// TakeALookAtPanel
			// 
			this.TakeALookAtPanel.AutoSize = true;
			this.TakeALookAtPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.TakeALookAtPanel.ColumnCount = 1;
			this.TakeALookAtPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TakeALookAtPanel.Controls.Add(label1, 0, 0);
			this.TakeALookAtPanel.Controls.Add(this.Errors, 0, 1);
			this.TakeALookAtPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TakeALookAtPanel.Location = new System.Drawing.Point(3, 554);
			this.TakeALookAtPanel.Name = "TakeALookAtPanel";
			this.TakeALookAtPanel.RowCount = 2;
			this.TakeALookAtPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TakeALookAtPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TakeALookAtPanel.Size = new System.Drawing.Size(839, 52);
			this.TakeALookAtPanel.TabIndex = 1;
			// 
			// Errors
			// 
			this.Errors.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.Errors.Dock = System.Windows.Forms.DockStyle.Top;
			this.Errors.Location = new System.Drawing.Point(23, 23);
			this.Errors.Margin = new System.Windows.Forms.Padding(23, 3, 3, 3);
			this.Errors.Multiline = true;
			this.Errors.Name = "Errors";
			this.Errors.ReadOnly = true;
			this.Errors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Errors.Size = new System.Drawing.Size(813, 26);
			this.Errors.TabIndex = 1;
			this.Errors.WordWrap = false;
			// 
			// ConverterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(845, 656);
			this.Controls.Add(this.MainTable);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "ConverterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Converter Configurator";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			flowLayoutPanel1.ResumeLayout(false);
			this.MainTable.ResumeLayout(false);
			this.MainTable.PerformLayout();
			this.TakeALookAtPanel.ResumeLayout(false);
			this.TakeALookAtPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.TableLayoutPanel MainTable;
		private System.Windows.Forms.TableLayoutPanel TakeALookAtPanel;
		private TextBox Errors;
	}
}
