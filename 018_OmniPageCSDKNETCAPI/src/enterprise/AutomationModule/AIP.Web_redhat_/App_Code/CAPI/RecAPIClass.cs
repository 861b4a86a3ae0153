/*
 * Wraps the recognition engine's `_kRec…` entry points so managed callers can pass ordinary
 * arrays, structs and delegates. Optional rectangle and size arguments become overload pairs: one
 * passes the value by reference, the other passes `IntPtr.Zero`. Engine-allocated results are
 * copied into managed arrays or `Bitmap` objects and the engine buffer is then released with
 * `_kRecFree`: the error list, image areas and detected holes. File name lists are copied into
 * unmanaged memory for the call and freed in `finally` blocks. The remaining helpers pack and
 * unpack 32-bit color values with red in the low byte.
 */
namespace Galtarix.OmniPageCSDK.CAPI
{
    using Galtarix.OmniPageCSDK.ArgTypes;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Runtime.InteropServices;

    public sealed partial class RecAPI
    {
        /// <summary>
        /// Creates the `STATISTIC` instance before the call, so `pStat` is assigned even when
        /// `_kRecGetStatistics` reports an error. The callee receives this same object.
        /// </summary>
        public static RECERR kRecGetStatistics(int sid, out Galtarix.OmniPageCSDK.ArgTypes.STATISTIC pStat)
        {
            pStat = new Galtarix.OmniPageCSDK.ArgTypes.STATISTIC();
            return _kRecGetStatistics(sid, pStat);
        }
        /// <summary>
        /// Turns the optional file name array and optional callback into the four argument shapes
        /// `_kRecProcessPages` accepts. A null array or null callback is sent as `IntPtr.Zero`. The
        /// third `IntPtr.Zero` argument is passed in every branch.
        /// </summary>
        public static RECERR kRecProcessPages(int sid, string pDocFile, string[] pImageFiles, ONETOUCH_CB callback, string pTemplate)
        {
            
            // Starts as `API_ERROR_ERR`, but every branch below overwrites it with the call's
            // result, so this value is only what an exception path would leave.
            RECERR rec = RECERR.API_ERROR_ERR;
            IntPtr[] imageFilesPtr = null; 
            int i;

            // Allocate pointers to image file memory
            if (pImageFiles != null)
            {
                 // One extra slot holds the terminating `IntPtr.Zero`. For example, two file names
                 // give a three-element array: two string pointers followed by zero.
                 imageFilesPtr = new IntPtr[pImageFiles.Length + 1];
                try
                {
                    // Each name is copied to unmanaged memory as a UTF-16 string. If an allocation
                    // throws partway, the slots not yet filled keep their default `IntPtr.Zero`.
                    for (i = 0; i < pImageFiles.Length; i++)
                    {
                        imageFilesPtr[i] = Marshal.StringToHGlobalUni(pImageFiles[i]);
                    }
                    // Writes the terminator explicitly; the callee receives no count, only this
                    // array.
                    imageFilesPtr[pImageFiles.Length] = IntPtr.Zero;

                    if (callback != null)
                    {
                        // The callback object is disposed as soon as `_kRecProcessPages` returns,
                        // including when it throws. The caller must therefore not use it
                        // afterwards.
                        using (callback)
                        {
                            // Wraps the instance method `OneTouchCallBack` in the delegate type
                            // the callee expects. The delegate is created inside the `using` so it
                            // lives only while the callback object is still undisposed.
                            ONETOUCH_CB.CallBackDelegate callbackDelegate = new ONETOUCH_CB.CallBackDelegate(callback.OneTouchCallBack);
                       
                            // We have an array of image filename pointers
                            rec = _kRecProcessPages(sid, pDocFile, imageFilesPtr, callbackDelegate, IntPtr.Zero, pTemplate);
                        }
                    }
                    else
                    {
                        // We have an array of image filename pointers
                        rec = _kRecProcessPages(sid, pDocFile, imageFilesPtr, IntPtr.Zero, IntPtr.Zero, pTemplate);
                    }
                }
                finally
                {
                    // Free image filenames allocated pointers
                    for (i = 0; i < pImageFiles.Length; i++)
                    {
                        // Skips slots still at zero, which covers the terminator's position being
                        // outside the loop and any slots left unfilled by an allocation that
                        // threw. `FreeHGlobal` is thus called only on pointers this method
                        // allocated.
                        if (imageFilesPtr[i] != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(imageFilesPtr[i]);
                        }
                    }
                }
            }
            else if (callback != null)
            {
                // With no file names, only the callback decides the shape of the call; the
                // callback is again disposed right after the call.
                using (callback)
                {
                    ONETOUCH_CB.CallBackDelegate callbackDelegate = new ONETOUCH_CB.CallBackDelegate(callback.OneTouchCallBack);
                    // There are no image filenames and we are using call back
                    rec = _kRecProcessPages(sid, pDocFile, IntPtr.Zero, callbackDelegate, IntPtr.Zero, pTemplate);
                }
            }
            else
            {
                // There are no image filenames and we are not using call back
                rec = _kRecProcessPages(sid, pDocFile, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, pTemplate);
            }
            
            return rec;
            
        }
        /// <summary>
        /// Same marshalling as `kRecProcessPages`, but the result comes from `_kRecProcessPagesEx`.
        /// Both the null/non-null file list and the null/non-null callback cases are handled the
        /// same way.
        /// </summary>
        public static RECERR kRecProcessPagesEx(int sid, String pDocFile, String[] pImageFiles, ONETOUCH_CB callback, string pTemplate)
        {
            RECERR rec = RECERR.API_ERROR_ERR;
            // The outer `using` encloses the whole method. A `using` on a null reference is
            // allowed in C# and simply disposes nothing, so a null callback is still accepted
            // here.
            using (callback)
            {
                IntPtr[] imageFilesPtr = null; 
                int i;

                // Allocate pointers to image file memory
                if (pImageFiles != null)
                {
                    // Array of `Length + 1` pointers: the file names in order, then an
                    // `IntPtr.Zero` terminator written after the loop.
                    imageFilesPtr = new IntPtr[pImageFiles.Length + 1];
                    try
                    {
                        for (i = 0; i < pImageFiles.Length; i++)
                        {
                            imageFilesPtr[i] = Marshal.StringToHGlobalUni(pImageFiles[i]);
                        }
                        imageFilesPtr[pImageFiles.Length] = IntPtr.Zero;

                        if (callback != null)
                        {
                            using (callback)
                            {
                                ONETOUCH_CB.CallBackDelegate callbackDelegate = new ONETOUCH_CB.CallBackDelegate(callback.OneTouchCallBack);
                                // We have an array of image filename pointers
                                rec = _kRecProcessPagesEx(sid, pDocFile, imageFilesPtr, callbackDelegate, IntPtr.Zero, pTemplate);
                            }
                        }
                        else
                        {
                            // We have an array of image filename pointers
                            rec = _kRecProcessPagesEx(sid, pDocFile, imageFilesPtr, IntPtr.Zero, IntPtr.Zero, pTemplate);
                        }

                    }
                    finally
                    {
                        // Free image filenames allocated pointers
                        for (i = 0; i < pImageFiles.Length; i++)
                        {
                            // Frees only the non-zero slots. An allocation that threw leaves later
                            // slots at zero, and those are skipped.
                            if (imageFilesPtr[i] != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(imageFilesPtr[i]);
                            }
                        }
                    }
                }
                else if (callback != null)
                {
                    using (callback)
                    {
                        ONETOUCH_CB.CallBackDelegate callbackDelegate = new ONETOUCH_CB.CallBackDelegate(callback.OneTouchCallBack);
                        // There are no image filenames and we are using call back
                        rec = _kRecProcessPagesEx(sid, pDocFile, IntPtr.Zero, callbackDelegate, IntPtr.Zero, pTemplate);
                    }
                }
                else
                {
                    // There are no image filenames and we are not using call back
                    rec = _kRecProcessPagesEx(sid, pDocFile, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, pTemplate);
                }
            }
            return rec;            
        }

        /// <summary>
        /// Walks a linked list returned by `_kRecGetRPPErrorList` and copies each node's `rc`,
        /// `obj` and `page` into a managed `RPPERROR`. The result preserves list order. The nodes
        /// themselves are not freed here.
        /// </summary>
        public static RECERR kRecGetRPPErrorList(out RPPERROR[] rppErrs)
        {
            var eArray = new ArrayList();
            var errIt = IntPtr.Zero;


            // `errIt` starts at zero and is filled by the callee. If it stays zero, the loop never
            // runs and `rppErrs` becomes an empty array, not null.
            var rc = _kRecGetRPPErrorList(ref errIt);
            // Each pass reads one node at `errIt` into a `_RPPERRORS` object, then follows its
            // `next` field; a zero `next` ends the walk.
            while (errIt != IntPtr.Zero)
            {
                var it = new _RPPERRORS();
                Marshal.PtrToStructure(errIt, it);
                // `next` is read before building the managed copy; only the three listed fields
                // are carried over to `RPPERROR`.
                errIt = it.next;
                var rppError = new RPPERROR
                    {
                        rc = it.rc,
                        obj = it.obj,
                        page = it.page
                    };

                eArray.Add(rppError);
            }

            // The `ArrayList` is sized during the walk, so the output array length equals the
            // number of nodes visited. The status from the list call is returned unchanged,
            // whatever the walk found.
            rppErrs = new RPPERROR[eArray.Count];
            eArray.CopyTo(rppErrs);

            return rc;
        }

        /// <summary>
        /// Supplies the page count from the array length. A null `ahPage` throws
        /// `NullReferenceException` here, before any engine call.
        /// </summary>
        public static RECERR kRecMakePagesSearchable(int sid, string pFilename, int fromPage, [In] IntPtr[] ahPage, IMAGEINDEX iiImg)
        {
            return _kRecMakePagesSearchable(sid, pFilename, fromPage, ahPage, ahPage.Length, iiImg);
        }
        /// <summary>
        /// Single-page form: wraps the one handle in a one-element array, so the count passed is
        /// always 1.
        /// </summary>
        public static RECERR kRecMakePagesSearchable(int sid, string pFilename, int fromPage, IntPtr ahPage, IMAGEINDEX iiImg)
        {
            IntPtr[] pages = { ahPage };
            return _kRecMakePagesSearchable(sid, pFilename, fromPage, pages, pages.Length, iiImg);
        }
        /// <summary>
        /// Forwards to the overload that takes the rectangle by reference; the `RECT` passed there
        /// is this method's parameter copy.
        /// </summary>
        public static RECERR kRecRemoveRedEye(IntPtr page, RECT pRect)
        {
            return kRecRemoveRedEye(page, ref pRect);
        }

        /// <summary>
        /// `Img` is allocated before the call so the out parameter is always set, even on failure.
        /// `pBitmap` comes straight from the callee and is handed back to the caller untouched.
        /// </summary>
        public static RECERR kRecLockBitmap(IntPtr page, IMAGEINDEX iiImg, [MarshalAs(UnmanagedType.Bool)] bool forWrite, out IMG_INFO Img, out IntPtr pBitmap)
        {
            Img = new IMG_INFO();
            return _kRecLockBitmap(page, iiImg, forWrite, Img, out pBitmap);
        }
        /// <summary>
        /// Raw-pointer variant: returns the engine's bitmap pointer as is. Nothing here copies or
        /// frees it, so the caller takes over that buffer.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                              RECT pSrcRect, SIZE pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                              [MarshalAs(UnmanagedType.Bool)] bool strict,
                                              IMG_PADDING Padding, out IMG_INFO Img, out IntPtr pBitmap)
        {
            Img = new IMG_INFO();
            return _kRecGetImgAreaEx(sid, hPageIn, iiImg, ref pSrcRect, ref pDstSize, StretchMode, LineOrder, RGBOrder,
                                     strict, Padding, Img, out pBitmap);
        }
        /// <summary>
        /// Copies the engine's image area into a managed byte array, then frees the engine buffer.
        /// Both rectangle and destination size are passed by reference.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                    RECT pSrcRect, SIZE pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                    [MarshalAs(UnmanagedType.Bool)] bool strict,
                                    IMG_PADDING Padding, out IMG_INFO Img, out byte[] pBitmap)
        {
            var pBitmapIntPtr = IntPtr.Zero;
            var retVal = RECERR.REC_OK;
            Img = new IMG_INFO();
            // On a non-OK result, returns at once with `pBitmap` null and nothing copied or freed.
            retVal = _kRecGetImgAreaEx(sid, hPageIn, iiImg, ref pSrcRect, ref pDstSize, StretchMode, LineOrder, RGBOrder, strict, Padding, Img, out pBitmapIntPtr);
            if (retVal != RECERR.REC_OK)
            {
                pBitmap = null;
                return retVal;
            }
            // Buffer length is bytes per row times row count, taken from the `IMG_INFO` the call
            // filled. For example, `BytesPerLine` 1024 and `Size.cy` 768 give 786432 bytes.
            var bmpSize = (int)(Img.BytesPerLine * Img.Size.cy);
            pBitmap = new byte[bmpSize];
            Marshal.Copy(pBitmapIntPtr, pBitmap, 0, bmpSize);
            // Frees the engine buffer only after `Marshal.Copy` has taken its bytes, so the
            // managed array no longer depends on it.
            _kRecFree(pBitmapIntPtr);
            return retVal;
        }
        /// <summary>
        /// Same as the previous byte-array form, but sends no source rectangle (`IntPtr.Zero`) and
        /// only the destination size.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                    SIZE pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                    [MarshalAs(UnmanagedType.Bool)] bool strict,
                                    IMG_PADDING Padding, out IMG_INFO Img, out byte[] pBitmap)
        {
            var pBitmapIntPtr = IntPtr.Zero;
            var retVal = RECERR.REC_OK;
            Img = new IMG_INFO();
            // Same copy-then-free sequence as above, with the rectangle argument passed as
            // `IntPtr.Zero`.
            retVal = _kRecGetImgAreaEx(sid, hPageIn, iiImg, IntPtr.Zero, ref pDstSize, StretchMode, LineOrder, RGBOrder, strict, Padding, Img, out pBitmapIntPtr);
            if (retVal != RECERR.REC_OK)
            {
                pBitmap = null;
                return retVal;
            }
            var bmpSize = (int)(Img.BytesPerLine * Img.Size.cy);
            pBitmap = new byte[bmpSize];
            Marshal.Copy(pBitmapIntPtr, pBitmap, 0, bmpSize);
            _kRecFree(pBitmapIntPtr);
            return retVal;
        }
        /// <summary>
        /// Byte-array form with a source rectangle and no destination size; the size argument is
        /// sent as `IntPtr.Zero`.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                            RECT pSrcRect, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                            [MarshalAs(UnmanagedType.Bool)] bool strict,
                                            IMG_PADDING Padding, out IMG_INFO Img, out byte[] pBitmap)
        {
            var pBitmapIntPtr = IntPtr.Zero;
            var retVal = RECERR.REC_OK;
            Img = new IMG_INFO();
            retVal = _kRecGetImgAreaEx(sid, hPageIn, iiImg, ref pSrcRect, IntPtr.Zero, StretchMode, LineOrder, RGBOrder, strict, Padding, Img, out pBitmapIntPtr);
            if (retVal != RECERR.REC_OK)
            {
                pBitmap = null;
                return retVal;
            }
            var bmpSize = (int)(Img.BytesPerLine * Img.Size.cy);
            pBitmap = new byte[bmpSize];
            Marshal.Copy(pBitmapIntPtr, pBitmap, 0, bmpSize);
            _kRecFree(pBitmapIntPtr);
            return retVal;
        }

        /// <summary>
        /// Byte-array form with neither rectangle nor size; both optional arguments are
        /// `IntPtr.Zero`.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                              IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                            [MarshalAs(UnmanagedType.Bool)] bool strict,
                                            IMG_PADDING Padding, out IMG_INFO Img, out byte[] pBitmap)
        {
            var pBitmapIntPtr = IntPtr.Zero;
            var retVal = RECERR.REC_OK;
            Img = new IMG_INFO();
            retVal = _kRecGetImgAreaEx(sid, hPageIn, iiImg, IntPtr.Zero, IntPtr.Zero, StretchMode, LineOrder, RGBOrder, strict, Padding, Img, out pBitmapIntPtr);
            if (retVal != RECERR.REC_OK)
            {
                pBitmap = null;
                return retVal;
            }
            var bmpSize = (int)(Img.BytesPerLine * Img.Size.cy);
            pBitmap = new byte[bmpSize];
            Marshal.Copy(pBitmapIntPtr, pBitmap, 0, bmpSize);
            _kRecFree(pBitmapIntPtr);
            return retVal;
        }

        /// <summary>
        /// Shared worker for the `Bitmap`-returning overloads. The two flags pick one of four call
        /// shapes, and an absent rectangle or size is sent as `IntPtr.Zero`, so its struct value is
        /// ignored. On success, `ConvertImg2Bitmap` builds the `Bitmap` from the engine buffer,
        /// which is freed afterwards.
        /// </summary>
        public static RECERR GetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                            bool hasRect, RECT pSrcRect, bool hasSize, SIZE pDstSize,
                                            IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                            [MarshalAs(UnmanagedType.Bool)] bool strict,
                                            IMG_PADDING Padding, out IMG_INFO Img, out Bitmap bmp)
        {
            var pBitmapIntPtr = IntPtr.Zero;
            var retVal = RECERR.REC_OK;
            Img = new IMG_INFO();
            // `&` on two bools gives the same result as `&&` here. Both flags true means both
            // structs go by reference; the else-if chain then covers rect only, size only, and
            // neither.
            if (hasRect & hasSize)
                retVal = _kRecGetImgAreaEx(sid, hPageIn, iiImg, ref pSrcRect, ref pDstSize, StretchMode, LineOrder, RGBOrder,
                        strict, Padding, Img, out pBitmapIntPtr);
            else if(hasRect)
                retVal = _kRecGetImgAreaEx(sid, hPageIn, iiImg, ref pSrcRect, IntPtr.Zero, StretchMode, LineOrder, RGBOrder,
                        strict, Padding, Img, out pBitmapIntPtr);
            else if (hasSize)
                retVal = _kRecGetImgAreaEx(sid, hPageIn, iiImg, IntPtr.Zero, ref pDstSize, StretchMode, LineOrder, RGBOrder,
                        strict, Padding, Img, out pBitmapIntPtr);
            else
                retVal = _kRecGetImgAreaEx(sid, hPageIn, iiImg, IntPtr.Zero, IntPtr.Zero, StretchMode, LineOrder, RGBOrder,
                        strict, Padding, Img, out pBitmapIntPtr);
            // On failure, `bmp` is null and the status is returned before conversion or
            // `_kRecFree`.
            if (retVal != RECERR.REC_OK)
            {
                bmp = null;
                return retVal;
            }
            // The conversion's status replaces the area call's status. `_kRecFree` runs after
            // conversion whatever that status is, so the `Bitmap` must not depend on the freed
            // buffer.
            retVal = ConvertImg2Bitmap(sid, hPageIn, iiImg, Img, pBitmapIntPtr, out bmp);
            _kRecFree(pBitmapIntPtr);
            return retVal;
        }
        /// <summary>
        /// Passes both flags true, so both `pSrcRect` and `pDstSize` reach the engine by reference.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                            RECT pSrcRect, SIZE pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                            [MarshalAs(UnmanagedType.Bool)] bool strict,
                                            IMG_PADDING Padding, out IMG_INFO Img, out Bitmap bmp)
        {
            return GetImgAreaEx(sid, hPageIn, iiImg, true, pSrcRect, true, pDstSize, StretchMode, LineOrder, RGBOrder,
                                strict, Padding, out Img, out bmp);
        }
        /// <summary>
        /// The empty `RECT` is a placeholder only; with `hasRect` false, `GetImgAreaEx` sends
        /// `IntPtr.Zero` instead.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                            SIZE pDstSize, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                            [MarshalAs(UnmanagedType.Bool)] bool strict,
                                            IMG_PADDING Padding, out IMG_INFO Img, out Bitmap bmp)
        {
            return GetImgAreaEx(sid, hPageIn, iiImg, false, new RECT(), true, pDstSize, StretchMode, LineOrder, RGBOrder,
                                strict, Padding, out Img, out bmp);
        }
        /// <summary>
        /// Rectangle only; the `new SIZE()` is never sent because `hasSize` is false.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                    RECT pSrcRect, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                            [MarshalAs(UnmanagedType.Bool)] bool strict,
                                            IMG_PADDING Padding, out IMG_INFO Img, out Bitmap bmp)
        {
            return GetImgAreaEx(sid, hPageIn, iiImg, true, pSrcRect, false, new SIZE(), StretchMode, LineOrder, RGBOrder,
                                strict, Padding, out Img, out bmp);
        }

        /// <summary>
        /// Neither flag set, so both optional arguments reach the engine as `IntPtr.Zero`.
        /// </summary>
        public static RECERR kRecGetImgAreaEx(int sid, IntPtr hPageIn, IMAGEINDEX iiImg,
                                              IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder,
                                            [MarshalAs(UnmanagedType.Bool)] bool strict,
                                            IMG_PADDING Padding, out IMG_INFO Img, out Bitmap bmp)
        {
            return GetImgAreaEx(sid, hPageIn, iiImg, false, new RECT(), false, new SIZE(), StretchMode, LineOrder, RGBOrder,
                                strict, Padding, out Img, out bmp);
        }
        /// <summary>
        /// Despeckles within the given rectangle, passing it by reference.
        /// </summary>
        public static RECERR kRecForceDespeckleImg(int sid, IntPtr hPage, RECT pRect, DESPECKLE_METHOD method, int level)
        {
            return _kRecForceDespeckleImg(sid, hPage, ref pRect, method, level);
        }
        /// <summary>
        /// Same call with the rectangle argument set to `IntPtr.Zero`.
        /// </summary>
        public static RECERR kRecForceDespeckleImg(int sid, IntPtr hPage, DESPECKLE_METHOD method, int level)
        {
            return _kRecForceDespeckleImg(sid, hPage, IntPtr.Zero, method, level);
        }
        /// <summary>
        /// Packs red into bits 0–7, green into 8–15, blue into 16–23 and alpha into 24–31. The
        /// `&amp; -1` keeps every bit. Inputs above 255 spill into the neighbouring bytes, since
        /// nothing masks them.
        /// </summary>
        public static uint REC_ARGB(int a, int r, int g, int b)
        {
            return ((uint)((((r | (g << 8)) | (b << 0x10)) | (a << 0x18)) & -1));
        }
        /// <summary>
        /// Produces exactly the same bit layout as `REC_ARGB`; only the parameter order differs.
        /// </summary>
        public static uint REC_RGBA(int r, int g, int b, int a)
        {
            return ((uint)((((r | (g << 8)) | (b << 0x10)) | (a << 0x18)) & -1));
        }
        /// <summary>
        /// Worked example: r=0x12, g=0x34, b=0x56 gives 0x00563412. The top byte stays zero.
        /// </summary>
        public static uint REC_RGB(int r, int g, int b)
        {
            return ((uint)(((r | (g << 8)) | (b << 0x10)) & -1));
        }
        /// <summary>
        /// Reads bits 24–31, the byte where `REC_ARGB` stores alpha.
        /// </summary>
        public static byte REC_GetAValue(uint argb)
        {
            return (byte)(argb >> 0x18);
        }
        /// <summary>
        /// Reads the same top byte as `REC_GetAValue`; the two return identical values for any
        /// input.
        /// </summary>
        public static byte REC_GetColorFlags(uint argb)
        {
            return (byte)(argb >> 0x18);
        }
        /// <summary>
        /// Red is the low byte; for 0x00563412 this returns 0x12.
        /// </summary>
        public static byte REC_GetRValue(uint argb)
        {
            return (byte)(argb & 0xff);
        }
        public static byte REC_GetGValue(uint argb)
        {
            // Shifts green down from bits 8–15; for 0x00563412 this returns 0x34.
            return (byte)((argb >> 8) & 0xff);
        }
        public static byte REC_GetBValue(uint argb)
        {
            return (byte)((argb >> 0x10) & 0xff);
        }
        /// <summary>
        /// Fills the given rectangle with a packed color such as one from `REC_RGB`; the rectangle
        /// is passed by reference.
        /// </summary>
        public static RECERR kRecFillImgArea(int sid, IntPtr hPage, RECT lpRect, uint color, FILLAREA_FLAGS flags)
        {
            return _kRecFillImgArea(sid, hPage, ref lpRect, color, flags);
        }
        public static RECERR kRecFillImgArea(int sid, IntPtr hPage, uint color, FILLAREA_FLAGS flags)
        {
            return _kRecFillImgArea(sid, hPage, IntPtr.Zero, color, flags);
        }
        /// <summary>
        /// The four `kRecCopyImgArea` overloads cover each combination of destination and source
        /// rectangle. A rectangle left out is sent as `IntPtr.Zero`.
        /// </summary>
        public static RECERR kRecCopyImgArea(int sid, IntPtr hPageDst, RECT rectDst, IntPtr hPageSrc, RECT rectSrc)
        {
            return _kRecCopyImgArea(sid, hPageDst, ref rectDst, hPageSrc, ref rectSrc);
        }
        public static RECERR kRecCopyImgArea(int sid, IntPtr hPageDst, IntPtr hPageSrc, RECT rectSrc)
        {
            return _kRecCopyImgArea(sid, hPageDst, IntPtr.Zero, hPageSrc, ref rectSrc);
        }
        public static RECERR kRecCopyImgArea(int sid, IntPtr hPageDst, RECT rectDst, IntPtr hPageSrc)
        {
            return _kRecCopyImgArea(sid, hPageDst, ref rectDst, hPageSrc, IntPtr.Zero);
        }
        /// <summary>
        /// Neither rectangle is given; both are sent as `IntPtr.Zero`.
        /// </summary>
        public static RECERR kRecCopyImgArea(int sid, IntPtr hPageDst, IntPtr hPageSrc)
        {
            return _kRecCopyImgArea(sid, hPageDst, IntPtr.Zero, hPageSrc, IntPtr.Zero);
        }

        /// <summary>
        /// The four `kRecMergeImgArea` overloads follow the same pattern as the copy overloads:
        /// each omitted rectangle becomes `IntPtr.Zero`, and `color` is always passed.
        /// </summary>
        public static RECERR kRecMergeImgArea(int sid, IntPtr hPageDst, RECT rectDst, IntPtr hPageSrc, RECT rectSrc, uint color)
        {
            return _kRecMergeImgArea(sid, hPageDst, ref rectDst, hPageSrc, ref rectSrc, color);
        }
        public static RECERR kRecMergeImgArea(int sid, IntPtr hPageDst, IntPtr hPageSrc, RECT rectSrc, uint color)
        {
            return _kRecMergeImgArea(sid, hPageDst, IntPtr.Zero, hPageSrc, ref rectSrc, color);
        }
        public static RECERR kRecMergeImgArea(int sid, IntPtr hPageDst, RECT rectDst, IntPtr hPageSrc, uint color)
        {
            return _kRecMergeImgArea(sid, hPageDst, ref rectDst, hPageSrc, IntPtr.Zero, color);
        }
        public static RECERR kRecMergeImgArea(int sid, IntPtr hPageDst, IntPtr hPageSrc, uint color)
        {
            return _kRecMergeImgArea(sid, hPageDst, IntPtr.Zero, hPageSrc, IntPtr.Zero, color);
        }

        /// <summary>
        /// Sends caller-supplied hole rectangles to `_kRecRemovePunchHoles` with `PHOLE_REMOVE`. No
        /// region list is passed (`IntPtr.Zero`, count 0), and the diameter range is 0 to
        /// `uint.MaxValue`.
        /// </summary>
        public static RECERR kRecRemovePunchHoles(int sid, IntPtr hPage, RECT[] Holes)
        {
            // The count is captured before the call and passed by reference, as the callee may
            // update it. A null `Holes` throws here.
            var numOfROIs = Holes.Length;
            //We have to allocate memory here to use MoveMemory which will move Holes into unmanaged memory (ref to const)...
            //otherwise the Marshaller would create it's own memory, either for updates or copies, allocating huge chunks of memory such that chaos would ultimately result
            var ptrHoles = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RECT)) * Holes.Length);
            // The unmanaged buffer is sized as `RECT` size times hole count; for example, three
            // holes take three times the `RECT` size.
            try
            {
                // `MoveMemory` gets the unmanaged buffer, the managed array and the byte length,
                // so the callee sees the rectangles through `ptrHoles`.
                MoveMemory(ptrHoles, Holes, Marshal.SizeOf(typeof(RECT)) * Holes.Length);
                // The pointer is passed by reference, but the `finally` frees the local `ptrHoles`
                // value as it stands after the call.
                return _kRecRemovePunchHoles(sid, hPage, IntPtr.Zero, 0, ref ptrHoles, ref numOfROIs, PHOLE_FLAGS.PHOLE_REMOVE, 0, uint.MaxValue);
            }
            finally
            {
                // Runs whether the call returns or throws, so the buffer allocated above is always
                // released.
                Marshal.FreeHGlobal(ptrHoles);
            }
        }
        /// <summary>
        /// Uses the same engine entry point with `PHOLE_DETECT`. The regions of interest go in as a
        /// managed array with its length, and the engine returns a pointer and a count. The found
        /// rectangles are copied into `Holes` and the engine buffer is freed.
        /// </summary>
        public static RECERR kRecDetectPunchHoles(int sid, IntPtr hPage, RECT[] ROIs, out RECT[] Holes, uint minDiameter, uint maxDiameter)
        {
            var numOfOutputRects = 0;
            var holesOut = IntPtr.Zero;
            // `holesOut` and `numOfOutputRects` start at zero and are filled by the callee. A null
            // `ROIs` throws on `.Length` before the call.
            var err = _kRecRemovePunchHoles(sid, hPage, ROIs, ROIs.Length, ref holesOut, ref numOfOutputRects, PHOLE_FLAGS.PHOLE_DETECT, minDiameter, maxDiameter);
            // If either the pointer or the count is zero, `Holes` is null rather than an empty
            // array, and nothing is freed. The engine's status is returned even then.
            if ((holesOut == IntPtr.Zero) || (numOfOutputRects == 0))
            {
                Holes = null;
                return err;
            }
            try
            {
                // The array length is the reported count; the copy moves count times `RECT` size
                // bytes from the engine buffer.
                Holes = new RECT[numOfOutputRects];
                MoveMemory(Holes, holesOut, numOfOutputRects * Marshal.SizeOf(typeof(RECT)));
                return err;
            }
            finally
            {
                // Frees the engine-allocated hole list in the `finally`, so it is released even if
                // the copy throws.
                _kRecFree(holesOut);
            }
        }
    }
}
