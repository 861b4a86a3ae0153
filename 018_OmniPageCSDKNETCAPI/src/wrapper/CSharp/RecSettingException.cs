using System;

using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.CAPI
{
	/// <summary>
	/// Base abstract exception on CSDK setting errors
	/// </summary>
	public class SettingBaseException : System.Exception
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="errorString">The error as human able string</param>
		public SettingBaseException(string errorString) : base(errorString) { }
	}

	/// <summary>
	/// Exception on CSDK setting errors for returned RECERR
	/// </summary>
	public class SettingException : SettingBaseException
	{
		/// <summary>
		/// The RECERR code
		/// </summary>
		public RECERR rc;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="err">The RECERR</param>
		public SettingException(RECERR err)
			: base(String.Format
				("Setting error exception: {0}", (object)err.ToString()))
		{
			// The raw code is kept so handlers can branch on it instead of parsing the message
			// text.
			rc = err;
		}
	}

	/// <summary>
	/// Exception on no more setting collection 
	/// </summary>
	public class NoMoreSettingCollectionException : SettingBaseException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NoMoreSettingCollectionException()
			: base("Cannot create more setting collection exception")
		{ }
	}

	/// <summary>
	/// Exception when setting is not found
	/// </summary>
	public class NoSettingException : SettingBaseException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NoSettingException()
			: base("Setting not found exception")
		{ }
	}

	/// <summary>
	/// Exception on incorrect type of setting
	/// </summary>
	public class SettingTypeException : SettingBaseException
	{
		/// <summary>
		/// The string name of the setting type
		/// </summary>
		public string settingType;

		/// <summary>
		/// The string name of the value type when the value type is incorrect
		/// </summary>
		public string valueType;

		/// <summary>
		/// Constructor for incorrect setting type
		/// </summary>
		/// <param name="settingTypeName">The name of the incorrect setting type</param>
		public SettingTypeException(string settingTypeName)
			: base(String.Format("Invalid setting type exception: {0}",
			(object)settingTypeName))
		{
			// A null valueType marks a wrong setting type, as opposed to a wrong value type.
			settingType = settingTypeName;
			valueType = null;
		}

		/// <summary>
		/// Constructor for incorrect value type
		/// </summary>
		/// <param name="valueTypeName">The name of the incorrect value type</param>
		/// <param name="settingTypeName">The name of the setting type</param>
		public SettingTypeException(string settingTypeName, string valueTypeName)
			: base(String.Format
				("Invalid value type ({0}) for setting type ({1} exception",
				(object)valueTypeName, (object)settingTypeName))
		{
			// The arguments come in the order setting then value, but the message prints the value
			// type first.
			settingType = settingTypeName;
			valueType = valueTypeName;
		}
	}

	/// <summary>
	/// Exception on incorrect length of array
	/// </summary>
	public class IncorrectArrayLengthException : SettingBaseException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public IncorrectArrayLengthException()
			: base("Incorrect setting array length exception")
		{ }
	}

	/// <summary>
	/// Exception on scanner not available
	/// </summary>
	public class ScannerNotAvailable : SettingBaseException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ScannerNotAvailable()
			: base("Scanner not available - use Scanner Wizard")
		{ }
	}
}
