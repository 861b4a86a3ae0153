/*
 * Declares two callbacks the COM view raises: one reports a new severity, and one passes a message
 * text that the receiver may replace through the in/out BSTR.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("7ACB6734-0615-49C3-8A1D-F0E8B0B19CF2"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 0x100)]
    internal interface IWFInfoViewEvents
    {
        [DispId(0x65)]
        void FireSetSeverity([In] WFINFOVIEWSEVERITY Severity);
        [DispId(100)]
        void FireDisplayString([In] int Code, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Text);
    }
}
