namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System.Windows.Forms;

	internal partial class CompositeErrorContainer : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.MainTable = new System.Windows.Forms.TableLayoutPanel();
			this.BorderPanel = new System.Windows.Forms.TableLayoutPanel();
			this.SourceLabel = new System.Windows.Forms.Label();
			this.ErrorTable = new System.Windows.Forms.TableLayoutPanel();
			this.Error = new Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards.ErrorContainer();
			this.MainTable.SuspendLayout();
			this.BorderPanel.SuspendLayout();
			this.ErrorTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTable
			// 
			this.MainTable.AutoSize = true;
			this.MainTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.MainTable.ColumnCount = 1;
			this.MainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.MainTable.Controls.Add(this.BorderPanel, 0, 0);
			this.MainTable.Controls.Add(this.ErrorTable, 0, 1);
			this.MainTable.Dock = System.Windows.Forms.DockStyle.Top;
			this.MainTable.Location = new System.Drawing.Point(0, 1);
			this.MainTable.Margin = new System.Windows.Forms.Padding(0);
			this.MainTable.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.MainTable.Name = "MainTable";
			this.MainTable.RowCount = 2;
			this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.MainTable.Size = new System.Drawing.Size(0, 69);
			this.MainTable.TabIndex = 0;
			// 
			// BorderPanel
			// 
			this.BorderPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.BorderPanel.AutoSize = true;
			this.BorderPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(195)))), ((int)(((byte)(101)))));
			this.BorderPanel.ColumnCount = 1;
			this.BorderPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.BorderPanel.Controls.Add(this.SourceLabel, 0, 0);
			this.BorderPanel.Location = new System.Drawing.Point(0, 0);
			this.BorderPanel.Margin = new System.Windows.Forms.Padding(0);
			this.BorderPanel.Name = "BorderPanel";
			this.BorderPanel.Padding = new System.Windows.Forms.Padding(3);
			this.BorderPanel.RowCount = 1;
			this.BorderPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.BorderPanel.Size = new System.Drawing.Size(1, 24);
			this.BorderPanel.TabIndex = 0;
			// 
			// SourceLabel
			// 
			this.SourceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SourceLabel.AutoSize = true;
			this.SourceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(232)))), ((int)(((byte)(166)))));
			this.SourceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SourceLabel.Location = new System.Drawing.Point(1, 1);
			this.SourceLabel.Margin = new System.Windows.Forms.Padding(0);
			this.SourceLabel.Name = "SourceLabel";
			this.SourceLabel.Padding = new System.Windows.Forms.Padding(9, 4, 0, 4);
			this.SourceLabel.Size = new System.Drawing.Size(1, 22);
			this.SourceLabel.TabIndex = 0;
			this.SourceLabel.Text = "Source of the error";
			// 
			// ErrorTable
			// 
			this.ErrorTable.AutoSize = true;
			this.ErrorTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ErrorTable.ColumnCount = 1;
			this.ErrorTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ErrorTable.Controls.Add(this.Error, 0, 0);
			this.ErrorTable.Dock = System.Windows.Forms.DockStyle.Top;
			this.ErrorTable.Location = new System.Drawing.Point(10, 24);
			this.ErrorTable.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.ErrorTable.Name = "ErrorTable";
			this.ErrorTable.RowCount = 1;
			this.ErrorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.ErrorTable.Size = new System.Drawing.Size(1, 45);
			this.ErrorTable.TabIndex = 1;
			// 
			// Error
			// 
			this.Error.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Error.AutoSize = true;
			this.Error.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Error.Location = new System.Drawing.Point(0, 0);
			this.Error.Margin = new System.Windows.Forms.Padding(0);
			this.Error.Name = "Error";
			this.Error.Padding = new System.Windows.Forms.Padding(0);
			this.Error.Size = new System.Drawing.Size(1, 45);
			this.Error.TabIndex = 0;
			// 
			// CompositeErrorContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.MainTable);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CompositeErrorContainer";
			this.Size = new System.Drawing.Size(0, 70);
			this.MainTable.ResumeLayout(false);
			this.MainTable.PerformLayout();
			this.BorderPanel.ResumeLayout(false);
			this.BorderPanel.PerformLayout();
			this.ErrorTable.ResumeLayout(false);
			this.ErrorTable.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label SourceLabel;
		private System.Windows.Forms.TableLayoutPanel ErrorTable;
		private ErrorContainer Error;
		private System.Windows.Forms.TableLayoutPanel MainTable;
		private System.Windows.Forms.TableLayoutPanel BorderPanel;
	}
}
