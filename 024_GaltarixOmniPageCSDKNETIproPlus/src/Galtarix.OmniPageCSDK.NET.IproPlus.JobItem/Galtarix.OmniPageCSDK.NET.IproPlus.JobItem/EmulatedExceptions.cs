/*
 * Custom COM marshalers and one exception type used by the interop layer. XElementMarshaler turns
 * an XElement into a native DOM element: it creates a DOM document with CoCreateInstance, loads
 * the element's serialized text, takes the document element and releases the document. In the
 * other direction it reads the element's XML text through a vtable slot and parses it.
 * JobItemMarshaler only converts managed to native, by wrapping a JobItem in
 * JobItem.NativeJobitem. DelegateJobItemMarshaler only converts native to managed, by wrapping the
 * pointer in a DelegateJobItem. Each marshaler hands the runtime a single instance that its
 * GetInstance creates on first request.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml.Linq;

namespace Galtarix.OmniPageCSDK.IproPlus
{
/// <summary>
/// This exception indicates that an non optional parameter has not been specified.
/// </summary>
public class ParameterNotOptionalException : Exception
{
        /// <summary>
        /// The message and the HResult are fixed, so every instance carries the same code whether
        /// it is caught in managed code or returned to a COM caller.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public ParameterNotOptionalException()
            : base("Parameter not optional.")
        {
            HResult = unchecked((int)0x8002000F);
        }
}

}

#region XElement Marshalling
namespace Galtarix.OmniPageCSDK.IproPlus
{
    class XElementMarshaler : System.Runtime.InteropServices.ICustomMarshaler
    {
        /// <summary>
        /// Single instance returned by GetInstance; it is created on the first request and reused
        /// for all later calls.
        /// </summary>
        static XElementMarshaler marshaler;

        /// <summary>
        /// The returned HRESULT is not read; MarshalManagedToNative judges success only by whether
        /// the out pointer is non-zero.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "CoCreateInstance")]
        internal static extern int CoCreateInstance([In] ref Guid rclsid, [In] IntPtr pUnkOuter, [In] uint dwClsContext, [In] ref Guid riid, out IntPtr ppv);

        [System.Security.SecuritySafeCritical]public XElementMarshaler()
        {
        }

        [System.Security.SecuritySafeCritical]public void CleanUpManagedData(Object ManagedObj)
        {
        }

        /// <summary>
        /// Releases the element pointer produced by MarshalManagedToNative once the call is over,
        /// balancing the reference obtained from get_documentElement.
        /// </summary>
        [System.Security.SecuritySafeCritical]public void CleanUpNativeData(IntPtr pNativeData)
        {
            Native.Release(pNativeData);
        }

        /// <summary>
        /// Per the ICustomMarshaler contract, -1 marks the native data as something other than a
        /// value type of fixed size.
        /// </summary>
        [System.Security.SecuritySafeCritical]public int GetNativeDataSize()
        {
            return -1;
        }

        /// <summary>
        /// A null or non-XElement argument skips document creation and yields IntPtr.Zero. The
        /// results of loadXML and get_documentElement are not checked, so pDOMElement stays zero
        /// unless get_documentElement fills it.
        /// </summary>
        [System.Security.SecuritySafeCritical]public IntPtr MarshalManagedToNative(Object ManagedObj)
        {
            XElement xmldoc = ManagedObj as XElement;

            IntPtr pDOMDocument = IntPtr.Zero;
            IntPtr pDOMElement = IntPtr.Zero;

            if (xmldoc != null)
            {
                Guid IID_IXMLDOMDocument = new Guid("2933BF95-7B36-11d2-B20E-00C04F983E60");
                Guid CLSID_IXMLDOMDocument  = new Guid("F6D90F12-9C73-11D3-B32E-00C04F990BB4");
                // CLSCTX_INPROC_SERVER | CLSCTX_INPROC_HANDLER | CLSCTX_LOCAL_SERVER
                CoCreateInstance(ref CLSID_IXMLDOMDocument, IntPtr.Zero, 7u, ref IID_IXMLDOMDocument, out pDOMDocument);
            }

            if (pDOMDocument != IntPtr.Zero)
            {
                UInt16 loadsuccessful = 0;

                // The document's methods are reached by reading raw vtable slots, not through a
                // managed interface declaration.
                LoadXMLDelegate loadXML = VTable.ReadFunction<LoadXMLDelegate>(pDOMDocument, 65); // IXMLDOMDocument::loadXML
                GetDocumentElementDelegate getDocumentElement = VTable.ReadFunction<GetDocumentElementDelegate>(pDOMDocument, 45); // IXMLDOMDocument::get_documentElement
                // XElement.ToString() produces the XML text, with indentation by default, and the
                // BSTR marshaler on the delegate passes it on.
                loadXML(pDOMDocument, xmldoc.ToString(), out loadsuccessful);
                getDocumentElement(pDOMDocument, out pDOMElement);
                // The document is released only after the element pointer has been taken. The
                // caller's copy of the element is released later in CleanUpNativeData.
                Native.Release(pDOMDocument);
            }

            return pDOMElement;

        }

        [System.Security.SecuritySafeCritical]public Object MarshalNativeToManaged(IntPtr pNativeData)
        {

            // The method reads the element's XML as a BSTR through vtable slot 34 and parses it. A
            // null delegate or empty text gives null, and XElement.Parse throws if the text is not
            // well-formed XML.
            GetXmlDelegate xmlget = null;
            string xmlstring = null;


            xmlget = VTable.ReadFunction<GetXmlDelegate>(pNativeData, 34); // IXMLDOMElement::get_xml
            
            //load xmlstring from native element
            if (xmlget != null)
                xmlget(pNativeData, out xmlstring);

            if (!String.IsNullOrEmpty(xmlstring))
                return XElement.Parse(xmlstring);

            return null;
        }

        /// <summary>
        /// The cookie is ignored, so every cookie gets the same instance.
        /// </summary>
        [System.Security.SecuritySafeCritical]       
        public static System.Runtime.InteropServices.ICustomMarshaler GetInstance(String cookie)
        {
            if (marshaler == null)
                marshaler = new XElementMarshaler();

            return marshaler;
        }

        /// <summary>
        /// These delegate signatures mirror the vtable entries read above. Both strings cross the
        /// boundary as BSTRs via NativeBstrMarshaler.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int GetDocumentElementDelegate([In] IntPtr ptr, out IntPtr DOMElement);

        [System.Security.SuppressUnmanagedCodeSecurity()]internal delegate int GetXmlDelegate([In] IntPtr ptr,
        [MarshalAs (UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] out string xmlstring);
 
        /// <summary>
        /// isSuccessful is 16 bits wide to match the VARIANT_BOOL that loadXML writes.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()] internal delegate int LoadXMLDelegate([In] IntPtr ptr, [In][MarshalAs (UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers")] string bstrXML, out UInt16 isSuccessful);
   
    }
}
#endregion


#region JobItem Marshaler

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Type marshaler for JobItem which is used if a JobItem is passed back from a callback to the delegate API.
    /// </summary>
    public class JobItemMarshaler : System.Runtime.InteropServices.ICustomMarshaler
    {
        /// <summary>
        /// Shared instance, created by GetInstance on the first request.
        /// </summary>
        static JobItemMarshaler marshaler;

        [System.Security.SecuritySafeCritical]public JobItemMarshaler()
        {
        }

        [System.Security.SecuritySafeCritical]public void CleanUpManagedData(Object ManagedObj)
        {
        }

        [System.Security.SecuritySafeCritical]public void CleanUpNativeData(IntPtr pNativeData)
        {
        }

        [System.Security.SecuritySafeCritical]public int GetNativeDataSize()
        {
            return -1;
        }

        /// <summary>
        /// A null or non-JobItem argument gives IntPtr.Zero. Otherwise the native pointer is the
        /// Interface of a new NativeJobitem wrapper. CleanUpNativeData is empty, so this marshaler
        /// releases nothing.
        /// </summary>
        [System.Security.SecuritySafeCritical]public IntPtr MarshalManagedToNative(Object ManagedObj)
        {
            JobItem JI = ManagedObj as JobItem;
            if (JI == null)
                return IntPtr.Zero;
            return new JobItem.NativeJobitem(JI).Interface;
        }

        /// <summary>
        /// Always null: this marshaler converts in the managed-to-native direction only.
        /// </summary>
        [System.Security.SecuritySafeCritical]public Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return null;
        }

        [System.Security.SecuritySafeCritical]
        public static System.Runtime.InteropServices.ICustomMarshaler GetInstance(String cookie)
        {
            if (marshaler == null)
                marshaler = new JobItemMarshaler();
            return marshaler;
        }
    }
}

#endregion

#region DelegateJobItem Marshaler

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Type marshaler for DelegateJobItem which is used when an IDelegateJobItem object is passed from a callback to the delegate API.
    /// </summary>
    class DelegateJobItemMarshaler : System.Runtime.InteropServices.ICustomMarshaler
    {
        static DelegateJobItemMarshaler marshaler;

        [System.Security.SecuritySafeCritical]public DelegateJobItemMarshaler()
        {
        }

        [System.Security.SecuritySafeCritical]public void CleanUpManagedData(Object ManagedObj)
        {
        }

        [System.Security.SecuritySafeCritical]public void CleanUpNativeData(IntPtr pNativeData)
        {
        }

        [System.Security.SecuritySafeCritical]public int GetNativeDataSize()
        {
            return -1;
        }

        /// <summary>
        /// Always IntPtr.Zero: this marshaler converts in the native-to-managed direction only.
        /// </summary>
        [System.Security.SecuritySafeCritical]public IntPtr MarshalManagedToNative(Object ManagedObj)
        {
            return IntPtr.Zero;
        }

        [System.Security.SecuritySafeCritical]public Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // A null native pointer maps to null; any other pointer is wrapped in a new
            // DelegateJobItem.
            if (pNativeData == IntPtr.Zero)
                return null;
            return new DelegateJobItem(pNativeData);
        }

        [System.Security.SecuritySafeCritical]
        public static System.Runtime.InteropServices.ICustomMarshaler GetInstance(String cookie)
        {
            // Created on first request and reused for every later call, with the cookie ignored.
            if (marshaler == null)
                marshaler = new DelegateJobItemMarshaler();
            return marshaler;
        }
    }
}

#endregion
