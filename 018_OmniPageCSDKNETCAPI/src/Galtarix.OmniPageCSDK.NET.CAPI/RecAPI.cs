using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security;
using System.Resources;
using System.Runtime.InteropServices;
using System.Drawing;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.CAPI
{
    //===================================================================================
    //
    //     RecAPI
    //
    //===================================================================================
    //
    // Summary
    // 
    //     Class the expose all RecAPI functions and Flat API functions.
    //
    //===================================================================================
    public sealed partial class RecAPI
    {
        //===================================================================================
        #region Functions from FlatAPI
        //===================================================================================

        //===================================================================================
        #region Attributes Group
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get the value of the attribute of a page's zone.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the zone.</param>
        /// <param name="nZone">Zone index.</param>
        /// <param name="key">Attribute key.</param>
        /// <param name="value">Reference of the string object the attribute value has been returned.</param>
        /// <returns>Return value can be either REC_OK, EMPTY_STRING or some error.</returns>
        public static RECERR kRecGetZoneAttribute(IntPtr hPage, int nZone, string key, out string value)
        {
            IntPtr val_ptr;
            RECERR rt = _kRecGetZoneAttributeW(hPage, nZone, key, out val_ptr);
            // The native string must be copied into a managed string before _kRecFree releases the
            // buffer below. Reversing the two steps would read freed memory. PtrToStringUni
            // returns null for IntPtr.Zero, so value is null when no string comes back. The copy
            // and the free happen whatever error code was returned.
            value = Marshal.PtrToStringUni(val_ptr);
            _kRecFree(val_ptr);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get the value of the attribute of a OCR page's zone.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the zone.</param>
        /// <param name="nZone">Zone index.</param>
        /// <param name="key">Attribute key.</param>
        /// <param name="value">Reference of the string object the attribute value has been returned.</param>
        /// <returns>Return value can be either REC_OK, EMPTY_STRING or some error.</returns>
        public static RECERR kRecGetOCRZoneAttribute(IntPtr hPage, int nZone, string key, out string value)
        {
            IntPtr val_ptr;
            RECERR rt = _kRecGetOCRZoneAttributeW(hPage, nZone, key, out val_ptr);
            value = Marshal.PtrToStringUni(val_ptr);
            _kRecFree(val_ptr);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Given a key search the next attribute key in a collection of key/value pairs of a  page's zone.    
        /// </summary>
        /// <param name="hPage">Handle to the page contains the zone.</param>
        /// <param name="nZone">Zone index.</param>
        /// <param name="prevkey">Previous keyword of attribute.</param>
        /// <param name="key">Reference of the string object the next attribute key has been returned.</param>
        /// <param name="value">Reference of the string object the attribute value has been returned.</param>
        /// <returns>Return value can be either REC_OK, EMPTY_STRING or some error.</returns>
        public static RECERR kRecGetNextZoneAttribute(IntPtr hPage, int nZone, string prevkey, out string key, out string value)
        {
            IntPtr key_ptr, val_ptr;
            RECERR rt = _kRecGetNextZoneAttributeW(hPage, nZone, prevkey, out key_ptr, out val_ptr);
            // Both strings are copied before either buffer is freed. Each pointer is freed
            // independently, even if the other conversion produced null.
            key = Marshal.PtrToStringUni(key_ptr);
            value = Marshal.PtrToStringUni(val_ptr);
            _kRecFree(key_ptr);
            _kRecFree(val_ptr);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Given a key search the next attribute key in a collection of key/value pairs of a OCR page's zone.       
        /// </summary>
        /// <param name="hPage">Handle to the page contains the zone.</param>
        /// <param name="nZone">Zone index.</param>
        /// <param name="prevkey">Previous keyword of attribute.</param>
        /// <param name="key">Reference of the string object the next attribute key has been returned.</param>
        /// <param name="value">Reference of the string object the attribute value has been returned.</param>
        /// <returns>Return value can be either REC_OK, EMPTY_STRING or some error.</returns>
        public static RECERR kRecGetNextOCRZoneAttribute(IntPtr hPage, int nZone, string prevkey, out string key, out string value)
        {
            IntPtr key_ptr, val_ptr;
            RECERR rt = _kRecGetNextOCRZoneAttributeW(hPage, nZone, prevkey, out key_ptr, out val_ptr);
            key = Marshal.PtrToStringUni(key_ptr);
            value = Marshal.PtrToStringUni(val_ptr);
            _kRecFree(key_ptr);
            _kRecFree(val_ptr);
            return rt;
        }

        //
        #endregion
        //
        //===================================================================================
        #region FormRec Group
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns the text of the OCR zone identified by the zone index.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="hPage">Handle to the Page.</param>
        /// <param name="nZone">Zone Index.</param>
        /// <param name="Buffer">Reference of string object the Zone text.</param>
        /// <returns>Return Code.</returns>
        public static RECERR kRecGetOCRZoneText(int sid, IntPtr hPage, int nZone, out string Buffer)
        {
            IntPtr bufptr;
            int bufSize = 0;

            // The text is read up to its NUL terminator. The returned size is not used to bound
            // it.
            RECERR rt = _kRecGetOCRZoneText(sid, hPage, nZone, out bufptr, out bufSize);
            Buffer = Marshal.PtrToStringUni(bufptr);
            _kRecFree(bufptr);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Loads the set of form templates from the specified library and a specified session.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="pTmplLib">The path of the library or a specification.</param>
        /// <param name="bLoadSTS">If true and STS files, with the same name as the FRM, exists, the function will load Vertical structure auxiliary files. </param>
        /// <param name="pphFormTmplArray">Returned list of handles to the form templates.</param>
        /// <returns>Return Value.</returns>
        public static RECERR kRecLoadFormTemplateLibrary(int sid, string pTmplLib, bool bLoadSTS, out IntPtr[] pphFormTmplArray)
        {

            IntPtr val_ptr;
            int Cnt;
            RECERR rt = _kRecLoadFormTemplateLibraryW(sid, pTmplLib, bLoadSTS, out val_ptr, out Cnt);
            // The returned list is read only on REC_OK. On any other code the output is null and
            // val_ptr is neither read nor freed.
            if (rt == RECERR.REC_OK)
            {
                pphFormTmplArray = new IntPtr[Cnt];
                // Handle width follows the process bitness, 4 or 8 bytes. Handle i is read at
                // offset i times size, so handle 3 is at byte 12 in a 32-bit process and byte 24
                // in a 64-bit one.
                int size = Marshal.SizeOf(typeof(IntPtr));
                for (int i = 0; i < Cnt; i++)
                {
                    pphFormTmplArray[i] = Marshal.ReadIntPtr(val_ptr, i * size);
                }
                // This frees only the native list that carried the handles. The handle values
                // copied out above are what kRecFreeFormTemplateArray later receives.
                _kRecFree(val_ptr);
            }
            else
                pphFormTmplArray = null;
            return rt;
        }


        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Frees the array of form templates handles.
        /// </summary>
        /// <param name="hFormTmplArray">The list of form template handles to be released.</param>
        /// <returns>Returns REC_OK if the function run successfully or some error code in case of error.</returns>
        public static RECERR kRecFreeFormTemplateArray([In, Out] IntPtr[] hFormTmplArray)
        {
            // hFormTmplArray must not be null, because its Length is read before the call.
            return _kRecFreeFormTemplateArray(hFormTmplArray, hFormTmplArray.Length, false);
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Gets the information from the Form template.
        /// </summary>
        /// <param name="hFormTmpl">Handle to the Form template.</param>
        /// <param name="FullName">Reference of the string object the Form template’s full name is returned</param>
        /// <param name="FormPath">Reference of the string object the FRM file path is returned.</param>
        /// <param name="FormPage">FRM file page where this Form template was generated.</param>
        /// <returns>Return value can be REC_OK or some error.</returns>
        public static RECERR kRecGetFormTemplateInfo(IntPtr hFormTmpl, out string FullName, out string FormPath, out int FormPage)
        {

            IntPtr full_ptr, form_ptr;
            RECERR rt = _kRecGetFormTemplateInfoW(hFormTmpl, out full_ptr, out form_ptr, out FormPage);
            FullName = Marshal.PtrToStringUni(full_ptr);
            FormPath = Marshal.PtrToStringUni(form_ptr);
            _kRecFree(full_ptr);
            _kRecFree(form_ptr);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Gets the Form Name of the Template that fits best with a particular page (if you have executed the function CCRecFindFormTemplate.)
        /// </summary>
        /// <param name="hPage">Handle to the Page.</param>
        /// <param name="ppFormFieldName">Reference of the string object the Form Field Name is returned.</param>
        /// <returns>Return value can be REC_OK or some error.</returns>
        public static RECERR kRecGetFormTemplateName(IntPtr hPage, out string ppFormFieldName)
        {
            IntPtr ppFFName;

            RECERR rt = _kRecGetFormTemplateNameW(hPage, out ppFFName);
            ppFormFieldName = Marshal.PtrToStringUni(ppFFName);
            _kRecFree(ppFFName);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Identifies the form template that fits best with a particular page.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="hPage">Handle to the Page.</param>
        /// <param name="hFormTmplArray">The list of the previously loaded templates; if this is NULL, all available templates (from the global template libraries) are used.</param>
        /// <param name="hFormTmplCollection">An in-out parameter of a handle to a list of templates in FRM files. Passed in, it specifies the list of FRM templates in which the function will search for the match. If the parameter is NULL, all FRM templates will be examined. If the function is successful, hFormTmplCollection returns a handle to the list of templates sorted in descending order by their similarity to the page. The native function retains ownership of the returned handle; you must release the handle by passing it to kRecFreeFormTemplateArray if the hFormTmplCollection parameter was NULL, or CFRecFindFormTemplateResult if the hFormTmplCollection parameter is not NULL.</param>
        /// <param name="BestMatchingId">Handle to the Form template that fits best with this Page.</param>
        /// <param name="Confidence">Level of confidence (percentage) of the best form template matching.</param>
        /// <param name="nMatching">The number of the matching templates.</param>
        /// <returns>REC_OK , TOP_WINDOW_NOT_FOUND_ERR or some error.</returns>
        public static RECERR kRecFindFormTemplate(int sid, IntPtr hPage, [In] IntPtr[] hFormTmplArray, out IntPtr hFormTmplCollection, out IntPtr BestMatchingId, out int Confidence, out int nMatching)
        {
            // A null array is passed through together with a count of 0. Per the parameter
            // description, that makes the search use all templates from the global libraries.
            int nTmpl = hFormTmplArray != null ? hFormTmplArray.Length : 0;
            // A null path together with -1 for both the first and last page requests the whole set
            // without restricting it to one FRM file.
            return _kRecFindFormTemplateW(sid, hPage, hFormTmplArray, nTmpl, null, -1, -1, out hFormTmplCollection, out BestMatchingId, out Confidence, out nMatching);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Scans the form template library specified by pszFormPath until it finds a template that matches the image in the page.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="hPage">Handle to the Page.</param>
        /// <param name="hFormTmplArray">The list of the previously loaded templates; if this is NULL, all available templates (from the global template libraries) are used.</param>
        /// <param name="FormPath">Path of file whose templates are known and match working page.</param>
        /// <param name="LastPage">Is first and last page number which invokes matching in file templates set, if both parameters equal –1, then the whole file is processed.</param>
        /// <param name="hFormTmplCollection">An in-out parameter of a handle to a list of templates in FRM files. Passed in, it specifies the list of FRM templates in which the function will search for the match. If the parameter is NULL, all FRM templates will be examined. If the function is successful, hFormTmplCollection returns a handle to the list of templates sorted in descending order by their similarity to the page. The native function retains ownership of the returned handle; you must release the handle by passing it to kRecFreeFormTemplateArray if the hFormTmplCollection parameter was NULL, or CFRecFindFormTemplateResult if the hFormTmplCollection parameter is not NULL.</param>
        /// <param name="BestMatchingId"> Matching handle to the best template from matched template collection.</param>
        /// <param name="Confidence">Level of confidence (percentage) of the best form template matching.</param>
        /// <param name="nMatching">The number of the matching templates.</param>
        /// <returns> REC_OK , TOP_WINDOW_NOT_FOUND_ERR or some error.</returns>
        public static RECERR kRecFindFormTemplate(int sid, IntPtr hPage, [In] IntPtr[] hFormTmplArray, string FormPath, int FirstPage, int LastPage, out IntPtr hFormTmplCollection, out IntPtr BestMatchingId, out int Confidence, out int nMatching)
        {
            int nTmpl = hFormTmplArray != null ? hFormTmplArray.Length : 0;
            return _kRecFindFormTemplateW(sid, hPage, hFormTmplArray, nTmpl, FormPath, FirstPage, LastPage, out hFormTmplCollection, out BestMatchingId, out Confidence, out nMatching);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Provides serialized information of the matching templates.
        /// </summary>
        /// <param name="hFormTmplCollection">Handle to a collection of matching templates as returned by kRecFindFormTemplate.</param>
        /// <param name="pInfo">Reference of the string that that receives the returned serialized matching template information as an array of 16-bit Unicode characters with a NULL terminator..</param>
        /// <returns> REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetFindFormTemplateInfo(IntPtr hFormTmplCollection, out string pInfo)
        {
            IntPtr bufInfo;
            RECERR rt = _kRecGetFindFormTemplateInfoW(hFormTmplCollection, out bufInfo);
            pInfo = Marshal.PtrToStringUni(bufInfo);
            _kRecFree(bufInfo);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get information about page and template by given long pointer.(Form Templates for Recognition has to be found by calling kRecFindFormTemplate first.)
        /// </summary>
        /// <param name="MatchId">Long pointer ID that is returned after searching pages (kRecFindFormTemplate)associated with templates (kRecLoadFormTemplateLibrary).</param>
        /// <param name="FullName">The string that identifies the page for the form template registered in library.</param>
        /// <param name="FormPath">The string name of returned path.</param>
        /// <param name="FormPage">The returned index of the page.</param>
        /// <param name="PageCount">The returned index of the page count.</param>
        /// <returns>Returns REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetMatchingInfo(IntPtr MatchId, out string FullName, out string FormPath, out int FormPage, out int PageCount)
        {
            IntPtr pFullName, pFormPath;

            RECERR rt = _kRecGetMatchingInfoW(MatchId, out pFullName, out pFormPath, out FormPage, out PageCount);
            FullName = Marshal.PtrToStringUni(pFullName);
            FormPath = Marshal.PtrToStringUni(pFormPath);
            _kRecFree(pFullName);
            _kRecFree(pFormPath);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get page and template info by look up using given long pointer.(Form Templates for Recognition has to be found by calling kRecFindFormTemplate first.)
        /// </summary>
        /// <param name="MatchId">Long pointer ID that is returned after searching pages(kRecFindFormTemplate) associated with templates(kRecLoadFormTemplateLibrary).</param>
        /// <param name="FullName">The string that identifies the page  for the form template registered in library.</param>
        /// <param name="FormPath">The string name of returned path.</param>
        /// <param name="FormPage">The returned index of the page.</param>
        /// <returns>Returns REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetMatchingInfo(IntPtr MatchId, out string FullName, out string FormPath, out int FormPage)
        {
            IntPtr pFullName, pFormPath;
            // IntPtr.Zero stands where the four-argument overload takes an out parameter, so no
            // page count is requested.
            RECERR rt = _kRecGetMatchingInfoW(MatchId, out pFullName, out pFormPath, out FormPage, IntPtr.Zero);
            FullName = Marshal.PtrToStringUni(pFullName);
            FormPath = Marshal.PtrToStringUni(pFormPath);
            _kRecFree(pFullName);
            _kRecFree(pFormPath);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get page and template info by look up using given long pointer.(Form Templates for Recognition has to be found by calling kRecFindFormTemplate first.
        /// </summary>
        /// <param name="MatchId">Long pointer ID that is returned after searching pages (kRecFindFormTemplate) associated with templates(kRecLoadFormTemplateLibrary).</param>
        /// <param name="FullName">The string that identifies the page for the form template registered in library.</param>
        /// <returns>Return REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetMatchingInfo(IntPtr MatchId, out string FullName)
        {
            IntPtr pFullName;
            // Only the full name is requested. The path, page and page-count slots are passed as
            // null pointers.
            RECERR rt = _kRecGetMatchingInfoW(MatchId, out pFullName, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            FullName = Marshal.PtrToStringUni(pFullName);
            _kRecFree(pFullName);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Set CEDMARK by index to page in table comb cells.       
        /// </summary>
        /// <param name="hPage">Handle to the page contains cell attributes.</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="xZone">Zone index.</param>
        /// <param name="pCells">Cell attribute array.</param>
        /// <returns>Return value can be either REC_OK, or err_exist_error.</returns>
        public static RECERR kRecSetCombCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, COMB_CELL_INFO[] pCells)
        {
            IntPtr cellsPtr = IntPtr.Zero;
            RECERR rt = RECERR.REC_OK;
            int numCells = 0;
            try
            {
                // With a null array, cellsPtr stays IntPtr.Zero and numCells stays 0. The native
                // call then receives a null pointer with a zero count.
                if (pCells != null)
                {
                    // The buffer is one contiguous block of Length times the unmanaged element
                    // size. For 3 cells of 24 bytes that is 72 bytes. It is released in the
                    // finally block, never by the native side.
                    cellsPtr = Marshal.AllocHGlobal(pCells.Length * Marshal.SizeOf(typeof(COMB_CELL_INFO)));
                    IntPtr temp = cellsPtr;
                    for (int i = 0; i < pCells.Length; i++)
                    {
                        // The false argument tells the marshaler not to release fields of an old
                        // structure at the destination. The destination is freshly allocated,
                        // uninitialised memory, so there is nothing there to release.
                        Marshal.StructureToPtr(pCells[i], temp, false);
                        // The write pointer advances by the unmanaged size of one element, so the
                        // buffer is a packed array. Cell i sits at i times SizeOf; with a 24-byte
                        // element, cell 2 starts at byte 48. Going through long keeps the
                        // arithmetic correct in 64-bit processes.
                        temp = (IntPtr)((long)temp + Marshal.SizeOf(typeof(COMB_CELL_INFO)));
                    }
                    numCells = pCells.Length;
                }

                rt = _kRecSetCombCells(hPage, iiImg, xZone, cellsPtr, numCells);
            }
            catch (Exception)
            {
                rt = RECERR.API_ERROR_ERR;
            }
            finally
            {
                if (cellsPtr != IntPtr.Zero)
                    Marshal.FreeHGlobal(cellsPtr);
            }
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get CEDMARK by index from page number in comb cells.        
        /// </summary>
        /// <param name="hPage">Handle to the page contains cell attributes.</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="xZone">Zone index.</param>
        /// <param name="pCells">Cell attribute array.</param>
        /// <param name="pnCells">Return number of zmark's cell.</param>
        /// <returns>Return value can be either REC_OK, or err_exist_error.</returns>
        public static RECERR kRecGetCombCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, out COMB_CELL_INFO[] pCells, out int pnCells)
        {
            int numCells = 0;
            pCells = null;
            pnCells = 0;

            IntPtr cellsPtr;
            RECERR rt = _kRecGetCombCells(hPage, iiImg, xZone, out cellsPtr, out numCells);
            // Cells are read and the native buffer freed only when the count is positive. With
            // zero cells, pCells stays null and pnCells stays 0. The return code is not consulted
            // before reading.
            if (numCells > 0)
            {
                pCells = new COMB_CELL_INFO[numCells];
                IntPtr temp = cellsPtr;
                for (int i = 0; i < numCells; i++)
                {
                    pCells[i] = new COMB_CELL_INFO();
                    // This overload of PtrToStructure fills an existing object, so COMB_CELL_INFO
                    // has to be a reference type with a sequential or explicit layout. Each
                    // element is created just before it is filled.
                    Marshal.PtrToStructure(temp, pCells[i]);
                    temp = (IntPtr)((long)temp + Marshal.SizeOf(typeof(COMB_CELL_INFO)));
                }
                pnCells = numCells;

                _kRecFree(cellsPtr);
            }

            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Set user's zone to clean, and the user has corrected it.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the zone.</param>
        /// <param name="nZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <returns>Return REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecClearUserZoneFTEState(IntPtr hPage, int nZone)
        {
            // Clearing the state means setting it to FTE_ZONE_OK. No separate clear call is used.
            return _kRecSetUserZoneFTEState(hPage, nZone, FTE_ZONE_STATE.FTE_ZONE_OK);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get use or recognition status of zone.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the zone.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="pInfo">Reference of recognition status.</param>
        /// <param name="pNumModChar">Number of modified character.</param>
        /// <param name="ppDataRuleName">Reference string of DataRuleName</param>
        public static RECERR kRecGetOCRZoneFormRecognitionState(IntPtr hPage, int xZone, out FORMRECOGNITIONSTATE pInfo, out int pNumModChar, out string ppDataRuleName)
        {
            IntPtr DRName;
            RECERR rt = _kRecGetOCRZoneFormRecognitionState(hPage, xZone, out pInfo, out pNumModChar, out DRName);
            ppDataRuleName = Marshal.PtrToStringUni(DRName);
            _kRecFree(DRName);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get use or recognition status of zone.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the zone.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="pInfo">Reference of recognition status.</param>
        /// <param name="pNumModChar">Number of modified character.</param>
        public static RECERR kRecGetOCRZoneFormRecognitionState(IntPtr hPage, int xZone, out FORMRECOGNITIONSTATE pInfo, out int pNumModChar)
        {
            // The data-rule name slot is passed as a null pointer, so no string is returned and
            // nothing needs freeing here.
            return _kRecGetOCRZoneFormRecognitionState(hPage, xZone, out pInfo, out pNumModChar, IntPtr.Zero);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get use or recognition status of zone.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the zone.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="pInfo">Reference of recognition status.</param>
        public static RECERR kRecGetOCRZoneFormRecognitionState(IntPtr hPage, int xZone, out FORMRECOGNITIONSTATE pInfo)
        {
            // Only the recognition state is requested. The modified-character count and rule name
            // slots are null pointers.
            return _kRecGetOCRZoneFormRecognitionState(hPage, xZone, out pInfo, IntPtr.Zero, IntPtr.Zero);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns the error code and any additional information about the last error (possibly "success").
        /// </summary>
        /// <param name="ErrExt">Reference of additional error number.</param>
        /// <param name="ErrStr">Reference of descriptive string for error.</param>
        /// <returns>Return the error code.</returns>
        public static RECERR kRecGetLastError(out int ErrExt, out string ErrStr)
        {
            IntPtr ErrStrPtr;
            // The XML slot is passed as a null pointer, so only the descriptive string is
            // requested and freed.
            RECERR rt = _kRecGetLastErrorExW(out ErrExt, out ErrStrPtr, IntPtr.Zero);
            ErrStr = Marshal.PtrToStringUni(ErrStrPtr);
            _kRecFree(ErrStrPtr);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns the error code and any additional information about the last error (possibly "success").
        /// </summary>
        /// <param name="ErrExt">Reference of additional error number.</param>
        /// <param name="ErrStr">Reference of descriptive string for error.</param>
        /// <param name="ErrXml">Reference of some XML data.</param>
        /// <returns>Return the error code.</returns>
        public static RECERR kRecGetLastError(out int ErrExt, out string ErrStr, out string ErrXml)
        {
            IntPtr ErrStrPtr, ErrXmlPtr;
            RECERR rt = _kRecGetLastErrorExW(out ErrExt, out ErrStrPtr, out ErrXmlPtr);
            ErrStr = Marshal.PtrToStringUni(ErrStrPtr);
            ErrXml = Marshal.PtrToStringUni(ErrXmlPtr);
            _kRecFree(ErrStrPtr);
            _kRecFree(ErrXmlPtr);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns the error code and any additional information about the last error (possibly "success").
        /// </summary>
        /// <param name="ErrStr">Reference of descriptive string for error.</param>
        /// <returns>Return the error code.</returns>
        public static RECERR kRecGetLastError(out string ErrStr)
        {
            IntPtr ErrStrPtr;
            // Neither the extended error number nor the XML is requested. Only the descriptive
            // string buffer comes back and is freed.
            RECERR rt = _kRecGetLastErrorExW(IntPtr.Zero, out ErrStrPtr, IntPtr.Zero);
            ErrStr = Marshal.PtrToStringUni(ErrStrPtr);
            _kRecFree(ErrStrPtr);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns the error code and any additional information about the last error (possibly "success").
        /// </summary>
        /// <param name="ErrExt">Reference of additional error number.</param>
        /// <returns>Return the error code.</returns>
        public static RECERR kRecGetLastError(out int ErrExt)
        {
            // No string buffers are requested, so nothing needs freeing.
            return _kRecGetLastErrorExW(out ErrExt, IntPtr.Zero, IntPtr.Zero);
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns the error code and any additional information about the last error (possibly "success").
        /// </summary>
        /// <returns>Return the error code.</returns>
        public static RECERR kRecGetLastError()
        {
            // All three output slots are null pointers, so only the error code itself is obtained.
            return _kRecGetLastErrorExW(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns the error additional information about the last error (possibly "success").
        /// </summary>
        /// <param name="ErrXml">Reference of some XML data.</param>
        public static RECERR kRecGetLastErrorEx(out string ErrXml)
        {
            IntPtr ErrXmlPtr;
            // Only the XML is requested. The extended number and descriptive string slots are null
            // pointers.
            RECERR rt = _kRecGetLastErrorExW(IntPtr.Zero, IntPtr.Zero, out ErrXmlPtr);
            ErrXml = Marshal.PtrToStringUni(ErrXmlPtr);
            _kRecFree(ErrXmlPtr);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        ///  Returns the error text for the error passed.
        /// </summary>
        /// <param name="re">RECERR value.</param>
        /// <param name="pErrSym">Receives error's symbolic code as returned by kRecGetErrorInfo.</param>
        /// <returns>If the function succeeds, the return value is a pointer to a RETCODEINFO structure. Read-only access. If the function fails, the return value is NULL.</returns>
        public static RETCODEINFO kRecGetErrorInfo(RECERR re, out string pErrSym)
        {
            IntPtr s_ptr;
            RETCODEINFO rt = _kRecGetErrorInfo(re, out s_ptr);
            // The symbolic name is read as ANSI, one byte per character, unlike the UTF-16 strings
            // elsewhere in this class.
            pErrSym = Marshal.PtrToStringAnsi(s_ptr);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Gets the text for a specified error code.
        /// </summary>
        /// <param name="errCode">Specifies the code of an error.</param>
        /// <param name="errLong">Long value passed as a parameter to the function causing the error.</param>
        /// <param name="errStr">Char string passed as parameter to the function causing the error.</param>
        /// <param name="errUIText">the text description of the error.</param>
        /// <returns>REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetErrorUIText(RECERR errCode, int errLong, string errStr, out string errUIText)
        {

            int bufSize = 0;
            // This is a two-call size query. The first call passes a null buffer so that bufSize
            // is filled with the required length, and its return code is ignored. The second call
            // fills a StringBuilder created with that capacity.
            _kRecGetErrorUIText(errCode, errLong, errStr, null, ref bufSize);
            StringBuilder sBuf = new StringBuilder(bufSize);
            RECERR rt = _kRecGetErrorUIText(errCode, errLong, errStr, sBuf, ref bufSize);
            // A terminating NUL counted in the returned length is dropped, so the string does not
            // end with '\0'. A buffer holding "Abc" plus the terminator has length 4 and becomes
            // "Abc".
            if (sBuf.Length > 0 && sBuf[sBuf.Length - 1] == 0)
                sBuf.Length--;
            errUIText = sBuf.ToString();
            return rt;
        }



        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get cell attributes by index from page number in table cells.
        /// </summary>
        /// <param name="hPage">Handle to the page contains cell attributes.</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="CellIndex">Cell index.</param>
        /// <param name="pCellInfo">Cell attribute information.</param>
        /// <returns> return value can be either REC_OK, or err_exist_error.</returns>
        public static RECERR kRecGetCellInfo(IntPtr hPage, IMAGEINDEX iiImg, int xZone, int CellIndex, out CELL_INFO pCellInfo)
        {
            // The CELL_INFO instance is created here and passed as an object for the native call
            // to fill. The caller receives that same instance.
            pCellInfo = new CELL_INFO();
            return _kRecGetCellInfo(hPage, iiImg, xZone, CellIndex, pCellInfo);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Split a cell horizontal or vertical.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the cell.</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="bVertical">If the value is true, it is a vertical split else the value is false.</param>
        /// <param name="pRect">Split cell rect.</param>
        /// <param name="Position">Point,If Position.x equal the value of pRect.left or pRect.right, it is vertical split, otherwise use Position.y as a horizontal split position.</param>
        /// <param name="LineWidth">Width of the alique splitter.</param>
        /// <param name="LineStyle">Style of the alique splitter.</param>
        /// <param name="lineColor">Color of the alique splitter.</param>
        /// <returns>Return value can be either REC_OK, or err_exist_error.</returns>
        public static RECERR kRecSplitCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, [MarshalAs(UnmanagedType.Bool)] bool bVertical, RECT pRect, POINT Position, int LineWidth, RLSTYLE LineStyle, int lineColor)
        {
            // pRect is a by-value parameter, so ref passes the local copy. Anything the native
            // call writes to the rectangle is not visible to the caller.
            return _kRecSplitCells(hPage, iiImg, xZone, bVertical, ref pRect, Position, LineWidth, LineStyle, lineColor);
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Merge two or more cells into one.If pRect=kRect(-1,-1,-1,-1), the entire table cells are to be merged.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the cell.</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="pRect">RECT value.</param>
        /// <returns>Return value can be either REC_OK, or err_exist_error.</returns>
        public static RECERR kRecMergeCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, RECT pRect)
        {
            // Only the local copy of pRect is passed by reference, so the caller's RECT is never
            // changed by this call. Per the summary, (-1,-1,-1,-1) merges all cells of the table.
            return _kRecMergeCells(hPage, iiImg, xZone, ref pRect);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get the name of recognition cell in given index.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the cell.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="cellIndex">The index of cell.</param>
        /// <param name="name">Reference of cell name.</param>
        /// <returns>Return REC_OK if no error, else return an error code.</returns>
        public static RECERR kRecGetCellName(IntPtr hPage, int xZone, int cellIndex, out string name)
        {
            IntPtr val_ptr = IntPtr.Zero;
            // A null pointer from the native call gives a null name.
            RECERR rt = _kRecGetCellName(hPage, xZone, cellIndex, out val_ptr);
            name = Marshal.PtrToStringUni(val_ptr);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get the name of OCR recognition cell in given index.
        /// </summary>
        /// <param name="hPage">Handle to the page contains the cell.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="cellIndex">The index of cell.</param>
        /// <param name="name">Reference of cell name.</param>
        /// <returns>Return REC_OK if no error, else return an error code.</returns>
        public static RECERR kRecGetOCRCellName(IntPtr hPage, int xZone, int cellIndex, out string name)
        {
            IntPtr val_ptr = IntPtr.Zero;
            RECERR rt = _kRecGetOCRCellName(hPage, xZone, cellIndex, out val_ptr);
            name = Marshal.PtrToStringUni(val_ptr);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// This allows to get text of the any zone of recognized table cell by index (nCell) corresponding to the internal table structure. 
        /// After zonal OCR is completed this is the only way to obtain recognized text for the individual table cell result details can be found 
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="hPage">Handle of recognized page.</param>
        /// <param name="nZone">Zone Index.</param>
        /// <param name="nCell">Cell Index.</param>
        /// <param name="cellText">Text of the cell.</param>
        /// <returns>EMPTY_STRING, TOP_WINDOW_NOT_FOUND_ERR, UNRECOGNISED_ERR, else return the underlying error code.</returns>
        public static RECERR kRecGetOCRTableCellText(int sid, IntPtr hPage, int nZone, int nCell, out string cellText)
        {
            IntPtr val_ptr = IntPtr.Zero;
            int cnt = 0;
            // The cell text is copied before its buffer is freed. A null pointer yields a null
            // string.
            RECERR rt = _kRecGetOCRTableCellText(sid, hPage, nZone, nCell, out val_ptr, out cnt);
            cellText = Marshal.PtrToStringUni(val_ptr);
            _kRecFree(val_ptr);
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Set or change cell attribute in page number, zone image and zone index. Note: Cells in a specified table(zone) should not a overlap.
        /// </summary>
        /// <param name="hPage">Handle to the page contains cell info.</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="pCells">Cell Information struct.</param>
        /// <returns>EMPTY_STRING or some error code.</returns>
        public static RECERR kRecSetCells(IntPtr hPage, IMAGEINDEX iiImg, int xZone, CELL_INFO[] pCells)
        {
            // Each public CELL_INFO is converted into the internal layout that is sent to native
            // code. A null pCells throws NullReferenceException before any native call is made.
            CELL_INFO_Internal[] cell_Internals = new CELL_INFO_Internal[pCells.Length];
            for (int i = 0; i < pCells.Length; i++)
                cell_Internals[i] = new CELL_INFO_Internal(pCells[i]);
            return _kRecSetCells(hPage, iiImg, xZone, cell_Internals, cell_Internals.Length);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get array of horizontal splitters in attribute of cells.
        /// </summary>
        /// <param name="hPage">Handle to the page contains cell info.</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="splitters">Receives an array of horizontal splitters int.</param>
        /// <returns>EMPTY_STRING or some error code.</returns>
        public static RECERR kRecGetHSplitters(IntPtr hPage, IMAGEINDEX iiImg, int xZone, out int[] splitters)
        {
            IntPtr res_ptr;
            int cnt = 0;
            RECERR rt = _kRecGetHSplitters(hPage, iiImg, xZone, out res_ptr, out cnt);
            // splitters is never null. It is an empty array when cnt is 0, and the native buffer
            // is freed only when something was copied.
            splitters = new int[cnt];
            if (cnt > 0)
            {
                // Marshal.Copy copies cnt 32-bit values, so 3 splitters copy 12 bytes.
                Marshal.Copy(res_ptr, splitters, 0, cnt);
                _kRecFree(res_ptr);
            }
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Get array of vertical splitters in attribute of cells.
        /// </summary>
        /// <param name="hPage">Handle to the page contains cell info.</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="xZone">Zone index. 1-st required to be "1" - for every OCR zone SDK assigns symmetric search zone.</param>
        /// <param name="splitters">Receives an array of vertical splitters int.</param>
        /// <returns>EMPTY_STRING or some error code.</returns>
        public static RECERR kRecGetVSplitters(IntPtr hPage, IMAGEINDEX iiImg, int xZone, out int[] splitters)
        {
            IntPtr res_ptr;
            int cnt = 0;
            RECERR rt = _kRecGetVSplitters(hPage, iiImg, xZone, out res_ptr, out cnt);
            // The vertical splitters follow the same rule as the horizontal ones. The result is an
            // empty array for a zero count, and the native buffer is freed only when cnt is
            // positive.
            splitters = new int[cnt];
            if (cnt > 0)
            {
                Marshal.Copy(res_ptr, splitters, 0, cnt);
                _kRecFree(res_ptr);
            }
            return rt;
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Recognizes given page.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="hPage">Handle to the page to be recognized.</param>
        /// <returns>Return code.</returns>
        public static RECERR kRecRecognize(int sid, IntPtr hPage)
        {
            // The cast picks the overload that takes a string, since a bare null would fit more
            // than one overload.
            return kRecRecognize(sid, hPage, (string)null);
        }
        #endregion
        //
        //===================================================================================
        #region Handling of Letter Metrics group
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns the array of character metrics information. Each LETTER structure represents one letter metrics within the page.
        /// </summary>
        /// <param name="hPage">Handle to the page with letter metrics.</param>
        /// <param name="iiImage">Image id.</param>
        /// <param name="ppLetter">Receives pointer to the array of LETTER structures.</param>
        /// <returns>Returns REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetLetters(IntPtr hPage, IMAGEINDEX iiImage, out LETTER[] ppLetter)
        {
            int lpCount;
            IntPtr lpLetter;
            RECERR rt = _kRecGetLetters(hPage, iiImage, out lpLetter, out lpCount);
            // The array always has lpCount elements, so it is empty rather than null when there
            // are no letters. The native pointer is freed on every path.
            ppLetter = new LETTER[lpCount];
            IntPtr temp = lpLetter;
            for (int i = 0; i < lpCount; i++)
            {
                ppLetter[i] = new LETTER();
                // As with the comb cells, this PtrToStructure overload fills an existing LETTER
                // instance in place, so LETTER must be a class with a defined layout.
                Marshal.PtrToStructure(temp, ppLetter[i]);
                temp = (IntPtr)((long)temp + Marshal.SizeOf(typeof(LETTER)));
            }
            _kRecFree(lpLetter);

            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Adds character metrics information to the page or its document.
        /// </summary>
        /// <param name="towhere">Indicates whether to add character metrics to the document level or to the page level.</param>
        /// <param name="hPage">Handle to the page or its document (RecPageHandle or RecDocHandle).</param>
        /// <param name="iiImg">Image id.</param>
        /// <param name="lpLetter">Pointer to array of LETTER structures.</param>
        /// <returns>Returns REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecSetLetters(LETTERSTRENGTH towhere, IntPtr hPage, IMAGEINDEX iiImg, LETTER[] lpLetter)
        {
            IntPtr lpLetterPtr = IntPtr.Zero;
            RECERR rt = RECERR.REC_OK;
            try
            {
                if (lpLetter != null)
                {
                    // The buffer holds Length times SizeOf(LETTER) bytes and is owned here. The
                    // finally block releases it whether the native call returns normally or an
                    // exception is caught.
                    lpLetterPtr = Marshal.AllocHGlobal(lpLetter.Length * Marshal.SizeOf(typeof(LETTER)));
                    IntPtr temp = lpLetterPtr;
                    for (int i = 0; i < lpLetter.Length; i++)
                    {
                        // The false argument means the fresh AllocHGlobal block is not treated as
                        // holding a previous structure whose fields would need freeing.
                        Marshal.StructureToPtr(lpLetter[i], temp, false);
                        temp = (IntPtr)((long)temp + Marshal.SizeOf(typeof(LETTER)));
                    }
                    rt = _kRecSetLetters(towhere, hPage, iiImg, lpLetterPtr, lpLetter.Length);
                }
                else
                    rt = _kRecSetLetters(towhere, hPage, iiImg, IntPtr.Zero, 0);
            }
            catch (Exception)
            {
                // Marshaling or call exceptions are turned into API_ERROR_ERR rather than thrown
                // to the caller.
                rt = RECERR.API_ERROR_ERR;
            }
            finally
            {
                if (lpLetterPtr != IntPtr.Zero)
                    Marshal.FreeHGlobal(lpLetterPtr);
            }

            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns an array of shades of gray or colours used for marking characters in the image associated with the page.
        /// </summary>
        /// <param name="hPage">Handle to the page containing letter metrics.</param>
        /// <param name="ppColours">Receives the pointer to shades of gray or colours.</param>
        /// <returns>Returns REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetLetterPalette(IntPtr hPage, out uint[] ppColours)
        {
            int lpCount;
            IntPtr lpColour;

            RECERR rt = _kRecGetLetterPalette(hPage, out lpColour, out lpCount);
            ppColours = new uint[lpCount];
            // The byte count is the element size times the count, so 5 palette entries move 20
            // bytes.
            MoveMemory(ppColours, lpColour, Marshal.SizeOf(typeof(uint)) * lpCount);
            _kRecFree(lpColour);
            return rt;
        }

        #endregion
        //
        //===================================================================================
        #region IO Processing group
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// A utility routine to save recognition results to a text file.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="ahPage">Handle to the recognizable pages.</param>
        /// <param name="pFilename">Name of the file where the results are saved.</param>
        /// <returns>Return REC_OK if the operation succeeds with no errors, or some error value on failure.</returns> 
        public static RECERR kRecConvert2DTXT(int sid, IntPtr[] ahPage, string pFilename)
        {
            // ahPage must not be null, because its Length is read for the count.
            return _kRecConvert2DTXT(sid, ahPage, ahPage.Length, pFilename);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// A utility routine to save recognition results of a single page to a text file.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="ahPage">Handle to the recognizable page.</param>
        /// <param name="pFilename">Name of the file where the results are saved.</param>
        /// <returns>Return REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecConvert2DTXT(int sid, IntPtr ahPage, string pFilename)
        {
            // A single handle is wrapped in a one-element array, and the count is fixed at 1.
            IntPtr[] hPages = new IntPtr[] { ahPage };
            return _kRecConvert2DTXT(sid, hPages, 1, pFilename);
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// A utility routine to save recognition results to a text file,the difference to kRecConvert2DTXT is that iiImg parameter is added to specify the image to save.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="ahPage">Handle to the recognizable pages.</param>
        /// <param name="pFilename">Name of the file where the results are saved.</param>
        /// <returns>Return REC_OK if the operation succeeds with no errors, or some error value on failure.</returns> 
        public static RECERR kRecConvert2DTXTEx(int sid, IntPtr[] ahPage, IMAGEINDEX iiImg, string pFilename)
        {
            // The page count comes from the array length, so a null array throws before the native
            // call.
            return _kRecConvert2DTXTEx(sid, ahPage, ahPage.Length, iiImg, pFilename);
        }
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// A utility routine to save recognition results to a text file,the difference to kRecConvert2DTXT is that iiImg parameter is added to specify the image to save.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="ahPage">Handle to the recognizable pages.</param>
        /// <param name="pFilename">Name of the file where the results are saved.</param>
        /// <returns>Return REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecConvert2DTXTEx(int sid, IntPtr ahPage, IMAGEINDEX iiImg, string pFilename)
        {
            // As in kRecConvert2DTXT, the single page is sent as a one-element array with count 1.
            IntPtr[] hPages = new IntPtr[] { ahPage };
            return _kRecConvert2DTXTEx(sid, hPages, 1, iiImg, pFilename);
        }
        #endregion
        //
        //===================================================================================
        #region UnSupported APIs in .NET group
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Filters for a specific page characters that were recognized as possible variants of the character. Can be used only after recognition.
        /// </summary>
        /// <param name="hPage">Handle to the page.</param>
        /// <param name="ppChoices">Receives choice characters.</param>
        /// <returns>Returns REC_OK if the operation succeeds with non-empty string, or some error value on failure.</returns>
        public static RECERR kRecGetChoiceStr(IntPtr hPage, out char[] ppChoices)
        {
            int iCount;
            IntPtr lpTmp;
            RECERR rt = _kRecGetChoiceStr(hPage, out lpTmp, out iCount);
            // With a zero count the output is null, not an empty array, and the native pointer is
            // not freed.
            if (iCount != 0)
            {
                ppChoices = new char[iCount];
                // Marshal.Copy into a char array copies iCount 2-byte UTF-16 units, so iCount is a
                // character count, not a byte count.
                Marshal.Copy(lpTmp, ppChoices, 0, iCount);
                _kRecFree(lpTmp);
            }
            else
                ppChoices = null;
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Filters for a specific page characters that were recognized as possible variants of the character. Can be used only after recognition.
        /// </summary>
        /// <param name="hPage">Handle to the page.</param>
        /// <param name="ppSuggestions">Receives suggestion characters.</param>
        /// <returns>Returns REC_OK if the operation succeeds with non-empty string, or some error value on failure.</returns>
        public static RECERR kRecGetSuggestionStr(IntPtr hPage, out char[] ppSuggestions)
        {
            int iCount;
            IntPtr lpTmp;
            RECERR rt = _kRecGetSuggestionStr(hPage, out lpTmp, out iCount);
            // With a zero count ppSuggestions is null, and the native buffer is freed only when
            // characters were returned.
            if (iCount != 0)
            {
                ppSuggestions = new char[iCount];
                Marshal.Copy(lpTmp, ppSuggestions, 0, iCount);
                _kRecFree(lpTmp);
            }
            else
                ppSuggestions = null;
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Filters for a specific page font names that identified during recognition-stage font identification. Can be used only after recognition.
        /// </summary>
        /// <param name="hPage">Handle to the page.</param>
        /// <param name="ppFontFaces">Receives FontFaces.</param>
        /// <returns>Returns REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetFontFaceStr(IntPtr hPage, out char[] ppFontFaces)
        {
            int iCount;
            IntPtr lpTmp;
            RECERR rt = _kRecGetFontFaceStr(hPage, out lpTmp, out iCount);
            ppFontFaces = new char[iCount];
            for (int i = 0; i < iCount; i++)
            {
                // The font-face buffer is read one byte per character. Each byte is widened
                // straight to a char, so byte values map to U+0000 through U+00FF, and iCount
                // counts bytes.
                ppFontFaces[i] = (char)Marshal.ReadByte(lpTmp, i);
            }
            _kRecFree(lpTmp);
            return rt;
        }

        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Returns descriptive information about loaded OmniPage SDK recognition modules.
        /// </summary>
        /// <param name="ppModules">Receives pointer to array of the KRECMODULEINFO structures.</param>
        /// <returns>Returns REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecGetModulesInfo(ref KRECMODULEINFO[] ppModules)
        {
            IntPtr lpModules;
            UIntPtr count = UIntPtr.Zero;

            RECERR rt = _kRecGetModulesInfo(out lpModules, out count);
            // The native count is an unsigned pointer-sized value. It is narrowed to uint for the
            // array length and to int for the byte count.
            ppModules = new KRECMODULEINFO[(uint)count];
            MoveMemory(ppModules, lpModules, Marshal.SizeOf(typeof(KRECMODULEINFO)) * (int)(uint)count);
            return rt;
        }
        #endregion

        #region Functions for session and global "RecEngine state" group

        //===================================================================================
        #region Initialization and Termination group
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Sets or resets the callbacks used for stream I/O.
        /// </summary>
        /// <param name="api">Reference of callback function.</param>
        /// <returns>Returns REC_OK if the operation succeeds with no errors, or some error value on failure.</returns>
        public static RECERR kRecSetIOStreamHandler(IOStreamCB api)
        {
            // A null callback object unregisters the stream handlers. Otherwise every function
            // pointer is copied from the callback object into the native structure.
            if (api != null)
            {
                // The structure and its delegates are held in a static field so they stay
                // reachable for as long as the native side may call them. If this reference is
                // dropped while the callbacks are installed, the garbage collector can collect the
                // delegates, and a later native callback would then call into freed code.
                g_StreamAPI = new _IOSTREAM_CB();
                g_StreamAPI.o = api.ROpenStreamCallBack;
                g_StreamAPI.rread_stream = api.Rread_stream_fCallBack;
                g_StreamAPI.rwrite_stream = api.Rwrite_stream_fCallBack;
                g_StreamAPI.rtell_stream = api.Rtell_stream_fCallBack;
                g_StreamAPI.rseek_stream = api.Rseek_stream_fCallBack;
                g_StreamAPI.c = api.RCloseStreamCallBack;
                g_StreamAPI.raccess_stream = api.Raccess_stream_fCallBack;
                g_StreamAPI.rcommit_stream = api.Rcommit_stream_fCallBack;
                g_StreamAPI.rtrim_stream = api.Rtrim_stream_fCallBack;
                g_StreamAPI.i = api.Ris_stream_fCallBack;
                _kRecSetIOStreamCB(g_StreamAPI);
            }
            else
            {
                // Passing null to the native setter resets the stream callbacks. Clearing the
                // field releases the delegates that were kept alive for the previous registration.
                g_StreamAPI = null;
                _kRecSetIOStreamCB(null);
            }

            // Both paths return REC_OK whatever the native setter did.
            return RECERR.REC_OK;
        }
        //
        #endregion
        //
        //===================================================================================
        #region Monitoring group
        //
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Define a callback for monitoring of recognition stages.
        /// </summary>
        /// <param name="sid">Session Identifier.</param>
        /// <param name="callback">Call is used to install specialized callback that will be called to monitor progress of the  recognition, to indicate a progress of the operations and to enable an interruption of the operation when needed.</param>
        /// <returns>In normal case it should return always REC_OK since all possible things done as intended except specified by callback vituall method.</returns> 
        public static RECERR kRecSetCBProgMon(int sid, PROGMON_CB callback)
        {
            if (callback == null)
            {
                // Clearing the callback removes the session's delegate from the table and
                // unregisters it with null pointers. The delegate is no longer kept alive by this
                // class after that.
                progressMonitors.Remove(sid);
                return _kRecSetCBProgMon(sid, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                // A fresh delegate is built on every call and wraps the callback object's method.
                // It is this delegate, not the callback object, that the native side ends up
                // calling.
                PROGMON_CB.CallBackDelegate cb = new PROGMON_CB.CallBackDelegate(callback.ProgressMonitorCallBack);
                // Storing the delegate per session keeps it reachable while native code holds the
                // function pointer. A second call for the same sid replaces the earlier entry, so
                // only the latest delegate for that session is kept alive. The entry is stored
                // before the native registration, so it is already reachable when the first
                // callback can arrive.
                progressMonitors[sid] = cb;
                return _kRecSetCBProgMon(sid, cb, IntPtr.Zero);
            }

        }
        #endregion
        #endregion

        #endregion
    }
}
