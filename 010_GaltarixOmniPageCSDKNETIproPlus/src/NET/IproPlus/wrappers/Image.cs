/*
 * Wraps a native image object, reached through an interface pointer, as a .NET class whose methods
 * query, process and render the image. The constructor reads function pointers from the object's
 * method table, in a fixed order, into typed delegate fields. Each public member then calls one
 * delegate, passing the stored interface pointer first, and turns the Int32 result into an
 * exception through Marshal.ThrowExceptionForHR. Results are translated on the way back: Int16
 * flags become bool, returned interface pointers become wrapper objects or null, a Variant becomes
 * an object, and rectangle arrays pass through a safe-array marshaler. pInterface and vtable are
 * the state every member shares, so the constructor must finish before any other member runs.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Security;

	using NativeMarshalers;
	
	/// <summary>Class Image represents a C/C++ class of same name.</summary>
	public class @Image : CoClass
	{
		#region Fields

		/// <summary>
		/// Each delegate field from here down holds one native method read from the method table.
		/// The two attributes hide the fields from editor completion and debugger views without
		/// changing how they behave.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ImageInfoDelegate pImageInfo;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PalettedDelegate pPaletted;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PaletteDelegate pPalette;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetDocumentDelegate pGetDocument;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetResolutionDelegate pSetResolution;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal MatchFileFormatDelegate pMatchFileFormat;

		/// <summary>
		/// Bound to the native call behind GetToMemory, which hands back a new bitmap object as a
		/// raw pointer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetToMemoryDelegate pGetToMemory;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal TransformCoordinatesDelegate pTransformCoordinates;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IsBlankDelegate pIsBlank;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DetectSkewDelegate pDetectSkew;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DeskewDelegate pDeskew;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DespeckleDelegate pDespeckle;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal InvertDelegate pInvert;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RotateDelegate pRotate;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Convert2BWDelegate pConvert2BW;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RenderDelegate pRender;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RenderToMemoryDelegate pRenderToMemory;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetOriginDelegate pGetOrigin;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DespeckleByMethodDelegate pDespeckleByMethod;

		/// <summary>
		/// Bound to the native call behind DetectPunchHoles, whose delegate marshals rectangle
		/// arrays as safe arrays in both directions.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DetectPunchHolesDelegate pDetectPunchHoles;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RemovePunchHolesDelegate pRemovePunchHoles;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RemoveBordersDelegate pRemoveBorders;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AutoCropDelegate pAutoCrop;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ErodeDelegate pErode;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DilateDelegate pDilate;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ConvertDelegate pConvert;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal FillDelegate pFill;

		/// <summary>
		/// Bound to the native call behind RenderToMemoryByParams, which takes its Strict flag as
		/// an Int16 rather than a bool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RenderToMemoryByParamsDelegate pRenderToMemoryByParams;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal CopyDelegate pCopy;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal MergeDelegate pMerge;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RemoveLinesDelegate pRemoveLines;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal LocateHandWritingDelegate pLocateHandWriting;

		/// <summary>
		/// Exposes the per-instance method table to the CoClass base through its
		/// abstract-or-virtual VTable member, so shared base code can reach the same table this
		/// constructor fills.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable { get { return this.vtable; } }
		/// <summary>
		/// Created with the instance, so it already exists when the constructor calls Initialize on
		/// it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();

		#endregion

		#region Constructor

		/// <summary>
		/// Builds the wrapper around an existing native pointer; it is internal, so instances are
		/// only created inside this assembly, for example by the getters in this class that receive
		/// new object pointers.
		/// </summary>
		[SecuritySafeCritical]
		internal Image(IntPtr ptrinterface, bool addref)
		{
			// Stored before the table is read because Initialize receives it and every later call
			// passes it back as the first argument.
			this.pInterface = ptrinterface;

			// Initialize returns the position of the first slot this class reads; ptrCurr then
			// acts as a cursor for the reads below.
			IntPtr ptrCurr = this.vtable.Initialize(pInterface, false);

			// Each ReadFunction call reads the slot at ptrCurr as a delegate of the given type and
			// moves ptrCurr on through its ref parameter. The order of these reads must match the
			// native table exactly: swapping two lines would bind a delegate to the wrong native
			// function and corrupt arguments or the stack when it is called.
			this.pImageInfo = this.vtable.ReadFunction<ImageInfoDelegate>(ref ptrCurr);

			this.pPaletted = this.vtable.ReadFunction<PalettedDelegate>(ref ptrCurr);

			this.pPalette = this.vtable.ReadFunction<PaletteDelegate>(ref ptrCurr);

			this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref ptrCurr);

			this.pGetDocument = this.vtable.ReadFunction<GetDocumentDelegate>(ref ptrCurr);

			// SetResolution sits sixth in the table even though it is exposed only through the
			// Resolution property further down.
			this.pSetResolution = this.vtable.ReadFunction<SetResolutionDelegate>(ref ptrCurr);

			this.pMatchFileFormat = this.vtable.ReadFunction<MatchFileFormatDelegate>(ref ptrCurr);

			this.pGetToMemory = this.vtable.ReadFunction<GetToMemoryDelegate>(ref ptrCurr);

			this.pTransformCoordinates = this.vtable.ReadFunction<TransformCoordinatesDelegate>(ref ptrCurr);

			this.pIsBlank = this.vtable.ReadFunction<IsBlankDelegate>(ref ptrCurr);

			this.pDetectSkew = this.vtable.ReadFunction<DetectSkewDelegate>(ref ptrCurr);

			this.pDeskew = this.vtable.ReadFunction<DeskewDelegate>(ref ptrCurr);

			this.pDespeckle = this.vtable.ReadFunction<DespeckleDelegate>(ref ptrCurr);

			this.pInvert = this.vtable.ReadFunction<InvertDelegate>(ref ptrCurr);

			this.pRotate = this.vtable.ReadFunction<RotateDelegate>(ref ptrCurr);

			this.pConvert2BW = this.vtable.ReadFunction<Convert2BWDelegate>(ref ptrCurr);

			this.pRender = this.vtable.ReadFunction<RenderDelegate>(ref ptrCurr);

			this.pRenderToMemory = this.vtable.ReadFunction<RenderToMemoryDelegate>(ref ptrCurr);

			this.pGetOrigin = this.vtable.ReadFunction<GetOriginDelegate>(ref ptrCurr);

			this.pDespeckleByMethod = this.vtable.ReadFunction<DespeckleByMethodDelegate>(ref ptrCurr);

			this.pDetectPunchHoles = this.vtable.ReadFunction<DetectPunchHolesDelegate>(ref ptrCurr);

			this.pRemovePunchHoles = this.vtable.ReadFunction<RemovePunchHolesDelegate>(ref ptrCurr);

			this.pRemoveBorders = this.vtable.ReadFunction<RemoveBordersDelegate>(ref ptrCurr);

			this.pAutoCrop = this.vtable.ReadFunction<AutoCropDelegate>(ref ptrCurr);

			this.pErode = this.vtable.ReadFunction<ErodeDelegate>(ref ptrCurr);

			this.pDilate = this.vtable.ReadFunction<DilateDelegate>(ref ptrCurr);

			this.pConvert = this.vtable.ReadFunction<ConvertDelegate>(ref ptrCurr);

			this.pFill = this.vtable.ReadFunction<FillDelegate>(ref ptrCurr);

			this.pRenderToMemoryByParams = this.vtable.ReadFunction<RenderToMemoryByParamsDelegate>(ref ptrCurr);

			this.pCopy = this.vtable.ReadFunction<CopyDelegate>(ref ptrCurr);

			this.pMerge = this.vtable.ReadFunction<MergeDelegate>(ref ptrCurr);

			this.pRemoveLines = this.vtable.ReadFunction<RemoveLinesDelegate>(ref ptrCurr);

			// LocateHandWriting is the last slot read, so it must stay at the end of this sequence
			// for the table layout to line up.
			this.pLocateHandWriting = this.vtable.ReadFunction<LocateHandWritingDelegate>(ref ptrCurr);

			// When addref is true, the wrapper takes its own reference on the native object; the
			// getters in this class pass false, so no extra AddRef is made on the pointers they
			// receive.
			if (addref)
				this.vtable.pAddRef(pInterface);
		}

		#endregion

		#region Methods

		/// <summary>Gets information about the specified image.</summary>
		[SecuritySafeCritical]
		public void ImageInfo([Optional][DefaultParameterValue(IMAGEINDEX.II_CURRENT)] IMAGEINDEX Image, ref global::Galtarix.OmniPageCSDK.IproPlus.ImageInfo ImageInfo)
		{
			// Receives the native pointer to a new info object; the value the caller passed in
			// through ref is overwritten and never sent to native code.
			IntPtr ptrImageInfo;
			// ThrowExceptionForHR throws for a failure code and returns for any success code, so
			// the lines after it run only when the native call succeeded.
			Marshal.ThrowExceptionForHR(this.pImageInfo(this.pInterface, Image, out ptrImageInfo));
			// A zero pointer yields null rather than a wrapper; callers must check ImageInfo for
			// null even when no exception was thrown.
			ImageInfo = (ptrImageInfo == IntPtr.Zero) ? null : new global::Galtarix.OmniPageCSDK.IproPlus.ImageInfo(ptrImageInfo, false);
		}

		/// <summary>Indicates whether the current image is paletted or not.</summary>
		[SecuritySafeCritical]
		public bool Paletted(IMAGEINDEX Image= IMAGEINDEX.II_CURRENT)
		{
			// The native side reports a 16-bit flag where -1 means true.
			short Paletted;
			Marshal.ThrowExceptionForHR(this.pPaletted(this.pInterface, Image, out Paletted));
			// Only exactly -1 maps to true; 0 returns false, and so does any other value such as
			// 1.
			if (Paletted!= - 1)
				return false;
			return true;
		}

		/// <summary>Gets the current image color palette.</summary>
		[SecuritySafeCritical]
		public object Palette(IMAGEINDEX Image= IMAGEINDEX.II_CURRENT)
		{
			// Filled by the native call with the palette data for the chosen image, which defaults
			// to the current one.
			Variant Palette;
			Marshal.ThrowExceptionForHR(this.pPalette(this.pInterface, Image, out Palette));
			// The managed object is taken before Clear runs; reversing these two calls would
			// convert the variant after it had been cleared.
			object retVal = Palette.ToObject();
			Palette.Clear();
			return retVal;
		}

		/// <summary>Gets a pointer to the associated Engine object.</summary>
		[SecuritySafeCritical]
		public void GetEngine( out global::Galtarix.OmniPageCSDK.IproPlus.Engine Engine)
		{
			IntPtr ptrEngine;
			// Returns the engine the image belongs to as a raw pointer.
			Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptrEngine));
			// Wrapped with addref false, so this call adds no reference of its own; a zero pointer
			// gives null.
			Engine = (ptrEngine == IntPtr.Zero) ? null : new global::Galtarix.OmniPageCSDK.IproPlus.Engine(ptrEngine, false);
		}

		/// <summary>Gets a pointer to the associated Document object.</summary>
		[SecuritySafeCritical]
		public void GetDocument( out global::Galtarix.OmniPageCSDK.IproPlus.Document Document)
		{
			IntPtr ptrDocument;
			Marshal.ThrowExceptionForHR(this.pGetDocument(this.pInterface, out ptrDocument));
			// Same pattern as GetEngine: a zero pointer becomes null, anything else a Document
			// wrapper built without an extra AddRef.
			Document = (ptrDocument == IntPtr.Zero) ? null : new global::Galtarix.OmniPageCSDK.IproPlus.Document(ptrDocument, false);
		}

		/// <summary>Indicates whether the image has a specific file format.</summary>
		[SecuritySafeCritical]
		public bool MatchFileFormat(IMF_FORMAT ImgFileFormat)
		{
			short Enable;
			Marshal.ThrowExceptionForHR(this.pMatchFileFormat(this.pInterface, ImgFileFormat, out Enable));
			// As with Paletted, only -1 counts as a match; every other value returns false.
			if (Enable!= - 1)
				return false;
			return true;
		}

		/// <summary>Gets the image or loads it into memory.</summary>
		[SecuritySafeCritical]
		public void GetToMemory(IMAGEINDEX Image, ref IPRORECT Rect, ref global::Galtarix.OmniPageCSDK.IproPlus.MemoryBitmap MemoryBitmap)
		{
			IntPtr ptrMemoryBitmap;
			// Rect travels by reference, so the native call receives the caller's own rectangle
			// rather than a copy of its value.
			Marshal.ThrowExceptionForHR(this.pGetToMemory(this.pInterface, Image, ref Rect, out ptrMemoryBitmap));
			// The bitmap arrives as a pointer and is wrapped without AddRef; zero becomes null.
			MemoryBitmap = (ptrMemoryBitmap == IntPtr.Zero) ? null : new global::Galtarix.OmniPageCSDK.IproPlus.MemoryBitmap(ptrMemoryBitmap, false);
		}

		/// <summary>Transforms the coordinates of a point between two images of the same document.</summary>
		[SecuritySafeCritical]
		public IPROPOINT TransformCoordinates(IMAGEINDEX SrcImage, ref IPROPOINT Point, IMAGEINDEX DstImage)
		{
			IPROPOINT Trans;
			// Maps Point from the coordinate space of SrcImage into that of DstImage; the result
			// comes back in Trans and is returned by value.
			Marshal.ThrowExceptionForHR(this.pTransformCoordinates(this.pInterface, SrcImage, ref Point, DstImage, out Trans));
			return Trans;
		}

		/// <summary>Checks if the image is blank.</summary>
		[SecuritySafeCritical]
		public bool IsBlank()
		{
			short IsBlank;
			Marshal.ThrowExceptionForHR(this.pIsBlank(this.pInterface, out IsBlank));
			// The same -1 rule applies: a native value of -1 returns true, 0 or any other value
			// returns false.
			if (IsBlank!= - 1)
				return false;
			return true;
		}

		/// <summary>Detects image skew.</summary>
		[SecuritySafeCritical]
		public IMG_ROTATE DetectSkew( out int Slope)
		{
			IMG_ROTATE Rotation;
			// The slope is written straight into the caller's out variable, while the rotation
			// becomes the return value.
			Marshal.ThrowExceptionForHR(this.pDetectSkew(this.pInterface, out Slope, out Rotation));
			return Rotation;
		}

		/// <summary>Deskews an image.</summary>
		[SecuritySafeCritical]
		public void Deskew(Int32 Slope)
		{
			// Passes the slope through unchanged; no range check happens on the managed side.
			Marshal.ThrowExceptionForHR(this.pDeskew(this.pInterface, Slope));
		}

		/// <summary>Removes small speckles from an image.</summary>
		[SecuritySafeCritical]
		public void Despeckle()
		{
			Marshal.ThrowExceptionForHR(this.pDespeckle(this.pInterface));
		}

		/// <summary>Inverts an image or a region of an image.</summary>
		[SecuritySafeCritical]
		public void Invert(ref IPRORECT Rect)
		{
			// Rect is passed by reference to the native call.
			Marshal.ThrowExceptionForHR(this.pInvert(this.pInterface, ref Rect));
		}

		/// <summary>Rotates an image.</summary>
		[SecuritySafeCritical]
		public void Rotate(IMG_ROTATE Rotation)
		{
			Marshal.ThrowExceptionForHR(this.pRotate(this.pInterface, Rotation));
		}

		/// <summary>Converts a grayscale image to B/W.</summary>
		[SecuritySafeCritical]
		public void Convert2BW(IMG_CONVERSION Conversion, Int32 Brightness = 50, Int32 Threshold = 127, IMG_RESENH ResolEnh = IMG_RESENH.RE_NO)
		{
			// The defaults used when the caller omits them are brightness 50, threshold 127 and no
			// resolution enhancement.
			Marshal.ThrowExceptionForHR(this.pConvert2BW(this.pInterface, Conversion, Brightness, Threshold, ResolEnh));
		}

		/// <summary>Renders an image directly into a GDI device.</summary>
		[SecuritySafeCritical]
		public void Render(IntPtr DC, IPRORECT SourceRect, IPRORECT DestRect, IMAGEINDEX Image= IMAGEINDEX.II_CURRENT)
		{
			// DC is a raw device-context handle passed through untouched; unlike Invert, both
			// rectangles here are passed by value.
			Marshal.ThrowExceptionForHR(this.pRender(this.pInterface, DC, SourceRect, DestRect, Image));
		}

		/// <summary>Renders the source rectangle of the specified image and loads the
		/// stretched image into a memory bitmap of the destination size.</summary>
		[SecuritySafeCritical]
		public void RenderToMemory(IPRORECT SourceRect, IPROSIZE DestSize, [Optional][DefaultParameterValue(IMAGEINDEX.II_CURRENT)] IMAGEINDEX Image, out global::Galtarix.OmniPageCSDK.IproPlus.MemoryBitmap MemoryBitmap)
		{
			// Receives the new bitmap holding the rendered source rectangle scaled to DestSize.
			IntPtr ptrMemoryBitmap;
			Marshal.ThrowExceptionForHR(this.pRenderToMemory(this.pInterface, SourceRect, DestSize, Image, out ptrMemoryBitmap));
			// A zero pointer becomes null; otherwise the bitmap is wrapped without an extra
			// AddRef.
			MemoryBitmap = (ptrMemoryBitmap == IntPtr.Zero) ? null : new global::Galtarix.OmniPageCSDK.IproPlus.MemoryBitmap(ptrMemoryBitmap, false);
		}

		/// <summary>Gets information about the original image file that the specified
		/// image was created from.</summary>
		[SecuritySafeCritical]
		public void GetOrigin(
			 ref string Source,
			 ref Int32 PageNamber)
		{
			// The caller's ref arguments are passed as out arguments, so whatever they held on
			// entry is discarded and replaced. Source is unmarshaled from a native BSTR by
			// NativeBstrMarshaler.
			Marshal.ThrowExceptionForHR(this.pGetOrigin(this.pInterface, out Source, out PageNamber));
		}

		/// <summary>Despeckles an image or a region of an image based on a specified
		/// despeckling method.</summary>
		[SecuritySafeCritical]
		public void DespeckleByMethod(ref IPRORECT Rect, DESPECKLE_METHOD Method, Int32 Level)
		{
			// Rect is passed by reference; Method and Level are forwarded as given.
			Marshal.ThrowExceptionForHR(this.pDespeckleByMethod(this.pInterface, ref Rect, Method, Level));
		}

		/// <summary>Detects punch holes in an image.</summary>
		[SecuritySafeCritical]
		public IPRORECT[] DetectPunchHoles(
			IPRORECT[] ROIs,
			Int32 MinDiameter, Int32 MaxDiameter)
		{
			IPRORECT[] Holes;
			// ROIs is turned into a native safe array, and Holes is converted back from one, by
			// NativeSafeArrayMarshaler.
			Marshal.ThrowExceptionForHR(this.pDetectPunchHoles(this.pInterface, ROIs, MinDiameter, MaxDiameter, out Holes));
			// The array returned here has the same IPRORECT[] type that RemovePunchHoles accepts.
			return Holes;
		}

		/// <summary>Removes detected punch holes from an image.</summary>
		[SecuritySafeCritical]
		public void RemovePunchHoles(
			IPRORECT[] Holes)
		{
			// Holes is marshaled into a safe array before the call.
			Marshal.ThrowExceptionForHR(this.pRemovePunchHoles(this.pInterface, Holes));
		}

		/// <summary>Removes borders from images.</summary>
		[SecuritySafeCritical]
		public void RemoveBorders(Int32 MaxWidth)
		{
			// MaxWidth is forwarded with no managed-side validation.
			Marshal.ThrowExceptionForHR(this.pRemoveBorders(this.pInterface, MaxWidth));
		}

		/// <summary>Crops page or photo images.</summary>
		[SecuritySafeCritical]
		public void AutoCrop(Int32 LeftRightMargin, Int32 TopBottomMargin, Int32 Flags)
		{
			// Flags is a plain Int32 here, not a typed enum, so any bit pattern reaches the native
			// call.
			Marshal.ThrowExceptionForHR(this.pAutoCrop(this.pInterface, LeftRightMargin, TopBottomMargin, Flags));
		}

		/// <summary>Erodes an image in width or height.</summary>
		[SecuritySafeCritical]
		public void Erode(ERO_DIL_TYPE Type)
		{
			// Erode and Dilate share the ERO_DIL_TYPE argument type but are bound to two separate
			// table slots.
			Marshal.ThrowExceptionForHR(this.pErode(this.pInterface, Type));
		}

		/// <summary>Dilates an image in width or height.</summary>
		[SecuritySafeCritical]
		public void Dilate(ERO_DIL_TYPE Type)
		{
			Marshal.ThrowExceptionForHR(this.pDilate(this.pInterface, Type));
		}

		/// <summary>Converts an image to the specified bits per pixel.</summary>
		[SecuritySafeCritical]
		public void Convert(Int32 BitsPerPixel, Int32 Flags)
		{
			// BitsPerPixel and Flags are forwarded as plain integers without checks.
			Marshal.ThrowExceptionForHR(this.pConvert(this.pInterface, BitsPerPixel, Flags));
		}

		/// <summary>Fills a region of an image with a specific color.</summary>
		[SecuritySafeCritical]
		public void Fill(
			ref IPRORECT Rect,
			UInt32 Color,
			FILLAREA_FLAGS Flags)
		{
			// Color is declared to COM as an OLE_COLOR in the delegate; here it is a plain UInt32.
			Marshal.ThrowExceptionForHR(this.pFill(this.pInterface, ref Rect, Color, Flags));
		}

		/// <summary>Renders an image directly into a bitmap.</summary>
		[SecuritySafeCritical]
		public void RenderToMemoryByParams(IPRORECT SourceRect, IPROSIZE DestSize, IMAGEINDEX Image, IMG_STRETCHMODE StretchMode, IMG_LINEORDER LineOrder, IMG_RGBORDER RGBOrder, bool Strict, out global::Galtarix.OmniPageCSDK.IproPlus.MemoryBitmap MemoryBitmap)
		{
			IntPtr ptrMemoryBitmap;
			// Strict is converted to the 16-bit convention used throughout this class: true
			// becomes -1, false becomes 0.
			Marshal.ThrowExceptionForHR(this.pRenderToMemoryByParams(this.pInterface, SourceRect, DestSize, Image, StretchMode, LineOrder, RGBOrder, Strict ?(short) - 1:(short) 0, out ptrMemoryBitmap));
			// A zero pointer becomes null; otherwise the bitmap is wrapped without AddRef.
			MemoryBitmap = (ptrMemoryBitmap == IntPtr.Zero) ? null : new global::Galtarix.OmniPageCSDK.IproPlus.MemoryBitmap(ptrMemoryBitmap, false);
		}

		/// <summary>Copies a source rectangle from one image or the same image to
		/// a rectangle in current image.</summary>
		[SecuritySafeCritical]
		public void Copy(ref IPRORECT RectTarget, Image ImageSource, ref IPRORECT RectSource)
		{
			// Only the source wrapper's raw interface pointer crosses to native code; a null
			// ImageSource is sent as a zero pointer.
			Marshal.ThrowExceptionForHR(this.pCopy(this.pInterface, ref RectTarget, (ImageSource != null) ? ImageSource.pInterface : IntPtr.Zero, ref RectSource));
		}

		/// <summary>Merges a target and a source image into the target image.</summary>
		[SecuritySafeCritical]
		public void Merge(
			ref IPRORECT RectTarget,
			Image ImageSource,
			ref IPRORECT RectSource,
			UInt32 Color)
		{
			// Same source handling as Copy: a null ImageSource becomes a zero pointer, and Color
			// is passed as an OLE_COLOR value.
			Marshal.ThrowExceptionForHR(this.pMerge(this.pInterface, ref RectTarget, (ImageSource != null) ? ImageSource.pInterface : IntPtr.Zero, ref RectSource, Color));
		}

		/// <summary>Removes lines from the current image.</summary>
		[SecuritySafeCritical]
		public void RemoveLines(ref IPRORECT Rect, out global::Galtarix.OmniPageCSDK.IproPlus.RemovedLines RemovedLines)
		{
			IntPtr ptrRemovedLines;
			// Rect is passed by reference and a pointer to a new removed-lines object comes back.
			Marshal.ThrowExceptionForHR(this.pRemoveLines(this.pInterface, ref Rect, out ptrRemovedLines));
			// Wrapped without an extra AddRef when the pointer is not zero; otherwise RemovedLines
			// is null.
			RemovedLines = (ptrRemovedLines == IntPtr.Zero) ? null : new global::Galtarix.OmniPageCSDK.IproPlus.RemovedLines(ptrRemovedLines, false);
		}

		/// <summary>Locates machine- and handwritten areas of an image</summary>
		[SecuritySafeCritical]
		public IPRORECT[] LocateHandWriting(ref IPRORECT Rect)
		{
			IPRORECT[] Rects;
			// The rectangles come back through NativeSafeArrayMarshaler, converted from a native
			// safe array.
			Marshal.ThrowExceptionForHR(this.pLocateHandWriting(this.pInterface, ref Rect, out Rects));
			return Rects;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Write-only: there is a setter and no getter, so reading Resolution does not compile.
		/// </summary>
		public IPROSIZE Resolution
		{
			[SecuritySafeCritical]
			set
			{
				// The new size is passed by value to the native setter, and a failure code becomes
				// an exception.
				Marshal.ThrowExceptionForHR(this.pSetResolution(this.pInterface, value));
			}
		}

		#endregion

		#region Delegate declarations

		/// <summary>
		/// Each delegate below describes one native method; the first parameter is the interface
		/// pointer, and the Int32 return is the status code checked by ThrowExceptionForHR.
		/// SuppressUnmanagedCodeSecurity skips the security stack walk on each call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 AutoCropDelegate([In]IntPtr pInterface, [In]Int32 LeftRightMargin, [In]Int32 TopBottomMargin, [In]Int32 Flags);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 Convert2BWDelegate([In]IntPtr pInterface, [In]IMG_CONVERSION Conversion, [In]Int32 Brightness, [In]Int32 Threshold, [In]IMG_RESENH ResolEnh);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 ConvertDelegate([In]IntPtr pInterface, [In]Int32 BitsPerPixel, [In]Int32 Flags);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 CopyDelegate([In]IntPtr pInterface, [In]ref IPRORECT RectTarget, [In]IntPtr ImageSource, [In]ref IPRORECT RectSource);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 DeskewDelegate([In]IntPtr pInterface, [In]Int32 Slope);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 DespeckleByMethodDelegate([In]IntPtr pInterface, [In]ref IPRORECT Rect, [In]DESPECKLE_METHOD Method, [In]Int32 Level);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 DespeckleDelegate([In]IntPtr pInterface);
		/// <summary>
		/// Both array parameters use NativeSafeArrayMarshaler: ROIs is converted going in, Holes is
		/// converted coming out.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 DetectPunchHolesDelegate([In]IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeSafeArrayMarshaler))]IPRORECT[] ROIs, [In]Int32 MinDiameter, [In]Int32 MaxDiameter, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeSafeArrayMarshaler))]out IPRORECT[] Holes);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 DetectSkewDelegate([In]IntPtr pInterface, out Int32 Slope, out IMG_ROTATE Rotation);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 DilateDelegate([In]IntPtr pInterface, [In]ERO_DIL_TYPE Type);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 ErodeDelegate([In]IntPtr pInterface, [In]ERO_DIL_TYPE Type);
		/// <summary>
		/// ComAliasName tells COM tools that this UInt32 is an OLE_COLOR; it does not change how
		/// the value is marshaled.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 FillDelegate([In]IntPtr pInterface, [In]ref IPRORECT Rect, [In][ComAliasName("stdole.OLE_COLOR")]UInt32 Color, [In]FILLAREA_FLAGS Flags);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 GetDocumentDelegate([In]IntPtr pInterface, out IntPtr Document);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 GetEngineDelegate([In]IntPtr pInterface, out IntPtr Engine);
		/// <summary>
		/// The custom BSTR marshaler converts the native string into the managed out string.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 GetOriginDelegate([In]IntPtr pInterface, 
			[MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))]out string Source,
			out Int32 PageNamber);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 GetToMemoryDelegate([In]IntPtr pInterface, [In]IMAGEINDEX Image, [In]ref IPRORECT Rect, out IntPtr MemoryBitmap);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 ImageInfoDelegate([In]IntPtr pInterface, [In]IMAGEINDEX Image, out IntPtr ImageInfo);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 InvertDelegate([In]IntPtr pInterface, [In]ref IPRORECT Rect);
		/// <summary>
		/// Int16 matches the 16-bit flag that the IsBlank wrapper compares against -1.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 IsBlankDelegate([In]IntPtr pInterface, out Int16 IsBlank);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 LocateHandWritingDelegate([In]IntPtr pInterface, [In]ref IPRORECT Rect, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeSafeArrayMarshaler))]out IPRORECT[] Rects);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 MatchFileFormatDelegate([In]IntPtr pInterface, [In]IMF_FORMAT ImgFileFormat, out Int16 Enable);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 MergeDelegate([In]IntPtr pInterface, [In]ref IPRORECT RectTarget, [In]IntPtr ImageSource, [In]ref IPRORECT RectSource, [In][ComAliasName("stdole.OLE_COLOR")]UInt32 Color);
		/// <summary>
		/// Variant is the type whose ToObject and Clear calls the Palette method relies on.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 PaletteDelegate([In]IntPtr pInterface, [In]IMAGEINDEX Image, out Variant Palette);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 PalettedDelegate([In]IntPtr pInterface, [In]IMAGEINDEX Image, out Int16 Paletted);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 RemoveBordersDelegate([In]IntPtr pInterface, [In]Int32 MaxWidth);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 RemoveLinesDelegate([In]IntPtr pInterface, [In]ref IPRORECT Rect, out IntPtr RemovedLines);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 RemovePunchHolesDelegate([In]IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeSafeArrayMarshaler))]IPRORECT[] Holes);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 RenderDelegate([In]IntPtr pInterface, [In]IntPtr DC, [In]IPRORECT SourceRect, [In]IPRORECT DestRect, [In]IMAGEINDEX Image);
		/// <summary>
		/// Strict is Int16 here because the wrapper converts its bool to -1 or 0 before calling.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 RenderToMemoryByParamsDelegate([In]IntPtr pInterface, [In]IPRORECT SourceRect, [In]IPROSIZE DestSize, [In]IMAGEINDEX Image, [In]IMG_STRETCHMODE StretchMode, [In]IMG_LINEORDER LineOrder, [In]IMG_RGBORDER RGBOrder, [In]Int16 Strict, out IntPtr MemoryBitmap);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 RenderToMemoryDelegate([In]IntPtr pInterface, [In]IPRORECT SourceRect, [In]IPROSIZE DestSize, [In]IMAGEINDEX Image, out IntPtr MemoryBitmap);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 RotateDelegate([In]IntPtr pInterface, [In]IMG_ROTATE Rotation);
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 SetResolutionDelegate([In]IntPtr pInterface, [In]IPROSIZE value);
		/// <summary>
		/// Point is marked [In] and passed by reference; the transformed point comes back only
		/// through Trans.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal delegate Int32 TransformCoordinatesDelegate([In]IntPtr pInterface, [In]IMAGEINDEX SrcImage, [In]ref IPROPOINT Point, [In]IMAGEINDEX DstImage, out IPROPOINT Trans);

		#endregion
	}
}
