/*
 * Loads OCRServer.dll through P/Invoke and creates COM objects from it without registration.
 * CreateInstance asks the DLL for its class factory and calls the factory's CreateInstance slot
 * directly. Path prepends a directory to the process PATH so the loader can find the DLL.
 */
namespace Galtarix.OmniPageCSDK.IproPlus.OCRServer
{
    using System;
    using System.Runtime.InteropServices;

    public class OCRServerContext
    {
        internal delegate int CreateInstanceDelegate([In] IntPtr ptr, [In] IntPtr ptrnull, [In] ref System.Guid iid, out IntPtr pv);

        /// <summary>
        /// IID of IClassFactory, the interface requested from DllGetClassObject.
        /// </summary>
        internal static System.Guid iidCF = new System.Guid("00000001-0000-0000-C000-000000000046");
        internal static string dllpath;

        [DllImport("OCRServer.dll")]
        internal static extern int DllGetClassObject([In] ref System.Guid clsid, [In] ref System.Guid iid, out IntPtr pv);

        /// <summary>
        /// Slot 2 of the factory is Release and slot 3 is CreateInstance, and no outer object is
        /// passed. The factory is released in the finally block even when creation fails; the new
        /// pointer goes back to the caller, which owns it.
        /// </summary>
        internal static IntPtr CreateInstance(System.Guid clsid, System.Guid iid)
        {
            IntPtr _ptr;
            IntPtr _ptrcf;
            Marshal.ThrowExceptionForHR(DllGetClassObject(ref clsid, ref iidCF, out _ptrcf));
            IntPtr _adref = Marshal.ReadIntPtr(_ptrcf) + VTable.PtrSize * 2;
            AddRefReleaseDelegate pRelease = Marshal.GetDelegateForFunctionPointer<AddRefReleaseDelegate>(Marshal.ReadIntPtr(_adref));
            _adref += VTable.PtrSize;
            CreateInstanceDelegate pCreateInstance = Marshal.GetDelegateForFunctionPointer<CreateInstanceDelegate>(Marshal.ReadIntPtr(_adref));
            try
            {
                Marshal.ThrowExceptionForHR(pCreateInstance(_ptrcf, IntPtr.Zero, ref iid, out _ptr));
            }
            finally
            {
                pRelease(_ptrcf);
            }
            return _ptr;
        }

        public static string Path
        {
            get { return dllpath; }
            // The value is stored first, so null or empty is kept as given and PATH is left alone.
            // Otherwise the stored value is normalized, so " \"Bin \" " becomes bin, and the
            // getter returns that form.
            set
            {
                dllpath = value;
                if (String.IsNullOrEmpty(dllpath))
                {
                    return;
                }
                string path = Environment.GetEnvironmentVariable("PATH");

                dllpath = dllpath.Trim();
                dllpath = dllpath.Trim('\"');
                dllpath = dllpath.Trim();
                dllpath = dllpath.ToLower();
                // Each PATH entry is normalized the same way, so an entry that differs only in
                // case, quotes or surrounding spaces counts as present and PATH stays unchanged.
                foreach (string item in path.Split(';'))
                {
                    if (item.Trim().Trim('\"').Trim().ToLower() == dllpath)
                    {
                        return;
                    }
                }

                // Prepending puts the directory ahead of the existing entries; it affects loading
                // only if set before the first call into OCRServer.dll.
                Environment.SetEnvironmentVariable("PATH", dllpath + ";" + path);
            }
        }

    }
}
