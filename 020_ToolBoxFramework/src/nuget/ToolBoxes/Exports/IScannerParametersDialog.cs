/*
 * Managed binding to a COM scanner-settings dialog. A scanner object is attached, the dialog is
 * shown under a given parent window, and a set of boolean Show properties plus the measurement
 * units can be read and written. Because the interface is dual and ComImport, the members'
 * declared order forms the vtable layout, and each DispId must match the COM type. Members may not
 * be reordered or renumbered. Each property reads and writes through one DispId shared by its get
 * and set.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// Interface 'Galtarix.OmniPageCSDK.ToolBoxes.IScannerParametersDialog'
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
  [ComImport()]
  [Guid("4C73CEFD-FD25-4C6A-BBB6-5EA4B94C822D")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [TypeLibType(4288)]
  internal interface IScannerParametersDialog
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void Attach([MarshalAs(UnmanagedType.IUnknown), In()] object Scanner);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    void Detach();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    void ShowCtrl([In()] IntPtr hParentHWND);

    /// <summary>
    /// Each bool here marshals as VARIANT_BOOL, where true is -1 and false is 0, the form that
    /// dispatch clients send.
    /// </summary>
    bool MultiPageInterface
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(40)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(40)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    /// <summary>
    /// The ids jump from 40 to 42 here; each must equal the COM type's id, so they are not derived
    /// from position.
    /// </summary>
    bool ShowBrightness
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(42)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(42)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowAutoBrightness
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(43)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(43)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowContrast
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(44)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(44)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowPaperSource
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(45)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(45)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowPaperSize
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(46)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(46)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowResolution
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(47)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(47)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowOrientation
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(48)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(48)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    /// <summary>
    /// The setter and getter of each flag share one DispId, which IDispatch tells apart by the
    /// invoke kind rather than by id.
    /// </summary>
    bool ShowADF
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(49)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(49)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowDuplexMode
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(50)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(50)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowUIMode
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(51)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(51)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowColorMode
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(52)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(52)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    bool ShowDropoutColor
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(53)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(53)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    /// <summary>
    /// Last of the boolean flags; the ids 42 through 54 run without gaps from ShowBrightness to
    /// here.
    /// </summary>
    bool ShowScanArea
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(54)]
      [return: MarshalAs(UnmanagedType.VariantBool)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(54)]
      [param: In(), MarshalAs(UnmanagedType.VariantBool)]
      set;
    }

    /// <summary>
    /// No MarshalAs is given, so the UNITTYPE enum crosses as its underlying integer, and a value
    /// outside the enum's members is passed unchanged.
    /// </summary>
    UNITTYPE MeasurementUnits
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(60)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(60)]
      [param: In()]
      set;
    }
  }
}
