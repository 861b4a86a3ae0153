using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	/// <summary>A NUL-terminated UTF-8 copy of a string in unmanaged memory (null gives IntPtr.Zero).</summary>
	internal sealed class UTF8String : IDisposable
	{
		public UTF8String(string value)
		{
			if (value != null)
			{
				byte[] bytes = Encoding.UTF8.GetBytes(value);
				Ptr = Marshal.AllocHGlobal(bytes.Length + 1);
				Marshal.Copy(bytes, 0, Ptr, bytes.Length);
				Marshal.WriteByte(Ptr, bytes.Length, 0);
			}
		}

		public IntPtr Ptr { get; private set; }

		public void Dispose()
		{
			if (Ptr != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(Ptr);
				Ptr = IntPtr.Zero;
			}
		}
	}
}
