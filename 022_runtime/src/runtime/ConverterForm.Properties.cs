namespace Galtarix.OmniPageCSDK.IproPlus.JobDesign.Wizards
{
	using System;
	using System.Activities.Presentation.Model;
	using System.ComponentModel;

	internal partial class ConverterForm
	{
		/// <summary>
		/// Walks the job item's converter properties (value: the converter's group, path: the names of the groups above).
		/// The check pass (set false) notes the properties that this converter does not have or has disabled; the set
		/// pass gives the others' values to the converter (enums as numbers, passwords decrypted) and notes those that it
		/// refuses. Noted properties are listed to the user (takealookat) and set warning.
		/// </summary>
		private void SetOrCheckConverterProperies(ModelItem value, ref bool warning, string path, bool set)
		{
			if (value == null)
			{
				return;
			}

			foreach (ModelProperty modelproperty in value.Properties)
			{
				var name = path + modelproperty.Name;
				if (typeof(BuiltIn.CSDK.XMLSnippet).IsAssignableFrom(modelproperty.PropertyType))
				{
					SetOrCheckConverterProperies(modelproperty.Value, ref warning, name + ".", set);
					continue;
				}

				if (!modelproperty.IsSet)
				{
					continue;
				}

				ConverterProperty converterproperty = null;
				try
				{
					this.converter.Item(name, out converterproperty);
				}
				catch
				{
					converterproperty = null;
				}

				using (converterproperty)
				{
					if (converterproperty == null || !converterproperty.Enabled)
					{
						if (!set)
						{
							this.takealookat.Add(name);
							warning = true;
						}
						continue;
					}

					if (!set)
					{
						continue;
					}

					var newvalue = modelproperty.ComputedValue;
					if (modelproperty.PropertyType.IsEnum)
					{
						newvalue = Convert.ToInt32(newvalue);
					}
					else if (modelproperty.PropertyType == typeof(string))
					{
						var passwd = modelproperty.Attributes[typeof(EditorAttribute)] as EditorAttribute;
						if (passwd != null && passwd.EditorTypeName == typeof(PasswordPropertyValueEditor).AssemblyQualifiedName)
						{
							newvalue = PasswordConverter.Decrypt(newvalue as string, false);
						}
					}

					try
					{
						converterproperty.Value = newvalue;
					}
					catch
					{
						this.takealookat.Add(name);
						warning = true;
					}
				}
			}
		}
	}
}
