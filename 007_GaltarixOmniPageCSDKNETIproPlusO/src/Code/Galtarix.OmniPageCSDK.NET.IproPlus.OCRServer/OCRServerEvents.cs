/*
 * Implements the server's event sink. CreateInterface builds a four-slot table of the IUnknown
 * slots plus Done and hands it to Callback, which allocates the native object that Advise passes
 * to the server. When the server calls Done, the marshalers convert the BSTR and SAFEARRAY
 * arguments, and Done forwards them to each handler subscribed on the parent OCRServer.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.OCRServer
{
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Type.GUID returns this value, and Callback uses it as the event interface to find on the
    /// server's connection point container.
    /// </summary>
    [Guid("5768CC7A-1F7C-47E4-A558-2F606AD4CB6E")]
    internal class OCRServerEvents : Callback
    {
        private delegate int DoneDelegate([In] IntPtr ptr, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string ID, [In] int StartError, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] StartErrors, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[][] RuntimeErrors, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] string[,][] RuntimeErrorDescriptions, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] string[] ResponseXMLFiles);

        private Delegate delegateDone;
        /// <summary>
        /// Link back to the parent, used to read its handler list at call time.
        /// </summary>
        private OCRServer pParent;

        internal OCRServerEvents(OCRServer parent)
        {
            this.pParent = parent;
        }

        internal override void CreateInterface()
        {
            VTABLE t = new VTABLE();
            // Stored in a field so the delegate behind pDone is not collected while the server
            // holds the pointer.
            this.delegateDone = new DoneDelegate(this.Done);
            t.pDone = Marshal.GetFunctionPointerForDelegate(this.delegateDone);
            base.CreateInterface<VTABLE>(t);
        }

        /// <summary>
        /// Each handler runs in its own try block, so a handler that throws neither stops the rest
        /// nor lets an exception cross into native code; the server always receives 0, S_OK.
        /// </summary>
        private int Done([In] IntPtr ptr, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string ID, [In] int StartError, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] StartErrors, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[][] RuntimeErrors, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] string[,][] RuntimeErrorDescriptions, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] string[] ResponseXMLFiles)
        {
            if (this.pParent.pDoneHandler != null)
            {
                foreach (OCRServer.DoneHandler _handler in this.pParent.pDoneHandler.GetInvocationList())
                {
                    if (_handler != null)
                    {
                        try
                        {
                            _handler(ID, StartError, StartErrors, RuntimeErrors, RuntimeErrorDescriptions, ResponseXMLFiles);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Field order is the native table layout: the three IUnknown slots, then Done in slot 3.
        /// </summary>
        private struct VTABLE : IVTable
        {
            public System.IntPtr pQueryInterface;
            public System.IntPtr pAddRef;
            public System.IntPtr pRelease;
            public System.IntPtr pDone;
            public void SetQueryInterface(System.IntPtr ptr)
            {
                this.pQueryInterface = ptr;
            }

            public void SetAddRef(System.IntPtr ptr)
            {
                this.pAddRef = ptr;
            }

            public void SetRelease(System.IntPtr ptr)
            {
                this.pRelease = ptr;
            }
        }
    }
}
