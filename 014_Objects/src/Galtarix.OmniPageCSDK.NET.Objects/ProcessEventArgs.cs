using Galtarix.OmniPageCSDK;
using System;
using System.Security;
namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// Represents an event argument, keeping track about whether to continue recognition and the last processed file.
	/// </summary>
	/// <remarks>
	/// The OmniPageEngine uses this event argument on process events, 
	/// where it keeps track about whether to continue recognition.
	/// </remarks>
	[SecuritySafeCritical]
	public class ProcessEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the indicator that shows whether to continue the recognition process.
		/// </summary>
		/// <value>True, when the process will continue; otherwise false, the process is terminated.</value>
		public bool Continue;

		/// <summary>
		/// Gets or sets the file name of the last processed file.
		/// </summary>
		/// <value>The file name.</value>
		public string FileName;
	}
}
