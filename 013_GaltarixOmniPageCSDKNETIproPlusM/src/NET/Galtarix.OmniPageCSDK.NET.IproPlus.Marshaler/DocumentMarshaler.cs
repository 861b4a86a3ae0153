/*
 * Converts Document objects to and from the raw interface pointers passed to native code, as a
 * custom marshaler that the runtime obtains through GetInstance. Going to native, it hands over
 * the object's own pointer after calling the AddRef entry of its vtable. Going back, it wraps the
 * pointer in a new Document. CleanUpNativeData calls the Release entry of the same vtable, so the
 * reference added for a call is dropped when the runtime cleans up.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>	Marshaller class for converting Document instance between managed and native code. </summary>
    public class DocumentMarshaler : ICustomMarshaler
    {
        /// <summary>	The marshaler. </summary>
        static DocumentMarshaler marshaler;

        /******************************************************************/
        [SecuritySafeCritical]
        public void CleanUpManagedData(Object ManagedObj)
        {
            // Do nothing
        }

        /******************************************************************/
        [SecuritySafeCritical]
        public void CleanUpNativeData(System.IntPtr pNativeData)
        {
            // A null pointer carries no reference, so there is nothing to release.
            if (pNativeData == IntPtr.Zero)
            {
                return;
            }

            try
            {
                // The first pointer-sized field of the object is its vtable pointer.
                IntPtr _IntPtr = Marshal.ReadIntPtr(pNativeData);
                // Reads vtable slot 2, the Release entry in the IUnknown layout; the offset is 2 *
                // 8 = 16 bytes in a 64-bit process and 2 * 4 = 8 bytes in a 32-bit one.
                IntPtr _IntPtrScturct = Marshal.ReadIntPtr(_IntPtr, 2 * Marshal.SizeOf(typeof(IntPtr)));
                AddRefReleaseDelegate ReleaseDelegate = (AddRefReleaseDelegate)Marshal.GetDelegateForFunctionPointer(_IntPtrScturct, typeof(AddRefReleaseDelegate));
                // The object itself is passed as the first argument; any exception from the reads
                // or the call is swallowed, so cleanup never throws.
                ReleaseDelegate(pNativeData);
            }
            catch
            {
                //Do nothing
            }
        }

        /******************************************************************/
        [SecuritySafeCritical]
        public Int32 GetNativeDataSize()
        {
            // -1 tells the runtime that the native data has no fixed size.
            return -1;
        }

        /// <summary>	Add-reference release delegate. </summary>
        ///
        /// <param name="ptr">	The pointer. </param>
        ///
        /// <returns>	An uint. </returns>
        ///
        /// -------------------------------------------------------------------------------------------------
        [SuppressUnmanagedCodeSecurity]
        internal delegate uint AddRefReleaseDelegate([In] IntPtr ptr);

        /// <summary>	Managed to native. </summary>
        ///
        /// <param name="ManagedObj">	The managed object. </param>
        ///
        /// <returns>	An IntPtr. </returns>
        ///
        /// -------------------------------------------------------------------------------------------------
        [SecuritySafeCritical]
        public IntPtr MarshalManagedToNative(Object ManagedObj)
        {
            // Anything that is not a Document, including null, marshals as a null pointer.
            Document obDocument = ManagedObj as Document;
            if (obDocument == null)
            {
                return IntPtr.Zero;
            }
            if (obDocument.pInterface != IntPtr.Zero)
            {
                //Add a reference for the native side
                try
                {
                    IntPtr _IntPtr = Marshal.ReadIntPtr(obDocument.pInterface);
                    // Slot 1 is the AddRef entry; this extra reference belongs to the native side
                    // and is dropped later by CleanUpNativeData.
                    IntPtr _IntPtrScturct = Marshal.ReadIntPtr(_IntPtr, 1*Marshal.SizeOf(typeof(IntPtr)));
                    AddRefReleaseDelegate MyDelegate = (AddRefReleaseDelegate)Marshal.GetDelegateForFunctionPointer(_IntPtrScturct, typeof(AddRefReleaseDelegate));
                    MyDelegate(obDocument.pInterface);
                }
                catch
                {
                    //Do nothing
                }
            }
            // The Document's own pointer is returned, and it is IntPtr.Zero when the Document
            // holds none.
            return obDocument.pInterface;
        }

        /******************************************************************/
        [SecuritySafeCritical]
        public Object MarshalNativeToManaged(System.IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
            {
                return null;
            }
            // Each call builds a new wrapper, so two calls with one pointer give two distinct
            // Document objects.
            return new Document(pNativeData, true);
        }

        /******************************************************************/
        [SecuritySafeCritical]
        public static ICustomMarshaler GetInstance(String cookie)
        {

            // The first call creates the shared instance and later calls return it; the cookie is
            // not used.
            if (marshaler == null)
            {
                return marshaler = new DocumentMarshaler();
            }
            return marshaler;
        }
    }
}
