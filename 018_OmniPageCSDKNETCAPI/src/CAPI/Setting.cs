using Galtarix.OmniPageCSDK.ArgTypes;
namespace Galtarix.OmniPageCSDK.CAPI
{
	/// <summary>Represents a recognition setting and provides properties and methods for modifying the setting </summary>
	public sealed class Setting
	{
		/// <summary>The handle that identifies a recognition setting</summary>
		private System.IntPtr _handle;
		/// <summary>
		/// Cached once at construction and reused by every get, set and default read, so a Setting
		/// keeps the type it was built with.
		/// </summary>
		private STSTYPES _type;

		/// <summary>Accesses a recognition engine setting handle</summary>
		/// <value>The handle that identifies a recognition engine setting</value>
		public System.IntPtr Handle
		{
			get
			{
				return _handle;
			}
		}

		/// <summary>Accesses a recognition engine setting type</summary>
		/// <value>The constant that identifies the recognition engine setting type</value>
		public STSTYPES SettingType
		{
			get 
			{
				return _type;
			}
		}
		/// Constructs a setting from a known handle and type
		internal Setting(System.IntPtr settingHandle, STSTYPES settingType) 
		{
			// Takes the caller's type without asking the engine. A mismatched type makes later
			// reads use the wrong typed accessor.
			_handle = settingHandle;
			_type = settingType;
		}

		/// <summary>Constructs a new recognition setting by a unique setting handle</summary>
		/// <param name = "settingHandle">The handle that identifies a recognition setting</param>
		public Setting(System.IntPtr settingHandle)
		{
			_handle = settingHandle;
			// The engine is asked for the type once, here, and never again for this instance.
			_type = Settings.GetSettingType(settingHandle);
		}
		/// <summary>Constructs a new recognition setting by a unique setting name </summary>
		/// <param name="settingName">Unique name identifier of a recognition setting</param>
		public Setting(string settingName)
		{
			// Name resolution and the type lookup both happen at construction, so an unknown name
			// fails here rather than on first use.
			_handle = Settings.GetStrictSettingHandle(settingName);
			_type = Settings.GetSettingType(_handle);
		}	
	
		/// <summary>Constructs a setting from an existing Setting</summary>
		/// <param name="setting">An existing setting that provides the handle to be used in constructing the new setting</param>
		public Setting(Setting setting)
		{
			// Copies the handle and type without a new engine query. A null argument throws
			// NullReferenceException.
			this._handle = setting._handle;
			this._type = setting._type;
		}	

		/// <summary>Gets the value of this active setting</summary>
		/// <param name="settings">The collection of all settings that was used to get the setting</param>
		/// <returns>The value of this setting as an unboxed type whose type is based on the actual data type of the setting</returns>
		public object GetValue(CAPI.Settings settings)
		{
			return settings.GetValue(_handle, _type);
		}

		/// <summary>Sets the value of this setting</summary>
		/// <param name="settings">The collection of all settings that was used to set the value</param>
		/// <param name="value">The value for the setting as an unboxed type whose type is based on the actual data type of the setting</param>
		public void SetValue(CAPI.Settings settings, object value)
		{
			settings.SetValue(_handle, _type, value);
		}

		/// <summary>Checks whether this setting is present among the settings within a settings collection</summary>
		/// <value><b>true</b> if this Setting  is found within a settings collection</value>
		public bool IsSetting
		{
			get
			{
				bool isSetting;
				RECERR recError = RecAPI.kRecSettingHasSetting(_handle, out isSetting);
				// Any nonzero RECERR becomes a SettingException instead of a false result.
				if (recError != 0)
					throw new SettingException(recError);
				return isSetting;
			}
		}	

		/// <summary>The Default Value for this setting</summary>
		public object Default
		{
			get
			{
				return DefaultValues.GetDefaultValue(_handle, _type);
			}
		}

		/// <summary>Gets the value of this array element setting</summary>
		/// <param name="settings">The collection of all settings that was used to get the array element setting</param>
		/// <param name="index">The zero-based index of an element for this array setting for which to retrieve a value</param>
		/// <returns>The value of the array element setting as an unboxed type whose type is based on the actual data type of the setting</returns>
		public object GetElement(CAPI.Settings settings, int index)
		{
			// Settings takes the type before the handle here, and SetArrayElementValue takes the
			// value before the index. Keep those orders when editing these calls.
			return settings.GetArrayElementValue(_type, _handle, index);
		}

		/// <summary>Sets the value for an element of this array setting</summary>
		/// <param name="settings">The collection of all settings that was used to set the array element</param>
		/// <param name="index">The zero-based index of an element for this array setting for which to set a value</param>
		/// <param name="value">The value for the array element setting as an unboxed type whose type is based on the actual data type of the setting</param>
		public void SetElement(CAPI.Settings settings, int index, object value)
		{
			settings.SetArrayElementValue(_type, _handle, value, index);
		}
		
		/// <summary>The Default Value for an element of this array setting</summary>
		/// <param name="index">The zero-based index of an element for this array setting for which to retrieve the default value.</param>
		public object GetElementDefault(int index)
		{
			return DefaultValues.GetDefaultArrayValue(_handle, _type, index);
		}

		/// <summary>The Equality operator for two recognition settings.</summary>
		/// <param name="left">A setting to test for equality with the second setting.</param>
		/// <param name="right">The second setting to test for equality with the first setting.</param>
		/// <returns><b>true</b> if two settings are equal, otherwise <b>false</b>.</returns>
		public static bool operator ==(Setting left, Setting right)
		{
			// Checking references first also covers the case where both are null, so two null
			// Settings compare equal without being dereferenced.
			if(object.ReferenceEquals(left,right)) return true;
			if(left is null || right is null) return false;
			// Only the handle is compared; _type plays no part in equality.
			return left._handle == right._handle;
		}
		
		/// <summary>The inequality operator for two recognition settings.</summary>
		/// <param name="left">A setting to test for inequality with the second setting.</param>
		/// <param name="right">The second setting to test for inequality with the first setting.</param>
		/// <returns><b>false</b> if two recognition settings are equal, otherwise <b>true</b>.</returns>
		public static bool operator !=(Setting left, Setting right)
		{
			return !(left == right);
		}

		/// <summary>Determines whether the specified object is a recognition setting equal to this recognition setting.</summary>
		public override bool Equals(object obj)
		{
			// The is-check rejects null and non-Setting objects before the cast can run.
			return obj is Setting && this == (Setting)obj;
		}

		/// <summary>Determines whether the specified recognition setting is equal to this recognition setting.</summary>
		public bool Equals(Setting other)
		{
			return this == other;
		}
		
		/// <summary>Implements the <b>GetHashValue</b> method.</summary>
		public override int GetHashCode()
		{
			// Combines the handle's hash with the integer value of the type through XOR.
			return _handle.GetHashCode() ^ (int)_type;
		}
	}
}
