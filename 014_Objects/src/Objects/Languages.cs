/*
 * Binds language and output-format settings to a SettingCollection through its settingID.
 * Languages moves language sets across the native boundary as 127-slot LANG_ENA arrays, and its
 * static Find overloads look languages up without any settings. OutputFormats forwards to
 * RecAPIPlus, which Engine.Init only initializes when moduleInitialization is true. Every native
 * result goes through CSDKException.Check, so a failing call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;
using System.Collections;

namespace Galtarix.OmniPageCSDK.Objects
{
	public class Languages
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never), System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		internal SettingCollection settings;

		/// <summary>
		/// Turns each enabled slot's index into a LANGUAGES value. For example, slots 0 and 5
		/// enabled give {(LANGUAGES)0, (LANGUAGES)5}. The input must have at least 127 entries: a
		/// shorter array throws IndexOutOfRangeException and a null one throws
		/// NullReferenceException.
		/// </summary>
		[SecuritySafeCritical]
		internal static LANGUAGES[] Convert(LANG_ENA[] langena)
		{
			List<LANGUAGES> list = new List<LANGUAGES>();
			for (int i = 0; i < 127; i++)
				if (langena[i] == LANG_ENA.LDET_ENABLED)
					list.Add((LANGUAGES)i);
			return list.ToArray();
		}

		[SecuritySafeCritical]
		public Languages(SettingCollection settings = null)
		{
			Settings = settings;
		}

		public SettingCollection Settings
		{
			[SecuritySafeCritical]
			get
			{
				return settings;
			}
			[SecuritySafeCritical]
			set
			{
				// A null value becomes a fresh SettingCollection, so Settings is never null
				// afterward.
				settings = (value == null ? new SettingCollection() : value);
			}
		}

		public LANGUAGES[] Current
		{
			[SecuritySafeCritical]
			get
			{
				LANG_ENA[] langena = new LANG_ENA[127];
				CSDKException.Check(RecAPI.kRecGetLanguages(Settings.settingID, langena));
				return Convert(langena);
			}
			[SecuritySafeCritical]
			set
			{
				// Builds a whole new array, so the native set is replaced rather than merged.
				// Languages not listed keep LANG_ENA's default value. A LANGUAGES value of 127 or
				// more throws IndexOutOfRangeException.
				LANG_ENA[] langena = new LANG_ENA[127];
				foreach (LANGUAGES lang in value)
					langena[(int)lang] = LANG_ENA.LDET_ENABLED;
				CSDKException.Check(RecAPI.kRecSetLanguages(Settings.settingID, langena));
			}
		}

		[SecuritySafeCritical]
		public void Manage(MANAGE_LANG action, LANGUAGES language)
		{
			CSDKException.Check(RecAPI.kRecManageLanguages(Settings.settingID, action, language));
		}

		public bool SingleLanguageDetection
		{
			[SecuritySafeCritical]
			get
			{
				bool detect = false;
				CSDKException.Check(RecAPI.kRecGetSingleLanguageDetection(Settings.settingID, ref detect));
				return detect;
			}
			[SecuritySafeCritical]
			set
			{
				CSDKException.Check(RecAPI.kRecSetSingleLanguageDetection(Settings.settingID, value));
			}
		}

		public string LanguagesPlus
		{
			[SecuritySafeCritical]
			get
			{
				StringBuilder langs = new StringBuilder();
				CSDKException.Check(RecAPI.kRecGetLanguagesPlus(Settings.settingID, langs));
				return langs.ToString();
			}
			[SecuritySafeCritical]
			set
			{
				CSDKException.Check(RecAPI.kRecSetLanguagesPlus(Settings.settingID, value));
			}
		}

		public LANGUAGE_INFO this[LANGUAGES language]
		{
			[SecuritySafeCritical]
			get
			{
				LANGUAGE_INFO info = new LANGUAGE_INFO();
				CSDKException.Check(RecAPI.kRecGetLanguageInfo(language, ref info));
				return info;
			}
		}

		[SecuritySafeCritical]
		public static LANGUAGES Find(string language)
		{
			// Preset to -1 so a value the native call leaves unset stays -1.
			LANGUAGES languages = (LANGUAGES)(-1);
			CSDKException.Check(RecAPI.kRecFindLanguage(language, ref languages));
			return languages;
		}

		[SecuritySafeCritical]
		public static LANGUAGES Find(LANGUAGE_CODE coding, string name, out LANGUAGES[] languages)
		{
			LANGUAGES primary = (LANGUAGES)(-1);
			LANG_ENA[] langena = null;
			CSDKException.Check(RecAPI.kRecFindLanguageEx(coding, name, ref primary, ref langena));
			languages=Convert(langena);
			return primary;
		}

		[SecuritySafeCritical]
		public static LANGUAGES Find(LANGUAGE_CODE coding, string name)
		{
			LANGUAGES primary = (LANGUAGES)(-1);
			CSDKException.Check(RecAPI.kRecFindLanguageEx(coding, name, ref primary));
			return primary;
		}

		[SecuritySafeCritical]
		public static LANGUAGES[] Find(LANGUAGE_INFO info)
		{
			LANG_ENA[] langena = null;
			CSDKException.Check(RecAPI.kRecFindLanguages(info, ref langena));
			return Convert(langena);
		}

	}

	public class OutputFormats : IEnumerable
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal SettingCollection settings;

		[SecuritySafeCritical]
		internal OutputFormats(SettingCollection settings)
		{
			this.settings = settings;
		}

		public string Current
		{
			[SecuritySafeCritical]
			get
			{
				string format = null;
				CSDKException.Check(RecAPIPlus.RecGetOutputFormat(settings.settingID, ref format));
				return format;
			}
			[SecuritySafeCritical]
			set
			{
				CSDKException.Check(RecAPIPlus.RecSetOutputFormat(settings.settingID, value));
			}
		}

		public static string[] Formats
		{
			[SecuritySafeCritical]
			get
			{
				string[] formats = null;
				CSDKException.Check(RecAPIPlus.RecGetAllOutputFormats(ref formats));
				return formats;
			}
		}

		/// <summary>
		/// Enumerates every format the module offers, read through the static Formats, not the
		/// current one for these settings.
		/// </summary>
		[SecuritySafeCritical]
		public IEnumerator GetEnumerator()
		{
			return Formats.GetEnumerator();
		}

		public OUTPUTCONVERTERINFO this[string name]
		{
			[SecuritySafeCritical]
			get
			{
				OUTPUTCONVERTERINFO info;
				CSDKException.Check(RecAPIPlus.RecGetOutputFormatInfo(name, out info));
				return info;
			}
		}

		public OUTPUTLEVEL OutputLevel
		{
			[SecuritySafeCritical]
			get
			{
				OUTPUTLEVEL level = 0;
				CSDKException.Check(RecAPIPlus.RecGetOutputLevel(settings.settingID, ref level));
				return level;
			}
			[SecuritySafeCritical]
			set
			{
				CSDKException.Check(RecAPIPlus.RecSetOutputLevel(settings.settingID, value));
			}
		}

		/// <summary>
		/// Each read wraps the returned handle in a new SettingNode tied to the same settingID.
		/// </summary>
		public SettingNode SettingNode
		{
			[SecuritySafeCritical]
			get
			{
				IntPtr hNodePtr = IntPtr.Zero;
				CSDKException.Check(RecAPIPlus.RecGetOutputSettingsHandle(settings.settingID, ref hNodePtr));
				return new SettingNode(hNodePtr, settings.settingID);
			}
		}
	}
}
