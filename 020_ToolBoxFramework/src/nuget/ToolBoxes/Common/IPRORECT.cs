/*
 * Rectangle shared with COM as a top-left corner plus width and height, held in four ints.
 */
using System;
using System.Runtime.InteropServices;

// Struct 'IPRORECT'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  [ComVisible(true)]
  [Guid("00C69B14-FF9E-4709-B197-8A87B9F57154")]
  public struct IPRORECT
  {
    public int top;
    public int left;
    public int Width;
    public int Height;
  }
}
