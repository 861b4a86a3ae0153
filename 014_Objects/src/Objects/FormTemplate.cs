using System;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// The form templates of a template library file (.ftl).
	/// </summary>
	public class FormTemplateLibrary : IDisposable
	{
		internal IntPtr[] templates;

		[SecuritySafeCritical]
		public FormTemplateLibrary(string filename, SettingCollection settings, bool loadSettings)
		{
			CSDKException.Check(RecAPI.kRecLoadFormTemplateLibrary(settings.settingID, filename, loadSettings, out templates));
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			if (templates == null)
				return;
			RecAPI.kRecFreeFormTemplateArray(templates);
			templates = null;
		}
	}

	/// <summary>
	/// The form template that Page.SaveFormTemplate wrote, loaded to be applied to other pages.
	/// </summary>
	public class FormTemplatePage : FormTemplateLibrary
	{
		[SecuritySafeCritical]
		public FormTemplatePage(string filename, SettingCollection settings) : base(filename, settings, false)
		{
		}
	}

	/// <summary>
	/// The result of Page.FindFormTemplate; its matches are valid until it is disposed.
	/// </summary>
	public class FormTemplateCollection : IDisposable
	{
		internal IntPtr hcollection;

		[SecuritySafeCritical]
		internal FormTemplateCollection(IntPtr hcollection)
		{
			this.hcollection = hcollection;
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			if (hcollection == IntPtr.Zero)
				return;
			Engine.kRecFree(hcollection);
			hcollection = IntPtr.Zero;
		}
	}

	public class MatchingFormTemplate
	{
		internal IntPtr matchingId;

		internal FormTemplateCollection collection;

		[SecuritySafeCritical]
		internal MatchingFormTemplate(IntPtr matchingId, FormTemplateCollection collection)
		{
			this.matchingId = matchingId;
			this.collection = collection;
		}

		public string FullName
		{
			[SecuritySafeCritical]
			get
			{
				string name;
				CSDKException.Check(RecAPI.kRecGetMatchingInfo(matchingId, out name));
				return name;
			}
		}
	}
}
