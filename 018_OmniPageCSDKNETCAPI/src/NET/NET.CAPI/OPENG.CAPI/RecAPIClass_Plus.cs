/*
 * Exposes the functions of the native "recapiplus" library as static P/Invoke methods on one
 * sealed class, with managed wrappers wherever arguments need converting first. Wrappers that take
 * string arrays copy each string into unmanaged UTF-16 memory, pass a zero-terminated array of
 * those pointers, and free the copies in a finally block. Wrappers for class-typed results
 * allocate the instance before the call and hand it to an [Out] parameter, and the string getters
 * size a StringBuilder and pass its length. Session ids and document, page, settings and find-text
 * handles come back from native calls and are passed into later ones, so order matters:
 * RecInitPlus first, then RecFindTextFirst before RecFindTextNext and RecFindTextClose, and
 * RecGetFirstOutputFormat before RecGetNextOutputFormat. Init and quit both clear the RecAPI
 * progress-monitor and check-word callback collections.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.Security;
#pragma warning disable 1591

namespace Galtarix.OmniPageCSDK.CAPI
{
    /// <summary>
    /// Holds only static members and no instance state, so every call works purely on the session
    /// id and handles passed in.
    /// </summary>
    [SecuritySafeCritical]
    public sealed class RecAPIPlus
    {
        /// <summary>
        /// Every DllImport in this class names this constant, so the native binary is resolved
        /// through this one name.
        /// </summary>
        private const string RECAPIPLUSDLL = "recapiplus";

        public static readonly int RECAPIPLUS_VERSION = 2100;
        public static readonly int FT_TEXTLEN = 256;
        public static readonly int FT_FIRST = 0;
        public static readonly int FT_LAST = -1;
        /// <summary>
        /// Unlike the static readonly fields above, a const can be used in attribute arguments and
        /// other compile-time contexts.
        /// </summary>
        internal const int _FT_TEXTLEN = 256;

        /// <summary>
        /// The Unicode CharSet pairs with the "W" entry point, so both strings are marshalled as
        /// UTF-16.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecInitPlusW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecInitPlus(
            string companyName, 
            string productName);
        
        
        /// <summary>
        /// Calls the native init, then clears the RecAPI callback collections whatever the result,
        /// and only when the result is non-negative builds the setting handles. Exceptions from
        /// handle setup are swallowed, so the native error code is always what the caller receives,
        /// even if handle setup failed partway.
        /// </summary>
        public static RECERR RecInitPlus(string companyName, string productName)
        {
            RECERR err = _RecInitPlus(companyName, productName);
            // Clearing happens before the result is checked, so callback objects registered
            // earlier are dropped on both success and failure.
            RecAPI.progressMonitors.Clear();
            RecAPI.checkWordCallBacks.Clear();
            if ((int)err >= 0)
            {
                try
                {
                    // Both calls share one try: if InitHandles throws, InitHandlesPlus is skipped
                    // and the exception is discarded silently.
                    Settings.InitHandles();
                    Settings.InitHandlesPlus();
                }
                catch (Exception)
                {
                }
            }

            return err;
        }

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecQuitPlus", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecQuitPlus();
        
        
        /// <summary>
        /// Clears the same two callback collections as RecInitPlus after the native quit,
        /// regardless of the code it returned.
        /// </summary>
        public static RECERR RecQuitPlus()
        {
            RECERR ret = _RecQuitPlus();
            RecAPI.progressMonitors.Clear();
            RecAPI.checkWordCallBacks.Clear();
            return ret;
        }

        /// <summary>
        /// Writes the settings of session sid to the named file; RecLoadSettings below reads such a
        /// file back into a session.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecSaveSettingsW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecSaveSettings(
            int sid, string stsFilename);
        
        
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecLoadSettingsW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecLoadSettings(
            int sid, string stsFilename);
        
        
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecSetDefaultSettings", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecSetDefaultSettings(int sid);
        
        
        /// <summary>
        /// Sets the number of recognition threads for session sid; RecGetOutputFormat-style buffers
        /// are not involved, the count is passed by value.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecSetOCRThreadCount", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecSetOCRThreadCount(int sid, int thCount);
        
        /// <summary>
        /// The count comes back through the out parameter, while the return value carries only the
        /// error code.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecGetOCRThreadCount", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecGetOCRThreadCount(int sid, out int thCount);

        /// <summary>
        /// Creates a new OmniPage document file and a doc handle.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecCreateDocW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecCreateDoc(
            int sid, string DocFile, out IntPtr hDoc, DOCOPENMODE mode);
        
        /// <summary>
        /// Open document file and create a doc handle.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecOpenDocW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecOpenDoc(
            int sid, string DocFile, out IntPtr hDoc);
        
        /// <summary>
        /// Takes only a file name and no session id or handle, so it works on the document file
        /// rather than on an open handle.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecDeleteDocW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecDeleteDoc(string DocName);
        
        /// <summary>
        /// hDoc is a handle obtained from RecCreateDoc or RecOpenDoc with the same session.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecCloseDoc", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecCloseDoc(int sid, IntPtr hDoc);
        
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecSaveDocW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecSaveDoc(
            int sid, IntPtr hDoc, string DocFile);
        
        /// <summary>
        /// The page count is written to nPages; pages are addressed by the integer index iPage in
        /// the calls below.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecGetPageCount", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecGetPageCount(
            int sid, IntPtr hDoc, out int nPages);
        
        /// <summary>
        /// Argument order here is handle then index (hPage, iPage), whereas RecUpdatePage takes
        /// index then handle (iPage, hPage); swapping them compiles but passes wrong values.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecInsertPage", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecInsertPage(
            int sid, IntPtr hDoc, IntPtr hPage, int iPage);
        
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecUpdatePage", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecUpdatePage(
            int sid, IntPtr hDoc, int iPage, IntPtr hPage);
        
        /// <summary>
        /// The page handle is returned through the out parameter.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecGetPage", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecGetPage(
            int sid, IntPtr hDoc, int iPage, out IntPtr hPage);
        
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecDeletePage", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecDeletePage(int sid, IntPtr hDoc,
            int iPage);
        
        /// <summary>
        /// Moves a page from index iPageFrom to index iPageTo within the same document handle.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecMovePage", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecMovePage(
            int sid, IntPtr hDoc, int iPageFrom, int iPageTo);
        
        /// <summary>
        /// Converts the whole document behind hDoc to the output file, using the session's output
        /// settings.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecConvert2DocW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecConvert2Doc(
            int sid, IntPtr hDoc, string outputFilename);
        
        /// <summary>
        /// STATISTIC is passed by reference with [Out], so the marshaller copies what the native
        /// function writes back into the managed instance.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecGetPageStatistics", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecGetPageStatistics(
            int sid, IntPtr hDoc, int iPage, [Out] STATISTIC stat);
        
        
        /// <summary>
        /// Allocates stat before the call and hands that same instance to the native [Out]
        /// parameter, so callers never pass an uninitialised object.
        /// </summary>
        public static RECERR RecGetPageStatistics(int sid, IntPtr hDoc,
            int iPage, out STATISTIC stat)
        {
            stat = new STATISTIC();
            return _RecGetPageStatistics(sid, hDoc, iPage, stat);
        }

        /// <summary>
        /// RecProcessPagesEx - OmniPage OneTouch Recognition function.
        /// Processes a document, which consists of a list of images, and 
        /// produces an OmniPage output document file.
        /// </summary>
        /// <param name="sid">Session ID.</param>
        /// <param name="pDocFile">Full name of the OmniPage output document file.</param>
        /// <param name="pImageFiles">List of full names of the document's image files,
        /// or null.</param>
        /// <param name="callback">OneTouch callback to control processing execution 
        /// or null, if this control is not necessary.</param>
        /// <returns>The error code returned by the engine.</returns>
        public static RECERR RecProcessPagesEx(int sid, string pDocFile, string[] pImageFiles, ONETOUCH_CB callback)
        {
            // The initial value is overwritten by a native result in every branch below; it is
            // only the value ret holds before one of them runs.
            RECERR ret = RECERR.API_ERROR_ERR;

            // Four branches cover the combinations of null and non-null image list and callback,
            // each choosing the overload that takes IntPtr.Zero in place of whichever argument is
            // null.
            if (pImageFiles == null)
            {
                if (callback == null)
                {
                    ret = _RecProcessPagesEx(sid, pDocFile, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
#pragma warning disable 0219
                    // The callback object is disposed as soon as the native call returns; the
                    // native side receives a function pointer to OneTouchCallBack, and the
                    // marshaller keeps that delegate alive for the duration of the call.
                    using (callback)
                    {
                        ONETOUCH_CB.CallBackDelegate nativeCallback = callback.OneTouchCallBack;
                        ret = _RecProcessPagesEx(sid, pDocFile, IntPtr.Zero, nativeCallback, IntPtr.Zero);
                    }
#pragma warning restore 0219
                }
            }
            else if (callback == null)
            {
                // One extra slot holds the terminating zero; with 3 files the array has 4 entries
                // and entry 3 is IntPtr.Zero. The array starts zero-filled, so if
                // StringToHGlobalUni throws midway the finally loop skips the entries never
                // allocated.
                IntPtr[] pstrImageFiles = new IntPtr[pImageFiles.Length + 1];

                try
                {
                    for (int i = 0; i < pImageFiles.Length; i++)
                    {
                        // Each path is copied into unmanaged UTF-16 memory owned by this method
                        // until the finally block frees it.
                        pstrImageFiles[i] = Marshal.StringToHGlobalUni(pImageFiles[i]);
                    }

                    pstrImageFiles[pImageFiles.Length] = IntPtr.Zero;
                    ret = _RecProcessPagesEx(sid, pDocFile, pstrImageFiles, IntPtr.Zero, IntPtr.Zero);
                }
                finally
                {
                    // Only the per-string buffers are freed here; the IntPtr[] itself is a managed
                    // array marshalled by the runtime.
                    for (int i = 0; i < pImageFiles.Length; i++)
                    {
                        if (pstrImageFiles[i] != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pstrImageFiles[i]);
                        }
                    }
                }
            }
            else
            {
                // Same zero-terminated array scheme as the callback-less branch, with one extra
                // slot for the terminator.
                IntPtr[] pimageFilesStr = new IntPtr[pImageFiles.Length + 1];

                try
                {
                    for (int i = 0; i < pImageFiles.Length; i++)
                    {
                        pimageFilesStr[i] = Marshal.StringToHGlobalUni(pImageFiles[i]);
                    }

                    pimageFilesStr[pImageFiles.Length] = IntPtr.Zero;
#pragma warning disable 0219
                    // The strings are already allocated when the callback is wrapped, so the outer
                    // finally frees them even if the callback's disposal throws.
                    using (callback)
                    {
                        ONETOUCH_CB.CallBackDelegate nativeCallback = callback.OneTouchCallBack;
                        ret = _RecProcessPagesEx(sid, pDocFile, pimageFilesStr, nativeCallback, IntPtr.Zero);
                    }
#pragma warning restore 0219
                }
                finally
                {
                    for (int i = 0; i < pImageFiles.Length; i++)
                    {
                        if (pimageFilesStr[i] != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pimageFilesStr[i]);
                        }
                    }
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Four overloads bind the same entry point and differ only in whether the image list and
        /// callback travel as an array or delegate, or as a raw IntPtr; the raw form lets
        /// RecProcessPagesEx pass IntPtr.Zero for a null argument.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecProcessPagesExW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecProcessPagesEx(
            int sid, string pDocFile, IntPtr pImageFiles, [MarshalAs(UnmanagedType.FunctionPtr)] ONETOUCH_CB.CallBackDelegate cb, IntPtr context);

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecProcessPagesExW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecProcessPagesEx(
            int sid, string pDocFile, IntPtr[] pImageFiles, [MarshalAs(UnmanagedType.FunctionPtr)] ONETOUCH_CB.CallBackDelegate cb, IntPtr context);

        /// <summary>
        /// Used when the image list is present but there is no callback, so IntPtr.Zero is passed
        /// as the function pointer.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecProcessPagesExW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecProcessPagesEx(
            int sid, string pDocFile, IntPtr[] pImageFiles, IntPtr cb, IntPtr context);

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecProcessPagesExW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecProcessPagesEx(
            int sid, string pDocFile, IntPtr pImageFiles, IntPtr cb, IntPtr context);
        
        
        /// <summary>
        /// The native function sets rppErrs to the first node of a linked list of errors, or leaves
        /// it zero.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecGetRPPErrorList", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecGetRPPErrorList(
            ref IntPtr rppErrs);
        
        
        /// <summary>
        /// Walks the native linked list node by node, following each node's next pointer until it
        /// is zero, and copies rc, obj and page of each into a managed RPPERROR. The list is walked
        /// whatever rc says, and an empty list yields an empty array rather than null.
        /// </summary>
        public static RECERR RecGetRPPErrorList(out RPPERROR[] rppErrs)
        {
            IntPtr pErrorList = IntPtr.Zero;
            RECERR rc = _RecGetRPPErrorList(ref pErrorList);

            List<RPPERROR> tmp = new List<RPPERROR>();

            while (pErrorList != IntPtr.Zero)
            {
                // Marshal the data from IntPtr to _RPPERRORS structure.
                _RPPERRORS item = new _RPPERRORS(); 
                // PtrToStructure into an existing object works only on reference types, so
                // _RPPERRORS must be a class for this overload.
                Marshal.PtrToStructure(pErrorList, item);
                // The next pointer is read before the node is stored, so the loop stops cleanly
                // once the last node's next is zero.
                pErrorList = item.next;

                tmp.Add(new RPPERROR()
                {
                    rc = item.rc,
                    obj = item.obj,
                    page = item.page
                });
            }

            rppErrs = tmp.ToArray();
            return rc;
        }

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecExecuteWorkflowW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecExecuteWorkflow(
            int sid, string workflowFilename);
        

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecSetOutputFormatW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecSetOutputFormat(
            int sid, string formatName);

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecGetOutputFormatW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecGetOutputFormat(
            int sid, StringBuilder formatName, int len);
        
        
        /// <summary>
        /// The length passed is Capacity × 2, the buffer size counted in bytes of UTF-16
        /// characters; a builder of capacity 64 passes 128.
        /// </summary>
        public static RECERR RecGetOutputFormat(int sid, StringBuilder formatName)
        {
            return _RecGetOutputFormat(sid, formatName, formatName.Capacity * 2);
        }

        /// <summary>
        /// Whatever formatName held on entry is ignored and replaced with the result from a
        /// 64-character buffer.
        /// </summary>
        public static RECERR RecGetOutputFormat(int sid, ref string formatName)
        {
            StringBuilder sb = new StringBuilder(64);
            RECERR ret = _RecGetOutputFormat(sid, sb, 64 * 2);
            formatName = sb.ToString();
            return ret;
        }

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecGetFirstOutputFormatW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecGetFirstOutputFormat(
            StringBuilder formatName, int len);
        
        
        public static RECERR RecGetFirstOutputFormat(
            StringBuilder formatName)
        {
            return _RecGetFirstOutputFormat(formatName, formatName.Capacity * 2);
        }

        /// <summary>
        /// Starts the enumeration of output formats; RecGetNextOutputFormat continues from where
        /// this call left off.
        /// </summary>
        public static RECERR RecGetFirstOutputFormat(out string formatName)
        {
            StringBuilder sb = new StringBuilder(64);
            RECERR ret = _RecGetFirstOutputFormat(sb, 64 * 2);
            formatName = sb.ToString();
            return ret;
        }

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecGetNextOutputFormatW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecGetNextOutputFormat(
            StringBuilder formatName, int len);
        
        
        public static RECERR RecGetNextOutputFormat(
            StringBuilder formatName)
        {
            return _RecGetNextOutputFormat(formatName, formatName.Capacity * 2);
        }

        /// <summary>
        /// Returns the next format name after the previous First or Next call, using a 64-character
        /// buffer.
        /// </summary>
        public static RECERR RecGetNextOutputFormat(out string formatName)
        {
            StringBuilder sb = new StringBuilder(64);
            RECERR ret = _RecGetNextOutputFormat(sb, 64 * 2);
            formatName = sb.ToString();
            return ret;
        }

        /// <summary>
        /// Enumerates all output formats with one reused builder, starting with First and calling
        /// Next until it stops returning REC_OK. Only APIP_NOMORE_WARN counts as a normal end:
        /// formats A and B give First→A, Next→B, Next→APIP_NOMORE_WARN, so the result is [A, B] and
        /// REC_OK.
        /// </summary>
        public static RECERR RecGetAllOutputFormats(ref string[] formatnames)
        {
            List<string> formats = new List<string>();

            StringBuilder sb = new StringBuilder(64);
            // formatnames is set to null first, so it stays null whenever an error code is
            // returned.
            formatnames = null;
            RECERR ret = RecGetFirstOutputFormat(sb);
            // no outputformats
            if (ret != RECERR.REC_OK)
            {
                // A failing first call means not even one format name was read, so nothing is
                // collected.
                return ret;
            }
            formats.Add(sb.ToString());

            do
            {
                // Each successful Next overwrites the builder, so its content is copied into the
                // list right away.
                ret = RecGetNextOutputFormat(sb);
                if (ret == RECERR.REC_OK)
                {
                    formats.Add(sb.ToString());
                }
            }
            while (ret == RECERR.REC_OK);

            if (ret != RECERR.APIP_NOMORE_WARN)
            {
                // Any other error ends the enumeration with formatnames still null, and the names
                // collected so far are dropped.
                return ret;
            }
            formatnames = formats.ToArray();
            return RECERR.REC_OK;
        }

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecGetOutputFormatInfoW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecGetOutputFormatInfo(
            string formatName, [Out] OUTPUTCONVERTERINFO pInfo);

        
        /// <summary>
        /// Allocates pInfo up front and passes that instance to the native [Out] parameter to be
        /// filled.
        /// </summary>
        public static RECERR RecGetOutputFormatInfo(string formatName,
            out OUTPUTCONVERTERINFO pInfo)
        {
            pInfo = new OUTPUTCONVERTERINFO();
            return _RecGetOutputFormatInfo(formatName, pInfo);
        }

        /// <summary>
        /// The settings handle is returned through the ref parameter.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecGetOutputSettingsHandle", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecGetOutputSettingsHandle(int sid,
            ref IntPtr hSetting);

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecSetOutputLevel", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecSetOutputLevel(int sid,
            OUTPUTLEVEL outLevel);

        /// <summary>
        /// The current output level is written into outLevel.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Ansi, EntryPoint = "RecGetOutputLevel", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecGetOutputLevel(int sid,
            ref OUTPUTLEVEL outLevel);
        
        /// <summary>
        /// The word list arrives as a zero-terminated array of UTF-16 pointers; hFt receives the
        /// search handle used by RecFindTextNext, RecProcessText, RecRedactText and
        /// RecFindTextClose.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecFindTextFirst", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecFindTextFirst(
            IntPtr hDoc
            , int page
            , int position
            , IntPtr[] wordlist
            , FindTextFlags flags
            , int wordEnvLen
            , out IntPtr hFt
            , [Out] FoundText ft);

        
        /// <summary>
        /// Copies the words into unmanaged memory, adds a terminating zero and starts the search at
        /// the given page and position. A null wordlist throws at wordlist.Length, and an empty one
        /// sends an array holding only the terminator.
        /// </summary>
        public static RECERR RecFindTextFirst(IntPtr hDoc
            , int page
            , int position
            , string[] wordlist
            , FindTextFlags flags
            , int wordEnvLen
            , out IntPtr hFt
            , out FoundText ft)
        {
            RECERR err = RECERR.REC_OK;

            IntPtr[] pWordlist = new IntPtr[wordlist.Length + 1];

            try
            {
                for (int i = 0; i < wordlist.Length; i++)
                {
                    pWordlist[i] = Marshal.StringToHGlobalUni(wordlist[i]);
                }

                pWordlist[wordlist.Length] = IntPtr.Zero;
                // ft is created only after all words are copied and just before the native call,
                // which fills it through the [Out] parameter.
                ft = new FoundText();
                err = _RecFindTextFirst(hDoc, page, position, pWordlist,
                    flags, wordEnvLen, out hFt, ft);
            }
            finally
            {
                // Frees the word copies once the native call has returned or thrown; the handle in
                // hFt stays open for later calls.
                for (int i = 0; i < wordlist.Length; i++)
                {
                    if (pWordlist[i] != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pWordlist[i]);
                    }
                }
            }

            return err;
        }

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecFindTextNext", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecFindTextNext(
            IntPtr hFt, [Out] FoundText ft);

        
        /// <summary>
        /// Each call reuses the search handle from RecFindTextFirst and fills a new FoundText
        /// instance for the next match.
        /// </summary>
        public static RECERR RecFindTextNext(
            IntPtr hFt, out FoundText ft)
        {
            ft = new FoundText();
            return _RecFindTextNext(hFt, ft);
        }

        /// <summary>
        /// ft is passed [In] only, so changes the native side makes are not copied back; set is
        /// marshalled as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecProcessText", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecProcessText(
            IntPtr hFt, [In] FoundText ft, FindTextAction flags,
            [MarshalAs(UnmanagedType.Bool)] bool set);

        /// <summary>
        /// Passed [In, Out], so changes the native side makes to the found-text record are copied
        /// back into ft.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecRedactText", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecRedactText(
            IntPtr hFt, 
            [In, Out] FoundText ft);
        
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecExecuteRedaction", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecExecuteRedaction(IntPtr hDoc);

        /// <summary>
        /// Ends the search started by RecFindTextFirst for the handle hFt.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecFindTextClose", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecFindTextClose(
            IntPtr hFt);
        
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecProcessFormPagesPDFW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecProcessFormPagesPDF(
            int sid
            , string sampleFormFile
            , string pageRange
            , IntPtr[] inputFormFiles
            , string outputDTXTFile);
        
        
        /// <summary>
        /// Uses the same zero-terminated pointer array scheme as RecFindTextFirst for the input
        /// form files, with one extra slot for the terminator.
        /// </summary>
        public static RECERR RecProcessFormPagesPDF(int sid
            , string sampleFormFile
            , string pageRange
            , string[] inputFormFiles
            , string outputDTXTFile)
        {
            RECERR err = RECERR.REC_OK;

            IntPtr[] pInputFormFiles = new IntPtr[inputFormFiles.Length + 1];
            
            try
            {
                for (int i = 0; i < inputFormFiles.Length; i++)
                {
                    pInputFormFiles[i] = Marshal.StringToHGlobalUni(inputFormFiles[i]);
                }

                pInputFormFiles[inputFormFiles.Length] = IntPtr.Zero;
                err = _RecProcessFormPagesPDF(sid, sampleFormFile, pageRange, pInputFormFiles, outputDTXTFile);
            }
            finally
            {
                for (int i = 0; i < inputFormFiles.Length; i++)
                {
                    if (pInputFormFiles[i] != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pInputFormFiles[i]);
                    }
                }
            }

            return err;
        }
        
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecProcessFormPagesTemplateW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecProcessFormPagesTemplate(
            int sid
            , IntPtr[] inputFormTemplFiles
            , IntPtr[] inputFormFiles
            , string outputDTXTFile);
        
        
        /// <summary>
        /// Both pointer arrays are created before the try, so the finally block can walk both even
        /// when copying the first list throws and the second is still all zeros.
        /// </summary>
        public static RECERR RecProcessFormPagesTemplate(
            int sid
            , string[] inputFormTemplFiles
            , string[] inputFormFiles
            , string outputDTXTFile)
        {
            RECERR err = RECERR.REC_OK;

            // Marshal the sample form file names and form file names
            IntPtr[] pInputFormTemplFiles = new IntPtr[inputFormTemplFiles.Length + 1];
            IntPtr[] pInputFormFiles = new IntPtr[inputFormFiles.Length + 1];

            try
            { 
                for (int i = 0; i < inputFormTemplFiles.Length; i++)
                {
                    pInputFormTemplFiles[i] = Marshal.StringToHGlobalUni(inputFormTemplFiles[i]);
                }

                pInputFormTemplFiles[inputFormTemplFiles.Length] = IntPtr.Zero;

                for (int i = 0; i < inputFormFiles.Length; i++)
                {
                    pInputFormFiles[i] = Marshal.StringToHGlobalUni(inputFormFiles[i]);
                }

                pInputFormFiles[inputFormFiles.Length] = IntPtr.Zero;
                err = _RecProcessFormPagesTemplate(sid, pInputFormTemplFiles, pInputFormFiles, outputDTXTFile);
            }
            finally
            {
                for (int i = 0; i < inputFormTemplFiles.Length; i++)
                {
                    if (pInputFormTemplFiles[i] != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pInputFormTemplFiles[i]);
                    }
                }

                for (int i = 0; i < inputFormFiles.Length; i++)
                {
                    if (pInputFormFiles[i] != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pInputFormFiles[i]);
                    }
                }
            }

            return err;
        }
        
        /// <summary>
        /// Binds a page handle to the integer storeId within the document; RecGetPageStore returns
        /// the page stored under that id, and RecDeletePageStore removes it.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecCreatePageStore", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecCreatePageStore(int sid,
            IntPtr hDoc, int storeId, IntPtr hPage);

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecDeletePageStore", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecDeletePageStore(int sid,
            IntPtr hDoc, int storeId);

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecGetPageStore", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecGetPageStore(int sid,
            IntPtr hDoc, int storeId, out IntPtr hPage);

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecFormatPageStore", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        public static extern RECERR RecFormatPageStore(int sid,
            IntPtr hPage);

        /// <summary>
        /// nBuffLength gives the size of the outtemplate buffer the native side may write into.
        /// </summary>
        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecSETDialogW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecSETDialogW(
            IntPtr hWnd
            , int sid
            , IntPtr hDoc
            , int[] pnIndices
            , int nCount
            , string settemplate
            , StringBuilder outtemplate
            , int nBuffLength);

        /// <summary>
        /// The length passed is the builder's Capacity, 1024, not doubled as in the output-format
        /// getters. A null indices array is sent as a null pointer with a count of 0.
        /// </summary>
        public static RECERR RecSETDialog(
            IntPtr hWnd
            , int sid
            , IntPtr hDoc
            , int[] indices
            , string settemplate
            , out string outtemplate)
        {
            StringBuilder strBuilder = new StringBuilder(1024);

            RECERR err = _RecSETDialogW(hWnd, sid, hDoc, indices, indices == null ? 0 : indices.Length,
                settemplate, strBuilder, strBuilder.Capacity);

            outtemplate = strBuilder.ToString();

            return err;
        }

        [DllImport(RECAPIPLUSDLL, CharSet = CharSet.Unicode, EntryPoint = "RecExecuteSETW", CallingConvention = CallingConvention.StdCall)]
        [
            SuppressUnmanagedCodeSecurity
        ]
        private static extern RECERR _RecExecuteSETW(
            int sid
            , IntPtr hDoc
            , int[] pnIndices
            , int nCount
            , string settemplate);
        
        /// <summary>
        /// Sends the index array together with its length, 0 when indices is null, and the template
        /// string to the native call.
        /// </summary>
        public static RECERR RecExecuteSET(int sid
            , IntPtr hDoc
            , int[] indices
            , string settemplate)
        {
            return _RecExecuteSETW(sid, hDoc, indices, indices == null ? 0 : indices.Length, settemplate);
        }
    }
}
#pragma warning restore 1591
