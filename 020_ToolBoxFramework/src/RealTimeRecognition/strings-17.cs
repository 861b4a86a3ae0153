/*
 * Declares a COM-visible struct holding one detail view column's identity, visibility and width.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	[Guid("A51C7417-E2A5-4765-9CD4-4253CADBB0EC")]
	[ComVisible(true)]
	public struct DETAILVIEWCOLUMNINFO
	{
		public DETAILVIEWCOLUMN Index;

		/// <summary>
		/// Marshals as a two-byte COM VARIANT_BOOL.
		/// </summary>
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool Visible;

		public int Width;
	}
}
