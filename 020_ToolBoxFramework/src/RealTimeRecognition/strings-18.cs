/*
 * Declares a COM-visible struct carrying a fixed-length set of detail view column settings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	[ComVisible(true)]
	[Guid("4011B354-3F3C-400E-94B5-480D8F5EA3AB")]
	public struct DETAILVIEWCOLUMNORDER
	{
		/// <summary>
		/// The array is marshalled inline as 21 elements.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
		public DETAILVIEWCOLUMNINFO[] Column;
	}
}
