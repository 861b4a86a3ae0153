/*
 * Managed wrappers that turn native recognition-engine calls into forms that are easier to use
 * from .NET. User-dictionary sections and items are collected by calling a "first" function once
 * and then a "next" function until the engine reports SPL_NOMORE_WARN. Strings come back through
 * fixed-size StringBuilder buffers or engine-allocated memory that is freed after copying.
 * Overloads that omit an optional rectangle or size pass IntPtr.Zero where the struct pointer
 * would go. Bitmap transfers force the image format to top-down rows, DWORD row padding and BGR
 * byte order, so raw engine pixel rows can be copied straight into GDI+ bitmap memory and back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using System.Runtime.InteropServices;
using System.Text;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.CAPI
{
    public sealed partial class RecAPI
    {

        public static RECERR kRecGetItemCount(int sid, out nuint pItemCount)
        {
            // The shorter overload forwards to the full one with 0 as the second argument.
            return kRecGetItemCount(sid, (uint)0, out pItemCount); 
        }

        /// <summary>
        /// Builds the full section list from one first call and repeated next calls. Only
        /// SPL_NOMORE_WARN counts as a normal end of the list. Any other failure is returned, and
        /// sectionnames is then left null rather than holding a partial list.
        /// </summary>
        public static RECERR kRecGetAllSectionsUD(int sid, out string[] sectionnames)
        {
            List<string> list;

            // Null up front, so every early return leaves the out value defined.
            sectionnames = null;

            String sectionname = null;
            RECERR err = RecAPI.kRecGetFirstSectionUD(sid, out sectionname);
            if (err != RECERR.REC_OK)
            {
                // A failure on the first call (for example, no sections at all) is passed through
                // unchanged and the list is never built.
                return err;
            }
            list = new List<String>();
            list.Add(sectionname);
            do
            {
                // Each successful call adds one name. The first non-OK code ends the loop and is
                // then checked below.
                err = RecAPI.kRecGetNextSectionUD(sid, out sectionname);
                if (err == RECERR.REC_OK)
                {
                    list.Add(sectionname);
                }

            } while (err == RECERR.REC_OK);


            // Reaching here with SPL_NOMORE_WARN is success. With two sections, the calls give OK,
            // OK, then NOMORE, and the method returns an array of two names.
            if (err != RECERR.SPL_NOMORE_WARN)
            {
                return err;
            }

            sectionnames = list.ToArray();
            return RECERR.REC_OK;
        }

        [Obsolete("Deprecated method")]
        public static RECERR kRecGetFirstItemUD(int sid, string pSection, out String pUDitem, out UInt32 pitemattrib)
        {
            // The buffer holds MAXUDITEMLEN characters. The length passed to the engine is the
            // capacity times two, which is the buffer size in bytes at two bytes per UTF-16
            // character.
            StringBuilder udItemSB = new StringBuilder(MAXUDITEMLEN);

            RECERR err = _kRecGetFirstItemUD(sid, pSection, udItemSB, ((udItemSB.Capacity)* 2), out pitemattrib);
            pUDitem = udItemSB.ToString();
            return err;
        }

        
        public static RECERR kRecGetFirstItemUD(int sid, out String pUDitem, out UInt32 pitemattrib)
        {
            StringBuilder udItemSB = new StringBuilder(MAXUDITEMLEN);

            // This overload passes IntPtr.Zero in place of a section name pointer. The name-taking
            // overload passes pSection.
            RECERR err = _kRecGetFirstItemUD(sid, IntPtr.Zero, udItemSB, ((udItemSB.Capacity) * 2), out pitemattrib);
            pUDitem = udItemSB.ToString();
            return err;
        }

        public static RECERR kRecGetNextItemUD(int sid, out String pUDitem, out UInt32 pitemattrib)
        {
            StringBuilder udItemSB = new StringBuilder(MAXUDITEMLEN);

            // Continues the item enumeration that a kRecGetFirstItemUD call on the same sid began,
            // using the same doubled buffer length.
            RECERR err = _kRecGetNextItemUD(sid, udItemSB, ((udItemSB.Capacity)*2), out pitemattrib);
            pUDitem = udItemSB.ToString();
            return err;
        }

        private static RECERR kRecGetAllItemsUDInternal(int sid, string section, out String[] itemnames, 
            out UInt32[] itemattribs, Boolean noSection)
        {
            List<String> itemsList = new List<String>();
            List<UInt32> attribsList = new List<uint>();

            // Both out arrays stay null on any failure, including failures after some items were
            // read.
            itemnames = null;
            itemattribs = null;

            String udItem = null;
            UInt32 attrib = 0;
            RECERR err = RECERR.REC_OK;
            if (noSection)
            {
                // first call with no section
                err = RecAPI.kRecGetFirstItemUD(sid, out udItem, out attrib);
            }
            else
            {
                err = RecAPI.kRecGetFirstItemUD(sid, section, out udItem, out attrib);
            }
            if (err != RECERR.REC_OK)
            {
                return err;
            }
            itemsList.Add(udItem);
            attribsList.Add(attrib);

            do
            {
                // Further items come from next calls until the first non-OK code.
                err = RecAPI.kRecGetNextItemUD(sid, out udItem, out attrib);
                if (err == RECERR.REC_OK)
                {
                    itemsList.Add(udItem);
                    attribsList.Add(attrib);
                }

            } while (err == RECERR.REC_OK);


            // Only the end-of-list warning is treated as success. Any other code is returned with
            // both arrays still null.
            if (err != RECERR.SPL_NOMORE_WARN)
            {
                return err;
            }

            itemnames = itemsList.ToArray();
            itemattribs = attribsList.ToArray();

            return RECERR.REC_OK;
        }

        public static RECERR kRecGetAllItemsUD(int sid, string section, out String[] itemnames, out UInt32[] itemattribs)
        {
            return kRecGetAllItemsUDInternal(sid, section, out itemnames, out itemattribs, false);
        }

        public static RECERR kRecGetAllItemsUD(int sid, out String[] itemnames, out UInt32[] itemattribs)
        {
            return kRecGetAllItemsUDInternal(sid, null, out itemnames, out itemattribs, true);
        }

        public static RECERR kRecAddItemUD(int sid, string pUDitem, UInt32 itemattrib)
        {
            // IntPtr.Zero goes in the section position, so this overload names no section.
            return _kRecAddItemUD(sid, IntPtr.Zero, pUDitem, itemattrib);
        }

        public static RECERR kRecAddListUD(int sid, string filename, string section, bool keepSection)
        {    
            // When keepSection is true, the section argument is ignored and a fixed pointer value
            // is passed in its place.
            if (keepSection)
            {
                return _kRecAddListUDKeep(sid, filename, new IntPtr(-1));
            }
            return _kRecAddListUD(sid, filename, section);    
        }

        public static RECERR kRecDeleteItemUD(int sid, string pUDitem, UInt32 itemattrib)
        {
            // Like kRecAddItemUD, it sends IntPtr.Zero for the section.
            return _kRecDeleteItemUD(sid, IntPtr.Zero, pUDitem, itemattrib);
        }

        [Obsolete("Deprecated method")]
        public static RECERR kRecGetSection(int sid, Int32 nSectIndex, out string pSectName)
        {
            StringBuilder sect = new StringBuilder(MAXSECTNAMELEN);

            // Unlike the item getters, the length passed here is the capacity itself, not doubled.
            RECERR err = _kRecGetSection(sid, nSectIndex, sect, sect.Capacity);
            pSectName = sect.ToString();
            return err;
        }

        [Obsolete("Deprecated method")]
        public static RECERR kRecGetSectItem(int sid, uint nSectIndex, uint nItemIndex, out string pItem, out uint pFlag)
        {
            StringBuilder item = new StringBuilder(MAXUDITEMLEN);

            // The item buffer length is passed doubled, as in the other item getters.
            RECERR err = _kRecGetSectItem(sid, nSectIndex, nItemIndex, item, (item.Capacity * 2), out pFlag);
            pItem = item.ToString();
            return err;
        }

        public static RECERR kRecGetSectionContent(int sid, string section, out string pString, out UInt32 pAttrib)
        {
            IntPtr intpointer;
            // The engine allocates the wide-character string. It is copied into a managed string
            // and then released with _kRecFree. The error code is returned whatever its value,
            // after the conversion and the free.
            RECERR err = _kRecGetSectionContentW(sid, section, out intpointer, out pAttrib);
            pString = Marshal.PtrToStringUni(intpointer);
            _kRecFree(intpointer);
            return err;
        }

        public static RECERR kRecFreeImg(IntPtr hPage)
        {
            // The page handle's entry is dropped from checkWordCallBacks before the native free,
            // so that collection keeps no entry for a freed handle.
            checkWordCallBacks.Remove(hPage);
            return _kRecFreeImg(hPage);
        }

        public static RECERR kRecTransformCoordinates(IntPtr hPage, IMAGEINDEX iiDst, IMAGEINDEX iiSrc, POINT[] pPoint)
        {
            // The point count sent to the engine is taken from the array length, so the whole
            // array is always processed.
            Int32 count = pPoint.Length;

            return _kRecTransformCoordinates(hPage, iiDst, iiSrc, count, pPoint);
        }

        /// <summary>
        /// The four kRecTransformImg overloads differ only in whether the source rectangle and
        /// target size are passed by reference or replaced by IntPtr.Zero.
        /// </summary>
        public static RECERR kRecTransformImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, RECT pSrcRect, SIZE pDstSize, UInt16 BitsPerPixel, out IntPtr phPageOut)
        {
            return _kRecTransformImg(sid, hPage, iiImg, ref pSrcRect, ref pDstSize, BitsPerPixel, out phPageOut);
        }

        public static RECERR kRecTransformImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, SIZE pDstSize, UInt16 BitsPerPixel, out IntPtr phPageOut)
        {
            return _kRecTransformImg(sid, hPage, iiImg, IntPtr.Zero, ref pDstSize, BitsPerPixel, out phPageOut);
        }

        public static RECERR kRecTransformImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, RECT pSrcRect, ushort BitsPerPixel, out IntPtr phPageOut)
        {        
            return _kRecTransformImg(sid, hPage, iiImg, ref pSrcRect, IntPtr.Zero, BitsPerPixel, out phPageOut);
        }

        public static RECERR kRecTransformImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, ushort BitsPerPixel, out IntPtr phPageOut)
        {
            return _kRecTransformImg(sid, hPage, iiImg, IntPtr.Zero, IntPtr.Zero, BitsPerPixel, out phPageOut);
        }

        /// <summary>
        /// Same pattern as kRecTransformImg: an omitted rectangle or size becomes IntPtr.Zero. No
        /// bits-per-pixel argument is taken.
        /// </summary>
        public static RECERR kRecTransformImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, RECT pSrcRect, SIZE pDstSize, out IntPtr phPageOut)
        {
            return _kRecTransformImgPalette(sid, hPage, iiImg, ref pSrcRect, ref pDstSize, out phPageOut);
        }

        public static RECERR kRecTransformImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, SIZE pDstSize, out IntPtr phPageOut)
        {
            return _kRecTransformImgPalette(sid, hPage, iiImg, IntPtr.Zero, ref pDstSize, out phPageOut);
        }

        public static RECERR kRecTransformImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, RECT pSrcRect, out IntPtr phPageOut)
        {
            return _kRecTransformImgPalette(sid, hPage, iiImg, ref pSrcRect, IntPtr.Zero, out phPageOut);
        }

        public static RECERR kRecTransformImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, out IntPtr phPageOut)
        {
            return _kRecTransformImgPalette(sid, hPage, iiImg, IntPtr.Zero, IntPtr.Zero, out phPageOut);
        }

        public static RECERR kRecDetectBook(int sid, IntPtr hPage, out CUT_INFO info)
        {
            // A fresh CUT_INFO is created and handed to the engine. Whatever the native call
            // leaves in it is what the caller receives.
            info = new CUT_INFO();
            return _kRecDetectBook(sid, hPage, info);
        }

        public static RECERR kRecPutImgArea(int sid, IMG_INFO pImg, byte[] pBitmap, IntPtr hPage, int xDst, int yDst, SIZE pDstSize)
        {
            // The size overload passes pDstSize by reference. The next overload passes IntPtr.Zero
            // in its place.
            return _kRecPutImgArea(sid, pImg, pBitmap, hPage, xDst, yDst, ref pDstSize);
        }

        public static RECERR kRecPutImgArea(int sid, IMG_INFO pImg, byte[] pBitmap, IntPtr hPage, int xDst, int yDst)
        {
            return _kRecPutImgArea(sid, pImg, pBitmap, hPage, xDst, yDst, IntPtr.Zero);
        }

        /// <summary>
        /// Locks the bitmap's pixels read-only and describes them to the engine in an IMG_INFO. The
        /// engine then reads them directly from Scan0 using a temporary settings collection set to
        /// top-down, DWORD-padded BGR, which matches the GDI+ memory layout. The finally block
        /// unlocks the bits on every path, including the unsupported-format return inside the
        /// switch.
        /// </summary>
        private static RECERR kRecPutImgArea(int sid, Bitmap pBitmap, IntPtr hPage, int xDst, int yDst, Boolean hasSize, SIZE pDstSize)
        {
            BitmapData pBitmapData = pBitmap.LockBits(new Rectangle(new Point(0, 0), pBitmap.Size),
                ImageLockMode.ReadOnly, pBitmap.PixelFormat);
            try
            {
                IntPtr scanPtr = pBitmapData.Scan0;
                IMG_INFO pImg = new IMG_INFO();
                pImg.DummyS = new IntPtr(0);
                // The stride reported by GDI+ becomes the row length in bytes, so padding between
                // rows is described as it is.
                pImg.BytesPerLine = (uint)pBitmapData.Stride;

                // Only five pixel formats are accepted. Any other, such as 16-bit or 32bppRgb,
                // returns IMG_BITSPERPIXEL_ERR before any engine call.
                switch (pBitmap.PixelFormat)
                {
                    case PixelFormat.Format1bppIndexed:
                        pImg.BitsPerPixel = 1;
                        break;
                    case PixelFormat.Format4bppIndexed:
                        pImg.BitsPerPixel = 4;
                        break;
                    case PixelFormat.Format8bppIndexed:
                        pImg.BitsPerPixel = 8;
                        break;
                    case PixelFormat.Format24bppRgb:
                        pImg.BitsPerPixel = 24;
                        break;
                    case PixelFormat.Format32bppArgb:
                        pImg.BitsPerPixel = 32;
                        break;
                    default:
                        return RECERR.IMG_BITSPERPIXEL_ERR;
                }

                // Palette
                if (pImg.BitsPerPixel == 1 || pImg.BitsPerPixel == 24 || pImg.BitsPerPixel == 32)
                {
                    // No palette in use (black & white or color image)
                    pImg.IsPalette = false;
                }
                else if (pImg.BitsPerPixel == 4)
                {
                    // 16 grey tones, in use
                    pImg.IsPalette = true;
                }
                else
                {
                    // For 8-bit images, the image counts as palette-based only if the palette is a
                    // full 256 entries and differs from the identity grey ramp. For example, entry
                    // 5 must be (5,5,5) for the grey case. The first mismatch sets IsPalette. A
                    // missing or short palette is treated as grey, and so is an exact grey ramp.
                    ColorPalette pal = pBitmap.Palette;
                    if (pal == null || pal.Entries.Length != 256)
                    {
                        pImg.IsPalette = false;
                    }
                    else
                    {
                        // 256 grey tones, if not in use
                        pImg.IsPalette = false;
                        for (Int32 i = 0; i < pal.Entries.Length; i++)
                        {
                            Color col = pal.Entries[i];
                            if (col.R != i || col.G != i || col.B != i)
                            {
                                pImg.IsPalette = true;
                                break;
                            }
                        }
                    }
                }

                // Width and height are copied from the bitmap. DPI is truncated to whole numbers,
                // so 299.9 becomes 299.
                pImg.Size = new SIZE();
                pImg.Size.cx = pBitmap.Width;
                pImg.Size.cy = pBitmap.Height;

                pImg.DPI = new SIZE();
                pImg.DPI.cx = (int)pBitmap.HorizontalResolution;
                pImg.DPI.cy = (int)pBitmap.VerticalResolution;

                // call kRecPutImgArea function
                int tempSID = kRecCreateSettingsCollection(sid);
                // The temporary collection is derived from sid and then given the fixed format, so
                // the caller's own collection keeps its format setting.
                kRecSetImgFormat(tempSID, IMG_LINEORDER.TOP_DOWN, IMG_PADDING.PAD_DWORDBOUNDARY, IMG_RGBORDER.COLOR_BGR);

                RECERR error;
                if (hasSize)
                {
                    error = _kRecPutImgArea(tempSID, pImg, scanPtr, hPage, xDst, yDst, ref pDstSize);
                }
                else
                {
                    error = _kRecPutImgArea(tempSID, pImg, scanPtr, hPage, xDst, yDst, IntPtr.Zero);
                }
                // The temporary collection is deleted before the engine result is returned.
                kRecDeleteSettingsCollection(tempSID);
                return error;
            }
            finally
            {
                pBitmap.UnlockBits(pBitmapData);
            }
        }

        public static RECERR kRecPutImgArea(int sid, Bitmap pBitmap, IntPtr hPage, int xDst, int yDst, SIZE pDstSize)
        {
            return kRecPutImgArea(sid, pBitmap, hPage, xDst, yDst, true, pDstSize);
        }

        public static RECERR kRecPutImgArea(int sid, Bitmap pBitmap, IntPtr hPage, int xDst, int yDst)
        {
            // A default SIZE fills the unused parameter. hasSize false keeps it from being sent.
            SIZE pDstSize = new SIZE();
            return kRecPutImgArea(sid, pBitmap, hPage, xDst, yDst, false, pDstSize);
        }

        /// <summary>
        /// The four byte-array overloads share one pattern. The engine allocates the pixel buffer,
        /// and its length is BytesPerLine times the row count. For example, 5100 bytes per line by
        /// 2200 rows gives 11,220,000 bytes. Those bytes are copied into a managed array and the
        /// engine buffer is then freed.
        /// </summary>
        public static RECERR kRecGetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, RECT pSrcRect, 
            SIZE pDstSize, out IMG_INFO pImg, out Byte[] pBitmap)
        {
            pImg = new IMG_INFO();

            IntPtr outDest;
            RECERR recErr = _kRecGetImgArea(sid, hPageIn, iiImg, ref pSrcRect, ref pDstSize, pImg, out outDest);
            // On failure, no buffer is copied or freed and pBitmap is null.
            if (recErr != RECERR.REC_OK)
            {
                pBitmap = null;
                return recErr;
            }
            Int32 size = (int)(pImg.BytesPerLine * pImg.Size.cy);
            pBitmap = new Byte[size];
            Marshal.Copy(outDest, pBitmap, 0, size);
            _kRecFree(outDest);
            return recErr;
        }

        public static RECERR kRecGetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, SIZE pDstSize, 
            out IMG_INFO pImg, out Byte[] pBitmap)
        {
            pImg = new IMG_INFO();

            IntPtr outDest;
            // IntPtr.Zero stands in for the omitted source rectangle.
            RECERR recErr = _kRecGetImgArea(sid, hPageIn, iiImg, IntPtr.Zero, ref pDstSize, pImg, out outDest);
            if (recErr != RECERR.REC_OK)
            {
                pBitmap = null;
                return recErr;
            }
            Int32 size = (int)(pImg.BytesPerLine * pImg.Size.cy);
            pBitmap = new Byte[size];
            Marshal.Copy(outDest, pBitmap, 0, size);
            _kRecFree(outDest);
            return recErr;
        }

        public static RECERR kRecGetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, RECT pSrcRect, 
            out IMG_INFO pImg, out Byte[] pBitmap)
        {
            pImg = new IMG_INFO();
            IntPtr outDest;
            // IntPtr.Zero stands in for the omitted target size.
            RECERR recErr = _kRecGetImgArea(sid, hPageIn, iiImg, ref pSrcRect, IntPtr.Zero, pImg, out outDest);
            if (recErr != RECERR.REC_OK)
            {
                pBitmap = null;
                return recErr;
            }
            Int32 size = (int)(pImg.BytesPerLine * pImg.Size.cy);
            pBitmap = new Byte[size];
            Marshal.Copy(outDest, pBitmap, 0, size);
            _kRecFree(outDest);
            return recErr;
        }

        public static RECERR kRecGetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, out IMG_INFO pImg, out Byte[] pBitmap)
        {
            pImg = new IMG_INFO();
            IntPtr outDest;
            // Both the rectangle and the size are omitted.
            RECERR recErr = _kRecGetImgArea(sid, hPageIn, iiImg, IntPtr.Zero, IntPtr.Zero, pImg, out outDest);
            if (recErr != RECERR.REC_OK)
            {
                pBitmap = null;
                return recErr;
            }
            Int32 size = (int)(pImg.BytesPerLine * pImg.Size.cy);
            pBitmap = new Byte[size];
            Marshal.Copy(outDest, pBitmap, 0, size);
            _kRecFree(outDest);
            return recErr;
        }

        /// <summary>
        /// Turns bits-per-pixel plus the IsPalette flag into a GDI+ format and a palette kind. It
        /// copies the rows in one block and then fills the palette. The single copy relies on the
        /// engine rows already being top-down and DWORD-padded, which is the layout GDI+ uses for
        /// its stride.
        /// </summary>
        private static RECERR ConvertImg2Bitmap(int sid, IntPtr hPage, IMAGEINDEX iiImg, IMG_INFO pImg, IntPtr byteArray, out Bitmap bmp)
        {
            // Convert OmniPage's IMG_INFO structure & byte array to standard Bitmap object

            // Convert OmniPage bits per pixel & palette setting to .NET PixelFormat setting
            RECERR err = RECERR.REC_OK;
            // Mapping: palette 4-bit or 8-bit gives an indexed format with a palette from the
            // engine. Non-palette 8-bit is taken as a grey ramp, 1-bit as two-colour, and 24-bit
            // and 32-bit as direct colour. Every other combination returns API_ERROR_ERR with bmp
            // null.
            PixelFormat fmt;
            Int32 fmtPalette = 0;  // 0 = no palette, 1 = 8 bit 256 colors, 2 = 8 bit 256 grey tones, 3 = 4 bit 16 grey tones, 4 = 1 bit black/white
            if (pImg.IsPalette)
            {
                if (pImg.BitsPerPixel == 4)
                {
                    fmt = PixelFormat.Format4bppIndexed;
                    fmtPalette = 3;
                }
                else if (pImg.BitsPerPixel == 8)
                {
                    fmt = PixelFormat.Format8bppIndexed;
                    fmtPalette = 1;
                }
                else
                {
                    err = RECERR.API_ERROR_ERR;
                    bmp = null;
                    return err;
                }
            }
            else
            {
                if (pImg.BitsPerPixel == 1)
                {
                    fmt = PixelFormat.Format1bppIndexed;
                    fmtPalette = 4;
                }
                else if (pImg.BitsPerPixel == 8)
                {
                    fmt = PixelFormat.Format8bppIndexed;
                    fmtPalette = 2;
                }
                else if (pImg.BitsPerPixel == 24)
                {
                    fmt = PixelFormat.Format24bppRgb;
                }
                else if (pImg.BitsPerPixel == 32)
                {
                    fmt = PixelFormat.Format32bppArgb;
                }
                else
                {
                    err = RECERR.API_ERROR_ERR;
                    bmp = null;
                    return err;
                }
            }
        
            // A new bitmap is locked for writing and BytesPerLine times height bytes are moved
            // into its memory.
            bmp = new Bitmap(pImg.Size.cx, pImg.Size.cy, fmt );
            BitmapData bitmapData = new BitmapData();
            bitmapData.Scan0 = byteArray;
            bitmapData.Height = pImg.Size.cy;
            bitmapData.Width = pImg.Size.cx;
            bitmapData.Stride = (int)(pImg.BytesPerLine);

            BitmapData bitmapDst = bmp.LockBits(new Rectangle(0, 0, pImg.Size.cx, pImg.Size.cy), 
                ImageLockMode.WriteOnly, fmt, bitmapData);
            
            try
            {
                MoveMemory(bitmapDst.Scan0, byteArray, (Int32)(pImg.BytesPerLine * pImg.Size.cy));
            }
            finally 
            {
                bmp.UnlockBits(bitmapDst);
            }

            // Determine DPI
            bmp.SetResolution(pImg.DPI.cx, pImg.DPI.cy);

            // Set Palette Entries
            if (fmtPalette != 0)
            {
                // Bitmap.Palette returns a copy, so the entries are filled in pal and assigned
                // back at the end.
                ColorPalette pal = bmp.Palette;
                if (fmtPalette == 1)
                {
                    // 256 color palette
                    Byte[] palData;
                    // The engine palette is read as three bytes per entry, taken in order as red,
                    // green and blue. The palette call's result becomes the method's return code.
                    err = kRecGetImgPalette(sid, hPage, iiImg, out palData);
                    for (Int32 i=0; i<256; i++)
                    {
                        pal.Entries[i] = Color.FromArgb((int)palData[i * 3], (int)palData[i * 3 + 1], (int)palData[i * 3 + 2]);
                    }
                }
                else if (fmtPalette == 2)
                {
                    // 256 grey tone palette
                    for (Int32 i=0; i<256; i++)
                    {
                        // For non-palette 8-bit images, the grey ramp gives index i the colour
                        // (i,i,i). This matches the grey test in kRecPutImgArea.
                        pal.Entries[i] = Color.FromArgb(i, i, i);
                    }
                }
                else if (fmtPalette == 3)
                {
                    // 16 grey tone palette
                    Byte[] palData;
                    err = kRecGetImgPalette(sid, hPage, iiImg, out palData);
                    for (Int32 i=0; i<_MAXSECTNAMELEN; i++)
                    {
                        pal.Entries[i] = Color.FromArgb((int)palData[i * 3], (int)palData[i * 3 + 1], (int)palData[i * 3 + 2]);
                    }
                }
                else
                {
                    // 2 color black/ white palette
                    pal.Entries[0] = Color.White;
                    // In 1-bit images, index 0 is white and index 1 is black.
                    pal.Entries[1] = Color.Black;
                }
                bmp.Palette = pal;
            }
            return err;
        }

        /// <summary>
        /// Shared body for the four Bitmap overloads of kRecGetImgArea. If sid's image format is
        /// not already top-down, DWORD-padded BGR, a temporary collection derived from sid is
        /// created with that format and deleted afterwards. The engine buffer is converted into a
        /// Bitmap and then freed with _kRecFree.
        /// </summary>
        private static RECERR GetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, 
            Boolean hasRect, RECT pSrcRect, Boolean hasSize, SIZE pDstSize, out IMG_INFO pImg, out Bitmap bmp)
        {
            // First check from the settings collection that the format is correct
            IMG_LINEORDER lineOrder;
            IMG_PADDING padding;
            IMG_RGBORDER rgbOrder;
            // This code is kept and given top priority in the combined result below.
            RECERR error1 = kRecGetImgFormat(sid, out lineOrder, out padding, out rgbOrder);
            Boolean tempSID = false;
            int mySID = sid;
            if (lineOrder != IMG_LINEORDER.TOP_DOWN || padding != IMG_PADDING.PAD_DWORDBOUNDARY || rgbOrder != IMG_RGBORDER.COLOR_BGR)
            {
                // some other format used. Use temporary settings collection
                // top-down, dword alignment and BGR byte order
                mySID = kRecCreateSettingsCollection(sid);
                tempSID = true;
                kRecSetImgFormat(mySID, IMG_LINEORDER.TOP_DOWN, IMG_PADDING.PAD_DWORDBOUNDARY, IMG_RGBORDER.COLOR_BGR);
            }

            // Next get the image and convert it into .NET Bitmap

            RECERR error;

            IntPtr outDest;

            pImg = new IMG_INFO();
            
            // The flags decide whether the rectangle and size are sent by reference or replaced by
            // IntPtr.Zero. The dummy structs from the overloads are never sent.
            if (hasRect && hasSize)
            {
                error = _kRecGetImgArea(mySID, hPageIn, iiImg, ref pSrcRect, ref pDstSize, pImg, out outDest);
            }
            else if (hasRect)
            {
                error = _kRecGetImgArea(mySID, hPageIn, iiImg, ref pSrcRect, IntPtr.Zero, pImg, out outDest);
            }
            else if (hasSize)
            {
                error = _kRecGetImgArea(mySID, hPageIn, iiImg, IntPtr.Zero, ref pDstSize, pImg, out outDest);
            }
            else
            {
                error = _kRecGetImgArea(mySID, hPageIn, iiImg, IntPtr.Zero, IntPtr.Zero, pImg, out outDest);
            }
            // Conversion runs whatever the fetch returned.
            RECERR convErr = ConvertImg2Bitmap(mySID, hPageIn, iiImg, pImg, outDest, out bmp);
            _kRecFree(outDest);

            // Only a collection this method created is deleted. The caller's sid is never deleted
            // here.
            if (tempSID)
            {
                kRecDeleteSettingsCollection(mySID);
            }

            // The first nonzero code wins, checked in order: format query, then fetch, then
            // conversion. If the query and fetch both return zero and the conversion fails, the
            // conversion error is returned.
            if (error1 == 0)
                error1 = error;

            if (error1 == 0)
                error1 = convErr;

            return error1;
        }

        public static RECERR kRecGetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, RECT pSrcRect, SIZE pDstSize, 
            out IMG_INFO pImg, out Bitmap bmp)
        {
            // Both the rectangle and the size are sent.
            return GetImgArea(sid, hPageIn, iiImg, true, pSrcRect, true, pDstSize, out pImg, out bmp);
        }

        public static RECERR kRecGetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, SIZE pDstSize, out IMG_INFO pImg, out Bitmap bmp)
        {
            RECT pSrcRect = new RECT();
            // A default RECT fills the unused slot. hasRect false keeps it from being sent.
            return GetImgArea(sid, hPageIn, iiImg, false, pSrcRect, true, pDstSize, out pImg, out bmp);
        }

        public static RECERR kRecGetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, RECT pSrcRect, out IMG_INFO pImg, out Bitmap bmp)
        {
            SIZE pDstSize = new SIZE();
            // A default SIZE fills the unused slot. hasSize false keeps it from being sent.
            return GetImgArea(sid, hPageIn, iiImg, true, pSrcRect, false, pDstSize, out pImg, out bmp);
        }

        public static RECERR kRecGetImgArea(int sid, IntPtr hPageIn, IMAGEINDEX iiImg, out IMG_INFO pImg, out Bitmap bmp)
        {
            RECT pSrcRect = new RECT();
            SIZE pDstSize = new SIZE();
            // Neither struct is sent, so the whole image is requested with no resize.
            return GetImgArea(sid, hPageIn, iiImg, false, pSrcRect, false, pDstSize, out pImg, out bmp);
        }

        [Obsolete("Insecure for managed code. Use the more advanced kRecGetImgArea function.")]
        public static RECERR kRecStartReadImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, RECT pRect, IMG_ROTATE imgRotation, out UInt16 pBytes)
        {
            // Passes the rectangle by reference. The other overload sends IntPtr.Zero in its
            // place.
            return _kRecStartReadImg(sid, hPage, iiImg, ref pRect, imgRotation, out pBytes);
        }

        [Obsolete("Insecure for managed code. Use the more advanced kRecGetImgArea function.")]
        public static RECERR kRecStartReadImg(int sid, IntPtr hPage, IMAGEINDEX iiImg, IMG_ROTATE imgRotation, out UInt16 pBytes)
        {
            return _kRecStartReadImg(sid, hPage, iiImg, IntPtr.Zero, imgRotation, out pBytes);
        }
    }
}
