/*
 * Wraps scanner operations so that each one runs a ScannerSwitch call on a thread-pool thread. The
 * calling thread blocks until the shared static ManualResetEvent passed to that call is signalled,
 * then hands the returned error to CSDKException.Check. Every wrapper holds a lock on that same
 * event for its whole Reset, queue and WaitOne sequence. As a result, only one such call is in
 * flight at a time, and one call's Reset can't clear another call's signal. Init also adds to
 * Engine.enginequit.scanquit, which ForceQuit later drains with kRecScanQuit calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Threading;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	public class Scanners : IEnumerable
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static ManualResetEvent waitevent;

		[SecuritySafeCritical]
		[EditorBrowsable(EditorBrowsableState.Never)]
		static Scanners()
		{
			Scanners.waitevent = new ManualResetEvent(false);
		}

		[SecuritySafeCritical]
		public static void Init(IntPtr hwnd, string scanini, SCAN_INI iniloc, string isiscustid = null)
		{
			lock (Scanners.waitevent)
			{
				RECERR error = 0;
				// Resetting before queuing keeps a signal left over from an earlier call from
				// letting WaitOne return before the worker has written error.
				Scanners.waitevent.Reset();
				ThreadPool.QueueUserWorkItem(delegate(object o)
				{
					ScannerSwitch.ScanInit(hwnd, scanini, iniloc, isiscustid, Scanners.waitevent, out error);
				});
				Scanners.waitevent.WaitOne();
				CSDKException.Check(error, true);
				// The counter rises only once Check has returned and an engine-quit object exists.
				if (Engine.enginequit != null)
				{
					EngineQuit engine = Engine.enginequit;
					engine.scanquit = engine.scanquit + 1;
				}
			}
		}

		[SecuritySafeCritical]
		public static void ForceQuit()
		{
			if (Engine.enginequit != null)
			{
				lock (Engine.enginequit)
				{
					// Issues one kRecScanQuit per counted Init: two inits give two calls and leave
					// scanquit at 0. This path locks the engine-quit object, not waitevent.
					while (Engine.enginequit.scanquit > 0)
					{
						RecAPI.kRecScanQuit();
						EngineQuit engine = Engine.enginequit;
						engine.scanquit = engine.scanquit - 1;
					}
				}
			}
		}

		internal List<Scanner> ScannerNames
		{
			[SecuritySafeCritical]
			get
			{
				List<Scanner> scanners;
				lock (Scanners.waitevent)
				{
					string[] names = null;
					RECERR error = 0;
					Scanners.waitevent.Reset();
					ThreadPool.QueueUserWorkItem(delegate(object o)
					{
						ScannerSwitch.GetScanners(out names, Scanners.waitevent, out error);
					});
					Scanners.waitevent.WaitOne();
					CSDKException.Check(error, true);
					List<Scanner> list = new List<Scanner>();
					// A null names array yields an empty list rather than an error.
					if (names != null)
					{
						foreach (string name in names)
						{
							list.Add(new Scanner(name));
						}
					}
					scanners = list;
				}
				return scanners;
			}
		}

		public int Count
		{
			[SecuritySafeCritical]
			get
			{
				int length;
				lock (Scanners.waitevent)
				{
					string[] names = null;
					RECERR error = 0;
					Scanners.waitevent.Reset();
					ThreadPool.QueueUserWorkItem(delegate(object o)
					{
						ScannerSwitch.GetScanners(out names, Scanners.waitevent, out error);
					});
					Scanners.waitevent.WaitOne();
					CSDKException.Check(error, true);
					// Each read runs a fresh GetScanners call, and a null result counts as 0.
					length = names == null ? 0 : names.Length;
				}
				return length;
			}
		}

		[SecuritySafeCritical]
		public SIZE GetStandardPaperSize(RSDPP paper)
		{
			SIZE result;
			lock (Scanners.waitevent)
			{
				SIZE value = new SIZE();
				RECERR error = 0;
				Scanners.waitevent.Reset();
				ThreadPool.QueueUserWorkItem(delegate(object o)
				{
					ScannerSwitch.GetScanStandardPaperSize(paper, out value, Scanners.waitevent, out error);
				});
				Scanners.waitevent.WaitOne();
				CSDKException.Check(error, true);
				result = value;
			}
			return result;
		}

		[SecuritySafeCritical]
		public void ScannerWizard(IntPtr hwnd, string product)
		{
			lock (Scanners.waitevent)
			{
				RECERR error = 0;
				Scanners.waitevent.Reset();
				ThreadPool.QueueUserWorkItem(delegate(object o)
				{
					ScannerSwitch.ScannerWizard(hwnd, product, Scanners.waitevent, out error);
				});
				Scanners.waitevent.WaitOne();
				CSDKException.Check(error, true);
			}
		}

		[SecuritySafeCritical]
		public void ScannerWizard(IntPtr hwnd, string scanner, string product, bool silent)
		{
			lock (Scanners.waitevent)
			{
				RECERR error = 0;
				Scanners.waitevent.Reset();
				ThreadPool.QueueUserWorkItem(delegate(object o)
				{
					// Unlike the other overload, this one names the scanner and passes the silent
					// flag through.
					ScannerSwitch.ScannerWizardByName(hwnd, scanner, product, silent, Scanners.waitevent, out error);
				});
				Scanners.waitevent.WaitOne();
				CSDKException.Check(error, true);
			}
		}

		[SecuritySafeCritical]
		public IEnumerator GetEnumerator()
		{
			// Each enumeration queries the scanner names anew and builds a new list.
			return this.ScannerNames.GetEnumerator();
		}
	}
}
