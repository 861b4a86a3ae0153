/*
 * Wraps each scanner call of the native recognition API in a static method of one shape: arguments
 * go straight to the matching RecAPI function, its RECERR result lands in the out parameter error,
 * any result values land in the other out parameters, and the caller's ManualResetEvent is then
 * signaled. Because Set is the last statement, a thread blocked on that event wakes only after
 * error and every out value have been written. No method here checks error or validates an
 * argument, so failure codes pass back to the caller unchanged.
 */
using System;
using System.Threading;
using Galtarix.OmniPageCSDK.CAPI;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// Has no fields and every member is static, so the wrappers share no state and this class
	/// imposes no order on their calls. The caller creates and owns each event, and must Reset it
	/// before reusing it, because a ManualResetEvent stays signaled after Set until it is reset.
	/// </summary>
	internal class ScannerSwitch
	{
		// Scan Initialization
		[System.Security.SecuritySafeCritical]
		public static void ScanInit(IntPtr hwnd, String scanini, SCAN_INI iniloc, String isiscustid,
			ManualResetEvent waitevent, out RECERR error)
		{
			// A failing init code does not stop the event from being set, so the waiter must read
			// error to learn whether initialization succeeded; being woken alone says nothing
			// about success.
			error = RecAPI.kRecScanInit(hwnd, scanini, iniloc, isiscustid);
			// Set comes after error is assigned, so a waiting thread never sees error before
			// kRecScanInit has returned. If the native call throws instead of returning, this line
			// is not reached and the event stays unsignaled, the same as in every other wrapper
			// here.
			waitevent.Set();
		}

		#region Scanner selection related methods

		/// <summary>
		/// SecuritySafeCritical lets security-transparent callers invoke this method even though it
		/// calls into RecAPI; every wrapper in the class carries the same attribute for the same
		/// reason.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public static void GetScanners(out String[] scanners,
			ManualResetEvent waitevent, out RECERR error)
		{
			// The first native argument is the fixed constant 0 rather than a caller value, so
			// this wrapper exposes only that one form of the scanner listing call.
			error = RecAPI.kRecGetScanners(0, out scanners);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScannerSelected(Int32 sid, String scanner,
			ManualResetEvent waitevent, out RECERR error)
		{
			// No check is made here that scanner is one of the names returned by GetScanners; a
			// name the native side rejects shows up only as a code in error.
			error = RecAPI.kRecSetScannerSelected(sid, scanner);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerSelected(Int32 sid, out String scanner,
			ManualResetEvent waitevent, out RECERR error)
		{
			// Reads back the name currently selected for sid, so it pairs with SetScannerSelected
			// to confirm which device a sid refers to.
			error = RecAPI.kRecGetScannerSelected(sid, out scanner);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScannerUnselected(Int32 sid,
			ManualResetEvent waitevent, out RECERR error)
		{
			// Takes only sid and no name, so it clears whatever selection that sid holds.
			error = RecAPI.kRecSetScannerUnselected(sid);
			waitevent.Set();

		}

		#endregion

		#region Scanning related methods

		[System.Security.SecuritySafeCritical]
		public static void SetScanErrorMode(Int32 sid, Boolean ignore,
			ManualResetEvent waitevent, out RECERR error)
		{
			// ignore is forwarded unchanged; the native side decides what a scan does with errors
			// under this mode, and GetScanErrorMode reads the same flag back.
			error = RecAPI.kRecSetScanErrorMode(sid, ignore);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanErrorMode(Int32 sid, out Boolean ignore,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanErrorMode(sid, out ignore);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerManufacturer(Int32 sid, out String value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScannerManufacturer(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerVersion(Int32 sid, out String value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScannerVersion(sid, out value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerModel(Int32 sid, out String value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScannerModel(sid, out value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void ReserveScanner(Int32 sid,
			ManualResetEvent waitevent, out RECERR error)
		{
			// Reserve and release are separate native calls, and this class does not pair them, so
			// releasing a reservation made with ReserveScanner is left to the caller.
			error = RecAPI.kRecReserveScanner(sid);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void ReleaseScanner(Int32 sid,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecReleaseScanner(sid);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void CheckScannerInterface(Int32 sid,
			ManualResetEvent waitevent, out RECERR error)
		{
			// Carries no out value beyond error, so the outcome of the interface check is reported
			// only through that code.
			error = RecAPI.kRecCheckScannerInterface(sid);
			waitevent.Set();

		}

		/// <summary>
		/// The Capa, Get and Set trio for start mode repeats for paper source, duplex, dropout,
		/// orientation and bits per sample, each a separate native call; reading a Capa value and
		/// then setting a value are two round trips with no lock between them here.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public static void GetScanStartModeCapa(Int32 sid, out RSDST value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanStartModeCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanStartMode(Int32 sid, out RSDST value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanStartMode(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanStartMode(Int32 sid, RSDST value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanStartMode(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanPaperSourceCapa(Int32 sid, out RSDPS value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanPaperSourceCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanPaperSource(Int32 sid, out RSDPS value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanPaperSource(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanPaperSource(Int32 sid, RSDPS value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanPaperSource(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanDuplexCapa(Int32 sid, out RSDDX value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanDuplexCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanDuplex(Int32 sid, out RSDDX value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanDuplex(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanDuplex(Int32 sid, RSDDX value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanDuplex(sid, value);
			waitevent.Set();

		}

		/// <summary>
		/// The Capa query returns an RSDRS while GetScanResolution and SetScanResolution use
		/// UInt32, so unlike the other trios the capability result cannot be passed straight into
		/// the setter.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public static void GetScanResolutionCapa(Int32 sid, out RSDRS value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanResolutionCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanResolution(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanResolution(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanResolution(Int32 sid, System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanResolution(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanDropoutCapa(Int32 sid, out RSDLC value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanDropoutCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanDropout(Int32 sid, out RSDLC value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanDropout(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanDropout(Int32 sid, RSDLC value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanDropout(sid, value);
			waitevent.Set();

		}

		/// <summary>
		/// Brightness is reached through several distinct native functions: an auto capability
		/// flag, MaxVal and DefVal queries, and two separate get/set pairs, one plain and one with
		/// the Val suffix, all carrying UInt32 values.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public static void GetScanAutoBrightnessCapa(Int32 sid, out Boolean value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanAutoBrightnessCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanBrightnessMaxVal(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanBrightnessMaxVal(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanBrightnessDefVal(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanBrightnessDefVal(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanBrightness(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanBrightness(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanBrightness(Int32 sid, System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			// No range check against GetScanBrightnessMaxVal happens here; a value above the
			// maximum reaches the native call unchanged and any rejection comes back in error.
			error = RecAPI.kRecSetScanBrightness(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanBrightnessVal(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanBrightnessVal(sid, out value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanBrightnessVal(Int32 sid, System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			// This setter calls kRecSetScanBrightnessVal, a different native function from
			// SetScanBrightness, so a value written through one pair is read back through its
			// matching getter.
			error = RecAPI.kRecSetScanBrightnessVal(sid, value);
			waitevent.Set();

		}

		/// <summary>
		/// Contrast follows the same layout as brightness, with MaxVal and DefVal queries and two
		/// independent get/set pairs, minus the auto capability query.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		public static void GetScanContrastMaxVal(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanContrastMaxVal(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanContrastDefVal(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanContrastDefVal(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanContrast(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanContrast(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanContrast(Int32 sid, System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			// As with brightness, the value is not compared with GetScanContrastMaxVal before the
			// native call.
			error = RecAPI.kRecSetScanContrast(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanContrastVal(Int32 sid, out System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanContrastVal(sid, out value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanContrastVal(Int32 sid, System.UInt32 value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanContrastVal(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanOrientationCapa(Int32 sid, out RSDOR value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanOrientationCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanOrientation(Int32 sid, out RSDOR value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanOrientation(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanOrientation(Int32 sid, RSDOR value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanOrientation(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanBitsPerSampleCapa(Int32 sid, out RSDII value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanBitsPerSampleCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanBitsPerSample(Int32 sid, out RSDII value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanBitsPerSample(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanBitsPerSample(Int32 sid, RSDII value,
			ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanBitsPerSample(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanAdjustCapa(Int32 sid, out RSDAD value,
			ManualResetEvent waitevent, out RECERR error)
		{
			// Only a capability query exists for adjust; this class has no matching getter or
			// setter for it.
			error = RecAPI.kRecGetScanAdjustCapa(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanStandardPaperSize(RSDPP paper, out SIZE value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// Unlike nearly every wrapper here it takes no sid; the native call receives only the
			// RSDPP value and fills the SIZE.
			error = RecAPI.kRecGetScanStandardPaperSize(paper, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerSize(Int32 sid, out SIZE value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// The general, flatbed, ADF and transparency size queries that follow are four
			// separate native calls, each filling its own SIZE for the same sid.
			error = RecAPI.kRecGetScannerSize(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerFlatbedSize(Int32 sid, out SIZE value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScannerFlatbedSize(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerADFSize(Int32 sid, out SIZE value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScannerADFSize(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerTransparencySize(Int32 sid, out SIZE value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScannerTransparencySize(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScannerSizesSupported(Int32 sid, out RSDPP[] papersizes, out RSDPO[] orientations, RSDPS papersource, ManualResetEvent waitevent, out RECERR error)
		{
			// Both arrays are filled by a single native call for the given papersource, which is
			// an input even though it follows the out parameters in the signature.
			error = RecAPI.kRecGetScannerSizesSupported(sid, out papersizes, out orientations, papersource);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void IsScanPaperSizeSupported(Int32 sid, RSDPP papersize, Boolean portrait, RSDPS papersource, out Boolean value,
			ManualResetEvent waitevent, out RECERR error)
		{
			// The yes/no answer arrives in value, apart from error; the caller needs both, since
			// error reflects the call itself while value holds the answer for papersize, portrait
			// and papersource.
			error = RecAPI.kRecIsScanPaperSizeSupported(sid, papersize, portrait, papersource, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanPaperSize(Int32 sid, out SIZE value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanPaperSize(sid, out value);
			waitevent.Set();	
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanPaperSize(Int32 sid, SIZE value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// The SIZE is forwarded unchanged; whether it fits the device, as GetScannerSize or
			// IsScanPaperSizeSupported would show, is not checked here.
			error = RecAPI.kRecSetScanPaperSize(sid, value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanArea(Int32 sid, out RECT value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanArea(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanArea(Int32 sid, RECT value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// The RECT is forwarded unchanged, with no check against the paper size set through
			// SetScanPaperSize; GetScanArea reads the area back.
			error = RecAPI.kRecSetScanArea(sid, value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanADF(Int32 sid, out RSDAS value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// Only a getter exists for the RSDAS value; this class offers no way to set it.
			error = RecAPI.kRecGetScanADF(sid, out value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void ResetScanner(Int32 sid,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// Takes only sid and returns only error, so any settings a reset changes must be read
			// back through the getters above.
			error = RecAPI.kRecResetScanner(sid);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void ScanPreloadADF(Int32 sid,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// Preload, unload and reload are three independent native calls; this class enforces
			// no order among them, so sequencing them is up to the caller.
			error = RecAPI.kRecScanPreloadADF(sid);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void ScanUnloadADF(Int32 sid,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecScanUnloadADF(sid);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void ScanReloadADF(Int32 sid,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecScanReloadADF(sid);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void CheckScannerReady(Int32 sid,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// Readiness is reported only through error; there is no out value to inspect.
			error = RecAPI.kRecCheckScannerReady(sid);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanDefaults(Int32 sid,
			ManualResetEvent waitevent, out RECERR error)
		{
			// Passes only sid; the values it restores come from the native side and can be read
			// back through the individual getters.
			error = RecAPI.kRecSetScanDefaults(sid);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanParamsBySettings(Int32 sid,
			ManualResetEvent waitevent, out RECERR error)
		{
			// Applies parameters from settings for sid in one native call, as opposed to the
			// individual setters above; GetScanParamSource and SetScanParamSource carry the
			// related Boolean flag.
			error = RecAPI.kRecSetScanParamsBySettings(sid);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void GetScanParamSource(Int32 sid, out Boolean value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecGetScanParamSource(sid, out value);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void SetScanParamSource(Int32 sid, Boolean value,
			 ManualResetEvent waitevent, out RECERR error)
		{
			error = RecAPI.kRecSetScanParamSource(sid, value);
			waitevent.Set();

		}

		[System.Security.SecuritySafeCritical]
		public static void ScannerWizard(IntPtr hwnd, String product,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// hwnd is forwarded as given, including IntPtr.Zero, with no check here; the event is
			// set only after the native wizard call returns.
			error = RecAPI.kRecScannerWizard(hwnd, product);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void ScannerWizardByName(IntPtr hwnd, String scanner, String product, Boolean silent,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// silent, scanner and product are all forwarded unchanged; unlike ScannerWizard this
			// form names the scanner explicitly.
			error = RecAPI.kRecScannerWizardByName(hwnd, scanner, product, silent);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void ScanPage(int sid, String filename, IMF_FORMAT format, 
			 ManualResetEvent waitevent, out RECERR error)
		{
			// The whole scan runs inside this one native call, so the event is set only after
			// scanning to filename in the given format has finished or failed, however long the
			// device takes.
			error = RecAPI.kRecScanPage(sid, filename, format);
			waitevent.Set();
		}

		[System.Security.SecuritySafeCritical]
		public static void ScanPages(int sid, String filename, IMF_FORMAT format, ONETOUCH_CB callback,
			 ManualResetEvent waitevent, out RECERR error)
		{
			// callback is forwarded unchanged with filename and format; because Set follows the
			// return of kRecScanPages, a waiter wakes only after the call that receives callback
			// has completed.
			error = RecAPI.kRecScanPages(sid, filename, format, callback);
			waitevent.Set();
		}
		#endregion
	}
}
