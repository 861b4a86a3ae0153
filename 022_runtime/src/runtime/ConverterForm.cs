/*
 * Edits one converter's settings and writes them back into the workflow model. SetModelItem finds
 * the model's Properties entry named after the converter and clones the engine's global setting
 * manager and that converter into private copies. It then runs SetOrCheckConverterProperies twice
 * over the stored values, with its last argument false and then true, and attaches the converter
 * to the embedded view. OnOK copies the converter's property tree into the model through
 * SetModelProperties. Closing the form releases the cloned objects. SetModelItem must return true
 * before the dialog is shown.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System;
	using System.Activities.Presentation.Model;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn;
	using BuiltInCSDK = Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn.CSDK.CSDK;

	internal partial class ConverterForm : Form
	{
		private ToolBoxes.ConverterView converterview = null;
		private ModelProperty converterproperty = null;
		private SettingManager settingmanager = null;
		private Converter converter = null;
		/// <summary>
		/// Distinct strings gathered during SetModelItem; they are listed one per line in the
		/// Errors box, and an empty set hides that panel.
		/// </summary>
		private HashSet<string> takealookat = null;
		private IContainer components = null;

		public ConverterForm()
		{
			this.InitializeComponent();

			converterview = new ToolBoxes.ConverterView();
			converterview.Dock = DockStyle.Fill;
			// The view takes cell (0,0), the row the designer sizes at 100 percent, above the
			// notice panel and the buttons.
			this.MainTable.Controls.Add(converterview, 0, 0);
			((System.ComponentModel.ISupportInitialize)converterview).EndInit();

			this.converterview.IncludeStandardProperties = true;
		}

		public bool SetModelItem(ModelItem modelitem, ref bool warning)
		{
			// The early returns before the cloning below leave nothing allocated.
			warning = false;

			if (modelitem == null)
			{
				return false;
			}

			var converterproperty = modelitem.Properties["Converter"];
			if (converterproperty == null || converterproperty.Value == null)
			{
				return false;
			}

			var converter = converterproperty.Value.GetCurrentValue() as String;
			if (string.IsNullOrEmpty(converter))
			{
				return false;
			}

			var propertiesproperty = modelitem.Properties["Properties"];
			if (propertiesproperty == null || propertiesproperty.Value == null)
			{
				return false;
			}

			// Dots in the converter name become underscores for the property lookup, e.g. "a.b" is
			// looked up as "a_b".
			this.converterproperty = propertiesproperty.Value.Properties[converter.Replace('.', '_')];
			if (this.converterproperty == null)
			{
				return false;
			}

			if (BuiltInCSDK.Engine == null || BuiltInCSDK.Offline)
			{
				return false;
			}

			SettingManager globalsetting = null;
			BuiltInCSDK.Engine.GetSettingManager(out globalsetting);
			// The global manager is disposed right after cloning; the form owns only its clone,
			// freed in ReleaseObjects.
			using (globalsetting)
			{
				globalsetting.Clone(ref this.settingmanager);
			}

			Converters converters = null;
			BuiltInCSDK.Engine.GetConverters(out converters);
			using (converters)
			{
				Converter temp = null;
				converters.GetItem(converter, out temp);
				using (temp)
				{
					// The converter copy is bound to the cloned setting manager and reset to
					// defaults before the stored values are applied.
					temp.CloneAt(this.settingmanager, ref this.converter);
					this.converter.SetDefaults();
				}
			}

			try
			{
				this.takealookat = new HashSet<string>();
				SetOrCheckConverterProperies(this.converterproperty.Value, ref warning, "", false);
				SetOrCheckConverterProperies(this.converterproperty.Value, ref warning, "", true);

				this.converterview.RawView = global::Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.DeveloperMode;
				this.converterview.Attach(this.converter);

				if (takealookat.Count == 0)
				{
					this.TakeALookAtPanel.Visible = false;
				}
				else
				{
					this.Errors.Text = String.Join("\r\n", takealookat.ToArray());

					var tsize = TextRenderer.MeasureText(this.Errors.Text, this.Errors.Font);
					// Height is the measured text height capped at 100 pixels, with a vertical
					// scrollbar once capped; text measuring 160 is shown at 100.
					if (tsize.Height > 100)
					{
						this.Errors.Height = 100;
						this.Errors.ScrollBars = ScrollBars.Vertical;
					}
					else
					{
						this.Errors.Height = (tsize.Height > 100) ? 100 : tsize.Height;
					}
				}
			}
			catch
			{
				// Frees the clones so that a false result leaves nothing for the caller to
				// release.
				this.ReleaseObjects();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Detaches the view before disposing the converter it shows; nulling the fields makes a
		/// repeat call do nothing beyond Detach.
		/// </summary>
		private void ReleaseObjects()
		{
			if (this.converterview != null)
			{
				this.converterview.Detach();
			}

			if (this.converter != null)
			{
				this.converter.Dispose();
			}
			this.converter = null;

			if (this.settingmanager != null)
			{
				this.settingmanager.Dispose();
			}
			this.settingmanager = null;
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			this.ReleaseObjects();
		}

		/// <summary>
		/// For each model sub-property it fetches the same-named converter sub-property. XMLSnippet
		/// types recurse, enums are rebuilt from the raw value, strings with the password editor
		/// are encrypted, and other values are set as they are. A null model value is first
		/// replaced with a new instance of its property type.
		/// </summary>
		private void SetModelProperties(ModelProperty modelproperty, ConverterProperty converterpoperty)
		{
			if (converterpoperty == null)
			{
				return;
			}

			// Make sure data is set
			if (modelproperty.Value == null)
			{
				modelproperty.SetValue(Activator.CreateInstance(modelproperty.PropertyType));
			}

			if (modelproperty.Value == null)
			{
				return;
			}

			foreach (ModelProperty subproperty in modelproperty.Value.Properties)
			{
				ConverterProperty subconverterproperty = null;
				converterpoperty.GetItem(subproperty.Name, ref subconverterproperty);
				using (subconverterproperty)
				{
					if (typeof(BuiltIn.CSDK.XMLSnippet).IsAssignableFrom(subproperty.PropertyType))
					{
						SetModelProperties(subproperty, subconverterproperty);
						continue;
					}

					var newvalue = subconverterproperty.Value;

					if (subproperty.PropertyType.IsEnum)
					{
						newvalue = Enum.ToObject(subproperty.PropertyType, newvalue);
					}
					else if (subproperty.PropertyType == typeof(string))
					{
						var passwd = subproperty.Attributes[typeof(EditorAttribute)] as EditorAttribute;
						if (passwd != null && passwd.EditorTypeName == typeof(PasswordPropertyValueEditor).AssemblyQualifiedName)
						{
							newvalue = PasswordConverter.Encrypt(newvalue);
						}
					}

					subproperty.SetValue(newvalue);
				}
			}
		}

		private void OnOK(object sender, EventArgs e)
		{
			try
			{
				ConverterProperty converterpoperty = null;
				// The "." item is the converter's root property, so the copy into the model starts
				// from the top of the tree.
				this.converter.Item(".", out converterpoperty);
				using (converterpoperty)
				{
					this.SetModelProperties(this.converterproperty, converterpoperty);
				}
			}
			catch
			{
			}
		}
	}
}
