/*
 * Lets the user edit the XML parameter text stored on a selected scripted job item. Setting
 * Selection keeps the first selected model item only when its current value is a
 * BuiltIn.ScriptedJobItem, and that alone makes Enabled true. Show opens an XMLTextEditorForm
 * filled from the XMLParameters property and writes the text back only on OK. Any exception during
 * Show is reported in a message box.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System;
	using System.Activities.Presentation.Model;
	using System.Activities.Presentation.View;
	using System.Linq;
	using System.Windows.Forms;

	public class XMLEditor : IJobWizard
	{
		private BuiltIn.ScriptedJobItem scriptedjobitem = null;
		private ModelItem modelitem = null;
		/// <summary>
		/// Font size passed from one dialog to the next; it is 0 until the first dialog has closed.
		/// </summary>
		private double fontsize;

		#region IJobWizard

		public string DisplayName
		{
			get
			{
				return "XML Editor";
			}
		}

		public bool Enabled
	{
			get
			{
				return this.modelitem != null;
			}
		}

		public Selection Selection
		{
			set
			{
				// Both fields are cleared first, so a selection without a scripted item disables
				// the wizard.
				this.modelitem = null;
				this.scriptedjobitem = null;

				ModelItem modelitem = null;
				if (value != null && value.SelectionCount > 0)
				{
					modelitem = value.SelectedObjects.FirstOrDefault();
				}

				if (modelitem != null)
				{
					this.scriptedjobitem = modelitem.GetCurrentValue() as BuiltIn.ScriptedJobItem;
				}

				if (this.scriptedjobitem != null)
				{
					this.modelitem = modelitem;
				}
			}
		}

		public void Show(IWin32Window owner)
		{
			try
			{
				if (!this.Enabled)
				{
					return;
				}

				var form = new XMLTextEditorForm(fontsize);
				// Without an XMLParameters property no dialog opens; with a null value the dialog
				// starts with its default text.
				var xmlParameterProperty = this.modelitem.Properties["XMLParameters"];
				if (xmlParameterProperty != null)
				{
					if (xmlParameterProperty.Value != null)
					{
						form.EditedText = xmlParameterProperty.Value.GetCurrentValue() as String;
					}
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        xmlParameterProperty.SetValue(form.EditedText); 
                    }
                    // Kept even when the dialog is cancelled.
                    fontsize = form.FontSize;
				}
			}
			catch (Exception e)
			{
				System.Windows.MessageBox.Show(e.Message);
				return;
			}
		}

		#endregion IJobWizard
	}
}
