/*
 * Wraps the native recognition engine's process-wide setup: license selection, engine start-up,
 * the temporary-file folder, and the raw native entry points that other classes call. A caller
 * first stores a license with SetLicenseKey, then calls Init, which applies and clears that
 * license, starts the engine, caches the temp path that GetTempFileName relies on, and creates the
 * EngineQuit object. ForceQuit releases that object. The static license fields are shared by all
 * threads, while the error value behind the RECERR property is kept per thread.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	public static class Engine
	{
		/// <summary>
		/// Entry points from this library are declared StdCall, while those from the library named
		/// by RECDIAGDLL are declared Cdecl.
		/// </summary>
		const string KERNELAPIDLL = "kernelapi";
		const string RECDIAGDLL = "recdiag";

		/*The folder for temporary files
		 */
		[DebuggerBrowsable(DebuggerBrowsableState.Never),EditorBrowsable (EditorBrowsableState.Never)]
		internal static string TempPath;

		[SecuritySafeCritical, EditorBrowsable (EditorBrowsableState.Never)]
		static Engine()
		{
		}

		/// <summary>
		/// Asks the native side to build a name in TempPath from prefix and postfix, using a
		/// 4096-character buffer. The native return code is not checked. TempPath is only set by
		/// Init, so it is null before Init runs.
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetTempFileName(string prefix, string postfix)
		{
			StringBuilder filename = new StringBuilder(4096);
			kRecGetTmpFileNameW(Engine.TempPath, prefix, postfix, filename, filename.Capacity);
			return filename.ToString();
		}

		/// <summary>
		/// Created only after Init succeeds. ForceQuit drops this reference.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Never)]
		internal static EngineQuit enginequit;

		/// <summary>
		/// Holds a license whose key ends in "I". It is stored apart from the regular license so
		/// both can be applied in one Init.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Never)]
		internal static string LicenseFileI, LicenseKeyI;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Never)]
		internal static bool LicenseI;

		/// <summary>
		/// Filled by either SetLicenseKey overload. LicenseVersion is only used when LicenseEx is
		/// set.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Never)]
		internal static string LicenseFile, LicenseKey, LicenseVersion;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Never)]
		internal static bool License, LicenseEx;

		/// <summary>
		/// Thread-static, so each thread reads and writes its own value through the RECERR
		/// property.
		/// </summary>
		[ThreadStatic, DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Never)]
		static RECERR recErr;

		[SecuritySafeCritical]
		public static void Init(string companyName = null, string productName = null, bool moduleInitialization = false, string csdkHOME = null)
		{
			// moduleInitialization decides whether RecInitPlus runs and is passed on to
			// EngineQuit.
			bool apiplus = moduleInitialization;
			string csdkpath = csdkHOME;
			if (!string.IsNullOrEmpty(csdkpath))
			{
				// add to path environment variable if it does not exist
				bool bEnvPathsDiffer = true;
				var envpath = Environment.GetEnvironmentVariable("PATH");
				// Normalizes the folder and every PATH entry the same way (trim, strip quotes,
				// trim again, lower-case), so " \"C:\\Sdk\" " matches an entry of C:\SDK and PATH
				// is left unchanged. When no entry matches, the lower-cased form is prepended to
				// PATH.
				csdkpath = csdkpath.Trim();
				csdkpath = csdkpath.Trim('"');
				csdkpath = csdkpath.Trim();
				csdkpath = csdkpath.ToLower();
				foreach (string envEntry in envpath.Split(';'))
				{
					if (envEntry.Trim().Trim('"').Trim().ToLower() == csdkpath )
					{
						bEnvPathsDiffer = false;
						break;
					}
				}
				if (bEnvPathsDiffer)
				{
					Environment.SetEnvironmentVariable("PATH", csdkpath + ";" + envpath);
				}
			}

			// The trace handle opened here is closed by leave_recapiLogO on both the failure and
			// the success path.
			IntPtr methodTrace = RecAPI.enter_recapiLogO("Objects.Engine.Init", companyName + "," + productName + "," + apiplus.ToString() + "," + csdkpath);

			RECERR err = 0;

			// are we using Legacy License Files

			if (LicenseI)
			{
				// The result of the "I" license call does not feed err. The regular license below
				// is still applied and decides whether init proceeds.
				RecAPI.kRecSetLicense(LicenseFileI, LicenseKeyI);
			}

			LicenseI = false;

			if (License)
				err = RecAPI.kRecSetLicense(LicenseFile, LicenseKey);
			else if (LicenseEx)
				err = Engine.kRecSetLicenseEx(LicenseFile, LicenseVersion, LicenseKey);

			// Both flags are cleared whether or not the license call succeeded, so a later Init
			// needs a new SetLicenseKey call.
			License = LicenseEx = false;

			// initialize our sdk

			if (err == RECERR.RCERR_OK)
				err = RecAPI.kRecInit(companyName, productName);

			// get our apis default temp folder

			StringBuilder path = new StringBuilder(4096);

			// The temp path is read even when licensing or kRecInit failed, before the error check
			// throws.
			Engine.kRecGetTmpPathW(path, path.Capacity);

			Engine.TempPath = path.ToString();

			if (err == RECERR.RCERR_OK)
			{
				if (apiplus)
					err = RecAPIPlus.RecInitPlus(companyName, productName);
			}

			// Closes the trace before Check throws. On success the trace is instead closed at the
			// end of the method.
			if (err != RECERR.RCERR_OK)
				RecAPI.leave_recapiLogO(methodTrace, "Objects.Engine.Init", (int)err);

			CSDKException.Check(err,true);

			enginequit = new EngineQuit(apiplus);

			RecAPI.leave_recapiLogO(methodTrace, "Objects.Engine.Init", (int)err);
		}

		/// <summary>
		/// Collects garbage and waits for finalizers before and after releasing enginequit, so
		/// objects that became unreachable, that one included, are finalized before the method
		/// returns.
		/// </summary>
		[SecuritySafeCritical]
		public static void ForceQuit()
		{
			IntPtr methodTrace = RecAPI.enter_recapiLogO("Objects.Engine.ForceQuit", "");
			GC.Collect();
			GC.WaitForPendingFinalizers();
			enginequit = null;
			GC.Collect();
			GC.WaitForPendingFinalizers();
			RecAPI.leave_recapiLogO(methodTrace, "Objects.Engine.ForceQuit", 0);
		}
		[SecuritySafeCritical]
		public static void SetIOStreamHandler(IOStreamCB api)
		{
			RecAPI.kRecSetIOStreamHandler(api);
		}
		[SecuritySafeCritical]

		public static RECERR SetLibraryPath(string libPath)
		{
			return RecAPI.kRecSetLibraryPath(libPath);
		}
		[SecuritySafeCritical]
		public static RECERR SetDataPath(string dataPath)
		{
			return RecAPI.kRecSetDataPath(dataPath);
		}

		public static string SerialNumber
		{
			[SecuritySafeCritical]
			get
			{
				string serialno = null;
				CSDKException.Check(RecAPI.kRecGetSerialNumber(ref serialno));
				return serialno;
			}
		}

		public static int Version
		{
			[SecuritySafeCritical]
			get
			{
				return RecAPI.kRecGetVersion();
			}
		}

		public static uint ProcessedPageCount
		{
			[SecuritySafeCritical]
			get
			{
				uint count = 0;
				RecAPI.kRecGetProcessedPageCount(ref count);
				return count;
			}
		}

		public static KRECMODULEINFO[] ModulesInfo
		{
			[SecuritySafeCritical]
			get
			{
				KRECMODULEINFO[] info = null;
				CSDKException.Check(RecAPI.kRecGetModulesInfo(ref info));
				return info;
			}
		}

		/// <summary>
		/// A key ending in "I" fills only the "I" slot and leaves a previously set regular license
		/// in place. Any other key replaces the regular license and turns off LicenseEx, so the
		/// last call of either overload wins.
		/// </summary>
		[SecuritySafeCritical]
		public static void SetLicenseKey(string filename, string key)
		{
			if (key.EndsWith("I"))
			{
				LicenseFileI = filename;
				LicenseKeyI = key;
				LicenseI = true;
				return;
			}

			LicenseFile = filename;
			LicenseKey = key;
			License = true;
			LicenseEx = false;
		}

		/// <summary>
		/// Selects kRecSetLicenseExW at Init and turns off the plain License path.
		/// </summary>
		[SecuritySafeCritical]
		public static void SetLicenseKey(string filename, string version, string key)
		{
			LicenseFile = filename;
			LicenseVersion = version;
			LicenseKey = key;
			LicenseEx = true;
			License = false;
		}

		/* Things shared between API & CAPI. */

		public static RECERR RECERR
		{
			[SecuritySafeCritical]
			get
			{
				return recErr;
			}
			[SecuritySafeCritical]
			set
			{
				recErr = value;
			}
		}

		/// <summary>
		/// RecTestAuthorized is called with no page and a count of 0. A return of 0 becomes
		/// RCERR_LICENSE_ERROR, which Check turns into an exception. Any other value passes.
		/// </summary>
		[SecuritySafeCritical]
		public static void TestAuthorized(uint feature)
		{
			RECERR res = 0;
			if (0==RecTestAuthorized(feature, IntPtr.Zero, 0))
				res = RECERR.RCERR_LICENSE_ERROR;
			CSDKException.Check(res);
		}

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecGetTmpPathW", CharSet = CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		internal static extern RECERR kRecGetTmpPathW([Out] StringBuilder filename, int len);

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecGetTmpFileNameW", CharSet = CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		internal static extern RECERR kRecGetTmpFileNameW(string temppath, string prefix, string postfix, [Out] StringBuilder pFileName, int len);

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint="kRecFree", CallingConvention=CallingConvention.StdCall)]
		internal static extern RECERR kRecFree(IntPtr ptr);

		[SuppressUnmanagedCodeSecurity, DllImport(RECDIAGDLL, EntryPoint="kRecRemoveW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
		internal static extern RECERR kRecRemoveW(string filename, out IntPtr bytes, out IntPtr length);

		[SuppressUnmanagedCodeSecurity, DllImport (KERNELAPIDLL, EntryPoint = "kRecDuplicateImg", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern RECERR kRecDuplicateImg(int sid, IntPtr pagein, out IntPtr pageout);

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL,EntryPoint="RecTestAuthorized",CallingConvention=CallingConvention.StdCall)]
		internal static extern int RecTestAuthorized(uint feature, IntPtr page, int count);

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecCreatePageFileW", CharSet = CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		internal static extern RECERR kRecCreatePageFile(int sid, IntPtr page, string filename);

		/// <summary>
		/// RC_READWRITE combines RC_READ (2) and RC_WRITE (4), giving 6.
		/// </summary>
		[Flags]
		internal enum FILEOPENFLAGS : int
		{
			RC_CREATE = 1, RC_READ = 2, RC_WRITE = 4, RC_READWRITE = RC_READ | RC_WRITE
		}
		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecOpenPageFileXW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern RECERR kRecOpenPageFileX(int sid, string filename, out IntPtr page, uint flags);

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecClosePageFile", CallingConvention = CallingConvention.StdCall)]
		internal static extern RECERR kRecClosePageFile(int sid, IntPtr page);

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecClosePageFileNoSave", CallingConvention = CallingConvention.StdCall)]
		internal static extern RECERR kRecClosePageFileNoSave(int sid, IntPtr page);

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecSavePageFile", CallingConvention = CallingConvention.StdCall)]
		internal static extern RECERR kRecSavePageFile(int sid, IntPtr page);

		/// <summary>
		/// PageCache sets both PAGE_SFLAGS bits to true before closing a page file, so letters and
		/// frames are written out with it.
		/// </summary>
		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecGetSerializationFlag", CallingConvention = CallingConvention.StdCall)]
		internal static extern RECERR kRecGetSerializationFlag(IntPtr page, PAGE_SFLAGS bit, [MarshalAs (UnmanagedType.Bool)] out bool value);

		[SuppressUnmanagedCodeSecurity, DllImport(KERNELAPIDLL, EntryPoint = "kRecSetSerializationFlag", CallingConvention = CallingConvention.StdCall)]
		internal static extern RECERR kRecSetSerializationFlag(IntPtr hPage, PAGE_SFLAGS bit, [MarshalAs (UnmanagedType.Bool)] bool value);

		internal enum PAGE_SFLAGS : int
		{
			SFLAGS_SAVELETTERS = 0,
			SFLAGS_SAVEFRAMES = 1
		}

		[SuppressUnmanagedCodeSecurity, DllImport (KERNELAPIDLL, EntryPoint = "kRecSetLicenseExW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern RECERR kRecSetLicenseEx(string filename, string version, string key);

		[SuppressUnmanagedCodeSecurity, DllImport(RECDIAGDLL, EntryPoint = "kRecOpenW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		internal static extern RECERR kRecOpenW(string filename, [MarshalAs (UnmanagedType.U4)] FILEOPENFLAGS flags, out IntPtr file);

		[SuppressUnmanagedCodeSecurity, DllImport(RECDIAGDLL, EntryPoint = "kRecClose", CallingConvention = CallingConvention.Cdecl)]
		internal static extern RECERR kRecClose(IntPtr file);

		[SuppressUnmanagedCodeSecurity, DllImport(RECDIAGDLL, EntryPoint = "kRecWrite", CallingConvention = CallingConvention.Cdecl)]
		internal static extern RECERR kRecWrite(IntPtr file, byte[] buffer, uint length, out uint written);
	}
}
