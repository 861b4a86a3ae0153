/*
 * Opens a document classification project through the engine, lists its classes, gets and sets its
 * confidence threshold and classifies a page of a file. Each call goes through
 * CSDKException.Check, so an error-severity code throws. DCClass and DCMatch only wrap engine
 * class handles; the project closes its handle in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// A trained document classification project (.dcp) and its classes.
	/// </summary>
	public class DCProject : IDisposable
	{
		internal IntPtr hproject;

		/// <summary>
		/// Used when classifying; Open creates a new collection when none is given.
		/// </summary>
		internal SettingCollection settings;

		/// <summary>
		/// Private: Open is the only way to get a project.
		/// </summary>
		[SecuritySafeCritical]
		DCProject(IntPtr hproject, SettingCollection settings)
		{
			this.hproject = hproject;
			this.settings = settings;
		}

		[SecuritySafeCritical]
		public static DCProject Open(string filename, DCProjectType type, SettingCollection settings = null)
		{
			if (settings == null)
				settings = new SettingCollection();
			IntPtr hproject;
			// On failure Check throws before any object is built, so no handle is wrapped.
			CSDKException.Check(RecAPI.kRecOpenDCProject(settings.settingID, filename, (int)type, out hproject));
			return new DCProject(hproject, settings);
		}

		public IEnumerable<DCClass> Classes
		{
			[SecuritySafeCritical]
			get
			{
				int count;
				// Each read builds a new list from the engine, so the result is a snapshot taken
				// at that moment.
				CSDKException.Check(RecAPI.kRecGetDCClassCount(hproject, out count));
				List<DCClass> list = new List<DCClass>();
				for (int i = 0; i < count; i++)
				{
					IntPtr hclass;
					CSDKException.Check(RecAPI.kRecGetDCClass(hproject, i, out hclass));
					list.Add(new DCClass(hclass));
				}
				return list;
			}
		}

		public int ConfidenceThreshold
		{
			[SecuritySafeCritical]
			get
			{
				int threshold;
				CSDKException.Check(RecAPI.kRecGetDCConfidenceThreshold(hproject, out threshold));
				return threshold;
			}
			[SecuritySafeCritical]
			set
			{
				CSDKException.Check(RecAPI.kRecSetDCConfidenceThreshold(hproject, value));
			}
		}

		/// <summary>
		/// Returns every class with its confidence; best is null when the page matches no class.
		/// </summary>
		[SecuritySafeCritical]
		public List<DCMatch> ClassifyDocument(string filename, int page, out DCClass best, out uint confidence, out bool confident)
		{
			IntPtr hbest;
			CLASSIFY_INFO[] infos;
			CSDKException.Check(RecAPI.kRecClassifyDocument(settings.settingID, hproject, filename, page, out hbest, out confidence, out infos, out confident));
			// A zero handle means no best class.
			best = hbest == IntPtr.Zero ? null : new DCClass(hbest);
			List<DCMatch> matches = new List<DCMatch>();
			// A null array gives an empty list rather than null.
			if (infos != null)
				foreach (CLASSIFY_INFO info in infos)
					matches.Add(new DCMatch(new DCClass(info.hDCClass), info.confidence));
			return matches;
		}

		[SecuritySafeCritical]
		public void Dispose()
		{
			if (hproject == IntPtr.Zero)
				return;
			// If the close fails, Check throws and the handle stays set, so Dispose can be called
			// again; after a successful close, later calls return at once.
			CSDKException.Check(RecAPI.kRecCloseDCProject(hproject));
			hproject = IntPtr.Zero;
		}
	}

	public class DCClass
	{
		internal IntPtr hclass;

		[SecuritySafeCritical]
		internal DCClass(IntPtr hclass)
		{
			this.hclass = hclass;
		}

		public string Name
		{
			[SecuritySafeCritical]
			get
			{
				string name;
				CSDKException.Check(RecAPI.kRecGetDCClassName(hclass, out name));
				return name;
			}
		}
	}

	public class DCMatch
	{
		/// <summary>
		/// Pairs a class with the confidence the engine reported for it in one classification.
		/// </summary>
		[SecuritySafeCritical]
		internal DCMatch(DCClass dcclass, uint confidence)
		{
			Class = dcclass;
			Confidence = confidence;
		}

		public DCClass Class { [SecuritySafeCritical] get; private set; }

		public uint Confidence { [SecuritySafeCritical] get; private set; }
	}
}
