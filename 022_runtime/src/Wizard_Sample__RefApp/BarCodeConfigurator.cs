using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn;
using Galtarix.OmniPageCSDK.IproPlus.JobDesign;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation;
using System.Activities.XamlIntegration;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.Validation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Hosting;
using System.CodeDom.Compiler;
using System.Activities.Presentation.View;
using Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards;
using System.Windows.Forms;

namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
    /// <summary>
    /// A simple barcode configuration dialog.
    /// It works on the first selected activity. The activity must of type "Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn.Workflow" and must have the flag BUILTIN_FLAGS.FlagBarCode set.
    /// Otherwise the dialog is ignored.
    /// It shows all bars of the BAR_TYPE enum in a list and uses the "SelectedBarTypes" property of the workflow object to determine the barcodes.
    /// SelectedBarTypes is a flag enum, so it's important that the bits won't overlap, which is the case with BAR_TYPE.
    /// Upon clicking ok, the resulting bits are set to the workflow object.
    /// </summary>
    public class BarCodeConfigurator : IJobWizard
    {
        /// <summary>
        /// The selected object.
        /// </summary>
        private ModelItem modelitem;

        /// <summary>
        /// The selected object as workflow object.
        /// </summary>
        private Workflow workflow;

        /// <summary>
        /// The wizard's display name.
        /// </summary>
        public string DisplayName
        {
            get { return "Barcode Configurator"; }
        }

        /// <summary>
        /// Flag to identify that workflow is of type BARCODE
        /// </summary>
        public bool Enabled
        {
            get
            {
                // Only the FlagBarCode bit decides; other bits in Type may be set as well.
                return workflow != null && (workflow.Type & BUILTIN_FLAGS.FlagBarCode) != 0;
            }
        }

        /// <summary>
        /// Fetches the selected model item and casts it to workflow. The object is hopefully of type Workflow.
        /// If it's not, nothing is done.
        /// </summary>
        public System.Activities.Presentation.View.Selection Selection
        {
            set
            {
                // Both fields are cleared first, so a selection that is empty or not a Workflow
                // leaves Enabled false instead of keeping the previous object.
                this.modelitem = null;
                this.workflow = null;
                ModelItem current = null;
                if (value != null && value.SelectionCount > 0)
                {
                    current = value.SelectedObjects.FirstOrDefault();
                }
                if (current != null)
                {
                    this.workflow = current.GetCurrentValue() as Workflow;
                }
                // modelitem is kept only when the cast succeeded, so the two fields are always
                // both null or both set.
                if (this.workflow != null)
                {
                    this.modelitem = current;
                }
                
            }
        }


		/// <summary>
		/// Show the dialog to the user. The object must be valid in order to get through this method.
        /// It tries to set the workflow object to the dialog. If that works, a barcode configuration dialog is shown.
        /// Otherwise the settings are incompatible with the types available in the dialog.
		/// </summary>
		public void Show(System.Windows.Forms.IWin32Window owner)
        {
            // After this check, modelitem is non-null.
            if (!Enabled)
            {
                return;
            }

            BarCodeForm form = new BarCodeForm();
            bool bTypeError = false;

            // A false result means no dialog is shown. A true bTypeError only triggers a warning,
            // and the dialog still opens.
            if (!form.SetModelItem(this.modelitem, ref bTypeError))
            {
                return;
            }

            if( bTypeError )
            {
                System.Windows.Forms.MessageBox.Show(owner, "You should review your barcode settings.\r\nYou have selected incompatible and/or invalid bar types.", this.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // The form is a WPF window while owner is a Windows Forms window, so the native handle
            // links them and keeps the modal dialog above the host. owner must not be null here.
            System.Windows.Interop.WindowInteropHelper windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(form);
            windowInteropHelper.Owner = owner.Handle;

            form.ShowDialog();
        }
    }

}
