/*
 * Opens the converter settings dialog for a selected Workflow whose output includes files and
 * which names a converter. The constructor probes once, while the engine is online, whether a
 * ConverterView can be built. If the probe fails, the wizard stays disabled and Selection ignores
 * every change. Show passes the model item to a ConverterForm and warns when stored settings were
 * flagged. It also restores the dialog size from the previous call.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System;
	using System.Activities.Presentation.Model;
	using System.Activities.Presentation.View;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn;
	using BuiltInCSDK = Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn.CSDK.CSDK;

	public class ConverterConfigurator : IJobWizard
	{
		private ModelItem modelitem = null;
		private Workflow workflow = null;
		private bool enabled = false;
		/// <summary>
		/// Size.Empty means no dialog has been shown yet, so the form keeps its designer size.
		/// </summary>
		private Size lastsize = Size.Empty;

		public ConverterConfigurator()
		{
			if (BuiltInCSDK.Engine != null && !BuiltInCSDK.Offline)
			{
				try
				{
					// Check if Converter View is installed.
					using (Form form = new Form())
					{
						// Any exception while building or initializing the view returns before
						// enabled is set, leaving the wizard disabled.
						var converterview = new ToolBoxes.ConverterView();
						form.Controls.Add(converterview);
						converterview.EndInit();
					}
				}
				catch
				{
					return;
				}

				this.enabled = true;
			}
		}

		#region IJobWizard

		public string DisplayName
		{
			get
			{
				return "Converter Configurator";
			}
		}

		public bool Enabled
		{
			get
			{
				// Requires the probe to have passed, the File flag in the workflow's Type bitmask
				// and a non-empty converter name.
				return this.enabled && this.workflow != null && (this.workflow.Type & OutputType.File) != 0 && !string.IsNullOrEmpty(this.workflow.Converter);
			}
		}

		public Selection Selection
		{
			set
			{
				if (!this.enabled)
				{
					return;
				}

				this.modelitem = null;
				this.workflow = null;

				ModelItem modelitem = null;
				if (value != null && value.SelectionCount > 0)
				{
					modelitem = value.SelectedObjects.FirstOrDefault();
				}

				if (modelitem != null)
				{
					this.workflow = modelitem.GetCurrentValue() as Workflow;
				}

				if (this.workflow != null)
				{
					this.modelitem = modelitem;
				}
			}
		}

		public void Show(IWin32Window owner)
		{
			if (!this.Enabled)
			{
				return;
			}

			var formConfigurator = new ConverterForm();
			var warning = false;
			// A false result (missing properties, offline engine or a load failure) ends Show
			// silently with no dialog.
			if (!formConfigurator.SetModelItem(this.modelitem, ref warning))
			{
				return;
			}

			if (warning)
			{
				MessageBox.Show(owner, "You should review your converter settings.\r\nYou have selected incompatible and/or invalid properties.", this.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			if (this.lastsize != Size.Empty)
			{
				formConfigurator.Size = this.lastsize;
			}

			formConfigurator.ShowDialog();
			// Saved whatever the dialog result, so a resize carries over to the next call.
			this.lastsize = formConfigurator.Size;
		}

		#endregion IJobWizard
	}
}
