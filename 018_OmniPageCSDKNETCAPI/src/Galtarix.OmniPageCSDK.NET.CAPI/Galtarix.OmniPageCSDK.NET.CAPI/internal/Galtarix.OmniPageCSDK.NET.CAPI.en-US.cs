using System;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.CAPI
{
	public sealed partial class RecAPI
	{
		/// <summary>
		/// 'kRecRotateImgArea' Rotates the specified page image by any angle about the center of the area. The area be automatically enlarged to fit the rotated image when necessary.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle of the source page object.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image: IMG_BINARY, IMG_GRAYSCALE, IMG_COLOR, or iiImgCombined.</param>
		/// <param name="pSrcRect">Specifies the area to be rotated. all the rotation is done with regards to this area. 
		///  <br>The size of the rectangle will be extended automatically to accommodate for the rotated image unless the center of the rectangle is passed as its parameters (dblCenterX and dblCenterY). 
		///  <br>If the area is left out or if the parameter is set to NULL, the entire page image is rotated. </param>
		/// <param name="Rotation">Specifies the rotation method (IMG_ROTATE).</param>
		/// <param name="pImg">Receives image information structure (IMG_INFO) pointer of the rotated image.</param>
		/// <param name="ppBitmap">Specifies the the rotated image as a byte array.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecRotateImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, RECT pSrcRect, 
			IMG_ROTATE Rotation, out IMG_INFO pImg, out byte[] ppBitmap)
		{
			// First, get the image.
			pImg = new IMG_INFO();
			IntPtr img;
			// The rectangle is passed by reference to this method's own copy of pSrcRect. Anything
			// the native call writes back into it, such as an enlarged area, stays in that copy
			// and never reaches the caller's RECT.
			RECERR erResult = _kRecRotateImgArea(sid, hPage, iiImg, ref pSrcRect, Rotation, pImg, out img);
			// A null image pointer ends the call at once. ppBitmap is null, pImg keeps whatever
			// the native call left in it, and the native result code is returned. Nothing was
			// handed over, so nothing is freed on this path.
			if (img == IntPtr.Zero) {
				ppBitmap = null;
				return erResult;
			}
			
			// The amount of memory we need to allocate.
			int cbData = (int)pImg.BytesPerLine * pImg.Size.cy;
			
			// Allocate the target memory need to be allocated from .NET Heap.
			ppBitmap = new byte[cbData];
				
			// The byte count is BytesPerLine times Size.cy, so it covers whole lines including any
			// end-of-line padding. For example, 1700 bytes per line and 2200 lines give 3,740,000
			// bytes. Both values are read from pImg after the call, so the native side must have
			// filled pImg before this copy. The product is computed in int.
			Marshal.Copy(img, ppBitmap, 0, cbData);
				
			// Free image memory buffer
			_kRecFree(img);

			// The pixels were copied into a managed array before the native buffer was freed, so
			// ppBitmap never points into native memory. The native result code is returned
			// unchanged.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecRotateImgArea' Rotates the specified page image by any angle about the center of the area. The area be automatically enlarged to fit the rotated image when necessary.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle of the source page object.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image: IMG_BINARY, IMG_GRAYSCALE, IMG_COLOR, or iiImgCombined.</param>
		/// <param name="Rotation">Specifies the rotation method (IMG_ROTATE).</param>
		/// <param name="pImg">Receives image information structure (IMG_INFO) pointer of the rotated image.</param>
		/// <param name="ppBitmap">Specifies the the rotated image as a byte array.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecRotateImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, 
			IMG_ROTATE Rotation, out IMG_INFO pImg, out byte[] ppBitmap)
		{
			// First, get the image.
			pImg = new IMG_INFO();
			IntPtr img;
			// A null pointer in place of the rectangle selects the entire page image, as the
			// parameter documentation describes.
			RECERR erResult = _kRecRotateImgArea(sid, hPage, iiImg, IntPtr.Zero, Rotation, pImg, out img);
			if (img == IntPtr.Zero) {
				ppBitmap = null;
				return erResult;
			}
			
			// The amount of memory we need to allocate.
			int cbData = (int)pImg.BytesPerLine * pImg.Size.cy;
			
			// Allocate the target memory need to be allocated from .NET Heap.
			ppBitmap = new byte[cbData];
				
			// Same sizing as the overload that takes a rectangle: BytesPerLine times Size.cy
			// bytes, copied before the native buffer is released.
			Marshal.Copy(img, ppBitmap, 0, cbData);
				
			// Free image memory buffer
			_kRecFree(img);

			// ppBitmap is a managed copy independent of the freed native buffer.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecRotateImgArea' Rotates the specified page image by any angle about the center of the area. The area be automatically enlarged to fit the rotated image when necessary.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle of the source page object.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image: IMG_BINARY, IMG_GRAYSCALE, IMG_COLOR, or iiImgCombined.</param>
		/// <param name="pSrcRect">Specifies the area to be rotated. all the rotation is done with regards to this area. 
		///  <br>The size of the rectangle will be extended automatically to accommodate for the rotated image unless the center of the rectangle is passed as its parameters (dblCenterX and dblCenterY). 
		///  <br>If the area is left out or if the parameter is set to NULL, the entire page image is rotated. </param>
		/// <param name="Rotation">Specifies the rotation method (IMG_ROTATE).</param>
		/// <param name="pImg">Receives image information structure (IMG_INFO) pointer of the rotated image.</param>
		/// <param name="bmp">Receives bitmap.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecRotateImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, RECT pSrcRect, 
			IMG_ROTATE Rotation, out IMG_INFO pImg, out System.Drawing.Bitmap bmp) {
			IMG_LINEORDER lo;
			IMG_PADDING pad;
			IMG_RGBORDER rgb;
			// The current image format of the caller's session decides whether a temporary
			// settings collection is needed. This call's result takes precedence over every later
			// error code.
			RECERR erResult = RecAPI.kRecGetImgFormat(sid, out lo, out pad, out rgb);
			Boolean bAsync = false;
			int sid2;
			// The bitmap conversion below is handed images in top-down line order, DWORD-padded
			// lines and BGR byte order. If the session uses any other combination, a settings
			// collection derived from sid gets that format, so the caller's own session settings
			// are never changed.
			if (lo != IMG_LINEORDER.TOP_DOWN || pad != IMG_PADDING.PAD_DWORDBOUNDARY || rgb != IMG_RGBORDER.COLOR_BGR) {
				// Here we use the document support of the engine to convert to the correct bitmap format.
				sid2 = RecAPI.kRecCreateSettingsCollection(sid);
				// This flag marks sid2 as a temporary collection that must be deleted before
				// returning. It is set only on this branch.
				bAsync = true;
				RecAPI.kRecSetImgFormat(sid2, IMG_LINEORDER.TOP_DOWN, IMG_PADDING.PAD_DWORDBOUNDARY, IMG_RGBORDER.COLOR_BGR);
			} else {
				// The format already matches, so the caller's session is used directly and nothing
				// needs deleting.
				sid2 = sid;
			}

			// First, get the image.
			pImg = new IMG_INFO();
			IntPtr img;
			// The rotation runs under sid2, so the image comes back in the format the conversion
			// needs.
			RECERR erResult2 = _kRecRotateImgArea(sid2, hPage, iiImg, ref pSrcRect, Rotation, pImg, out img);
			
			// The conversion runs whatever the rotation returned. Its code is kept apart and only
			// reported if the format query and the rotation both succeeded. It uses sid2, so it
			// has to run before the temporary collection is deleted.
			RECERR erResult3 = ConvertImg2Bitmap(sid2, hPage, iiImg, pImg, img, out bmp);
			
			// The first failure wins. A failed format query hides the rotation's code.
			if (erResult == RECERR.REC_OK) {
				erResult = erResult2;
			}

			// Free memory
			_kRecFree(img);
			// The temporary collection is deleted only after the rotation and the conversion are
			// both done with it. When sid2 is the caller's session, it is left alone.
			if (bAsync) {
				RecAPI.kRecDeleteSettingsCollection(sid2);
			}

			if (erResult == RECERR.REC_OK) {
				erResult = erResult2;
			}
				
			// A conversion error surfaces only when every earlier step returned REC_OK.
			if (erResult == RECERR.REC_OK) {
				erResult = erResult3;
			}

			// Errors are reported in order of priority: format query first, then rotation, then
			// conversion.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecRotateImgArea' Rotates the specified page image by any angle about the center of the area. The area be automatically enlarged to fit the rotated image when necessary.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle of the source page object.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image: IMG_BINARY, IMG_GRAYSCALE, IMG_COLOR, or iiImgCombined.</param>
		/// <param name="Rotation">Specifies the rotation method (IMG_ROTATE).</param>
		/// <param name="pImg">Receives image information structure (IMG_INFO) pointer of the rotated image.</param>
		/// <param name="bmp">Receives bitmap.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecRotateImgArea(int sid, IntPtr hPage, IMAGEINDEX iiImg, 
			IMG_ROTATE Rotation, out IMG_INFO pImg, out System.Drawing.Bitmap bmp) {
			IMG_LINEORDER lo;
			IMG_PADDING pad;
			IMG_RGBORDER rgb;
			// Same format check as the overload that takes a rectangle. This result outranks every
			// later code.
			RECERR erResult = RecAPI.kRecGetImgFormat(sid, out lo, out pad, out rgb);
			Boolean bAsync = false;
			int sid2;
			// Top-down, DWORD-padded, BGR is the layout passed to the conversion. Any other
			// session format is changed only in a derived settings collection, never in sid
			// itself.
			if (lo != IMG_LINEORDER.TOP_DOWN || pad != IMG_PADDING.PAD_DWORDBOUNDARY || rgb != IMG_RGBORDER.COLOR_BGR) {
				// Here we use the document support of the engine to convert to the correct bitmap format.
				sid2 = RecAPI.kRecCreateSettingsCollection(sid);
				// Marks sid2 for deletion at the end of the call.
				bAsync = true;
				RecAPI.kRecSetImgFormat(sid2, IMG_LINEORDER.TOP_DOWN, IMG_PADDING.PAD_DWORDBOUNDARY, IMG_RGBORDER.COLOR_BGR);
			} else {
				// No conversion of settings is needed, so the session is used as is and is not
				// deleted.
				sid2 = sid;
			}

			// First, get the image.
			pImg = new IMG_INFO();
			IntPtr img;
			// A null pointer for the area rotates the whole page image under the settings chosen
			// above.
			RECERR erResult2 = _kRecRotateImgArea(sid2, hPage, iiImg, IntPtr.Zero, Rotation, pImg, out img);
			
			// The conversion runs regardless of the rotation's result and before sid2 can be
			// deleted.
			RECERR erResult3 = ConvertImg2Bitmap(sid2, hPage, iiImg, pImg, img, out bmp);
			
			// A failed format query keeps priority over the rotation's code.
			if (erResult == RECERR.REC_OK) {
				erResult = erResult2;
			}

			// Free memory
			_kRecFree(img);
			// The temporary collection is deleted last, after the conversion that depends on it.
			if (bAsync) {
				RecAPI.kRecDeleteSettingsCollection(sid2);
			}

			if (erResult == RECERR.REC_OK) {
				erResult = erResult2;
			}
				
			// The conversion's code is reported only if nothing earlier failed.
			if (erResult == RECERR.REC_OK) {
				erResult = erResult3;
			}

			// The reported code is the first failure among format query, rotation and conversion,
			// or REC_OK.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecInvertImgArea' Inverts (in-place) an area of the image in a page object.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="pRect">Specifies a pointer to the area to be processed. Specifies NULL for the entire image.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecInvertImgArea(int sid, IntPtr hPage, RECT pRect)
		{
			// The rectangle goes by reference to this method's copy of pRect, so the caller's
			// value is never modified.
			return _kRecInvertImgArea(sid, hPage, ref pRect);
		}
		
		/// <summary>
		/// 'kRecInvertImgArea' Inverts (in-place) an area of the image in a page object.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecInvertImgArea(int sid, IntPtr hPage)
		{
			// A null pointer for the area means the entire image is inverted.
			return _kRecInvertImgArea(sid, hPage, IntPtr.Zero);
		}
		
		/// <summary>
		/// 'kRecClearImgArea' Clears an area of the image in a page object to white or black.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="pRect">Specifies a pointer to the area to be processed. Specifies NULL for the entire image.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecClearImgArea(int sid, IntPtr hPage, RECT pRect)
		{
			// The rectangle is passed by reference to a local copy. The caller's RECT is
			// unaffected.
			return _kRecClearImgArea(sid, hPage, ref pRect);
		}
		
		/// <summary>
		/// 'kRecClearImgArea' Clears an area of the image in a page object to white or black.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecClearImgArea(int sid, IntPtr hPage)
		{
			// A null pointer for the area clears the entire image.
			return _kRecClearImgArea(sid, hPage, IntPtr.Zero);
		}
		
		/// <summary>
		/// 'kRecTransformImgByMatrix' The function transforms the image according to the given transformation matrix (homography matrix) using perspective.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="newsize">Selfe explained.</param>
		/// <param name="pMatrix">Specifies a pointer to the 3*3 transformation matrix in the order of (11 12 13 21 22 23 31 32).
		/// <br>This matrix is used in the formulas below :
		///  <br>e = 11*x + 12*y + 13
		///  <br>f = 21*x + 22*y + 23
		///  <br>g = 31*x + 32*y + 1
		///  <br>x' = round(e/g)
		///  <br>y' = round(f/g)
		///  <br>Where x and y are the coordinates of a point before transformation and x' and y' are the coordinates after transformation and 1' is the default 1 for the last coordinate of the transformation matrix
		///  <br>The last value of the 3*3 transformation matrix is always considered as 1 and never passed to the function as a parameter. 
		/// </param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecTransformImgByMatrix(int sid, IntPtr hPage, SIZE newsize, double[] pMatrix)
		{
            // At least eight coefficients are required: row-major 11, 12, 13, 21, 22, 23, 31, 32,
            // with the ninth fixed at 1. A shorter array is rejected before native code can read
            // past its end, and a null array throws on Length. Example: {1,0,10, 0,1,20, 0,0}
            // moves (5,5) to (15,25), since e = 15, f = 25 and g = 1.
            if (pMatrix.Length < 8) {
                return RECERR.API_PARAMETER_ERR;
            }
			// newsize is passed by reference to this method's copy, so any change made by native
			// code is not seen by the caller.
			return _kRecTransformImgByMatrix(sid, hPage, ref newsize, pMatrix);
		}
		
		/// <summary>
		/// 'kRecTransformImgByMatrix' The function transforms the image according to the given transformation matrix (homography matrix) using perspective.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="pMatrix">Specifies a pointer to the 3*3 transformation matrix in the order of (11 12 13 21 22 23 31 32).
		/// <br>This matrix is used in the formulas below :
		///  <br>e = 11*x + 12*y + 13
		///  <br>f = 21*x + 22*y + 23
		///  <br>g = 31*x + 32*y + 1
		///  <br>x' = round(e/g)
		///  <br>y' = round(f/g)
		///  <br>Where x and y are the coordinates of a point before transformation and x' and y' are the coordinates after transformation and 1' is the default 1 for the last coordinate of the transformation matrix
		///  <br>The last value of the 3*3 transformation matrix is always considered as 1 and never passed to the function as a parameter. 
		/// </param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecTransformImgByMatrix(int sid, IntPtr hPage, double[] pMatrix)
		{
            // Same rule as the overload with a size: fewer than eight coefficients is a parameter
            // error, and null throws.
            if (pMatrix.Length < 8) {
                return RECERR.API_PARAMETER_ERR;
            }
			// A null pointer stands in for the new size, since this overload takes none.
			return _kRecTransformImgByMatrix(sid, hPage, IntPtr.Zero, pMatrix);
		}
		
		/// <summary>
		/// 'kRecTransformImgByPoints' The function transforms the image according to the given transformation matrix (homography matrix) using perspective.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="newsize">Selfe explained.</param>
		/// <param name="pOriginal">Specifies a pointer to the four coordinates of points (left, top, right, bottom) on the original image.</param>
		/// <param name="pTransformed">specifies a pointer to the four coordinates of the corresponding points (left, top, right, bottom) on the transformed image.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecTransformImgByPoints(int sid, IntPtr hPage, SIZE newsize, POINT[] pOriginal, POINT[] pTransformed)
		{
			// Both arrays must have the same length, because one count, taken from pOriginal, is
			// sent for both. The code checks only that the lengths are equal, not that there are
			// four points. A null array throws on Length.
			if (pOriginal.Length != pTransformed.Length) {
				return RECERR.API_PARAMETER_ERR;
			} else {
				// The point count passed to native code is pOriginal.Length. Equal lengths were
				// already checked, so it matches pTransformed too.
				return _kRecTransformImgByPoints(sid, hPage, ref newsize, pOriginal, pTransformed, pOriginal.Length);
			}
		}
		
		/// <summary>
		/// 'kRecTransformImgByPoints' The function transforms the image according to the given transformation matrix (homography matrix) using perspective.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="pOriginal">Specifies a pointer to the four coordinates of points (left, top, right, bottom) on the original image.</param>
		/// <param name="pTransformed">specifies a pointer to the four coordinates of the corresponding points (left, top, right, bottom) on the transformed image.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecTransformImgByPoints(int sid, IntPtr hPage, POINT[] pOriginal, POINT[] pTransformed)
		{
			// The lengths must match, because a single count describes both arrays. Null arrays
			// throw here.
			if (pOriginal.Length != pTransformed.Length) {
				return RECERR.API_PARAMETER_ERR;
			} else {
				// A null pointer replaces the new size, and the count comes from pOriginal.
				return _kRecTransformImgByPoints(sid, hPage, IntPtr.Zero, pOriginal, pTransformed, pOriginal.Length);
			}
		}
		
		/// <summary>
		/// 'kRecSetImgPalette' Sets the palette of the binary image in a page object. To decide if the image is binary or not, we had better to call the kRecGetImgInfo() function that returns a structure which includes a variable named "bColor" indicating bit depth of binarized image. 
		/// <br/>
		/// <br/>By default, the image's palette is: (0,0,0), (255,255,255), (0,0,0), (255,255,255)... 
		/// <br/>
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="pPal">Receives a specifies a pointer to a byte array which contains the palette data. The palette data consists of a sequence of RGB quads. When indexing into the array, multiply the image's pixel value by 3 to find its corresponding RGB quad. Thus, if a pixel has the value 2, its RGB quad is 6 through 8 (for the red, green, and blue values respectively). The byte values are in the range of 0-255. A value of 0 represents black, and 255 represents white. The specified palette size must be at least 6 bytes, and no more than 768 bytes, meaning that images may only have between 2 and 256 different pixel values. 
		/// <br/>
		/// </param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecSetImgPalette(IntPtr hPage, byte[] pPal)
		{
            // Only null or an array of at least 768 bytes reaches the native call. 768 is 256
            // entries of three bytes each. Null is passed through unchecked.
            if (pPal != null && pPal.Length < 768) {
                return RECERR.API_PARAMETER_ERR;
            } else {
			 return _kRecSetImgPalette(hPage, pPal);
            }
		}
		
		/// <summary>
		/// 'kRecGetImgPalette' Retrieves the palette of the binary image in a page object. To decide if the image is binary or not, we had better to call the kRecGetImgInfo() function that returns a structure which includes a variable named "bColor" indicating bit depth of binarized image. 
		/// <br/>
		/// <br/>By default, the image's palette is: (0,0,0), (255,255,255), (0,0,0), (255,255,255)... 
		/// <br/>
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pPal">Receives a pointer to a byte array which is to get the palette data. The palette data consists of a sequence of RGB quads. When indexing into the array, multiply the image's pixel value by 3 to find its corresponding RGB quad. Thus, if a pixel has the value 2, its RGB quad is 6 through 8 (for the red, green, and blue values respectively). The byte values are in the range of 0-255. A value of 0 represents black, and 255 represents white. The specified palette size must be at least 6 bytes, and no more than 768 bytes, meaning that images may only have between 2 and 256 different pixel values. 
		/// <br/>
		/// </param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetImgPalette(int sid, IntPtr hPage, IMAGEINDEX iiImg, 
			out byte[] pPal)
		{
			// First, allocate a new byte pal
			pPal = new byte[768];
			
			// The buffer always has room for 256 entries of three bytes. The entry for pixel value
			// n sits at bytes 3n to 3n+2, so value 2 is at 6 to 8. The array is returned at full
			// length even when the image uses fewer entries or the call fails.
			return _kRecGetImgPalette(sid, hPage, iiImg, pPal);
		}
		
		/// <summary>
		/// 'kRecLineRemoval' Removes straight dark or light lines in the image of a page object.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="pRect">Specifies a pointer to the area to be processed. Specifies NULL for the entire image.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecLineRemoval(int sid, IntPtr hPage, RECT pRect)
		{
			return _kRecLineRemoval(sid, hPage, ref pRect);
		}
		
		/// <summary>
		/// 'kRecLineRemoval' Removes straight dark or light lines in the image of a page object.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecLineRemoval(int sid, IntPtr hPage)
		{
			return _kRecLineRemoval(sid, hPage, IntPtr.Zero);
		}
		
		/// <summary>
		/// 'kRecGetImgInfo' Retrieves detailed information on the image structure of a page object or page on the full-page separator (the source page on which the entire processing chain is performed). Calls must start with this function.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object that contains the source image information.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pImg">Receives a pointer to an image information structure (IMG_INFO). If ppBitmap receives a non-NULL value, pImg must point to valid memory. </param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetImgInfo(int sid, IntPtr hPage, IMAGEINDEX iiImg, 
			out IMG_INFO pImg)
		{
			// First, allocate a new IMG_INFO structure
			pImg = new IMG_INFO();
			
			// pImg always receives a new instance before the call, so the caller never gets an
			// unassigned value, even on failure.
			return _kRecGetImgInfo(sid, hPage, iiImg, pImg);
		}
		
		/// <summary>
		/// 'kRecGetLineInfo' Retrieves information on straight lines detected by the kRecLineRemoval() function.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Handle to the recognition page object.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pLine">Receives a pointer to a structure (RLINE).</param>
		/// <param name="nLine">Index of the line containing the specified text image. </param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetLineInfo(IntPtr hPage, IMAGEINDEX iiImg, out RLINE pLine, 
			int nLine)
		{
			// First, allocate a new RLINE structure
			pLine = new RLINE();
			// pLine is created before the call and returned to the caller whatever the result
			// code.
			return _kRecGetLineInfo(hPage, iiImg, pLine, nLine);
		}
		
		/// <summary>
		/// 'kRecGetFrameInfo' Retrieves information on frame lines detected in the text image of a page object.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Handle to the recognition page object.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pFrame">Receives a pointer to a structure (CELL_INFO).</param>
		/// <param name="nFrame">Index of the frame cell containing the specified text image. </param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetFrameInfo(IntPtr hPage, IMAGEINDEX iiImg, 
			out CELL_INFO pFrame, int nFrame)
		{
			// First, allocate a new CELL_INFO structure
			pFrame = new CELL_INFO();
			// pFrame is created before the call and returned whatever the result code.
			return _kRecGetFrameInfo(hPage, iiImg, pFrame, nFrame);
		}
		
		/// <summary>
		/// 'kRecDetectFillingMethod' Tries to detect whether the handwritten text in the text zones was written in block letters or cursive. 
		/// <br/>If the "Filter" is set to get block letters, try this function to improve accuracy.
		/// <br/>If the "Filter" is set to get cursive, try this function to improve accuracy.
		/// <br/>
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle to the page object whose image is to be processed.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecDetectFillingMethod(int sid, IntPtr hPage)
		{
			// This wrapper takes no value for the third native parameter and always sends a null
			// pointer.
			return _kRecDetectFillingMethod(sid, hPage, IntPtr.Zero);
		}
		
		/// <summary>
		/// 'kRecGetOCRZoneInfo' Supplies the information of the OCR zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImage">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pZone">Receives a pointer to a structure to contain the zone definition (ZONE). If NULL value is specified, then the memory used by pZone is set to 0 except the database member and the memory which is necessary to hold its data will be re-allocated.</param>
		/// <param name="nZone">Specifies the index of the zone (0-based) whose information is to be returned.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetOCRZoneInfo(IntPtr hPage, IMAGEINDEX iiImage, out ZONE pZone, 
			int nZone)
		{
			// First create the structure we need...
			_ZONE zone = new _ZONE();
			// The native call fills the marshaling form _ZONE. The public ZONE is built from it
			// afterwards, even when the call fails, so pZone is never null.
			RECERR erResult = _kRecGetOCRZoneInfo(hPage, iiImage, zone, nZone);

			// Now, convert from C# to Marshal structure
			pZone = new ZONE(zone);
			// The result code is returned after the conversion, so a caller must check it before
			// trusting pZone's contents.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetZoneInfo' Supplies the zone properties and objects. 
		/// <br/>Called by OPD, FCR, Sallary, and OCR engines, 
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pZone">Receives a pointer to a structure to contain the zone definition (ZONE). If NULL value is specified, then the memory used by pZone is set to 0 except the database member and the memory which is necessary to hold its data will be re-allocated.</param>
		/// <param name="nZone">Specifies the index of the zone (0-based) whose information is to be returned.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetZoneInfo(IntPtr hPage, IMAGEINDEX iiImg, out ZONE pZone, 
			int nZone)
		{
			// First create the structure we need...
			_ZONE zone = new _ZONE();
			// The same two steps as the OCR variant: the native call fills _ZONE, then ZONE is
			// built from it whatever the result.
			RECERR erResult = _kRecGetZoneInfo(hPage, iiImg, zone, nZone);

			// Now, convert from C# to Marshal structure
			pZone = new ZONE(zone);
			// pZone holds converted data even on failure, so the returned code decides whether it
			// is meaningful.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecInitZone' Initializes ZONE and SHAPE.This function zero-fills the structure and caches all the variables except the variables belonging to the database and the memory they occupy. 
		/// <br/>Zero-filling is done to avoid unpredictable resulting which otherwise can result from caching the previously saved data.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="zone">Ponter to the ZONE structure.</param>
		[System.Security.SecuritySafeCritical]
			public static RECERR kRecInitZone([In, Out] ZONE zone)
		{
			// No native call is made. Only these managed fields are reset, and the method always
			// returns REC_OK.
			zone.chk_control = default(CHKCONTROL);
			// Clearing chk_fn removes the callback from this zone object only. Entries already
			// recorded in checkWordCallBacks are not touched.
			zone.chk_fn = null;
			zone.chk_sect = null;
			zone.filter = CHR_FILTER.FILTER_DEFAULT;
			zone.fm = FILLINGMETHOD.FM_DEFAULT;
			// The chained assignment sets all four edges to 0, giving an empty box.
			zone.rectBBox.left = zone.rectBBox.right = zone.rectBBox.top = zone.rectBBox.bottom = 0;
			zone.rm = RECOGNITIONMODULE.RM_AUTO;
			zone.type = ZONETYPE.WT_FLOW;
			zone.userdata = default(UInt32);
			return RECERR.REC_OK;
		}
		
		/// <summary>
		/// 'kRecInsertZone' Inserts a new zone to the zone array. If nZone is greater than the number of existing zones, then NULL zones are created between the last zone and the newly added zone at the specified index.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pZone">Specifies a pointer to the zone.</param>
		/// <param name="nZone">Specifies the index of the zone (0-based) to be inserted.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecInsertZone(IntPtr hPage, IMAGEINDEX iiImg, [In] ZONE pZone, 
			int nZone)
		{
			// The zone is copied into its marshaling form before the call. Only the copy is sent
			// to native code.
			_ZONE zone = new _ZONE(pZone);
			// A zone that carries a check-word callback has its delegate kept in
			// checkWordCallBacks under the page handle. That keeps a managed reference alive, so
			// the garbage collector cannot reclaim a delegate native code may still call.
			if (zone.chk_fn != null)
			{
				// The first callback for a page creates that page's dictionary.
				if (!checkWordCallBacks.ContainsKey(hPage))
				{
					checkWordCallBacks.Add(hPage, new System.Collections.Generic.Dictionary<CHECKWORD_CB.CallBackDelegate, Boolean>());
				}
				// Dictionary.Add throws on a duplicate key, so a delegate already registered for
				// this page is skipped rather than added twice.
				if (!checkWordCallBacks[hPage].ContainsKey(zone.chk_fn))
				{
					checkWordCallBacks[hPage].Add(zone.chk_fn, true);
				}
			}
			// Registration happens before the native call and is not undone if the call fails.
			return _kRecInsertZone(hPage, iiImg, zone, nZone);
		}
		
		/// <summary>
		/// 'kRecAddZoneRect' Removes all the cursor images enclosed in the given rectangle.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pRect">Specifies a pointer to the rectangle.</param>
		/// <param name="nZone">Specifies the index of the zone (0-based).</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecAddZoneRect(IntPtr hPage, IMAGEINDEX iiImg, RECT pRect, 
			int nZone)
		{
			// The rectangle is passed by reference to a local copy. The caller's RECT is not
			// modified.
			return _kRecAddZoneRect(hPage, iiImg, ref pRect, nZone);
		}
		
		/// <summary>
		/// 'kRecSubZoneRect' Removes all the shapes of a zone intersecting the given rectangle.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pRect">Specifies a pointer to the rectangle.</param>
		/// <param name="nZone">Specifies the index of the zone (0-based).</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecSubZoneRect(IntPtr hPage, IMAGEINDEX iiImg, RECT pRect, 
			int nZone)
		{
			// The rectangle is passed by reference to this method's copy only.
			return _kRecSubZoneRect(hPage, iiImg, ref pRect, nZone);
		}
		
		/// <summary>
		/// 'kRecUpdateZone' Sets the updated information (properties and objects) of the specified zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pZone">Specifies a pointer to the zone definition (ZONE).</param>
		/// <param name="nZone">Specifies the index of the zone (0-based) whose information is updated by this function. If the given zone number is less than 0 or larger than the number of zones (i.e. nZone &lt; 0 || nZone &gt;= number of zones), then a second zone container is automatically created and filled with the given zone array.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecUpdateZone(IntPtr hPage, IMAGEINDEX iiImg, [In] ZONE pZone, 
			int nZone)
		{
			// The same registration rule as kRecInsertZone: the callback delegate is recorded per
			// page before the update is sent.
			_ZONE zone = new _ZONE(pZone);
			if (zone.chk_fn != null)
			{
				// A page with no callbacks yet gets its own dictionary here.
				if (!checkWordCallBacks.ContainsKey(hPage))
				{
					checkWordCallBacks.Add(hPage, new System.Collections.Generic.Dictionary<CHECKWORD_CB.CallBackDelegate, Boolean>());
				}
				// The duplicate check keeps Dictionary.Add from throwing when the same delegate
				// comes in again.
				if (!checkWordCallBacks[hPage].ContainsKey(zone.chk_fn))
				{
					checkWordCallBacks[hPage].Add(zone.chk_fn, true);
				}
			}

			// The callback stays registered even if the native update fails.
			return _kRecUpdateZone(hPage, iiImg, zone, nZone);
		}
		
		/// <summary>
		/// 'kRecSetZoneLayout' Sets locations and sizes of the zones by their template names (template-based layout).
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pRects">Specifies a pointer to the rectangles which define the zones.</param>
		/// <param name="nZone">Specifies the index of the zone (0-based) whose information is to be returned.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecSetZoneLayout(IntPtr hPage, IMAGEINDEX iiImg, RECT[] pRects, 
			int nZone)
		{
			// The rectangle count comes from pRects.Length. A null array throws before any native
			// call.
			return _kRecSetZoneLayout(hPage, iiImg, pRects, pRects.Length, nZone);
		}
		
		/// <summary>
		/// 'kRecGetOCRZoneLayout' Returns locations and sizes of the OCR recognizable zones.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="ppRects">Receives a pointer to an allocated memory containing the list of rectangle structure (RECT). It can be zero.</param>
		/// <param name="nZone">Specifies the index of the zone (0-based) whose information is to be returned.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetOCRZoneLayout(IntPtr hPage, IMAGEINDEX iiImg, 
			out RECT[] ppRects, int nZone)
		{
			// Define a temporary variable for intergercount
			int nCount = 0;

			// Define an IntPtr as a dummy pointer for PInvoke
			IntPtr pRect;

			// Implement the call           
			RECERR erResult = _kRecGetOCRZoneLayout(hPage, iiImg, out pRect, out nCount, nZone);
			
			// Convert the unmanaged ppRects to managed RECT[]
			ppRects = new RECT[nCount];

			// Dump all the Memory in the Unmanaged Side to Managed
			MoveMemory(ppRects, pRect, (Marshal.SizeOf(typeof(RECT)) * nCount));
			// Free the memory
			_kRecFree(pRect);

			// ppRects is always a fresh array of nCount entries, empty when nCount is 0. The
			// rectangles are copied and the native buffer is freed whatever the result code, which
			// is returned last.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecUpdateOCRZone' Zone zero Update.
		/// <br/>This API basically uses Rect and initializes to zero.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="pZone">Specifies a pointer to the zone definition (ZONE).</param>
		/// <param name="nZone">Specifies the index of the zone (0-based) whose information is updated by this function. If the given zone number is less than 0 or larger than the number of zones (i.e. nZone &lt; 0 || nZone &gt;= number of zones), then a second zone container is automatically created and filled with the given zone array.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecUpdateOCRZone(IntPtr hPage, IMAGEINDEX iiImg, [In] ZONE pZone, 
			int nZone)
		{

			// The zone is converted and its callback, if any, is recorded per page before the
			// native call, as in kRecUpdateZone.
			_ZONE zone = new _ZONE(pZone);
			if (zone.chk_fn != null)
			{
				// The per-page dictionary is created when the page has none yet.
				if (!checkWordCallBacks.ContainsKey(hPage))
				{
					checkWordCallBacks.Add(hPage, new System.Collections.Generic.Dictionary<CHECKWORD_CB.CallBackDelegate, Boolean>());
				}
				// Skips a delegate already held for this page, since Add would throw on a repeat.
				if (!checkWordCallBacks[hPage].ContainsKey(zone.chk_fn))
				{
					checkWordCallBacks[hPage].Add(zone.chk_fn, true);
				}
			}
			// The registration is kept whatever this call returns.
			return _kRecUpdateOCRZone(hPage, iiImg, zone, nZone);
		}
		
		/// <summary>
		/// 'kRecLocateHandwriting' Locates a handwritten text area in a page. The suitable zone for the detected area is set to the page.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="mode">Specifies whether a handwriting area is chosen or the existing zones are optimized.</param>
		/// <param name="UserRect">Specifies an absolute zone coordinate describing where to look for handwriting. Specifies NULL If no specific area is provided by the user so the algorithm decides where to locate it completely on its own.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecLocateHandwriting(int sid, IntPtr hPage, LOCATEHANDWRITINGMODE mode, RECT UserRect)
		{
			// UserRect goes by reference to a local copy, so the caller's rectangle is never
			// updated.
			return _kRecLocateHandwriting(sid, hPage, mode, ref UserRect);
		}
		
		/// <summary>
		/// 'kRecCreateHandwritingPage' Creates a new page object which contains a handwritten text area from the input page by cropping and rotating the input page.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Handle to the page object whose image is to be processed.</param>
		/// <param name="phPage">Receives handle to the new page containing the handwriting found.</param>
		/// <param name="mode">Specifies CREATEHANDWRITINGPAGEMODE.</param>
		/// <param name="UserRect">Specifies an absolute zone coordinate determining which part of the original image will be cropped and converted into a new, textual page. Best results are got when called after kRecLocateHandwriting() or when working OnScreen. Specifies NULL if you have found handwriting by using kRecLocateHandwriting(). To crop an image not containing any handwriting, enter an absolute zone coordinate defining the area you are interested in.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecCreateHandwritingPage(int sid, IntPtr hPage, out IntPtr phPage, CREATEHANDWRINGPAGEMODE mode, RECT UserRect)
		{
			// UserRect is passed by reference to this method's copy. phPage receives whatever
			// handle the native call writes.
			return _kRecCreateHandwritingPage(sid, hPage, out phPage, mode, ref UserRect);
		}
		
		/// <summary>
		/// 'kRecGetZoneLayout' Supplies the region of each zone as an array of RECT structure.This can be used for reusable queries.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="ppRects">Receives the allocated memory filled with RECT which define zones. This can be zero. This should be freed within client procedure.</param>
		/// <param name="nZone">Specifies the zone index.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetZoneLayout(IntPtr hPage, IMAGEINDEX iiImg, out RECT[] ppRects, 
			int nZone)
		{

			// Declare IntPtr as a dummy pointer
			IntPtr pRect;
			// The native call returns a buffer of nCount rectangles. It is copied into a managed
			// array of that length, SizeOf(RECT) * nCount bytes, then freed. With four 32-bit
			// fields per RECT, three zones copy 48 bytes.
			int nCount = 0;

			// Implement the call
			RECERR erResult = _kRecGetZoneLayout(hPage, iiImg, out pRect, out nCount, nZone);
			
			// Convert the unmanaged ppRects to managed RECT[]
			ppRects = new RECT[nCount];

			// Dump all the Memory in Unmanaged Side to Managed
			MoveMemory(ppRects, pRect, (Marshal.SizeOf(typeof(RECT)) * nCount));
			// Free the memory
			_kRecFree(pRect);

			// The copy and the free happen whatever the result, and ppRects is empty when nCount
			// is 0.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetZoneNodeArray' Gets a node array of a checkbox or unchecked box zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="ppPoints">Receives a pointer to an allocated memory containing POINT array. If this is set to NULL, then it does nothing but return the required array size in the nCount parameter. This should be freed within client procedure.</param>
		/// <param name="nZone">Specifies the index of the zone.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetZoneNodeArray(IntPtr hPage, IMAGEINDEX iiImg, out POINT[] ppPoints, 
			int nZone)
		{
			// Declare IntPtr as a dummy pointer
			IntPtr pPoints;
			// The node buffer holds nCount points, copied as SizeOf(POINT) * nCount bytes. With
			// two 32-bit fields per POINT, five nodes take 40 bytes. The buffer is then freed.
			int nCount = 0;

			// Implement our call
			RECERR erResult = _kRecGetZoneNodeArray(hPage, iiImg, out pPoints, out nCount, nZone);
			
			// Convert the unmanaged points to managed POINT[]
			ppPoints = new POINT[nCount];

			// Dump all the Memory in the Unmanaged Side to Managed
			MoveMemory(ppPoints, pPoints, (Marshal.SizeOf(typeof(POINT)) * nCount));
			// Free the memory
			_kRecFree(pPoints);

			// ppPoints is always a new array, empty when nCount is 0. The result code is returned
			// after the native buffer is released.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetOCRZoneNodeArray' Gets a node array of a checkbox or unchecked box zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="ppPoints">Receives a pointer to an allocated memory containing POINT array. If this is set to NULL, then it does nothing but return the required array size in the nCount parameter. This should be freed within client procedure.</param>
		/// <param name="nZone">Specifies the index of the zone.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetOCRZoneNodeArray(IntPtr hPage, IMAGEINDEX iiImg, out POINT[] ppPoints, 
			int nZone)
		{
			// Declare IntPtr as a dummy pointer
			IntPtr pPoints;
			// The same copy-then-free sequence as kRecGetZoneNodeArray, sized by the count the
			// native call returns.
			int nCount = 0;

			// Implement our call
			RECERR erResult = _kRecGetOCRZoneNodeArray(hPage, iiImg, out pPoints, out nCount, nZone);
			
			// Convert the unmanaged points to managed POINT[]
			ppPoints = new POINT[nCount];

			// Dump all the Memory in the Unmanaged Side to Managed
			MoveMemory(ppPoints, pPoints, (Marshal.SizeOf(typeof(POINT)) * nCount));
			// Free the memory
			_kRecFree(pPoints);

			// The points are a managed copy, so they stay valid after the native buffer is freed.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetZoneFormFieldName' Gets FormField-name of a Zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="nZone">Specifies the index of the FormField in this page.</param>
		/// <param name="ppFormFieldName">Receives a pointer to variable that receives a character string buffer containing the FormField-name of the zone as Unicode. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetZoneFormFieldName(IntPtr hPage, int nZone, out String ppFormFieldName)
		{
			// The name arrives as a native UTF-16 buffer. Marshal.PtrToStringUni copies it into a
			// managed string, and a null pointer gives null. The copy must happen before
			// _kRecFree, or the text would be read from released memory.
			IntPtr NamePtr;
			RECERR erResult = _kRecGetZoneFormFieldName(hPage, nZone, out NamePtr);

			// Convert from Unmanaged to Managed string
			ppFormFieldName = Marshal.PtrToStringUni(NamePtr);

			// Free Memory
			_kRecFree(NamePtr);

			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetZoneName' Gets the name of a Zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="nZone">Specifies the index of the zone in this page.</param>
		/// <param name="ppName">Receives a pointer to variable that receives a character string buffer containing the name of the zone as Unicode. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetZoneName(IntPtr hPage, int nZone, out String ppName)
		{
			// The string is copied out of the native buffer before that buffer is freed. A null
			// pointer yields a null name.
			IntPtr NamePtr;
			RECERR erResult = _kRecGetZoneNameW(hPage, nZone, out NamePtr);

			// Convert from Unmanaged to Managed string
			ppName = Marshal.PtrToStringUni(NamePtr);

			// Free Memory
			_kRecFree(NamePtr);

			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetOCRZoneFormFieldName' Gets FormField-name of the OCR Zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="nZone">Specifies the index of the FormField in this page.</param>
		/// <param name="ppFormFieldName">Receives a pointer to variable that receives a character string buffer containing the FormField-name of the zone. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetOCRZoneFormFieldName(IntPtr hPage, int nZone, out String ppFormFieldName)
		{
			// The field name is copied into a managed string first and freed afterwards. A null
			// pointer gives null.
			IntPtr NamePtr;
			RECERR erResult = _kRecGetOCRZoneFormFieldName(hPage, nZone, out NamePtr);

			// Convert from Unmanaged to Managed string
			ppFormFieldName = Marshal.PtrToStringUni(NamePtr);

			// Free Memory
			_kRecFree(NamePtr);

			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetOCRZoneName' Gets the name of the OCR Zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="nZone">Specifies the index of the zone in this page.</param>
		/// <param name="ppName">Receives a pointer to variable that receives a character string buffer containing the name of the zone. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetOCRZoneName(IntPtr hPage, int nZone, out String ppName)
		{
			// The text is copied before the free, so ppName stays valid after the native buffer is
			// gone.
			IntPtr NamePtr;
			RECERR erResult = _kRecGetOCRZoneNameW(hPage, nZone, out NamePtr);

			// Convert from Unmanaged to Managed string
			ppName = Marshal.PtrToStringUni(NamePtr);

			// Free Memory
			_kRecFree(NamePtr);

			return erResult;
		}
		
		/// <summary>
		/// 'kRecUpdateAnchorZone' Adds or replaces the anchor text zone in the page layout. The anchor text zone belongs to Templates(TM) which are special kind of Layouts designed to improve data extraction.
		/// <br/>An anchor text is defined by an anchor text zone. An anchor can be formally defined as a sub image having one or several text areas or vertical text lines. To configure a Template, creating a set of anchor text zones is mandatory as well as describing a set of output zones (using the kRecInserZone() function).
		/// <br/>
		/// <br/>If nZone is smaller than the number of existing zones, then the zone at nZone index is replaced by the new zone.
		/// <br/>
		/// <br/>If nZone is greater than the number of existing zones, then the arrays are filled with NULL values up until the nZone throughout the gap section) and the new zone are inserted at nZone index.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="iiImg">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="pRect">Rectangle defining the zone rect.</param>
		/// <param name="nZone">Specifies the index of the zone to be replaced with the new one defined by this function and ultimately by kRecUpdateAnchorZone().</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecUpdateAnchorZone(int sid, IntPtr hPage, IMAGEINDEX iiImg, RECT pRect, 
			int nZone)
		{
			// The rectangle goes by reference to this method's copy. The caller's RECT is left as
			// passed.
			return _kRecUpdateAnchorZone(sid, hPage, iiImg, ref pRect, nZone);
		}

		/// <summary>
		/// 'kRecGetAnchorText' Gets the pattern-matched string on this page. This can be called after a hIE engine is invoked.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="nZone">Specifies the zone index.</param>
		/// <param name="Text">Receives a string buffer where the pattern-matched string is to be stored as Unicode. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetAnchorText(IntPtr hPage, int nZone, out String Text)
		{
			// The matched text is copied into a managed string before the native buffer is freed.
			// A null pointer yields null.
			IntPtr TextPtr;
			RECERR erResult = _kRecGetAnchorText(hPage, nZone, out TextPtr);

			// Convert from Unmanaged to Managed string
			Text = Marshal.PtrToStringUni(TextPtr);

			// Free Memory
			_kRecFree(TextPtr);

			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetAnchorRegExp' This regular expression is retrieved after hIE is invoked and hence no hIE currently available on this page, this returns an error. The regexp is set to zero-length string in advance.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="nZone">Specifies the zone index.</param>
		/// <param name="RegExp">Receives a string buffer where the matching regular expression is stored as Unicode. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetAnchorRegExp(IntPtr hPage, int nZone, out String RegExp)
		{
			// The expression is copied out before its buffer is released. A null pointer gives a
			// null string.
			IntPtr RegExpPtr;
			RECERR erResult = _kRecGetAnchorRegExp(hPage, nZone, out RegExpPtr);

			// Convert from Unmanaged to Managed string
			RegExp = Marshal.PtrToStringUni(RegExpPtr);

			// Free Memory
			_kRecFree(RegExpPtr);

			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetAnchorDrift' Returns the drift of an anchor zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="iiImg">Specifies whether to use the source page's image or combined image (IMAGEINDEX).</param>
		/// <param name="nZone">Specifies the zone index.</param>
		/// <param name="drift">Receives a drift.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetAnchorDrift(IntPtr hPage, IMAGEINDEX iiImg, int nZone, out SIZE drift)
		{
			return _kRecGetAnchorDrift(hPage, iiImg, nZone, out drift);
		}
		
		/// <summary>
		/// 'kRecSetZoneBarTypes' Sets the enabled barcode symbologies to the zone containing barcodes.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="nZone">Specifies the zone index.</param>
		/// <param name="pBarEna">Specifies the BAR_ENA.</param>
		/// <param name="BarBinary">Specifies TRUE if all the barcode type information is enabled for each zone for all zones. Specifies FALSE to set.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecSetZoneBarTypes(IntPtr hPage, int nZone, [In] BAR_ENA[] pBarEna, Boolean BarBinary)
		{
            // The array must have at least 41 entries. A shorter one is rejected before the native
            // call can read past it, and a null array throws on Length.
            if (pBarEna.Length < 41) {
                return RECERR.API_PARAMETER_ERR;
            }
			return _kRecSetZoneBarTypes(hPage, nZone, pBarEna, BarBinary);
		}
		
		/// <summary>
		/// 'kRecGetZoneBarTypes' Gets the enabled barcode symbologies to the barcode zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="nZone">Specifies the zone index.</param>
		/// <param name="pBarEna">Receives a pointer to a structure.</param>
		/// <param name="BarBinary">Receives "TRUE" if all the barcode types are enabled for each zone for all zones. Specifies "FALSE" otherwise.</param>
		/// <param name="bZonelevel">Receives "TRUE" if barcode information is retrieved from either the zone-level or the global level.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetZoneBarTypes(int sid, IntPtr hPage, int nZone, 
			out BAR_ENA[] pBarEna, out Boolean BarBinary, out Boolean bZonelevel)
		{
			// 41 entries are allocated, the same count the setter requires, and native code fills
			// them. The array is returned at that length whatever the result.
			pBarEna = new BAR_ENA[41];
			return _kRecGetZoneBarTypes(sid, hPage, nZone, pBarEna, out BarBinary, out bZonelevel);

		}
		
		/// <summary>
		/// 'kRecGetOCRZoneBarTypes' Gets the enabled barcode symbologies to the barcode zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="sid">Specifies the recognition session number that was provided by the 'kRecAllocSession' function.</param>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="nZone">Specifies the zone index.</param>
		/// <param name="pBarEna">Receives a pointer to a structure.</param>
		/// <param name="BarBinary">Receives "TRUE" if all the barcode types are enabled for each zone for all zones. Specifies "FALSE" otherwise.</param>
		/// <param name="bZonelevel">Receives "TRUE" if barcode information is retrieved from either the zone-level or the global level.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetOCRZoneBarTypes(int sid, IntPtr hPage, int nZone, 
			out BAR_ENA[] pBarEna, out Boolean BarBinary, out Boolean bZonelevel)
		{
			// The same 41-entry buffer as kRecGetZoneBarTypes, allocated before the native call
			// fills it.
			pBarEna = new BAR_ENA[41];
			return _kRecGetOCRZoneBarTypes(sid, hPage, nZone, pBarEna, out BarBinary, out bZonelevel);

		}

		/// <summary>
		/// 'kRecSetZoneRefAnchors' Sets reference anchors to the zone.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the page handle.</param>
		/// <param name="nZone">Specifies the index of the zone.</param>
		/// <param name="refAnchors">Specifies the mode and the reference anchors with which the anchors registration is performed for the zone</param> 
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecSetZoneRefAnchors(IntPtr hPage, int nZone, [In] int[] refAnchors)
		{
			// The array length alone selects the mode. Only 0, 1, 2 or 4 anchors are accepted, so
			// 3 or more than 4 is a parameter error. A null array throws on Length.
			REF_ANCHOR_MODE mode;
			switch (refAnchors.Length) {
            case 0:
				mode = REF_ANCHOR_MODE.REF_ANCHOR_0;
				break;
			case 1:
				mode = REF_ANCHOR_MODE.REF_ANCHOR_1;
				break;
			case 2:
				mode = REF_ANCHOR_MODE.REF_ANCHOR_2;
				break;
			case 4:
				mode = REF_ANCHOR_MODE.REF_ANCHOR_4;
				break;
			default:
				return RECERR.API_PARAMETER_ERR;
			}
            // The mode and the array are sent together, so the count native code reads matches
            // refAnchors.Length.
            return _kRecSetZoneRefAnchors(hPage, nZone, mode, refAnchors);
		}
		
		/// <summary>
		/// 'kRecGetZoneRefAnchors' Gets the mode and the reference anchors with which the anchors registration is performed for the zone. 
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="nZone">Specifies the index of the zone.</param>
		/// <param name="refAnchors">Receives the mode and the reference anchors with which the anchors registration is performed for the zone. This parameter can be zero if need to know the mode only</param> 
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetZoneRefAnchors(IntPtr hPage, int nZone, out int[] refAnchors)
		{
            refAnchors = null;
            // Four slots cover the largest mode, so native code has room for every anchor it may
            // return.
            Int32[] tempAnchors = new int[4];
			REF_ANCHOR_MODE mode;
			RECERR erResult = _kRecGetZoneRefAnchors(hPage, nZone, out mode, tempAnchors);
            // On failure, refAnchors stays null and the native code is returned.
            if (erResult != RECERR.REC_OK) {
                return erResult;
            }
            int i;
            int refAnchorCount;
            switch (mode) {
				case REF_ANCHOR_MODE.REF_ANCHOR_0:
				refAnchorCount = 0;
				break;
			case REF_ANCHOR_MODE.REF_ANCHOR_1:
				refAnchorCount = 1;
				break;
			case REF_ANCHOR_MODE.REF_ANCHOR_2:
				refAnchorCount = 2;
				break;
			case REF_ANCHOR_MODE.REF_ANCHOR_4:
				refAnchorCount = 4;
				break;
			// An unrecognised mode is treated as zero anchors and still reports REC_OK.
			default:
				refAnchorCount = 0;
				break;
			}
			// Only the leading entries the mode covers are copied. For example, REF_ANCHOR_2
			// copies tempAnchors[0] and [1] into a two-element array.
			refAnchors = new int[refAnchorCount];
            for (i = 0; i < refAnchorCount; i++) {
			    refAnchors[i] = tempAnchors[i];
            }
			// This point is reached only after a successful native call, so REC_OK is returned
			// directly.
			return RECERR.REC_OK;
		}

		/// <summary>
		/// 'kRecGetTemplateAttribute' Retrieves the value for an attribute which indicates the main template on this page.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="key">Points to a null-terminated string specifying the key of the attribute. For the main template on the page, this parameter is set to a value of "main_template".</param>
		/// <param name="value">Receives a pointer to variable which receives the value of the attribute as an 16-bit integer. The value is -1 if the attribute is not found. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetTemplateAttribute(IntPtr hPage, String key, out String value)
		{

			IntPtr valuePtr;

			// The value comes back as a native buffer owned by this call, to be copied and then
			// freed.
			RECERR erResult = _kRecGetTemplateAttributeW(hPage, key, out valuePtr);
			
			// Convert from Unmanaged to Managed
			value = Marshal.PtrToStringUni(valuePtr);

			// Free Memory
			_kRecFree(valuePtr);

			// value is a managed copy, null when the native pointer was null, and stays valid
			// after the free.
			return erResult;
		}
		
		/// <summary>
		/// 'kRecGetNextTemplateAttribute' Retrieves the next attribute.
		/// </summary>
		/// <returns>
		/// </returns>
		/// <param name="hPage">Specifies the handle to the page object.</param>
		/// <param name="prevkey">Points to a null-terminated string specifying the key of the previous attribute. This must be retrieved using kRecGetTemplateAttribute().</param>
		/// <param name="key">Receives a pointer to variable which receives a character string buffer containing the name of the next attribute. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <param name="value">Receives a pointer to variable which receives the value of the attribute as an 16-bit integer. The value is -1 if the attribute is not found. It should be to be freed with kRecFree() if it is not NULL after returning.</param>
		/// <remarks>
		/// Library:  Galtarix.OmniPageCSDK.NET.CAPI.dll <br></br>
		/// </remarks>
		[System.Security.SecuritySafeCritical]
		public static RECERR kRecGetNextTemplateAttribute(IntPtr hPage, String prevkey, out String key, out String value)
		{

			// The native call returns two separate buffers, one for the key and one for the value.
			// Each is copied and then freed on its own.
			IntPtr keyPtr, valuePtr;

			RECERR erResult =  _kRecGetNextTemplateAttributeW(hPage, prevkey, out keyPtr, out valuePtr);
			
			// Convert from Unmanaged to Managed
			key = Marshal.PtrToStringUni(keyPtr);
			// Both strings are copied before either buffer is freed. A null pointer gives a null
			// string.
			value = Marshal.PtrToStringUni(valuePtr);

			// Free Memory
			_kRecFree(keyPtr);
			// The value buffer is released separately from the key buffer.
			_kRecFree(valuePtr);

			// key and value are managed copies. The native result code is returned after both
			// buffers are freed.
			return erResult;
		}
	}
}
