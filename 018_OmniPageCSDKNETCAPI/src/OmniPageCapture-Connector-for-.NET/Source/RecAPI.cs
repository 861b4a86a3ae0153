using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.Security;
using System.ComponentModel;

namespace Galtarix.OmniPageCSDK.CAPI
{
    /// <summary>
    ///  Brief - OmniPage API methods
    ///  Description - All OmniPage API function are wrapped into this class. All methods are static.
    /// </summary>
    public sealed partial class RecAPI
    {
        #region API function declarations


        #region Main Object Interface

        #endregion // Main Object Interface

        #region Page Object Interface

        #region Punch hole Detection
        /// <summary>
        /// Detects punch holes in a bi-tonal image.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="hPage">[in] A handle to a Page Object.</param>
        /// <param name="Holes">[out]Returns the punch holes found.</param>
        /// <returns>
        /// Returns:
        /// RECERR_OK When successful.
        /// API_ERROR_ERR when the Session id is bad or has timed out.
        /// RECERR_BadImage if the ROI does not intersect the bi-tonal image.
        /// </returns>
        /// <remarks>
        /// Maximum diameter and minimum diameter refers to the 
        /// width of the hole along the major axis. The hole found may be out-of-round. The returned rectangle will be 
        /// the bounding rectangle of the entire hole.
        /// </remarks>
        public static RECERR kRecDetectPunchHoles(int sid, IntPtr hPage, out RECT[] Holes, uint minDiameter, uint maxDiameter)
        {
            int numHoles = 0;
            IntPtr pHoles = IntPtr.Zero;
            RECERR ret = _kRecRemovePunchHoles(sid, hPage, IntPtr.Zero, 0, ref pHoles, ref numHoles, PHOLE_FLAGS.PHOLE_DETECT, minDiameter, maxDiameter);

            if (pHoles == IntPtr.Zero || numHoles == 0)
            {
                Holes = null;
                return ret;
            }

            try
            {
                Holes = new RECT[numHoles];
                MoveMemory(Holes, pHoles, numHoles * Marshal.SizeOf(typeof(RECT)));
            }
            finally
            {
                _kRecFree(pHoles);
            }

            return ret;
        }
        /// <summary>
        /// Removes punch holes from a bi-tonal image.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="hPage">[in] A handle to a Page Object.</param>
        /// <param name="ROIs">[in]Specifies the rectangle within the source image to examine for punch holes.</param>
        /// <param name="Holes">[out]Returns the image area containing the punch holes found.</param>
        /// <returns>
        /// Returns:
        /// RECERR_OK When successful.
        /// API_ERROR_ERR when the Session id is bad or has timed out.
        /// RECERR_BadImage if the ROI does not intersect the bi-tonal image.
        /// </returns>
        /// <remarks>
        /// kRecRemovePunchHoles will remove up to 12 punch holes. Maximum diameter and minimum diameter refers to the 
        /// width of the hole along the major axis. The hole found may be out-of-round. The returned rectangle will be 
        /// the bounding rectangle of the entire hole.
        /// </remarks>
        public static RECERR kRecDetectAndRemovePunchHoles(int sid, IntPtr hPage, RECT[] ROIs, out RECT[] Holes, uint minDiameter, uint maxDiameter)
        {
            int numHoles = 0;
            IntPtr pHoles = IntPtr.Zero;
            RECERR ret = _kRecRemovePunchHoles(sid, hPage, ROIs, ROIs.Length, ref pHoles, ref numHoles, PHOLE_FLAGS.PHOLE_DETECT | PHOLE_FLAGS.PHOLE_REMOVE, minDiameter, maxDiameter);
            
            if (pHoles == IntPtr.Zero || numHoles == 0)
            {
                Holes = null;
                return ret;
            }

            try
            {
                Holes = new RECT[numHoles];
                MoveMemory(Holes, pHoles, numHoles * Marshal.SizeOf(typeof(RECT)));
            }
            finally
            {
                _kRecFree(pHoles);
            }

            return ret;
        }
        /// <summary>
        /// Removes punch holes from a bi-tonal image.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="hPage">[in] A handle to a Page Object.</param>
        /// <param name="Holes">[out]Returns the image area containing the punch holes found.</param>
        /// <returns>
        /// Returns:
        /// RECERR_OK When successful.
        /// API_ERROR_ERR when the Session id is bad or has timed out.
        /// RECERR_BadImage if the ROI does not intersect the bi-tonal image.
        /// </returns>
        /// <remarks>
        /// kRecRemovePunchHoles will remove up to 12 punch holes. Maximum diameter and minimum diameter refers to the 
        /// width of the hole along the major axis. The hole found may be out-of-round. The returned rectangle will be 
        /// the bounding rectangle of the entire hole.
        /// </remarks>
        public static RECERR kRecDetectAndRemovePunchHoles(int sid, IntPtr hPage, out RECT[] Holes, uint minDiameter, uint maxDiameter)
        {
            int numHoles = 0;
            IntPtr pHoles = IntPtr.Zero;
            RECERR ret = _kRecRemovePunchHoles(sid, hPage, IntPtr.Zero, 0, ref pHoles, ref numHoles, PHOLE_FLAGS.PHOLE_DETECT | PHOLE_FLAGS.PHOLE_REMOVE, minDiameter, maxDiameter);
            
            if (pHoles == IntPtr.Zero || numHoles == 0)
            {
                Holes = null;
                return ret;
            }

            try
            {
                Holes = new RECT[numHoles];
                MoveMemory(Holes, pHoles, numHoles * Marshal.SizeOf(typeof(RECT)));
            }
            finally
            {
                _kRecFree(pHoles);
            }

            return ret;
        }
        #endregion

        #region Page Image
        /// <summary>
        /// Allows additional controls on the image generated by Page::WriteImage.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="img">[in] Pointer to an IMG_INFO struct, for the page that calls Page::WriteImage.</param>
        /// <param name="flags">[in] Bitmap controlling the nature of the image generation.</param>
        /// <param name="handle">[out] Handle for use with function kRecStopWriteImgEx.</param>
        /// <returns>
        /// RECERR_OK No Errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// RECERR_BadPage hPage is not an instance of a Open_Image Page.
        /// RECERR_BadProject If called for a Recognized DC Project.
        /// RECERR_BadImgType Selects for an unsupported image type.
        /// </returns>
        public static RECERR kRecStartWriteImgEx(int sid, [In] IMG_INFO img, START_CONV flags, out IntPtr handle)
        {
            return kRecStartWriteImgEx(sid, img, flags, IntPtr.Zero, out handle);
        }
        #endregion
        #endregion

        #region Document Rec Interface
        /// <summary>
        /// Applies classify to the current page.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="hPage">[in] Page handle from which text is to be extracted.</param>
        /// <param name="bestClass">[out] A pointer of the best class handle of the classification result.</param>
        /// <param name="confidence">[out] A pointer of the confidence rate of the best class handle.</param>
        /// <param name="pClassifyInfos">[out] returns a pointer to an array of all the class handles of the classification result.</param>
        /// <param name="isClassfied">[out] If it is classified, it returns true.</param>
        /// <returns>
        /// Returns:
        /// RECERR_OK When successful.
        /// API_ERROR_ERR when the Session id is bad or has timed out..
        /// RECERR_BadParameter One or more of the passed parameters contain an unacceptable value.
        /// RECERR_OutOfMemory There is not enough memory to complete the requested operation.
        /// RECERR_BadProject A Document Classifier has already been loaded into hDCProject or the Normal API is not initialized.
        /// </returns>
        public static RECERR kRecClassifyPage(int sid, IntPtr hDCProject, IntPtr hPage, out IntPtr bestClass, out uint confidence, out CLASSIFY_INFO[] pClassifyInfos, out bool isClassfied)
        {
            pClassifyInfos = null;
            bestClass = IntPtr.Zero;

            IntPtr classes;
            int countOfClasses;

            var result = _kRecClassifyPage(sid, hDCProject, hPage, out bestClass, out confidence, out classes, out countOfClasses, out isClassfied);
            if (countOfClasses > 0)
            {
                pClassifyInfos = new CLASSIFY_INFO[countOfClasses];
                IntPtr current = classes;
                for (int i = 0; i < countOfClasses; i++)
                {
                    pClassifyInfos[i] = new CLASSIFY_INFO();
                    Marshal.PtrToStructure(current, pClassifyInfos[i]);
                    current = current + Marshal.SizeOf(typeof(CLASSIFY_INFO));
                }

                _kRecFree(classes);
            }

            return result;
        }

        /// <summary>
        /// Reads a text result after kRecClassifyPage.
        /// </summary>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="pFileName">[in] Text File Name.</param>
        /// <param name="nPage">[in] Page number to retrieve.</param>
        /// <param name="phase">[in] Type of result string to return. Typically, this parameter has either a value of 0 or 1.</param>
        /// <param name="pResult">[out] Pointer to string</param>
        /// <returns>
        /// Returns:
        /// RECERR_OK When successful.
        /// </returns>
        internal static RECERR kRecGetDCTextProcessorResult(IntPtr hDCProject, string pFileName, int nPage, int phase, out string pResult)
        {
            IntPtr ptrResult;
            var ret = _kRecGetDCTextProcessorResultW(hDCProject, pFileName, nPage, phase, out ptrResult);
            pResult = Marshal.PtrToStringUni(ptrResult);
            _kRecFree(ptrResult);
            return ret;
        }

        /// <summary>
        /// Applies classify to the document.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="pFileName">[in] The file name of the document.</param>
        /// <param name="nPage">[in] The number of pages to be classified.</param>
        /// <param name="phDCBestClass">[out] A pointer of the best class handle of the classification result.</param>
        /// <param name="confidence">[out] A pointer of the confidence rate of the best class handle.</param>
        /// <param name="pClassifyInfo">[out] returns a pointer to an array of all the class handles of the classification result.</param>
        /// <param name="isConfident">[out] If it is confident, it returns true.</param>
        /// <returns>
        /// Returns:
        /// RECERR_OK When successful.
        /// API_ERROR_ERR when the Session id is bad or has timed out.
        /// RECERR_BadParameter One or more of the passed parameters contain an unacceptable value.
        /// RECERR_OutOfMemory There is not enough memory to complete the requested operation.
        /// RECERR_BadProject A Document Classifier has already been loaded into hDCProject or the Normal API is not initialized.
        /// </returns>
        public static RECERR kRecClassifyDocument(int sid, IntPtr hDCProject, string pFileName, int nPage,
            out IntPtr phDCBestClass, out uint confidence, out CLASSIFY_INFO[] pClassifyInfo, out bool isConfident)
        {
            pClassifyInfo = null;
            IntPtr ptrClassifyInfo;
            var count = 0;
            phDCBestClass = IntPtr.Zero;
            confidence = 0;
            var result = _kRecClassifyDocument(sid, hDCProject, pFileName, nPage, out phDCBestClass, out confidence,
                out ptrClassifyInfo, out count, out isConfident);
            if (count > 0)
            {
                pClassifyInfo = new CLASSIFY_INFO[count];
                IntPtr current = ptrClassifyInfo;
                for (int i = 0; i < count; i++)
                {
                    pClassifyInfo[i] = new CLASSIFY_INFO();
                    Marshal.PtrToStructure(current, pClassifyInfo[i]);
                    current = current + Marshal.SizeOf(typeof(CLASSIFY_INFO));
                }

                _kRecFree(ptrClassifyInfo);
            }

            return result;
        }

        /// <summary>
        /// Applies classify to the text.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="pText">[in] The text to be classified.</param>
        /// <param name="phDCBestClass">[out] A pointer of the best class handle of the classification result.</param>
        /// <param name="confidence">[out] A pointer of the confidence rate of the best class handle.</param>
        /// <param name="pClassifyInfo">[out] returns a pointer to an array of all the class handles of the classification result.</param>
        /// <param name="isConfident">[out] If it is confident, it returns true.</param>
        /// <returns>
        /// Returns:
        /// RECERR_OK When successful.
        /// API_ERROR_ERR when the Session id is bad or has timed out.
        /// RECERR_BadParameter One or more of the passed parameters contain an unacceptable value.
        /// RECERR_OutOfMemory There is not enough memory to complete the requested operation.
        /// RECERR_BadProject A Document Classifier has already been loaded into hDCProject or the Normal API is not initialized.
        /// </returns>
        public static RECERR kRecClassifyText(int sid, IntPtr hDCProject, string pText,
            out IntPtr phDCBestClass, out uint confidence, out CLASSIFY_INFO[] pClassifyInfo, out bool isConfident)
        {
            pClassifyInfo = null;
            IntPtr ptrClassifyInfo;
            var count = 0;
            phDCBestClass = IntPtr.Zero;
            confidence = 0;
            var result = _kRecClassifyText(sid, hDCProject, pText, out phDCBestClass, out confidence, out ptrClassifyInfo,
                out count, out isConfident);
            if (count > 0)
            {
                pClassifyInfo = new CLASSIFY_INFO[count];
                IntPtr current = ptrClassifyInfo;
                for (int i = 0; i < count; i++)
                {
                    pClassifyInfo[i] = new CLASSIFY_INFO();
                    Marshal.PtrToStructure(current, pClassifyInfo[i]);
                    current = current + Marshal.SizeOf(typeof(CLASSIFY_INFO));
                }

                _kRecFree(ptrClassifyInfo);
            }

            return result;
        }

        /// <summary>
        /// Retrieves the name of a specified handle of a Document Classifier class.
        /// </summary>
        /// <param name="hDCClass">[in] A handle of a Document Classifier class.</param>
        /// <param name="ppName">[out] Returns a pointer to the handle's name. The string (converted to UNICODE) 
        /// is valid until the next time that a DClass or DDocument method is called.</param>
        /// <returns>
        /// RECERR_OK The function succeeded.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_BadProject The hDCClass handle is null.
        /// </returns>
        public static RECERR kRecGetDCClassName(IntPtr hDCClass, out string ppName)
        {
            IntPtr ptr;
            var result = _kRecGetDCClassName(hDCClass, out ptr);
            ppName = Marshal.PtrToStringUni(ptr);
            _kRecFree(ptr);
            return result;
        }

        /// <summary>
        /// Gets the path of the folder that contains the document classifier library file used for classification.
        /// </summary>
        /// <param name="hDCClass">[in] A handle of a Document Classifier class.</param>
        /// <param name="ppFolder">[out] Returns a pointer to the folder name.</param>
        /// <returns>
        /// RECERR_OK The function succeeded.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_BadClass The hDCClass handle is null.
        /// </returns>
        public static RECERR kRecGetDCClassFolder(IntPtr hDCClass, out string ppFolder)
        {
            IntPtr ptr;
            var result = _kRecGetDCClassFolder(hDCClass, out ptr);
            ppFolder = Marshal.PtrToStringUni(ptr);
            _kRecFree(ptr);
            return result;
        }

        /// <summary>
        /// Returns the value of the specified key from the class handle.
        /// </summary>
        /// <param name="hDCClass">[in] A handle of a Document Classifier class.</param>
        /// <param name="pKey">[in] A pointer to the key name.</param>
        /// <param name="ppValue">[out] Pointer to the address of the key value.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_UnknownKey The key does not appear in the dclass.
        /// RECERR_BadClass The hDCClass handle is null.
        /// </returns>
        public static RECERR kRecGetDCClassAttribute(IntPtr hDCClass, string pKey, out string ppValue)
        {
            IntPtr ptr;
            var result = _kRecGetDCClassAttribute(hDCClass, pKey, out ptr);
            ppValue = Marshal.PtrToStringUni(ptr);
            _kRecFree(ptr);
            return result;
        }

        /// <summary>
        /// Gets the key and value of the next key name after the previous key within the class handle.
        /// </summary>
        /// <param name="hDCClass">[in] A handle of a Document Classifier class.</param>
        /// <param name="pprevKey">[in] A pointer to the previous key name.</param>
        /// <param name="ppKey">[out] Pointer to the address of the next key.</param>
        /// <param name="ppValue">[out] Pointer to the address of the key value. If ppValue is NULL, no value is copied.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_UnknownKey The key does not appear in the dclass.
        /// RECERR_NoMoreKeys There are no more keys within the class.
        /// RECERR_BadClass The hDCClass handle is null.
        /// </returns>
        public static RECERR kRecGetNextDCClassAttribute(IntPtr hDCClass, string pprevKey, out string ppKey, out string ppValue)
        {
            IntPtr ptrKey;
            IntPtr ptrValue;
            var result = _kRecGetNextDCClassAttribute(hDCClass, pprevKey, out ptrKey, out ptrValue);
            ppKey = Marshal.PtrToStringUni(ptrKey);
            ppValue = Marshal.PtrToStringUni(ptrValue);
            _kRecFree(ptrKey);
            _kRecFree(ptrValue);
            return result;
        }

        /// <summary>
        /// Gets the path of the original document, which is used for classification.
        /// </summary>
        /// <param name="hDCDocument">[in] A handle of a Document Classifier document.</param>
        /// <param name="ppPath">[out] Pointer to the original path.</param>
        /// <param name="nPage">[out] Pointer to the page number in the original document associated with this hDcDocument.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_BadDocument The hDCDocument handle is null.
        /// </returns>
        public static RECERR kRecGetDCDocumentOriginalPath(IntPtr hDCDocument, out string ppPath, out int nPage)
        {
            IntPtr ptrPath;
            var result = _kRecGetDCDocumentOriginalPath(hDCDocument, out ptrPath, out nPage);
            ppPath = Marshal.PtrToStringUni(ptrPath);
            _kRecFree(ptrPath);
            return result;
        }

        /// <summary>
        /// Gets the value of the specified key from a specified DDocument Handle.
        /// </summary>
        /// <param name="hDCDocument">[in] A handle of a Document Classifier document.</param>
        /// <param name="Key">[in] A pointer to the key name.</param>
        /// <param name="Value">[out] Pointer to the address of the key value.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_UnknownKey The specified key is not available within the document handle.
        /// RECERR_BadDocument The hDCDocument handle is null.
        /// </returns>
        public static RECERR kRecGetDCDocumentAttribute(IntPtr hDCDocument, string Key, out string Value)
        {
            IntPtr ptrValue;
            var result = _kRecGetDCDocumentAttribute(hDCDocument, Key, out ptrValue);
            Value = Marshal.PtrToStringUni(ptrValue);
            _kRecFree(ptrValue);
            return result;
        }

        /// <summary>
        /// Gets the next key name and value after the specified key within the Document Handle.
        /// </summary>
        /// <param name="hDCDocument">[in] A handle of a Document Classifier document.</param>
        /// <param name="prevKey">[in] A pointer to the previous key name.</param>
        /// <param name="ppKey">[out] Pointer to the address of the next key.</param>
        /// <param name="ppValue">[out] Pointer to the address of the next key value. If ppValue is NULL, no value is copied.</param>
        /// <returns>
        /// RECERR_OK  No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_UnknownKey The specified key is not available within the document handle.
        /// RECERR_NoMoreKeys There are no more keys within the document handle.
        /// RECERR_BadProject The Document Classifier API is not initialized.
        /// RECERR_BadDocument The hDCDocument handle is null.
        /// </returns>
        public static RECERR kRecGetNextDCDocumentAttribute(IntPtr hDCDocument, string prevKey, out string ppKey, out string ppValue)
        {
            IntPtr ptrKey;
            IntPtr ptrValue;
            var result = _kRecGetNextDCDocumentAttribute(hDCDocument, prevKey, out ptrKey, out ptrValue);
            ppKey = Marshal.PtrToStringUni(ptrKey);
            ppValue = Marshal.PtrToStringUni(ptrValue);
            _kRecFree(ptrKey);
            _kRecFree(ptrValue);
            return result;
        }

        /// <summary>
        /// Returns a string containing all warnings emitted.
        /// </summary>
        /// <param name="hDCDocument">[in] A handle of a Document Classifier document.</param>
        /// <param name="text">[out] Pointer of text message containing all warnings. The lifetime of this should be assumed to be valid only until the next call to kRecGetDCDocumentWarnings or the handle is deleted.</param>
        /// <returns>
        /// RECERR_OK  No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_BadDocument The hDCDocument handle is null.
        /// </returns>
        public static RECERR kRecGetDCDocumentWarnings(IntPtr hDCDocument, out string text)
        {
            IntPtr ptrText;
            var result = _kRecGetDCDocumentWarningsW(hDCDocument, out ptrText);
            text = Marshal.PtrToStringUni(ptrText);
            _kRecFree(ptrText);
            return result;
        }

        /// <summary>
        /// Returns a string containing all warnings emitted by the DClass since the last call to kRecGetDCClassWarnings.
        /// </summary>
        /// <param name="hDCClass">[in] A handle of a Document Classifier class.</param>
        /// <param name="text">[out] Pointer of text message containing all warnings. The lifetime of this should be assumed to be valid only until the next call to kRecGetDCClassWarnings or the handle is deleted.</param>
        /// <returns>
        /// RECERR_OK  No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_BadClass The hDCClass handle is null.
        /// </returns>
        public static RECERR kRecGetDCClassWarnings(IntPtr hDCClass, out string text)
        {
            IntPtr ptrText;
            var result = _kRecGetDCClassWarningsW(hDCClass, out ptrText);
            text = Marshal.PtrToStringUni(ptrText);
            _kRecFree(ptrText);
            return result;
        }

        /// <summary>
        /// Returns a string containing all warnings emitted by the DProject since the last call to kRecGetDCProjectWarnings.
        /// </summary>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="text">[out] Pointer of text message containing all warnings. The lifetime of this should be assumed to be valid only until the next call to kRecGetDCProjectWarnings or the handle is deleted.</param>
        /// <returns>
        /// RECERR_OK  No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_BadProject The hDCProject has not been initialized with kRecDCInitialize.
        /// </returns>
        public static RECERR kRecGetDCProjectWarnings(IntPtr hDCProject, out string text)
        {
            IntPtr ptrText;
            var result = _kRecGetDCProjectWarningsW(hDCProject, out ptrText);
            text = Marshal.PtrToStringUni(ptrText);
            _kRecFree(ptrText);
            return result;
        }

        /// <summary>
        /// Retrieves the name of Intellextion's 'LOG' file, if any, as computed during the most recent document/page classification attempt.
        /// </summary>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="pFileName">[in] Input Text File Name</param>
        /// <param name="nPage">[in] Page number to retrieve.</param>
        /// <param name="pLogFileName">[out] A pointer of Intellextion's 'LOG' file name.</param>
        /// <returns>
        /// RECERR_OK When successful.
        /// RECERR_BadClass No Doc Project or Doc Document loaded.
        /// RECERR_BadParameter A parameter is bad.
        /// </returns>
        internal static RECERR kRecGetDCLogFileName(IntPtr hDCProject, string pFileName, int nPage, out string pLogFileName)
        {
            IntPtr ptrLogFileName;
            var result = _kRecGetDCLogFileName(hDCProject, pFileName, nPage, out ptrLogFileName);
            pLogFileName = Marshal.PtrToStringUni(ptrLogFileName);
            _kRecFree(ptrLogFileName);
            return result;
        }

        /// <summary>
        /// Returns the file name extensions of an image format.
        /// </summary>
        /// <param name="format">[in] The image format for which you want to retrieve the file name extensions.</param>
        /// <param name="extensions">[out] Pointer to the list of file name extensions.</param>
        /// <returns>
        /// RECERR_OK The function succeeded.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory The handle identifies a system resource that is insufficient to complete this function.
        /// RECERR_BadImgType The image type is not supported.
        /// </returns>
        public static RECERR kRecGetImgFileExtensions(IMF_FORMAT format, out string extensions)
        {
            IntPtr ptrExtensions;
            var result = _kRecGetImgFileExtensions(format, out ptrExtensions);
            extensions = Marshal.PtrToStringUni(ptrExtensions);
            _kRecFree(ptrExtensions);
            return result;
        }

        /// <summary>
        /// Gets an XML string containing project meta words.
        /// </summary>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="lang">[in] Language id to identify the selected language.</param>
        /// <param name="pMetaWordsXml">[out] XML string containing meta words.</param>
        /// <returns>
        /// RECERR_OK When successful.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecGetDCMetaWords(IntPtr hDCProject, LANGUAGES lang, out string pMetaWordsXml)
        {
            pMetaWordsXml = String.Empty;
            IntPtr ptrMetaWordsXml;
            var result = _kRecGetDCMetaWords(hDCProject, lang, out ptrMetaWordsXml);
            pMetaWordsXml = Marshal.PtrToStringUni(ptrMetaWordsXml);
            _kRecFree(ptrMetaWordsXml);
            return result;
        }

        /// <summary>
        /// Gets an XML string containing project stop words.
        /// </summary>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="lang">[in] Language id to identify the selected language.</param>
        /// <param name="pStopWords">[out] XML string containing stop words.</param>
        /// <returns>
        /// RECERR_OK When successful.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecGetDCStopWords(IntPtr hDCProject, LANGUAGES lang, out string pStopWords)
        {
            pStopWords = String.Empty;
            IntPtr ptrStopWords;
            var result = _kRecGetDCStopWords(hDCProject, lang, out ptrStopWords);
            pStopWords = Marshal.PtrToStringUni(ptrStopWords);
            _kRecFree(ptrStopWords);
            return result;
        }

        /// <summary>
        /// Gets an XML string with all ngrams.
        /// </summary>
        /// <param name="hDCClass">[in] A handle of a Document Classifier class.</param>
        /// <param name="lang">[in] Language id to identify the selected language.</param>
        /// <param name="pNGramsXml">[out] XML string containing NGrams.</param>
        /// <returns>
        /// RECERR_OK When successful.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecGetDCClassNGrams(IntPtr hDCClass, LANGUAGES lang, out string pNGramsXml)
        {
            pNGramsXml = String.Empty;
            IntPtr ptrNGramsXml;
            var result = _kRecGetDCClassNGrams(hDCClass, lang, out ptrNGramsXml);
            pNGramsXml = Marshal.PtrToStringUni(ptrNGramsXml);
            _kRecFree(ptrNGramsXml);
            return result;
        }

        /// <summary>
        /// Checks the embedded file and verifies the file as an embedded file for the OmniPage engine.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="hDCProject">[in] A Document Classifier project handle.</param>
        /// <param name="pInfo">[out] A pointer of the Debug information.</param>
        /// <returns>
        /// RECERR_OK When successful.
        /// API_ERROR_ERR when the Session id is bad or has timed out.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecCheckDCProject(int sid, IntPtr hDCProject, out string pInfo)
        {
            pInfo = String.Empty;
            IntPtr ptrInfo;
            var result = _kRecCheckDCProject(sid, hDCProject, out ptrInfo);
            pInfo = Marshal.PtrToStringUni(ptrInfo);
            _kRecFree(ptrInfo);
            return result;
        }

        /// <summary>
        /// Encodes a text file using the given Document Classifier encoding file and classifies the result.
        /// </summary>
        /// <param name="pLibraryPath">[in] A handle to the loaded Document Classifier Handler.</param>
        /// <param name="FileName">[in] Path to text file to be classified.</param>
        /// <param name="pMatch">[out] A pointer pointer to document classifier class matching text file.</param>
        /// <returns>
        /// RECERR_OK When successful.
        /// API_ERROR_ERR when the Session id is bad or has timed out.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_BadProject A Document Classifier has not been created.
        /// </returns>
        internal static RECERR ClassifyPageT(string pLibraryPath, string FileName, out string pMatch)
        {
            var match = new StringBuilder(REC_MAX_PATH);
            var result = _ClassifyPageT(pLibraryPath, FileName, match, match.Capacity);
            pMatch = match.ToString();
            return result;
        }

        /// <summary>
        /// Returns the result of the Cell test for a specified Cell from a Page Object.
        /// </summary>
        /// <param name="hPage">[in] Handle to the Page from which the result will be obtained.</param>
        /// <param name="iiImg">[in] Identifies which image is of interest.</param>
        /// <param name="xZone">[in] Specifies the zone number.</param>
        /// <param name="CellIndex">[in] The index of the cell.</param>
        /// <param name="pCellInfo">[out] A Pointer to the CELL_INFO structure that receives the cell result.</param>
        /// <returns>
        /// RECERR_OK When successful.
        /// RECERR_BadParameter One or more of the passed parameters contain an unacceptable value.
        /// RECERR_BadPage The page object is in the wrong state for the attempted operation, or hPage is not created with Open_Image_V2.
        /// RECERR_NotImplemented If bTableText is not TRUE in the KRecOpen_Image_V2 function.
        /// </returns>
        public static RECERR kRecGetOCRCellInfo(IntPtr hPage, IMAGEINDEX iiImg, int xZone, int CellIndex, out CELL_INFO pCellInfo)
        {
            pCellInfo = new CELL_INFO();
            return _kRecGetOCRCellInfo(hPage, iiImg, xZone, CellIndex, pCellInfo);
        }

        /// <summary>
        /// Returns a set of the types of bar codes that were detected in pages processed through OmniPage 
        /// since kRecInitialize() or since kRecSetAutoBarTypes.
        /// </summary>
        /// <param name="sid">[in] A session identifier.</param>
        /// <param name="pBarEna">[out] An array of BAR_ENA for receiving enabled barcodes.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter The parameter is null. 
        /// </returns>
        public static RECERR kRecGetAutoBarTypes(int sid, out BAR_ENA[] pBarEna)
        {
            pBarEna = new BAR_ENA[41];
            return _kRecGetAutoBarTypes(sid, pBarEna);
        }
        #endregion
        #region Scanning Interface
        /// <summary>
        ///  Returns the names of all scanners available in the system.
        /// </summary>
        /// <param name="pScanners">[out] An array of all available scanners in the system.</param>
        /// <returns>
        /// RECERR_OK Successful scanner initialization in the scanner DLL.
        /// RECERR_ScannerDLLNotFound Specified scanner interface DLL was not found.
        /// RECERR_ScannerDLLNotValid Specified scanner interface does not work with Scanning Interface.
        /// RECERR_BadParameter Need to pass a non-NULL pIni if use TWAIN as scanner interface type.
        /// ScanIni is a null pointer.
        /// RECERR_ScannerAlreadyInit You may only initializeScanning Interface one time.
        /// RECERR_ScannerStartFailed Cannot readScanini.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecGetAllScanners(out string[] pScanners)
        {
            IntPtr ptrScanners = IntPtr.Zero;

            int countScanners = 0;
            var result = _kRecGetAllScanners(out countScanners, out ptrScanners);
            if (countScanners == 0)
            {
                pScanners = null;
                return result;
            }

            try
            {
                pScanners = new string[countScanners];
                IntPtr current = ptrScanners;
                for (int i = 0; i < countScanners; i++)
                {
                    pScanners[i] = Marshal.PtrToStringUni(current);
                    current = current + 2 * pScanners[i].Length + 0x2;
                }
            }
            finally
            {
                _kRecDeleteScannerNames(ptrScanners);
            }

            return result;
        }

        /// <summary>
        ///  Returns the list of scanners that a user may select.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pScanners">[out] The value pointed by this parameter receives a list of the currently 
        /// available scanners accessible through the input interface.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
            /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecGetScanners(int sid, out string[] pScanners)
        {
            IntPtr ptrScanners = IntPtr.Zero;
            
            int countScanners = 0;
            var result = _kRecGetScanners(sid, out countScanners, out ptrScanners);
            if (countScanners == 0)
            {
                pScanners = null;
                return result;
            }

            try
            {
                pScanners = new string[countScanners];
                IntPtr current = ptrScanners;
                for (int i = 0; i < countScanners; i++)
                {
                    pScanners[i] = Marshal.PtrToStringUni(current);
                    current = current + 2 * pScanners[i].Length + 0x2;
                }
            }
            finally
            {
                _kRecDeleteScannerNames(ptrScanners);
            }

            return result;
        }

        /// <summary>
        ///  Initializes the scanning interface library and detects scanners.
        /// </summary>
        /// <param name="hWnd">[in] Handle to parent window. If the scanning interface type is set to SCAN_INI_NO_INIT
        /// in the scan.ini file then this field can be set to 0.</param>
        /// <param name="pScanIni">[in] Path to the scanini.ini file. If pISIScustID is null and pScanIni is null, then default
        /// value for pScanIni is used.</param>
        /// <param name="iniLoc">[in] Identifies where to search for the scanini.ini file. If not SCAN_INI_CURRDIR then
        /// Parameter pScanIni is ignored.</param>
        /// <param name="pISIScustID">[in] The path to the Scanini.txt file.</param>
        /// <returns>
        /// RECERR_OK Successful scanner initialization in the scanner DLL.
        /// RECERR_ScannerDLLNotFound Specified scanner interface DLL was not found.
        /// RECERR_ScannerDLLNotValid Specified scanner interface does not work with Scanning Interface.
        /// RECERR_BadParameter Need to pass a non-NULL pIni if use TWAIN as scanner interface type.
        /// ScanIni is a null pointer.
        /// RECERR_ScannerAlreadyInit You may only initializeScanning Interface one time.
        /// RECERR_ScannerStartFailed Cannot readScanini.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecScanInit(IntPtr hWnd, string pScanIni, SCAN_INI iniLoc, string pISIScustID)
        {
            return _kRecScanInit(hWnd, pScanIni, iniLoc, pISIScustID);
        }

        /// <summary>
        /// Initializes the scanning interface library and detects scanners.
        /// </summary>
        /// <param name="pScanIni">[in] Path to the scanini.ini file. If pISIScustID is null and pScanIni is null, then default
        /// value for pScanIni is used.</param>
        /// <param name="iniLoc">[in] Identifies where to search for the scanini.ini file. If not SCAN_INI_CURRDIR then
        /// Parameter pScanIni is ignored.</param>
        /// <param name="pISIScustID">[in] The path to the Scanini.txt file.</param>
        /// <returns>
        /// RECERR_OK Successful scanner initialization in the scanner DLL.
        /// RECERR_ScannerDLLNotFound Specified scanner interface DLL was not found.
        /// RECERR_ScannerDLLNotValid Specified scanner interface does not work with Scanning Interface.
        /// RECERR_BadParameter Need to pass a non-NULL pIni if use TWAIN as scanner interface type.
        /// ScanIni is a null pointer.
        /// RECERR_ScannerAlreadyInit You may only initializeScanning Interface one time.
        /// RECERR_ScannerStartFailed Cannot readScanini.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecScanInit(string pScanIni, SCAN_INI iniLoc, string pISIScustID)
        {
            return _kRecScanInit(IntPtr.Zero, pScanIni, iniLoc, pISIScustID);
        }

        /// <summary>
        /// Starts the vendor-supplied scanner wizard dialog.
        /// </summary>
        /// <param name="pProduct">[in] The product to use with the ADSI Scanner Wizard. Supported: 'OP' for OmniPage PRO 18 
        /// and 'SE' for OmniPage Standard Edition 18.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter ScannerName or wizard_product param is NULL, or wizard_product (ADSI) is incorrect.
        /// RECERR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_AlreadyInWizard Scanner's Wizard dialog is already called.
        /// RECERR_StartScanDialogFailed Cancelled the wizard.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecScannerWizard(string pProduct)
        {
            return kRecScannerWizard(IntPtr.Zero, pProduct);
        }

        /// <summary>
        /// Displays the vendor-supplied scanner wizard information about the passed in scanner.
        /// </summary>
        /// <param name="pScanner">[in] A pointer to the array of null-terminated strings that contains the name of the scanner.</param>
        /// <param name="pProduct">[in] The product to use with the ADSI Scanner Wizard.Supported: 'OP' for OmniPage PRO 18 
        /// and 'SE' for OmniPage Standard Edition 18.</param>
        /// <param name="bSilent">[in] true to show the dialog.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter ScannerName or wizard_product param is NULL, or wizard_product (ADSI) is incorrect.
        /// RECERR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_AlreadyInWizard Scanner's Wizard dialog is already called.
        /// RECERR_StartScanDialogFailed Cancelled the wizard.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// </returns>
        public static RECERR kRecScannerWizardByName(string pScanner, string pProduct, bool bSilent)
        {
            return kRecScannerWizardByName(IntPtr.Zero, pScanner, pProduct, bSilent);
        }

        /// <summary>
        /// Sets the specified scanner as the device to start scanning document images from.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pScanner">[in] The scanner name. If this parameter is NULL, the first scanner found  using kRecGetScanners is used.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecSetScannerSelected(int sid, string pScanner)
        {
            return _kRecSetScannerSelected(sid, pScanner, IntPtr.Zero);
        }

        /// <summary>
        /// Gets the scanner that is selected.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pScanner">[out] The scanner name.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// </returns>
        public static RECERR kRecGetScannerSelected(int sid, out string pScanner)
        {
            IntPtr ptrScanner;
            var result = _kRecGetScannerSelected(sid, out ptrScanner);
            pScanner = Marshal.PtrToStringUni(ptrScanner);
            return result;
        }

        /// <summary>
        /// Returns the scanner that is selected.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pScanner">[out] The scanner name.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecGetScanner(int sid, out string pScanner)
        {
            IntPtr ptrScanner;
            var result = _kRecGetScanner(sid, out ptrScanner);
            pScanner = Marshal.PtrToStringUni(ptrScanner);
            return result;
        }

        /// <summary>
        /// Gets the manufacturer of the selected scanner.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pManufacturer">[out] The value pointed by this parameter receives the target scanner manufacturer.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecGetScannerManufacturer(int sid, out string pManufacturer)
        {
            StringBuilder sbManufacturer = new StringBuilder(256);
            var result = _kRecGetScannerManufacturer(sid, sbManufacturer, 256);
            pManufacturer = sbManufacturer.ToString();
            return result;
        }

        /// <summary>
        /// Returns the model of the selected scanner.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pModel">[out] The value pointed by this parameter receives the target scanner model.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecGetScannerModel(int sid, out string pModel)
        {
            StringBuilder sbModel = new StringBuilder(256);
            var result = _kRecGetScannerModel(sid, sbModel, 256);
            pModel = sbModel.ToString();
            return result;
        }

        /// <summary>
        /// Gets the product version of the selected scanner.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pVersion">[out] The value pointed by this parameter receives the target scanner version.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecGetScannerVersion(int sid, out string pVersion)
        {
            StringBuilder sbVersion = new StringBuilder(256);
            var result = _kRecGetScannerVersion(sid, sbVersion, 256);
            pVersion = sbVersion.ToString();
            return result;
        }

        /// <summary>
        /// Returns the set of page sizes supported by the scanner and the orientations supported for each. 
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="PaperSizes">[out] Address that receives an array of RSDPP constants that are supported by the scanner.</param>
        /// <param name="Orientations">[out] Address that receives an array of RSDPO constants that is the same size as PaperSize, which 
        /// indicates the orientations supported 	 </param>
        /// <param name="PaperSource">[in] On a scanner with more then one paper source, the set of sizes/orientations will differ by paper source.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// RECERR_BadParameter The PaperSizes or Orientations parameter is NULL.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecGetScannerSizesSupported(int sid, RSDPP[] PaperSizes, RSDPO[] Orientations, RSDPS PaperSource)
        {
            UIntPtr size = (UIntPtr)(uint)(Math.Min(PaperSizes.Length, Orientations.Length));
            return kRecGetScannerSizesSupported_(sid, ref size, PaperSizes, Orientations, PaperSource);
        }

        /// <summary>
        /// Returns the set of page sizes supported by the scanner and the orientations supported for each. 
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="size">[out] Maximum count of supported page sizes and the orientations supported. If nSize is 0 then the array has no maximum count.</param>
        /// <param name="PaperSizes">[out] Address that receives an array of RSDPP constants that are supported by the scanner.</param>
        /// <param name="Orientations">[out] Address that receives an array of RSDPO constants that is the same size as PaperSize, which 
        /// indicates the orientations supported </param>
        /// <param name="PaperSource">[in] On a scanner with more then one paper source, the set of sizes/orientations will differ by paper source.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// RECERR_BadParameter The PaperSizes or Orientations parameter is NULL.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecGetScannerSizesSupported(int sid, ref UIntPtr size, RSDPP[] PaperSizes, RSDPO[] Orientations, RSDPS PaperSource)
        {
            if ((int)(uint)size > Math.Min(PaperSizes.Length, Orientations.Length))
            {
                throw new ArgumentOutOfRangeException("size");
            }
            return kRecGetScannerSizesSupported_(sid, ref size, PaperSizes, Orientations, PaperSource);
        }


        /// <summary>
        /// Get the set of page sizes supported by the scanner and the orientations supported for each. 
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="PaperSizes">[out] Address that receives an array of RSDPP constants that are supported by the scanner.</param>
        /// <param name="Orientations">[out] Address that receives an array of RSDPO constants that is the same size as PaperSize, which 
        /// indicates the orientations supported </param>
        /// <param name="PaperSource">[in] On a scanner with more then one paper source, the set of sizes/orientations will differ by paper source.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// RECERR_BadParameter The PaperSizes or Orientations parameter is NULL.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecGetScannerSizesSupported(int sid, out RSDPP[] PaperSizes, out RSDPO[] Orientations, RSDPS PaperSource)
        {
            var size = UIntPtr.Zero;
            var result = kRecGetScannerSizesSupported_(sid, ref size, null, null, PaperSource);
            if (result != RECERR.RECERR_OK)
            {
                PaperSizes = null;
                Orientations = null;
                return result;
            }

            PaperSizes = new RSDPP[(int)(uint)size];
            Orientations = new RSDPO[(int)(uint)size];
            return kRecGetScannerSizesSupported_(sid, ref size, PaperSizes, Orientations, PaperSource);
        }

        /// <summary>
        /// Sets the paper size to use when scanning document images from hardware.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pPaperSize">[in] Address of the SIZE structure that defines the paper size.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// RECERR_BadParameter The pPaperSize parameter is a NULL pointer, is a bad pointer, or the size is out of range.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecSetScanPaperSize(int sid, SIZE pPaperSize)
        {

            return _kRecSetScanPaperSize(sid, ref pPaperSize);
        }

        /// <summary>
        /// Sets the scan area.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pRect">[in] Address of the RECT structure that defines the rectangle area
        ///     to be scanned.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// RECERR_BadParameter AA parameter is a bad pointer, a null pointer, or a zero negative size.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface. 
        /// </returns>
        public static RECERR kRecSetScanArea(int sid, RECT pRect)
        {
            return _kRecSetScanArea(sid, ref pRect);
        }

        /// <summary>
        /// Starts scanning in the input device.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="pImgFile">[in] The handle to the temporary file name to which the scanned
        /// document images are stored.</param>
        /// <param name="ImgFileFormat">[in] The setting to select the file image format used if MIF_SAME_AS_DOC is used
        ///     for the iImageFileFormat parameter in the scan.ini file.</param>
        /// <param name="callback">[in] The callback function to be called during the scanning process.</param>
        /// <returns>
        /// RECERR_OK No errors occurred.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// RECERR_BadParameter The pImgFile parameter is a bad pointer, a null pointer, or improper image 
        /// file format.
        /// ERROR_ScannerNotInit Scanning Interface has not been successfully initialized. 
        /// ERROR_FileNotFound Could not open file Scanini.txt.
        /// RECERR_ScanDocumentFeederOnly Scanner supports only document feed operations.
        /// RECERR_ScanDocumentOptimizeFailed Paper optimization failed. This error code is reported only when 
        /// scanning source is an automatic document feeder and autodetection of page size is enabled.
        /// RECERR_ScanImageFileAccessFailed Could not access image file.
        /// RECERR_ScanOpenImageFailed Failed to load image in OPI.
        /// RECERR_ScanScanningCanceled Scanning session was canceled due to an error condition.
        /// RECERR_ScanScanningAborted Scanning session was aborted due to an error condition.
        /// RECERR_ScanScanDriverInitFailed Could not initialize the hardware scanner driver.
        /// RECERR_ScanScanDriverScanFailed Could not open the scanner driver.
        /// RECERR_ScanPageRejectFailed Page rejection failed.
        /// RECERR_ScanIncorrectScannerSelected Selected scanner is not supported or is unknown.
        /// RECERR_ScanNoPaperInScanner Check scanner for paper.
        /// RECERR_ScanNoPaperInFeeder Check feeder for paper.
        /// RECERR_OutOfMemory There is not enough memory to complete the operation.
        /// RECERR_TWAINOperationNotSupported The operation is not supported by the current scanner interface.
        /// </returns>
        public static RECERR kRecScanPages(int sid, string pImgFile, IMF_FORMAT ImgFileFormat, ONETOUCH_CB callback)
        {
            RECERR ret = RECERR.API_ERROR_ERR;
            using (callback)
            {
                ONETOUCH_CB.CallBackDelegate callbackDelegate = null;
                if (callback != null)
                {
                    callbackDelegate = new ONETOUCH_CB.CallBackDelegate(callback.OneTouchCallBack);
                }
                ret = _kRecScanPages(sid, pImgFile, ImgFileFormat, callbackDelegate, IntPtr.Zero);
            }
            return ret;
        }

        #endregion // Scanning Interface
        #region Configuration Table

        /// <summary>
        /// Returns a sett node handle defined by a path name.
        /// </summary>
        /// <param name="root_of_query">[in] Root of a sett node handle.</param>
        /// <param name="symb_name">[in] The path name of a sett node.</param>
        /// <param name="ret_handle">[out] The handle of the desired sett node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The sett node handle is not valid.
        /// RECERR_NoSetting Nonexistent setting.
        /// </returns>
        public static RECERR kRecSettingGetHandle(IntPtr root_of_query, string symb_name, ref IntPtr ret_handle)
        {
            return _kRecSettingGetHandle(root_of_query, symb_name, out ret_handle, IntPtr.Zero);
        }

        /// <summary>
        /// Determines whether the settings file has a specified sett node.
        /// </summary>
        /// <param name="symb_name">[in] Path name of a sett node handle.</param>
        /// <param name="ret_handle">[out] Pointer to the sett handle.</param>
        /// <param name="has_setting">[out] Returns true if the setting node is available.  Otherwise is false.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetHandle(string symb_name, out IntPtr ret_handle, [MarshalAs(UnmanagedType.Bool)] out bool has_setting)
        {
            return kRecSettingGetHandle(IntPtr.Zero, symb_name, out ret_handle, out has_setting);
        }

        /// <summary>
        /// Returns a sett node handle defined by a path name.
        /// </summary>
        /// <param name="symb_name">[in] Path name of a sett node handle.</param>
        /// <param name="ret_handle">[out] Handle of the desired sett node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The sett node handle is not valid.
        /// RECERR_NoSetting Nonexistent setting.
        /// </returns>
        public static RECERR kRecSettingGetHandle(string symb_name, ref IntPtr ret_handle)
        {
            return _kRecSettingGetHandle(IntPtr.Zero, symb_name, out ret_handle, IntPtr.Zero);
        }
        
        /// <summary>
        /// Gets the name of a specified SETT node.
        /// </summary>
        /// <param name="node">[in] Handle of a SETT node.</param>
        /// <param name="the_name">[out] Name of a SETT node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The Sett node handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetName(IntPtr node, out string the_name)
        {
            IntPtr ptrName;
            var result = _kRecSettingGetName(node, out ptrName);
            the_name = Marshal.PtrToStringAnsi(ptrName);
            return result;
        }

        /// <summary>
        /// Gets the first SETT node belonging to a specified handle.
        /// </summary>
        /// <param name="the_parent">[in] Handle of a SETT node.</param>
        /// <param name="the_child">[out] Handle of the first child SETT node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECREC_BadProject The sett node handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetFirstChild(IntPtr the_parent, ref IntPtr the_child)
        {
            return kRecSettingGetNextChild(the_parent, IntPtr.Zero, ref the_child);
        }

        /// <summary>
        /// Gets the current string value of a character SETT node.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="sett">[in] A handle of a sett node handle defined by kRecSettingGetHandle.</param>
        /// <param name="the_value">[out] char string value of a SETT node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The sett node handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetString(int sid, IntPtr sett, ref string the_value)
        {
            IntPtr ptrValue;
            var result = _kRecSettingGetString(sid, sett, out ptrValue);
            the_value = Marshal.PtrToStringAnsi(ptrValue);
            return result;
        }

        /// <summary>
        /// Gets the unicode string value of a specified sett node.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="sett">[in] Handle of a sett node defined by kRecSettingGetHandle.</param>
        /// <param name="the_value">[out] Unicode string value of a SETT node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The sett node handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetUString(int sid, IntPtr sett, ref string the_value)
        {
            IntPtr ptrValue;
            var result = _kRecSettingGetUString(sid, sett, out ptrValue);
            the_value = Marshal.PtrToStringUni(ptrValue);
            return result;
        }

        /// <summary>
        /// Gets an array of 32-bit signed integers from a specified sett node.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="sett">[in] Handle of a sett node defined by kRecSettingGetHandle.</param>
        /// <param name="the_value">[out] Array of integer values of a sett node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// RECERR_BadParameter A parameter is bad.
        /// </returns>
        public static RECERR kRecSettingGetIntArray(int sid, IntPtr sett, out int[] the_value)
        {
            IntPtr ptrValue;
            RECERR result = _kRecSettingGetIntArray(sid, sett, out ptrValue);
            if (result == RECERR.RECERR_OK)
            {
                int count = 0;
                result = kRecSettingGetSizeOfArray(sett, out count);
                the_value = new int[count];
                Marshal.Copy(ptrValue, the_value, 0, count);
            }
            else
            {
                the_value = null;
            }
            return result;
        }

        /// <summary>
        /// Gets an array of double precision floating point numbers from a specified sett node.
        /// </summary>
        /// <param name="sid">[in] Session id of the caller.</param>
        /// <param name="sett">[in] Handle of a sett node defined by kRecSettingGetHandle.</param>
        /// <param name="the_value">[out] Array of double values of a sett node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// API_ERROR_ERR Session is bad or have timed out.
        /// RECERR_BadParameter A parameter is bad.
        /// </returns>
        public static RECERR kRecSettingGetDoubleArray(int sid, IntPtr sett, ref double[] the_value)
        {
            IntPtr ptrValue;
            RECERR result = _kRecSettingGetDoubleArray(sid, sett, out ptrValue);
            if (result == RECERR.RECERR_OK)
            {
                int count = 0;
                result = kRecSettingGetSizeOfArray(sett, out count);
                the_value = new double[count];
                Marshal.Copy(ptrValue, the_value, 0, count);
            }
            else
            {
                the_value = null;
            }
            return result;
        }

        /// <summary>
        /// Gets a default string value of a specified node.
        /// </summary>
        /// <param name="sett">[in] Handle of a sett node defined by kRecSettingGetHandle.</param>
        /// <param name="the_default">[out] Default string value of a SETT node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The sett node handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetStringDefault(IntPtr sett, ref string the_default)
        {
            IntPtr ptrDefault;
            var result = _kRecSettingGetStringDefault(sett, out ptrDefault);
            the_default = Marshal.PtrToStringAnsi(ptrDefault);
            return result;
        }

        /// <summary>
        /// Gets a default Unicode string value of a specified sett node.
        /// </summary>
        /// <param name="sett">[in] Handle of a sett node defined by kRecSettingGetHandle.</param>
        /// <param name="the_default">[out] Default Unicode string value of a sett node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The sett node handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetUStringDefault(IntPtr sett, ref string the_default)
        {
            IntPtr ptrDefault;
            var result = _kRecSettingGetUStringDefault(sett, out ptrDefault);
            the_default = Marshal.PtrToStringUni(ptrDefault);
            return result;
        }

        /// <summary>
        /// Gets a default array of 32-bit signed integers from a specified sett node.
        /// </summary>
        /// <param name="sett">[in] The address of a sett node handle defined by kRecSettingGetHandle.</param>
        /// <param name="the_value">[out] Array of specified values of a sett node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The sett node handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetIntArrayDefault(IntPtr sett, out int[] the_value)
        {
            IntPtr ptrValue;
            RECERR result = _kRecSettingGetIntArrayDefault(sett, out ptrValue);
            if (result == RECERR.RECERR_OK)
            {
                int count = 0;
                result = kRecSettingGetSizeOfArray(sett, out count);
                the_value = new int[count];
                Marshal.Copy(ptrValue, the_value, 0, count);
            }
            else
            {
                the_value = null;
            }
            return result;
        }

        /// <summary>
        /// Gets a default array of double precision floating point numbers from a specified sett node.
        /// </summary>
        /// <param name="sett">[in] The address of a sett node handle defined by kRecSettingGetHandle.</param>
        /// <param name="the_value">[out] Array of specified values of a sett node.</param>
        /// <returns>
        /// RECERR_OK No errors.
        /// RECERR_BadParameter A parameter is bad.
        /// RECERR_BadProject The sett node handle is not valid.
        /// </returns>
        public static RECERR kRecSettingGetDoubleArrayDefault(IntPtr sett, ref double[] the_value)
        {
            IntPtr ptrValue;
            RECERR result = _kRecSettingGetDoubleArrayDefault(sett, out ptrValue);
            if (result == RECERR.RECERR_OK)
            {
                int count = 0;
                result = kRecSettingGetSizeOfArray(sett, out count);
                the_value = new double[count];
                Marshal.Copy(ptrValue, the_value, 0, count);
            }
            else
            {
                the_value = null;
            }
            return result;
        }
        

        #endregion // Configuration Table
        #endregion // API function declarations
    }
}
