using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.Collections.Generic;

namespace Galtarix.OmniPageCSDK.CAPI
{
    /// <summary>
    /// C# wrapper class for OmniPage SDK
    /// </summary>
    public sealed partial class RecAPI
    {
        #region Memory helpers
        /// <summary>
        /// Copies size bytes from unmanaged memory into a RECT array.
        /// </summary>
        private static void MoveMemory([Out] RECT[] dest, IntPtr src, int size)
        {
            // The array is pinned so that the address taken on the next line stays fixed while
            // bytes are written through it. The data goes through a managed byte buffer because
            // Marshal.Copy has no overload from a pointer into a struct array. Size is a byte
            // count, not an element count, and nothing here checks it against the array, so the
            // caller must make sure dest spans at least size bytes.
            GCHandle handle = GCHandle.Alloc(dest, GCHandleType.Pinned);
            IntPtr destPtr = Marshal.UnsafeAddrOfPinnedArrayElement(dest, 0);
            byte[] buffer = new byte[size];
            Marshal.Copy(src, buffer, 0, size);
            Marshal.Copy(buffer, 0, destPtr, size);
            handle.Free();
        }

        /// <summary>
        /// Copies size bytes from unmanaged memory into a POINT array.
        /// </summary>
        private static void MoveMemory([Out] POINT[] dest, IntPtr src, int size)
        {
            GCHandle handle = GCHandle.Alloc(dest, GCHandleType.Pinned);
            IntPtr destPtr = Marshal.UnsafeAddrOfPinnedArrayElement(dest, 0);
            byte[] buffer = new byte[size];
            Marshal.Copy(src, buffer, 0, size);
            Marshal.Copy(buffer, 0, destPtr, size);
            handle.Free();
        }

        /// <summary>
        /// Copies size bytes from unmanaged memory into a uint array.
        /// </summary>
        private static void MoveMemory([Out] uint[] dest, IntPtr src, int size)
        {
            GCHandle handle = GCHandle.Alloc(dest, GCHandleType.Pinned);
            IntPtr destPtr = Marshal.UnsafeAddrOfPinnedArrayElement(dest, 0);
            byte[] buffer = new byte[size];
            Marshal.Copy(src, buffer, 0, size);
            Marshal.Copy(buffer, 0, destPtr, size);
            handle.Free();
        }

        /// <summary>
        /// Copies size bytes from unmanaged memory into a KRECMODULEINFO array.
        /// </summary>
        private static void MoveMemory([Out] KRECMODULEINFO[] dest, IntPtr src, int size)
        {
            GCHandle handle = GCHandle.Alloc(dest, GCHandleType.Pinned);
            IntPtr destPtr = Marshal.UnsafeAddrOfPinnedArrayElement(dest, 0);
            byte[] buffer = new byte[size];
            Marshal.Copy(src, buffer, 0, size);
            Marshal.Copy(buffer, 0, destPtr, size);
            handle.Free();
        }

        /// <summary>
        /// Copies size bytes from a RECT array into unmanaged memory.
        /// </summary>
        private static void MoveMemory(IntPtr dest, [In] RECT[] src, int size)
        {
            GCHandle handle = GCHandle.Alloc(src, GCHandleType.Pinned);
            IntPtr srcPtr = Marshal.UnsafeAddrOfPinnedArrayElement(src, 0);
            byte[] buffer = new byte[size];
            Marshal.Copy(srcPtr, buffer, 0, size);
            Marshal.Copy(buffer, 0, dest, size);
            handle.Free();
        }

        /// <summary>
        /// Copies size bytes between two blocks of unmanaged memory.
        /// </summary>
        private static void MoveMemory(IntPtr dest, IntPtr src, int size)
        {
            // This copies unmanaged to unmanaged through a temporary managed buffer of size bytes.
            // A size of zero copies nothing. A negative size makes the array allocation throw
            // OverflowException before either block is touched.
            byte[] buffer = new byte[size];
            Marshal.Copy(src, buffer, 0, size);
            Marshal.Copy(buffer, 0, dest, size);
        }
        #endregion
        #region Macros
        /// <summary>
        ///  Find the OCR engine the letter was recognized with. 
        /// </summary>
        /// <param name="info">The LETTERINFO object to get the OCR engine from</param>
        /// <returns>Returns the OCR engine that recognized the character.</returns>
        public static RECOGNITIONMODULE RH_OCRENGINE(LETTERINFO info)
        {
            // The engine field sits in bits 5 to 9 of LETTERINFO, mask 0x3E0, so it has five bits
            // and values 0 to 31. For example, 0x1A0 masks to 0x1A0, and shifting right by 5 gives
            // 13.
            return (RECOGNITIONMODULE)(((uint)info & 0x3E0) >> 5);
        }

        /// <summary>
        ///  Sets the OCR engine the letter was recognized with. 
        /// </summary>
        /// <param name="oeng">The OCR engine to set</param>
        /// <returns>Returns the LETTERINFO value holding the OCR engine.</returns>
        public static LETTERINFO RH_OCRENGINE_SET(RECOGNITIONMODULE oeng)
        {
            // The value is shifted into bits 5 to 9 without masking, so it must be 0 to 31. A
            // larger value spills into bit 10 and above, which is the filling-method field. The
            // result holds only this field; combine it with other fields using OR.
            return (LETTERINFO)(((uint)oeng) << 5);
        }

        /// <summary>
        ///  Find out how the letter was decided if OCR engine used (i.e. method of filling). 
        /// </summary>
        /// <param name="info">The LETTERINFO object to get the filling method from</param>
        /// <returns>Returns the filling method used</returns>
        public static FILLINGMETHOD RH_OCRTYPE(LETTERINFO info)
        {
            // The filling method sits in bits 10 to 14, mask 0x7C00, so it has five bits and
            // values 0 to 31. For example, 0x0C00 gives 3.
            return (FILLINGMETHOD)(((uint)info & 0x7C00) >> 10);
        }

        /// <summary>
        ///  Sets the method of filling in the LETTERINFO object. 
        /// </summary>
        /// <param name="otype">The filling method to set</param>
        /// <returns>Returns the LETTERINFO value holding the filling method.</returns>
        public static LETTERINFO RH_OCRTYPE_SET(FILLINGMETHOD otype)
        {
            // The value is shifted into bits 10 to 14 without masking, so it must be 0 to 31 to
            // stay inside the field.
            return (LETTERINFO)(((uint)otype) << 10);
        }

        /// <summary>
        /// Gets the bar code type for the bar code in the letterInfo bitmap
        /// of the current recognized character.
        /// </summary>
        /// <param name="info">The LETTERINFO object to get the bar code from</param>
        /// <returns>Returns the bar code type.</returns>
        public static BAR_TYPE RH_BARTYPE(LETTERINFO info)
        {
            // The bar type sits in bits 24 to 29, mask 0x3F000000, so it has six bits and values 0
            // to 63. Bits 30 and 31 are masked off, so the int result is never negative even
            // though the value is cast to int. For example, 0x05000000 gives 5.
            int r = (((int)info & 0x3F000000) >> 24);
            return (BAR_TYPE)r;
        }

        /// <summary>
        /// Sets the bar code type in a LETTERINFO value.
        /// </summary>
        /// <param name="btype">The bar code type to set</param>
        /// <returns>Returns the LETTERINFO value holding the bar code type.</returns>
        public static LETTERINFO RH_BARTYPE_SET(BAR_TYPE btype)
        {
            // The value is shifted into bits 24 to 29 without masking, so values above 63 reach
            // bits 30 and 31 outside the field.
            return (LETTERINFO)(((int)btype) << 24);
        }

        /// <summary>
        ///  Get the MODULEID out of a RECERR code
        /// </summary>
        /// <param name="err">Error code returned from any other OCR SDK function</param>
        /// <returns>Returns the module that generated the error</returns>
        public static MODULEID ERR_GET_MODULEID(RECERR err)
        {
            // The module id is bits 8 to 15 of the error code. For example, 0x1234 gives 0x12.
            return (MODULEID)(((uint)err >> 8) & 0xFF);
        }
        #endregion
        #region Life-cycle and other helper functions
        /// <summary>
        /// Helper function to get all alternatives at a specific index from a callback
        /// </summary>
        /// <param name="stringstart">string buffer from USR_CALLBACK_CHECKWORD_T</param>
        /// <param name="ndx">index to specific alternative in characters</param>
        /// <param name="cnt">the number of alternatives to read</param>
        /// <returns>The alternatives read from the buffer.</returns>
        public static string[] GETALLALTERNATIVES(char[] stringstart, uint ndx, uint cnt)
        {
            string[] strings = new string[cnt];

            // Each alternative is stored as a length character at ndx, followed by that many
            // characters and one more character. The next entry therefore starts at ndx + length +
            // 2. For example, a length of 3 at index 0 reads indexes 1 to 3, and the next entry
            // starts at 5. A cnt of 0 returns an empty array. A length that runs past the buffer
            // throws.
            for (int i = 0; i < cnt; i++)
            {
                // A char added to an int yields an int, so the capacity is the length plus one.
                StringBuilder sb = new StringBuilder((stringstart[ndx] + 1));
                sb.Append(stringstart, (int)ndx + 1, stringstart[ndx]);
                strings[i] = sb.ToString();
                ndx += stringstart[ndx] + 2u;
            }
            return strings;
        }
        /// <summary>
        /// Gets the image information and the back color of the thumbnail.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK</param>
        /// <param name="pThumbnail">IMG_INFO structure to be filled</param>
        /// <param name="color">32-bit RGBQUAD value to be filled by the used back color</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecGetThumbnailImgInfo(int sid, out IMG_INFO pThumbnail, out uint color)
        {
            // The instance is created before the call and handed to the native side, which writes
            // into it. Any object the caller held under this name is not used.
            pThumbnail = new IMG_INFO();
            return _kRecGetThumbnailImgInfo(sid, pThumbnail, out color);
        }
        /// <summary>
        /// Gets the full name of the currently used training file.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK</param>
        /// <param name="fileName">Receives the full name of the training file</param>
        /// <returns>Returns API_PARAMETER_ERR if the sid was not a valid settings collection identifier,
        /// otherwise a valid RECERR.
        /// </returns>
        public static RECERR kRecGetTrainingFileName(int sid, out string fileName)
        {
            // Here Capacity is passed as is, not doubled, so this native function takes its size
            // in characters.
            StringBuilder fName = new StringBuilder(REC_MAX_PATH);
            RECERR err = _kRecGetTrainingFileName(sid, fName, fName.Capacity);
            fileName = fName.ToString();
            return err;
        }
        /// <summary>
        /// Returns the type name of the bar code type specified according to
        /// the current results language.
        /// </summary>
        /// <param name="Bartype">One of the BAR_TYPE enumeration values that reflect all supported
        /// types of bar codes.</param>
        /// <param name="pBarname">Receives the description name of the bar
        /// code type</param>
        /// <returns>API_PARAMETER_ERR if the bar code type is out of range, otherwise a valid RECERR.</returns>
        public static RECERR kRecGetBarTypeName(BAR_TYPE Bartype, out string pBarname)
        {
            pBarname = null;

            // Only values 0 to 40 are accepted, one for each of the 41 bar types. Out-of-range
            // values return before the native call, with pBarname null.
            if ((int)Bartype >= 41 || (int)Bartype < 0)
                return RECERR.API_PARAMETER_ERR;

            IntPtr pName;

            RECERR err = _kRecGetBarTypeName(Bartype, out pName);

            // The engine owns the returned text, so it is copied but not freed. A zero pointer
            // yields null. The copy is made even when err reports a failure.
            pBarname = Marshal.PtrToStringAnsi(pName);

            return err;
        }
        /// <summary>
        /// Returns the structure BAR_INFO with information about a bar code type
        /// specified.
        /// </summary>
        /// <param name="BarType">One of the BAR_TYPE enumeration values that reflect all supported
        /// types of bar codes.</param>
        /// <param name="BarInfo">BAR_INFO structure holding information related to
        /// a bar code type specified</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecGetBarInfo(BAR_TYPE BarType, out BAR_INFO BarInfo)
        {
            // The engine fills a private _BAR_INFO, and its fields are copied into the out struct.
            // Every field of BAR_INFO must be assigned here for the out parameter to compile. The
            // copy runs regardless of err.
            _BAR_INFO _barInfo = new _BAR_INFO();
            RECERR err = _kRecGetBarInfo(BarType, _barInfo);

            BarInfo.BarFlags = _barInfo.BarFlags;
            BarInfo.BarID = _barInfo.BarID;
            BarInfo.BarName = _barInfo.BarName;
            return err;
        }
        /// <summary>
        /// Sets up a region to unconditionally perform HNR in the specified character block.
        /// </summary>
        /// <param name="sid">Unique identifier of settings collection allocated by the kRecContextCreate()</param>
        /// <param name="pCharbox">HNR_BOXDATA structure</param>
        /// <param name="bSpaceincl">If TRUE - spaces will be treated as words to be recognized
        /// by HNR.</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecSetHnrParams(int sid, HNR_BOXDATA pCharbox, [MarshalAs(UnmanagedType.Bool)] bool bSpaceincl)
        {
            // The struct travels by reference to native code, but this method received a copy, so
            // the caller's value is unchanged.
            return _kRecSetHnrParams(sid, ref pCharbox, bSpaceincl);
        }
        /// <summary>
        /// Gets the value of OCR SDK string setting specified by its name
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.
        /// </param>
        /// <param name="setting">Name of OCR SDK setting.
        /// </param>
        /// <param name="the_value">Receives the value of the setting</param>
        /// <returns>Returns valid RECERR
        /// </returns>
        public static RECERR kRecGetStringSetting(int sid, string setting, out string the_value)
        {
            IntPtr mem;
            // The engine returns the string in memory it allocated. The string must be copied
            // before _kRecFree releases that memory. Reversing the two steps would read freed
            // memory. Free runs even when the call reports an error.
            RECERR ret = _kRecGetStringSettingW(sid, setting, out mem);
            the_value = Marshal.PtrToStringUni(mem);
            _kRecFree(mem);
            return ret;
        }

        /// <summary>
        ///  Defines a set of bar code types supported by the OCR engine
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK</param>
        /// <param name="pBarEna">Array of BAR_ENA values that include the definition of the enabled/disabled status for 41 supported bar code types</param>
        /// <returns>API_PARAMETER_ERR if the array holds fewer than 41 values, otherwise a valid RECERR.</returns>
        public static RECERR kRecSetBarTypes(int sid, BAR_ENA[] pBarEna)
        {

            // The native side reads 41 entries, so shorter arrays are rejected. Longer arrays
            // pass, and entries beyond 41 are ignored. A null array throws here.
            if (pBarEna.Length < 41)
                return RECERR.API_PARAMETER_ERR;

            return _kRecSetBarTypes(sid, pBarEna);
        }

        /// <summary>
        /// Checks the bar code types supported by the OCR engine.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK</param>
        /// <param name="pBarEnaIn">Array of BAR_ENA values that include the definition of the enabled/disabled status for 41 supported bar code types</param>
        /// <param name="pBarEnaOut">Array of BAR_ENA values to be filled, may be null</param>
        /// <param name="pBarEnaPrev">Array of BAR_ENA values with the previous setting, may be null</param>
        /// <returns>
        /// API_PARAMETER_ERR if any passed array holds fewer than 41 values, otherwise a valid RECERR.
        /// </returns>
        public static RECERR kRecCheckBarTypes(int sid, [In]BAR_ENA[] pBarEnaIn, [Out]BAR_ENA[] pBarEnaOut, [In]BAR_ENA[] pBarEnaPrev)
        {
            // pBarEnaIn is dereferenced without a null check and so must not be null. The other
            // two arrays may be null, but when present they must hold 41 entries.
            if (pBarEnaIn.Length < 41
                || (pBarEnaOut != null && pBarEnaOut.Length < 41)
                || (pBarEnaPrev != null && pBarEnaPrev.Length < 41))

                return RECERR.API_PARAMETER_ERR;

            return _kRecCheckBarTypes(sid, pBarEnaIn, pBarEnaOut, pBarEnaPrev);
        }

        /// <summary>
        ///  Gets the bar code types supported by the OCR engine
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK</param>
        /// <param name="pBarEna">Array of 41 BAR_ENA values filled with the enable/disable state of the bar codes types.</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecGetBarTypes(int sid, out BAR_ENA[] pBarEna)
        {
            // A new 41-entry array is made on every call, so the caller never receives a shared
            // buffer.
            pBarEna = new BAR_ENA[41];

            return _kRecGetBarTypes(sid, pBarEna);
        }
        /// <summary>
        ///  Initializes capabilities of the OCR SDK.<br />
        ///  Application is responsible for calling this function
        ///  before calling any other function.
        /// </summary>
        /// <param name="companyName">Contains user's company name</param>
        /// <param name="productName">Contains user's application name for licensing</param>
        /// <returns>valid RECERR if OK</returns>
        /// <remarks>
        /// It is forbidden to call kRecInit() function from the DllMain
        /// </remarks>
        public static RECERR kRecInit(string companyName, string productName)
        {
            // Both callback dictionaries are cleared whatever the result, so callbacks registered
            // before this call are dropped. They must be registered again after init.
            RECERR err = _kRecInit(companyName, productName);

            // clean up dictionaries
            progressMonitors.Clear();            // monitor progress
            checkWordCallBacks.Clear();          // monitor check word

            // init not-managed handles after kRecInit if it was succesfull
            if ((int)err >= 0)
            {
                Settings.InitHandles();
            }

            return err;
        }

        /// <summary>
        /// Uninitializes all capabilities of the OCR SDK and frees
        /// all memory allocated by the OCR SDK. Shuts down the engine.
        /// This function must be called
        /// after all other calls are done for a particular
        /// instance of OCR SDK.
        /// </summary>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecQuit()
        {
            // Clearing happens after the engine shuts down, so any callback registered before quit
            // is forgotten. A later kRecInit starts with empty dictionaries.
            RECERR err = _kRecQuit();

            // clean up dictionary
            progressMonitors.Clear();//monitor progress
            checkWordCallBacks.Clear();//monitor check word

            return err;
        }
        /// <summary>
        ///  Gets the two-character string denoting the localization for
        ///  SDK strings
        /// </summary>
        /// <param name="lang">Contains the UI language's two-character identifier
        /// </param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecGetUILang(out string lang)
        {
            // The buffer capacity and the size passed must stay equal, at 4 characters.
            StringBuilder buffer = new StringBuilder(2 + 1 + 1);
            RECERR err = _kRecGetUILang(buffer, 2 + 1 + 1);
            lang = buffer.ToString();

            return err;
        }

        /// <summary>
        /// Requests the serial number of the OCR SDK
        /// </summary>
        /// <param name="sn">the return of the serial number
        /// </param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecGetSerialNumber(ref string sn)
        {
            // The capacity and the size passed must stay equal, at 34.
            StringBuilder buffer = new StringBuilder(34);
            RECERR err = _kRecGetSerialNumber(buffer, 34);
            sn = buffer.ToString();

            return err;
        }
        #endregion
        #region Image File Utility functions
        /// <summary>
        /// Saves a rectangular region of image to an image file of specified format.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="hIFile">Open image file handle.</param>
        /// <param name="Imgfileformat">Format of file to write region to.</param>
        /// <param name="hPage">Handle of the page to save from.</param>
        /// <param name="img">Index of image to save specified area to.</param>
        /// <param name="pRect">Rectangle in bitmap coordinate space.</param>
        /// <param name="bAppend">TRUE if the image must be appended to the end of already existing file.</param>
        /// <returns>Returns one of the following:<br />
        /// API_PARAMETER_ERR: Invalid sid, bad imgindex or pRect, file is not open, file is read-only etc.<br />
        /// IMF_FORMAT_SELECT_ERR: Image file format can't be identified, engine does not support it, etc.<br />
        /// IFL_WRITE_ERROR: Can't write to the file, there is no more space, file is read-only etc.<br />
        /// BMPRW_BAD_RECTANGLE_ERROR: Requested rectangle exceeds the image<br />
        /// BMPRW_IMGNUM_ERROR: Requested image number (imgindex) is out of existing images<br />
        /// MEMORY_ERR: Sufficient memory can't be allocated<br />
        /// Any other valid RECERR code
        /// </returns>
        public static RECERR kRecSaveImgArea(int sid, IntPtr hIFile, IMF_FORMAT Imgfileformat,
            IntPtr hPage, IMAGEINDEX img, RECT pRect,
            [MarshalAs(UnmanagedType.Bool)] bool bAppend)
        {
            // The rectangle is passed by reference, so native code receives its address.
            return _kRecSaveImgArea(sid, hIFile, Imgfileformat, hPage, img, ref pRect, bAppend);
        }
        /// <summary>
        /// Saves the whole image to an image file of specified format.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="hIFile">Open image file handle.</param>
        /// <param name="Imgfileformat">Format of file to write region to.</param>
        /// <param name="hPage">Handle of the page to save from.</param>
        /// <param name="img">Index of image to save.</param>
        /// <param name="bAppend">TRUE if the image must be appended to the end of already existing file.</param>
        /// <returns>Returns one of the following:<br />
        /// API_PARAMETER_ERR: Invalid sid, bad imgindex, file is not open, file is read-only etc.<br />
        /// IMF_FORMAT_SELECT_ERR: Image file format can't be identified, engine does not support it, etc.<br />
        /// IFL_WRITE_ERROR: Can't write to the file, there is no more space, file is read-only etc.<br />
        /// BMPRW_IMGNUM_ERROR: Requested image number (imgindex) is out of existing images<br />
        /// MEMORY_ERR: Sufficient memory can't be allocated<br />
        /// Any other valid RECERR code
        /// </returns>
        public static RECERR kRecSaveImgArea(int sid, IntPtr hIFile, IMF_FORMAT Imgfileformat,
            IntPtr hPage, IMAGEINDEX img,
            [MarshalAs(UnmanagedType.Bool)] bool bAppend)
        {
            // A zero rectangle pointer asks for the whole image rather than an area.
            return _kRecSaveImgArea(sid, hIFile, Imgfileformat, hPage, img, IntPtr.Zero, bAppend);
        }
        /// <summary>
        /// Saves a rectangular region of image to an image file of specified format.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="pFilename">Name of the image file to write the specified image region to.</param>
        /// <param name="Imgfileformat">Format of file to write the region to.</param>
        /// <param name="hPage">Handle of the page to save from.</param>
        /// <param name="img">Index of image to save specified area to.</param>
        /// <param name="pRect">Rectangle in bitmap coordinate space.</param>
        /// <param name="bAppend">TRUE if the image must be appended to the end of already existing file.</param>
        /// <returns>Returns one of the following:<br />
        /// API_PARAMETER_ERR: Invalid sid, bad imgindex or pRect etc.<br />
        /// IMF_FORMAT_SELECT_ERR: Image file format can't be identified, engine does not support it, etc.<br />
        /// IFL_WRITE_ERROR: Can't write to the file, there is no more space, file is read-only etc.<br />
        /// BMPRW_BAD_RECTANGLE_ERROR: Requested rectangle exceeds the image<br />
        /// BMPRW_IMGNUM_ERROR: Requested image number (imgindex) is out of existing images<br />
        /// MEMORY_ERR: Sufficient memory can't be allocated<br />
        /// Any other valid RECERR code
        /// </returns>
        public static RECERR kRecSaveImgAreaF(int sid, string pFilename, IMF_FORMAT Imgfileformat,
            IntPtr hPage, IMAGEINDEX img, RECT pRect,
            [MarshalAs(UnmanagedType.Bool)] bool bAppend)
        {
            return _kRecSaveImgAreaF(sid, pFilename, Imgfileformat, hPage, img, ref pRect, bAppend);
        }
        /// <summary>
        /// Saves the whole image to an image file of specified format.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="pFilename">Name of the image file to write the image to.</param>
        /// <param name="Imgfileformat">Format of file to write the image to.</param>
        /// <param name="hPage">Handle of the page to save from.</param>
        /// <param name="img">Index of image to save.</param>
        /// <param name="bAppend">TRUE if the image must be appended to the end of already existing file.</param>
        /// <returns>Returns one of the following:<br />
        /// API_PARAMETER_ERR: Invalid sid, bad imgindex etc.<br />
        /// IMF_FORMAT_SELECT_ERR: Image file format can't be identified, engine does not support it, etc.<br />
        /// IFL_WRITE_ERROR: Can't write to the file, there is no more space, file is read-only etc.<br />
        /// BMPRW_IMGNUM_ERROR: Requested image number (imgindex) is out of existing images<br />
        /// MEMORY_ERR: Sufficient memory can't be allocated<br />
        /// Any other valid RECERR code
        /// </returns>
        public static RECERR kRecSaveImgAreaF(int sid, string pFilename, IMF_FORMAT Imgfileformat,
            IntPtr hPage, IMAGEINDEX img,
            [MarshalAs(UnmanagedType.Bool)] bool bAppend)
        {
            // As above, a zero rectangle pointer saves the whole image.
            return _kRecSaveImgAreaF(sid, pFilename, Imgfileformat, hPage, img, IntPtr.Zero, bAppend);
        }
        /// <summary>
        /// Retrieves parameters for the specified page in a image file.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="hIFile">Open image file handle returned by an image load function.</param>
        /// <param name="nPage">Index of picture in the image file.</param>
        /// <param name="pImg">IMG_INFO structure to be filled</param>
        /// <param name="pFormat">Receives the file format of the image file.</param>
        /// <returns>Returns the following codes:<br />
        /// API_PARAMETER_ERR: Invalid sid, unopened or NULL hIFile.<br />
        /// BMPRW_IMGNUM_ERROR: Wrong picture number.<br />
        /// MEMORY_ERR: Is not enough memory to open the file.<br />
        /// Any other valid RECERR code
        /// </returns>
        public static RECERR kRecGetImgFilePageInfo(int sid, IntPtr hIFile, int nPage, out IMG_INFO pImg, out IMF_FORMAT pFormat)
        {
            // As in kRecGetThumbnailImgInfo, a new IMG_INFO is created and filled by the native
            // call.
            pImg = new IMG_INFO();
            return _kRecGetImgFilePageInfo(sid, hIFile, nPage, pImg, out pFormat);
        }
        #endregion
        #region Settings object
        /// <summary>
        /// Deletes OCR SDK settings collection and frees OCR SDK resources associated with this settings collection.
        /// The progress monitor registered for the collection is removed as well.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <returns>Returns API_PARAMETER_ERR if the identifier was incorrect, or a valid RECERR code.</returns>
        public static RECERR kRecDeleteSettingsCollection(int sid)
        {
            // clean up dictionary
            if (progressMonitors.ContainsKey(sid))
            {
                // Only the progress monitor for this sid is dropped, while check-word callbacks
                // are left in place. The entry is removed even if the native delete then fails.
                progressMonitors.Remove(sid);
            }
            return _kRecDeleteSettingsCollection(sid);
        }
        #endregion
        #region CP: Code Page functions
        /// <summary>
        /// Get the name of the currently used code page 
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="pCodePageName">Receives the name of the code page in use.</param>
        /// <returns>Returns API_PARAMETER_ERR if an invalid value of sid was passed to the function,
        /// otherwise a valid RECERR code.
        /// </returns>
        public static RECERR kRecGetCodePage(int sid, out string pCodePageName)
        {
            // Capacity is counted in characters, but the size passed is in bytes, two per UTF-16
            // char. For example, a 31-char buffer is reported as 62 bytes. Other calls in this
            // file pass Capacity without doubling, so each size must follow its own native
            // function's unit.
            StringBuilder sb = new StringBuilder(MAXCPNAMELEN - 1);
            RECERR err = _kRecGetCodePage(sid, sb, (MAXCPNAMELEN - 1) * 2);
            pCodePageName = sb.ToString();

            return err;
        }
        /// <summary>
        /// Gets the code page information
        /// </summary>
        /// <param name="pCodePageName">Name of the code page.</param>
        /// <param name="pDesc">Receives the description of the code page.</param>
        /// <param name="pCodePageType">Receives the code page type.</param>
        /// <returns>Returns API_PARAMETER_ERR if wrong names were passed as arguments,
        /// otherwise a valid RECERR code.
        /// </returns>
        public static RECERR kRecGetCodePageInfo(string pCodePageName, out string pDesc, out OUTCODEPAGETYPE pCodePageType)
        {
            StringBuilder sb = new StringBuilder(MAXCPNAMELEN - 1);

            // The size is doubled here for the same reason as in kRecGetCodePage, because the
            // native side counts bytes.
            RECERR err = _kRecGetCodePageInfo(pCodePageName, sb, (MAXCPNAMELEN - 1) * 2, out pCodePageType);
            pDesc = sb.ToString();

            return err;
        }
        /// <summary>
        /// Checks the missing characters of the current CODE_PAGE setting.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="pMissingChrs">Buffer to return the missing characters in.</param>
        /// <returns>valid RECERR code
        /// </returns>
        public static RECERR kRecCheckCodePage(int sid, StringBuilder pMissingChrs)
        {
            // The size comes from the caller's current Capacity, doubled to bytes. The caller
            // chooses the buffer size, and a buffer that is too small limits what comes back.
            return _kRecCheckCodePage(sid, pMissingChrs, pMissingChrs.Capacity * 2);
        }
        /// <summary>
        /// Gets the name of the first available code page
        /// </summary>
        /// <param name="pCodePageName">Receives the name of the first code page.</param>
        /// <returns>valid RECERR code
        /// </returns>
        public static RECERR kRecGetFirstCodePage(out string pCodePageName)
        {
            StringBuilder sb = new StringBuilder(MAXCPNAMELEN - 1);
            RECERR err = _kRecGetFirstCodePage(sb, sb.Capacity * 2);
            pCodePageName = sb.ToString();

            return err;
        }
        /// <summary>
        /// Gets the name of the next available code page
        /// </summary>
        /// <param name="pCodePageName">Receives the name of the next code page.</param>
        /// <returns>CHR_NOMORE_WARN if there are no more code pages available,
        /// otherwise a valid RECERR code
        /// </returns>
        public static RECERR kRecGetNextCodePage(out string pCodePageName)
        {
            StringBuilder sb = new StringBuilder(MAXCPNAMELEN - 1);
            RECERR err = _kRecGetNextCodePage(sb, sb.Capacity * 2);
            pCodePageName = sb.ToString();

            return err;
        }
        /// <summary>
        /// Gets a list of available code pages.
        /// </summary>
        /// <param name="codepages">Receives the array of code page names</param>
        /// <returns>Returns REC_OK if all code pages were listed, otherwise the error that stopped the listing</returns>
        public static RECERR kRecGetAllCodePages(out string[] codepages)
        {
            List<string> _codepages = new List<string>();
            codepages = null;
            string codepage;

            // Enumeration has state: First restarts the sequence, and each Next advances it. If
            // the first call fails, that code is returned and codepages stays null; no empty array
            // is produced.
            RECERR res = kRecGetFirstCodePage(out codepage);

            if (res != RECERR.REC_OK)
                return res;

            _codepages.Add(codepage.ToString());
            // now take again
            do
            {
                res = kRecGetNextCodePage(out codepage);
                if (res == RECERR.REC_OK)
                {
                    _codepages.Add(codepage.ToString());
                }
            }
            while (res == RECERR.REC_OK);

            // res == CHR_NOMORE_WARN as expected if everything is Ok

            if (res == RECERR.CHR_NOMORE_WARN)
            {
                codepages = _codepages.ToArray();
                return RECERR.REC_OK;
            }
            else
            {
                return res;
            }
        }
        /// <summary>
        /// Converts a character of the current code page to Unicode. The input parameter pChar can be both sbcs and dbcs.
        /// </summary>
        /// <param name="sid">Handle to OCR SDK.</param>
        /// <param name="pChar">Character buffer to convert from.</param>
        /// <param name="pBuffLen">Receives the number of bytes used for the conversion.</param>
        /// <param name="pUniCode">Receives the corresponding Unicode value</param>
        /// <returns>valid RECERR code
        /// </returns>
        public static RECERR kRecConvertCodePage2Unicode(int sid, byte[] pChar, ref nuint pBuffLen, out char pUniCode)
        {
            // The incoming pBuffLen value is ignored, and the buffer length always comes from
            // pChar.Length. The native call overwrites tempBuffLen with the number of bytes it
            // consumed, which is then returned to the caller. A null pChar throws before the
            // native call.
            nuint tempBuffLen = (nuint)pChar.Length;
            RECERR res = _kRecConvertCodePage2Unicode(sid, pChar, ref tempBuffLen, out pUniCode);
            pBuffLen = tempBuffLen;
            return res;
        }
        /// <summary>
        /// Converts a Unicode character to the code page taken
        /// from the CODE_PAGE setting.
        /// </summary>
        /// <param name="sid">Handle to OCR SDK.</param>
        /// <param name="UniCode">Unicode character value.</param>
        /// <param name="pExport">Receives the code page representation of the character</param>
        /// <returns>Returns various RECERR codes</returns>
        public static RECERR kRecConvertUnicode2CodePage(int sid, char UniCode, out byte[] pExport)
        {
            // At most 4 bytes are offered, and nGet goes in as 4 and comes back as the byte count
            // written. Only that many bytes are copied out, so a single-byte result yields a
            // one-element array. If nGet came back above 4, Array.Copy would throw.
            nuint nGet = 4;
            byte[] buff = new byte[4];
            RECERR res = _kRecConvertUnicode2CodePage(sid, UniCode, buff, ref nGet);
            pExport = new byte[(uint)nGet];
            Array.Copy(buff, pExport, (uint)nGet);
            return res;
        }
        /// <summary>
        /// Gets the filter plus string of the current setting.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="pFilterPlus">Buffer to be filled with the filter plus string.</param>
        /// <returns>valid RECERR code
        /// </returns>
        public static RECERR kRecGetFilterPlus(int sid, StringBuilder pFilterPlus)
        {
            return _kRecGetFilterPlus(sid, pFilterPlus, pFilterPlus.Capacity * 2);
        }

        
        #endregion
        #region Language functions

        /// <summary>
        /// Defines each of the 127 individual language items as active or non-active for the OCR SDK.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK</param>
        /// <param name="pLanguages">Array of LANG_ENA values, at most 127 long; missing items are disabled</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecSetLanguages(int sid, LANG_ENA[] pLanguages)
        {
            // The native side always takes exactly 127 entries. Longer input is rejected, and
            // shorter input is padded with LANG_DISABLED. For example, passing 3 items enables or
            // disables those 3, and entries 3 to 126 are disabled.
            if (pLanguages.Length > 127)
                return RECERR.API_PARAMETER_ERR;

            LANG_ENA[] langs = new LANG_ENA[127];//array could be smaller
            for (int i = 0; i < langs.Length; i++)
            {
                if (i < pLanguages.Length)
                {
                    langs[i] = pLanguages[i];
                }
                else
                {
                    langs[i] = LANG_ENA.LANG_DISABLED;
                }
            }
            return _kRecSetLanguages(sid, langs);
        }

        /// <summary>
        /// Gets specification of each of the 127 individual language items from the OCR SDK
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK</param>
        /// <param name="pLanguages">Array of language items to be filled; items beyond 127 are disabled</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecGetLanguages(int sid, LANG_ENA[] pLanguages)
        {
            // The engine always fills a private array of 127 entries. The caller's array may have
            // any length. A shorter one receives the first entries only, and a longer one gets
            // LANG_DISABLED from index 127 on.
            LANG_ENA[] langs = new LANG_ENA[127];//array could be smaller
            RECERR ret = _kRecGetLanguages(sid, langs);
            for (int i = 0; i < pLanguages.Length; i++)
            {
                if (i < langs.Length)
                {
                    pLanguages[i] = langs[i];
                }
                else
                {
                    pLanguages[i] = LANG_ENA.LANG_DISABLED;
                }
            }
            return ret;
        }
        /// <summary>
        /// Get an array of results languages used in specific workspace page.
        /// </summary>
        /// <param name="hPage">Workspace page associated with a proper settings collection</param>
        /// <param name="pLanguages">Array of languages to be filled.  This array must be at least 127 long</param>
        /// <returns> valid RECERR</returns>
        public static RECERR kRecGetPageLanguages(IntPtr hPage, LANG_ENA[] pLanguages)
        {
            // The caller's array goes straight to native code with no copy, so it must hold at
            // least 127 entries. Extra entries are left untouched by this wrapper.
            if (pLanguages.Length < 127)
                return RECERR.API_PARAMETER_ERR;
            return _kRecGetPageLanguages(hPage, pLanguages);
        }

        /// <summary>
        /// Gets the languages plus string of the current setting
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK</param>
        /// <param name="pOcrLplus">Buffer to be filled with the languages plus string</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecGetLanguagesPlus(int sid, StringBuilder pOcrLplus)
        {
            return _kRecGetLanguagesPlus(sid, pOcrLplus, pOcrLplus.Capacity * 2);
        }

        
        /// <summary>
        /// Gets detailed information for a specified output language item.
        /// </summary>
        /// <param name="lang">input   One of the OCR SDK enumeration values that reflect all supported languages</param>
        /// <param name="pInfo">output  LANGUAGE_INFO - returns information about the language</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecGetLanguageInfo(LANGUAGES lang, ref LANGUAGE_INFO pInfo)
        {
            // Whatever the caller passed in is replaced, and only the native result comes back.
            pInfo = new LANGUAGE_INFO();
            return _kRecGetLanguageInfo(lang, pInfo);
        }

        /// <summary>
        /// Finds the language that corresponds to a name in a given coding.
        /// </summary>
        /// <param name="coding">input Supported language coding scheme</param>
        /// <param name="pLangName">input string of name to search for.</param>
        /// <param name="pLanguage">out pLanguage output Enumeration for the Language found.</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecFindLanguageEx(LANGUAGE_CODE coding, string pLangName, ref LANGUAGES pLanguage)
        {
            // A zero pointer means no language array is requested, and only the single language is
            // returned.
            return _kRecFindLanguageEx(coding, pLangName, out pLanguage, IntPtr.Zero);
        }

        /// <summary>
        /// Finds the language that corresponds to a name in a given coding.
        /// </summary>
        /// <param name="coding">input Supported language coding scheme</param>
        /// <param name="pLangName">input string of name to search for.</param>
        /// <param name="pLanguage">out pLanguage output Enumeration for the Language found.</param>
        /// <param name="pLanguages">out pLanguages output Array of 127 LANG_ENA values for the languages found</param>
        /// <returns>valid RECERR</returns>
        public static RECERR kRecFindLanguageEx(LANGUAGE_CODE coding, string pLangName, ref LANGUAGES pLanguage, ref LANG_ENA[] pLanguages)
        {
            // The caller's array is replaced with a fresh 127-entry array, which the native call
            // fills.
            pLanguages = new LANG_ENA[127];
            return _kRecFindLanguageEx(coding, pLangName, out pLanguage, pLanguages);
        }

        /// <summary>
        /// Gets the languages that correspond to a LANGUAGE_INFO
        ///  structure. 
        /// </summary>
        /// <param name="pInfo">input pInfo LANGUAGE_INFO structure containing information about the language(s).</param>
        /// <param name="pLanguages">out pLanguages output Array of 127 LANG_ENA values marking the matching languages</param>
        /// <returns> valid RECERR</returns>
        public static RECERR kRecFindLanguages(LANGUAGE_INFO pInfo, ref LANG_ENA[] pLanguages)
        {
            // Here too, a fresh 127-entry array replaces the caller's array before the native call
            // fills it.
            pLanguages = new LANG_ENA[127];
            return _kRecFindLanguages(pInfo, pLanguages);
        }
        /// <summary>
        /// Gets a list of all available spelling languages.
        /// </summary>
        /// <param name="spelllangs">Receives the available spelling languages.</param>
        /// <returns>Returns REC_OK if all spelling languages were listed, otherwise the error that stopped the listing.
        /// </returns>
        public static RECERR kRecGetAllSpellLanguages(out LANGUAGES[] spelllangs)
        {
            List<LANGUAGES> _spelllangs = new List<LANGUAGES>();
            spelllangs = null;
            LANGUAGES spelllang;

            // This uses the same stateful First/Next pattern as the code page listing. If the
            // first call fails, its code is returned and spelllangs stays null.
            RECERR res = kRecGetFirstSpellLanguage(out spelllang);

            if (res != RECERR.REC_OK)
                return res;

           _spelllangs.Add(spelllang);
            // now take again
            do
            {
                res = kRecGetNextSpellLanguage(out spelllang);
                if (res == RECERR.REC_OK)
                {
                    _spelllangs.Add(spelllang);
                }
            }
            while (res == RECERR.REC_OK);

            // res == SPL_NOMORE_WARN as expected if everything is Ok

            if (res == RECERR.SPL_NOMORE_WARN)
            {
                spelllangs = _spelllangs.ToArray();
                return RECERR.REC_OK;
            }
            else
            {
                return res;
            }
        }
        #endregion

        #region Dictionary functions
        /// <summary>
        /// Gets the first available vertical dictionary.
        /// </summary>
        /// <param name="pLang">Receives the language the dictionary applies to.</param>
        /// <param name="name">Receives the name of the vertical dictionary</param>
        /// <returns>valid RECERR
        /// </returns>
        public static RECERR kRecGetFirstVerticalDict(out LANGUAGES pLang, out string name)
        {
            // No size is passed, so DICTDESCLEN must cover whatever the native side writes.
            StringBuilder sb = new StringBuilder(DICTDESCLEN);
            RECERR err = _kRecGetFirstVerticalDict(out pLang, sb);
            name = sb.ToString();

            return err;
        }
        /// <summary>
        /// Gets the next available vertical dictionary.
        /// </summary>
        /// <param name="pLang">Receives the language the dictionary applies to.</param>
        /// <param name="name">Receives the name of the vertical dictionary</param>
        /// <returns>SPL_NOMORE_WARN if there are no more dictionaries, otherwise a valid RECERR
        /// </returns>
        public static RECERR kRecGetNextVerticalDict(out LANGUAGES pLang, out string name)
        {
            StringBuilder sb = new StringBuilder(DICTDESCLEN);
            RECERR err = _kRecGetNextVerticalDict(out pLang, sb);
            name = sb.ToString();

            return err;
        }
        /// <summary>
        /// Gets a list of available vertical dictionaries. You must still use kRecSetVerticalDictionaries
        /// to indicate which vertical dictionary(s) you wish to use.
        /// </summary>
        /// <param name="vertdictlangs">Languages the vertical dictionaries apply to.</param>
        /// <param name="vertdicts">Names of all available vertical dictionaries</param>
        /// <returns>Returns REC_OK if all dictionaries were listed, otherwise the error that stopped the listing.</returns>
        public static RECERR kRecGetAllVerticalDicts(out LANGUAGES[] vertdictlangs, out string[] vertdicts)
        {
            List<string> _vertdictnames = new List<string>();
            vertdictlangs = null;
            vertdicts = null;
            string vertdict;
            LANGUAGES lang;

            // If the first call fails, both output arrays stay null.
            RECERR res = kRecGetFirstVerticalDict(out lang, out vertdict);

            if (res != RECERR.REC_OK)
                return res;

            // The name list and the language list grow together, so index i in one always matches
            // index i in the other.
            _vertdictnames.Add(vertdict);
            List<LANGUAGES> _vertdictlangs = new List<LANGUAGES>();
            _vertdictlangs.Add(lang);
            // now take again
            do
            {
                res = kRecGetNextVerticalDict(out lang, out vertdict);
                if (res == RECERR.REC_OK)
                {
                    _vertdictnames.Add(vertdict);
                    _vertdictlangs.Add(lang);
                }
            }
            while (res == RECERR.REC_OK);

            // res == SPL_NOMORE_WARN as expected if everything is Ok

            if (res == RECERR.SPL_NOMORE_WARN)
            {
                vertdicts = _vertdictnames.ToArray();
                vertdictlangs = _vertdictlangs.ToArray();
                return RECERR.REC_OK;
            }
            else
            {
                return res;
            }
        }
        /// <summary>
        /// Defines a set of enabled vertical dictionaries for OCR.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="name">Names of vertical dictionaries, or null to unload them.</param>
        /// <returns>API_PARAMETER_ERR if a name is longer than 63 characters, otherwise a valid RECERR code.
        /// </returns>
        public static RECERR kRecSetVerticalDictionaries(int sid, string[] name)
        {
            // A null array unloads all vertical dictionaries. An empty array is passed as a
            // zero-length array, which is not the same call.
            if (name != null)
            {
                VDICTDESC[] vdictdesc = new VDICTDESC[name.Length];
                for (int i = 0; i < name.Length; i++)
                {
                    // check length
                    if (name[i].Length > 63)
                        return RECERR.API_PARAMETER_ERR;

                    // set var up
                    vdictdesc[i].desc = name[i];
                }
                // load whole array
                return _kRecSetVerticalDictionaries(sid, vdictdesc, vdictdesc.Length);
            }
            else
            {
                // unload
                return _kRecSetVerticalDictionaries(sid, null, 0);
            }
        }

        /// <summary>
        /// Gets an array of enabled vertical dictionaries.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="names">Names of the enabled vertical dictionaries.</param>
        /// <returns>
        /// valid RECERR
        /// </returns>
        public static RECERR kRecGetVerticalDictionaries(int sid, out string[] names)
        {
            // This makes two passes. The first call, with no array and size 0, only reports how
            // many dictionaries are enabled. The second fills an array of exactly that size. The
            // copy loop uses the count returned by the second call, so that count must not exceed
            // the first. If the first call fails, names stays null.
            names = null;
            int nNames = 0;
            RECERR res = _kRecGetVerticalDictionaries(sid, null, 0, out nNames);
            if (res != RECERR.REC_OK)
                return res;

            // When the count is 0, this allocates an empty array, and the second call still runs.
            VDICTDESC[] vdictdesc = new VDICTDESC[nNames];
            res = _kRecGetVerticalDictionaries(sid, vdictdesc, nNames, out nNames);

            names = new string[nNames];
            for (int i = 0; i < nNames; i++)
            {
                names[i] = vdictdesc[i].desc;
            }
            return res;
        }
        /// <summary>
        /// Gets the count of the enabled vertical dictionaries.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="nNames">Receives the number of enabled vertical dictionaries.</param>
        /// <returns>
        /// valid RECERR
        /// </returns>
        public static RECERR kRecGetVerticalDictionaries(int sid, out int nNames)
        {
            return _kRecGetVerticalDictionaries(sid, null, 0, out nNames);
        }
        /// <summary>
        /// Enables/disables user dictionary for use in recognition process.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="pFilename">Path and file name of the user dictionary.</param>
        /// <returns>valid RECERR</returns>
        [SuppressMessage("gendarme", "DoNotPassIntegersAsEnums", Justification = "Used as intended.")]
        public static RECERR kRecSetUserDictionary(int sid, string pFilename)
        {
            // A zero section pointer means no section is selected along with the file.
            return _kRecSetUserDictionary(sid, pFilename, IntPtr.Zero);
        }

        /// <summary>
        /// Gets the current user dictionary file name and its default section.
        /// </summary>
        /// <param name="sid">Identifier of settings collection allocated by the OCR SDK.</param>
        /// <param name="pFilename">Receives the file name of the user dictionary.</param>
        /// <param name="pDefaultSection">Receives the name of the current section.</param>
        /// <returns>
        /// valid RECERR
        /// </returns>
        [SuppressMessage("gendarme", "DoNotPassIntegersAsEnums", Justification = "Used as intended.")]
        [Obsolete("Deprecated method")]
        public static RECERR kRecGetUserDictionary(int sid, out string pFilename, out string pDefaultSection)
        {
            StringBuilder section = new StringBuilder(MAXSECTNAMELEN);
            StringBuilder filename = new StringBuilder(REC_MAX_PATH);

            // Both sizes are passed in characters, unlike the section functions below, which
            // double Capacity.
            RECERR err = _kRecGetUserDictionary(sid, filename, filename.Capacity, section, section.Capacity);
            pFilename = filename.ToString();
            pDefaultSection = section.ToString();

            return err;
        }

        /// <summary>
        /// This overload gets only the file name. The section is not requested, so its pointer is
        /// zero and its size 0.
        /// </summary>
        [SuppressMessage("gendarme", "DoNotPassIntegersAsEnums", Justification = "Used as intended.")]
        public static RECERR kRecGetUserDictionary(int sid, out string pFilename)
        {
            StringBuilder filename = new StringBuilder(REC_MAX_PATH);

            RECERR err = _kRecGetUserDictionary(sid, filename, filename.Capacity, IntPtr.Zero, 0);
            pFilename = filename.ToString();
            return err;
        }
        /// <summary>
        /// Gets the first section of the currently loaded user dictionary.
        /// </summary>
        /// <param name="sid">Unique identifier of settings collection allocated by kRecContextCreate().</param>
        /// <param name="pSection">Receives the section name.</param>
        /// <returns>
        /// valid RECERR
        /// </returns>
        [SuppressMessage("gendarme", "DoNotPassIntegersAsEnums", Justification = "Used as intended.")]
        [Obsolete("Deprecated method")]
        public static RECERR kRecGetFirstSectionUD(int sid, out string pSection)
        {
            StringBuilder section = new StringBuilder(MAXSECTNAMELEN);
            // The size is doubled here, so this native function expects bytes.
            RECERR err = _kRecGetFirstSectionUD(sid, section, section.Capacity * 2);
            pSection = section.ToString();

            return err;
        }
        /// <summary>
        /// Gets the next section of the currently loaded user dictionary.
        /// </summary>
        /// <param name="sid">Unique identifier of settings collection allocated by kRecContextCreate().</param>
        /// <param name="pSection">Receives the section name.</param>
        /// <returns>
        /// valid RECERR
        /// </returns>
        [SuppressMessage("gendarme", "DoNotPassIntegersAsEnums", Justification = "Used as intended.")]
        [Obsolete("Deprecated method")]
        public static RECERR kRecGetNextSectionUD(int sid, out string pSection)
        {
            StringBuilder section = new StringBuilder(MAXSECTNAMELEN);
            RECERR err = _kRecGetNextSectionUD(sid, section, section.Capacity * 2);
            pSection = section.ToString();

            return err;
        }
        #endregion
	}
}
