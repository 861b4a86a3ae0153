using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.ArgTypes;
using System;
using System.Security;
namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// Represents an event argument, so the <see cref="OmniPageEngine"/> can support the interception of incoming progress events in the future.
	/// </summary>
	/// <remarks>
	/// The OmniPageEngine uses this event argument to keeps track about the progress event monitor and recognition errors.
	/// </remarks>
	[SecuritySafeCritical]
	public class ProgressEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the progress monitor data.
		/// </summary>
		/// <value>A <see cref="PROGRESSMONITOR"/> object where progress monitor data are maintained.</value>
		public PROGRESSMONITOR Monitor;

        /// <summary>
        /// Gets or sets the <see cref="RECERR"/> error.
        /// </summary>
        public RECERR Error;
	}
}
