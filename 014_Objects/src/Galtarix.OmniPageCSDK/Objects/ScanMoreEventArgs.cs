/*
 * Event data holding one public, writable Boolean field named Continue.
 */
using System;
using System.Security;

namespace Galtarix.OmniPageCSDK.Objects
{
	[SecuritySafeCritical]
	public class ScanMoreEventArgs : EventArgs
	{
		public bool Continue;

		public ScanMoreEventArgs()
		{
		}
	}
}
