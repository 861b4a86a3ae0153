/*
 * JobDesign.cs -- stand-in for the job designer's framework (namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign), the
 * maker's host program in which job items are put together into a job and configured with wizards. NOT the maker's
 * designer: only the types and members that the job items (006 ConvertToPDF, 019's design half), the job wizards (022)
 * and XWFToXML (023) use, doing the plainest version of their work.
 *
 * This file: the design-time job item (a System.Activities CodeActivity that writes its part of the workflow XML, see
 * the OCRServer stand-in for the format), its designer, the wizard interface and the property-grid helpers. These need
 * System.Activities and WPF, which Mono lacks: they are built, not run. The types that XWFToXML reaches (BuiltIn.Job,
 * BuiltIn.JobItemContainer, BuiltIn.CSDK.CSDK, BuiltIn.Properties.Settings in Job.cs) touch neither, so this assembly
 * loads under Mono for them.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign
{
	using System;
	using System.Activities;
	using System.Activities.Presentation;
	using System.Activities.Presentation.PropertyEditing;
	using System.Activities.Presentation.View;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Linq;
	using System.Security.Cryptography;
	using System.Text;
	using System.Windows;
	using System.Windows.Controls;
	using System.Xml.Linq;

	/// <summary>
	/// A job item as the designer shows it: its properties are edited in the property grid, and it writes its job item
	/// element of the workflow XML. The OCR server runs it (the class named by clsid, codebase and classname); the
	/// designer never executes it.
	/// </summary>
	public abstract class JobItem : CodeActivity
	{
		protected string clsid = BuiltIn.Job.CSDKClsid;
		protected string codebase = null;
		protected string classname = null;

		/// <summary>The job item writes a job response file (its OutputXML).</summary>
		[Browsable(false)]
		public bool XMLOutputRequired { get; set; }

		/// <summary>The workflow XML is written with comments that explain each element.</summary>
		[Category("General")]
		[DisplayName("Verbose XML")]
		public bool VerboseXMLInput { get; set; }

		protected override void Execute(CodeActivityContext context)
		{
		}

		/// <summary>The job item element: class, name, and with parameters the OutputXML $xmlfileN$.</summary>
		public virtual XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
		{
			var jobitem = new XElement("JobItem", new XAttribute("clsid", this.clsid), new XAttribute("name", this.DisplayName));
			if (!string.IsNullOrEmpty(this.classname))
			{
				jobitem.Add(new XAttribute("classname", this.classname));
			}
			if (!string.IsNullOrEmpty(this.codebase))
			{
				jobitem.Add(new XAttribute("codebase", this.codebase));
			}
			if (this.XMLOutputRequired && xmlfileindex != null)
			{
				jobitem.Add(new XElement("OutputXML", new XAttribute("type", "string"), new XAttribute("value", string.Format("$xmlfile{0}$", xmlfileindex++))));
			}
			return jobitem;
		}

		/// <summary>The comments written before the job item element in verbose XML.</summary>
		public virtual List<XComment> Comments()
		{
			return new List<XComment> { new XComment(string.Format("Job item \"{0}\" ({1}).", this.DisplayName, this.clsid)) };
		}

		/// <summary>Takes the job item's values back from its element of a workflow XML.</summary>
		public virtual void Load(XElement node)
		{
			var name = node.Attribute("name");
			if (name != null)
			{
				this.DisplayName = name.Value;
			}
		}

		/// <summary>The next input file parameter of a parametric workflow ($inputfileN$).</summary>
		public string ParameterInputFile(ref int? index)
		{
			return string.Format("$inputfile{0}$", index++);
		}

		/// <summary>The next output file parameter of a parametric workflow ($outputfileN$).</summary>
		public string ParameterOutputFile(ref int? index)
		{
			return string.Format("$outputfile{0}$", index++);
		}
	}

	/// <summary>The designer of a job item on the workflow canvas.</summary>
	public class JobItemDesigner : ActivityDesigner
	{
	}

	/// <summary>A wizard of the designer: it works on the selected job item.</summary>
	public interface IJobWizard
	{
		string DisplayName { get; }

		bool Enabled { get; }

		Selection Selection { set; }

		void Show(System.Windows.Forms.IWin32Window owner);
	}

	public enum FileBrowserEditorMode
	{
		Open,
		Save
	}

	/// <summary>The file dialog that FileNamePropertyValueEditor opens for the property.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class FileBrowserEditorAttribute : Attribute
	{
		public FileBrowserEditorAttribute(FileBrowserEditorMode mode, string filter)
		{
			this.Mode = mode;
			this.Filter = filter;
		}

		public FileBrowserEditorMode Mode { get; private set; }

		public string Filter { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ToolTipTextAttribute : Attribute
	{
		public ToolTipTextAttribute(string text)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class HintTextAttribute : Attribute
	{
		public HintTextAttribute(string text)
		{
		}
	}

	/// <summary>Edits a file name property with the file dialog of its FileBrowserEditorAttribute.</summary>
	public class FileNamePropertyValueEditor : DialogPropertyValueEditor
	{
		public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
		{
			var owner = propertyValue.ParentProperty.ParentValue == null ? null : propertyValue.ParentProperty.ParentValue.Value;
			var attribute = owner == null ? null : TypeDescriptor.GetProperties(owner)[propertyValue.ParentProperty.PropertyName].Attributes[typeof(FileBrowserEditorAttribute)] as FileBrowserEditorAttribute;
			Microsoft.Win32.FileDialog dialog = attribute != null && attribute.Mode == FileBrowserEditorMode.Save ? (Microsoft.Win32.FileDialog)new Microsoft.Win32.SaveFileDialog() : new Microsoft.Win32.OpenFileDialog();
			dialog.Filter = attribute != null ? attribute.Filter : "All files (*.*)|*.*";
			dialog.FileName = propertyValue.StringValue;
			if (dialog.ShowDialog() == true)
			{
				propertyValue.StringValue = dialog.FileName;
			}
		}
	}

	/// <summary>Shows a password property masked; the value is kept encrypted (PasswordConverter).</summary>
	public class PasswordPropertyValueEditor : PropertyValueEditor
	{
		public PasswordPropertyValueEditor()
		{
			var text = new FrameworkElementFactory(typeof(TextBlock));
			text.SetValue(TextBlock.TextProperty, "********");
			this.InlineEditorTemplate = new DataTemplate { VisualTree = text };
		}
	}

	/// <summary>Edits a list of strings, one a line.</summary>
	public class CollectionPropertyValueEditor : DialogPropertyValueEditor
	{
		public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
		{
			var items = propertyValue.Value as IEnumerable<string>;
			var text = new TextBox { AcceptsReturn = true, Text = items == null ? "" : string.Join(Environment.NewLine, items) };
			var ok = new Button { Content = "OK", IsDefault = true };
			var panel = new DockPanel();
			DockPanel.SetDock(ok, Dock.Bottom);
			panel.Children.Add(ok);
			panel.Children.Add(text);
			var window = new Window { Title = propertyValue.ParentProperty.DisplayName, Content = panel, Width = 300, Height = 300 };
			ok.Click += (s, e) => window.DialogResult = true;
			if (window.ShowDialog() == true)
			{
				propertyValue.Value = text.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
			}
		}
	}

	/// <summary>
	/// Encrypts the passwords that a job item writes into the workflow XML (AES with the designer's key, Base64), and
	/// decrypts them.
	/// </summary>
	public static class PasswordConverter
	{
		private static readonly byte[] key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Galtarix.OmniPageCSDK.IproPlus.JobDesign"));

		public static string Encrypt(object value)
		{
			var text = value as string;
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}
			using (var aes = Aes.Create())
			{
				aes.Key = key;
				aes.GenerateIV();
				var plain = Encoding.UTF8.GetBytes(text);
				var cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
				return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
			}
		}

		/// <summary>The password, or null when the text is not an encrypted password (an exception if throwerror).</summary>
		public static string Decrypt(string value, bool throwerror)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			try
			{
				var bytes = Convert.FromBase64String(value);
				using (var aes = Aes.Create())
				{
					aes.Key = key;
					aes.IV = bytes.Take(16).ToArray();
					return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 16, bytes.Length - 16));
				}
			}
			catch (Exception)
			{
				if (throwerror)
				{
					throw;
				}
				return null;
			}
		}
	}

	/// <summary>Shows the values of an enum by their [Description] in the property grid.</summary>
	public class CustomizedEnumConverter<TEnum> : EnumConverter where TEnum : struct
	{
		public CustomizedEnumConverter()
			: base(typeof(TEnum))
		{
		}

		private static string Describe(object value)
		{
			var field = typeof(TEnum).GetField(Enum.GetName(typeof(TEnum), value) ?? "");
			var description = field == null ? null : Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
			return description != null ? description.Description : value.ToString();
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is TEnum)
			{
				return Describe(value);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			var text = value as string;
			if (text != null)
			{
				foreach (var item in Enum.GetValues(typeof(TEnum)))
				{
					if (Describe(item) == text)
					{
						return item;
					}
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

	public static class Extensions
	{
		/// <summary>The items of an XPath result (XPathEvaluate gives an object) as T.</summary>
		public static IEnumerable<T> Cast<T>(this object value)
		{
			return Enumerable.Cast<T>((IEnumerable)value);
		}
	}
}
