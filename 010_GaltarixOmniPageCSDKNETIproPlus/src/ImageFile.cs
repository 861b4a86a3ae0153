/*
 * Wraps a native image-file object reached through a raw interface pointer and exposes its page,
 * palette, save, conversion and cleanup operations as managed members. The constructor reads one
 * function pointer per operation from the object's vtable, in slot order, into the delegate
 * fields. Every public member then calls its delegate with the stored interface pointer as the
 * first argument and passes the returned HRESULT to Marshal.ThrowExceptionForHR, so a failure code
 * becomes an exception and only a success lets results flow back. Out interface pointers come back
 * wrapped in new managed wrappers, and VARIANT_BOOL-style shorts are mapped to bool.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Security;
	using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
	public class ImageFile : CoClass
	{
		/// <summary>
		/// Each delegate field below holds one vtable entry and is filled only by the constructor;
		/// EditorBrowsable and DebuggerBrowsable hide these plumbing fields from IntelliSense and
		/// the debugger's variable views.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetFileNameDelegate pGetFileName;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetNameDelegate pSetName;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetNameDelegate pGetName;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetAlwaysOpenDelegate pGetAlwaysOpen;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetAlwaysOpenDelegate pSetAlwaysOpen;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetPageCountDelegate pGetPageCount;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal FormatDelegate pFormat;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal InfoDelegate pInfo;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PalettedDelegate pPaletted;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetPaletteDelegate pGetPalette;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetPaletteDelegate pSetPalette;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetEngineDelegate pGetEngine;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SaveAsDelegate pSaveAs;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SaveAreaDelegate pSaveArea;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal CreateMemoryBitmapDelegate pCreateMemoryBitmap;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal CreateMemoryBitmapAreaDelegate pCreateMemoryBitmapArea;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal CreatePageDelegate pCreatePage;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal CreatePageFromBitmapDelegate pCreatePageFromBitmap;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal UpdatePageFromBitmapDelegate pUpdatePageFromBitmap;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AppendPageDelegate pAppendPage;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal InsertPageDelegate pInsertPage;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal UpdatePageDelegate pUpdatePage;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DeletePageDelegate pDeletePage;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PackDelegate pPack;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IsBlankDelegate pIsBlank;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ClearDelegate pClear;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal InvertDelegate pInvert;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RotateDelegate pRotate;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal TransformDelegate pTransform;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal TransformPaletteDelegate pTransformPalette;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal TransformByPointsDelegate pTransformByPoints;
		
		/// <summary>
		/// TransformByMatrix passes eight double coefficients through this delegate in the order
		/// M00 to M21, followed by the size and page.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal TransformByMatrixDelegate pTransformByMatrix;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Convert2BWDelegate pConvert2BW;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DetectSkewDelegate pDetectSkew;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DeskewDelegate pDeskew;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Deskew3DDelegate pDeskew3D;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DespeckleDelegate pDespeckle;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal RemoveLinesDelegate pRemoveLines;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetUniqueIDDelegate pGetUniqueID;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable
		{
			get
			{
				return this.vtable;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();
		
		[SecuritySafeCritical]
		internal ImageFile(IntPtr ptrinterface, bool addref)
		{
			this.pInterface = ptrinterface;
			// Initialize returns the address from which this interface's own slots are read; each
			// ReadFunction call below takes the entry at lpVtbl and advances lpVtbl by ref to the
			// next slot.
			IntPtr lpVtbl = this.vtable.Initialize(this.pInterface, false);
			// The order of these reads must match the native vtable layout exactly: swapping,
			// adding or dropping one line would bind every later delegate to the wrong native
			// function, and a wrong signature would then be called.
			this.pGetFileName = this.vtable.ReadFunction<GetFileNameDelegate>(ref lpVtbl);
			this.pSetName = this.vtable.ReadFunction<SetNameDelegate>(ref lpVtbl);
			this.pGetName = this.vtable.ReadFunction<GetNameDelegate>(ref lpVtbl);
			this.pGetAlwaysOpen = this.vtable.ReadFunction<GetAlwaysOpenDelegate>(ref lpVtbl);
			this.pSetAlwaysOpen = this.vtable.ReadFunction<SetAlwaysOpenDelegate>(ref lpVtbl);
			this.pGetPageCount = this.vtable.ReadFunction<GetPageCountDelegate>(ref lpVtbl);
			this.pFormat = this.vtable.ReadFunction<FormatDelegate>(ref lpVtbl);
			this.pInfo = this.vtable.ReadFunction<InfoDelegate>(ref lpVtbl);
			this.pPaletted = this.vtable.ReadFunction<PalettedDelegate>(ref lpVtbl);
			this.pGetPalette = this.vtable.ReadFunction<GetPaletteDelegate>(ref lpVtbl);
			this.pSetPalette = this.vtable.ReadFunction<SetPaletteDelegate>(ref lpVtbl);
			this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>(ref lpVtbl);
			this.pSaveAs = this.vtable.ReadFunction<SaveAsDelegate>(ref lpVtbl);
			this.pSaveArea = this.vtable.ReadFunction<SaveAreaDelegate>(ref lpVtbl);
			this.pCreateMemoryBitmap = this.vtable.ReadFunction<CreateMemoryBitmapDelegate>(ref lpVtbl);
			this.pCreateMemoryBitmapArea = this.vtable.ReadFunction<CreateMemoryBitmapAreaDelegate>(ref lpVtbl);
			this.pCreatePage = this.vtable.ReadFunction<CreatePageDelegate>(ref lpVtbl);
			this.pCreatePageFromBitmap = this.vtable.ReadFunction<CreatePageFromBitmapDelegate>(ref lpVtbl);
			this.pUpdatePageFromBitmap = this.vtable.ReadFunction<UpdatePageFromBitmapDelegate>(ref lpVtbl);
			this.pAppendPage = this.vtable.ReadFunction<AppendPageDelegate>(ref lpVtbl);
			this.pInsertPage = this.vtable.ReadFunction<InsertPageDelegate>(ref lpVtbl);
			this.pUpdatePage = this.vtable.ReadFunction<UpdatePageDelegate>(ref lpVtbl);
			this.pDeletePage = this.vtable.ReadFunction<DeletePageDelegate>(ref lpVtbl);
			this.pPack = this.vtable.ReadFunction<PackDelegate>(ref lpVtbl);
			this.pIsBlank = this.vtable.ReadFunction<IsBlankDelegate>(ref lpVtbl);
			this.pClear = this.vtable.ReadFunction<ClearDelegate>(ref lpVtbl);
			this.pInvert = this.vtable.ReadFunction<InvertDelegate>(ref lpVtbl);
			this.pRotate = this.vtable.ReadFunction<RotateDelegate>(ref lpVtbl);
			this.pTransform = this.vtable.ReadFunction<TransformDelegate>(ref lpVtbl);
			this.pTransformPalette = this.vtable.ReadFunction<TransformPaletteDelegate>(ref lpVtbl);
			this.pTransformByPoints = this.vtable.ReadFunction<TransformByPointsDelegate>(ref lpVtbl);
			this.pTransformByMatrix = this.vtable.ReadFunction<TransformByMatrixDelegate>(ref lpVtbl);
			this.pConvert2BW = this.vtable.ReadFunction<Convert2BWDelegate>(ref lpVtbl);
			this.pDetectSkew = this.vtable.ReadFunction<DetectSkewDelegate>(ref lpVtbl);
			this.pDeskew = this.vtable.ReadFunction<DeskewDelegate>(ref lpVtbl);
			this.pDeskew3D = this.vtable.ReadFunction<Deskew3DDelegate>(ref lpVtbl);
			this.pDespeckle = this.vtable.ReadFunction<DespeckleDelegate>(ref lpVtbl);
			this.pRemoveLines = this.vtable.ReadFunction<RemoveLinesDelegate>(ref lpVtbl);
			this.pGetUniqueID = this.vtable.ReadFunction<GetUniqueIDDelegate>(ref lpVtbl);
			// Wrappers created in this file from out pointers pass false, so no extra AddRef is
			// made for a pointer the native call has just handed back.
			if (addref)
			{
				this.vtable.pAddRef(this.pInterface);
			}
		}
		
		[SecuritySafeCritical]
		public IMF_FORMAT Format(int Page = 0)
		{
			IMF_FORMAT result;
			Marshal.ThrowExceptionForHR(this.pFormat(this.pInterface, Page, out result));
			return result;
		}
		
		[SecuritySafeCritical]
		public void Info([Optional] [DefaultParameterValue(0)] int Page, ref ImageInfo Info)
		{
			IntPtr intPtr;
			Marshal.ThrowExceptionForHR(this.pInfo(this.pInterface, Page, out intPtr));
			// The new ImageInfo is built with addref false, so it takes over the reference
			// returned by the call instead of adding another.
			Info = ((intPtr == IntPtr.Zero) ? null : new ImageInfo(intPtr, false));
		}
		
		[SecuritySafeCritical]
		public bool Paletted(int Page = 0)
		{
			short num;
			Marshal.ThrowExceptionForHR(this.pPaletted(this.pInterface, Page, out num));
			bool result;
			if (num != -1)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		[SecuritySafeCritical]
		public object GetPalette(int Page = 0)
		{
			Variant variant;
			Marshal.ThrowExceptionForHR(this.pGetPalette(this.pInterface, Page, out variant));
			// ToObject builds the managed result first, and only then does Clear release the
			// Variant's native contents; reversing the two lines would convert an already cleared
			// Variant.
			object result = variant.ToObject();
			variant.Clear();
			return result;
		}
		
		[SecuritySafeCritical]
		public void SetPalette(int Page, object Palette)
		{
			Variant variant = Variant.ToVariant(Palette);
			Marshal.ThrowExceptionForHR(this.pSetPalette(this.pInterface, Page, variant));
			variant.Clear();
		}
		
		[SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			IntPtr intPtr;
			Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out intPtr));
			Engine = ((intPtr == IntPtr.Zero) ? null : new Engine(intPtr, false));
		}
		
		[SecuritySafeCritical]
		public void SaveAs(string FileName, IMF_FORMAT Format, int Page = -1)
		{
			Marshal.ThrowExceptionForHR(this.pSaveAs(this.pInterface, FileName, Format, Page));
		}
		
		[SecuritySafeCritical]
		public void SaveArea(string FileName, IMF_FORMAT Format, int Page, ref IPRORECT Rect)
		{
			Marshal.ThrowExceptionForHR(this.pSaveArea(this.pInterface, FileName, Format, Page, ref Rect));
		}
		
		[SecuritySafeCritical]
		public void CreateMemoryBitmap([Optional] [DefaultParameterValue(0)] int Page, ref MemoryBitmap MemoryBitmap)
		{
			IntPtr intPtr;
			Marshal.ThrowExceptionForHR(this.pCreateMemoryBitmap(this.pInterface, Page, out intPtr));
			MemoryBitmap = ((intPtr == IntPtr.Zero) ? null : new MemoryBitmap(intPtr, false));
		}
		
		[SecuritySafeCritical]
		public void CreateMemoryBitmapArea(int Page, ref IPRORECT Rect, out MemoryBitmap MemoryBitmap)
		{
			IntPtr intPtr;
			Marshal.ThrowExceptionForHR(this.pCreateMemoryBitmapArea(this.pInterface, Page, ref Rect, out intPtr));
			MemoryBitmap = ((intPtr == IntPtr.Zero) ? null : new MemoryBitmap(intPtr, false));
		}
		
		[SecuritySafeCritical]
		public void CreatePage(ImageInfo Info, int Page = -1, IMF_FORMAT DstFormat = IMF_FORMAT.FF_SIZE)
		{
			Marshal.ThrowExceptionForHR(this.pCreatePage(this.pInterface, (Info == null) ? IntPtr.Zero : Info.pInterface, Page, DstFormat));
		}
		
		[SecuritySafeCritical]
		public void CreatePageFromBitmap(MemoryBitmap Bitmap, int Page = -1, IMF_FORMAT DstFormat = IMF_FORMAT.FF_SIZE)
		{
			Marshal.ThrowExceptionForHR(this.pCreatePageFromBitmap(this.pInterface, (Bitmap == null) ? IntPtr.Zero : Bitmap.pInterface, Page, DstFormat));
		}
		
		[SecuritySafeCritical]
		public void UpdatePageFromBitmap(MemoryBitmap Bitmap, int Page = 0, IMF_FORMAT DstFormat = IMF_FORMAT.FF_SIZE)
		{
			Marshal.ThrowExceptionForHR(this.pUpdatePageFromBitmap(this.pInterface, (Bitmap == null) ? IntPtr.Zero : Bitmap.pInterface, Page, DstFormat));
		}
		
		[SecuritySafeCritical]
		public void AppendPage(ImageFile SrcImage, int SrcPage = -1, IMF_FORMAT DstFormat = IMF_FORMAT.FF_SIZE)
		{
			Marshal.ThrowExceptionForHR(this.pAppendPage(this.pInterface, (SrcImage == null) ? IntPtr.Zero : SrcImage.pInterface, SrcPage, DstFormat));
		}
		
		[SecuritySafeCritical]
		public void InsertPage(int Page, ImageFile SrcImage, int SrcPage = -1, IMF_FORMAT DstFormat = IMF_FORMAT.FF_SIZE)
		{
			Marshal.ThrowExceptionForHR(this.pInsertPage(this.pInterface, Page, (SrcImage == null) ? IntPtr.Zero : SrcImage.pInterface, SrcPage, DstFormat));
		}
		
		[SecuritySafeCritical]
		public void UpdatePage(int Page, ImageFile SrcImage, int SrcPage, IMF_FORMAT DstFormat = IMF_FORMAT.FF_SIZE)
		{
			Marshal.ThrowExceptionForHR(this.pUpdatePage(this.pInterface, Page, (SrcImage == null) ? IntPtr.Zero : SrcImage.pInterface, SrcPage, DstFormat));
		}
		
		[SecuritySafeCritical]
		public void DeletePage(int Page)
		{
			Marshal.ThrowExceptionForHR(this.pDeletePage(this.pInterface, Page));
		}
		
		[SecuritySafeCritical]
		public void Pack()
		{
			Marshal.ThrowExceptionForHR(this.pPack(this.pInterface));
		}
		
		[SecuritySafeCritical]
		public bool IsBlank(int Page = 0)
		{
			short num;
			Marshal.ThrowExceptionForHR(this.pIsBlank(this.pInterface, Page, out num));
			bool result;
			if (num != -1)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		[SecuritySafeCritical]
		public void Clear(ref IPRORECT Rect, int Page = -1)
		{
			Marshal.ThrowExceptionForHR(this.pClear(this.pInterface, ref Rect, Page));
		}
		
		[SecuritySafeCritical]
		public void Invert(ref IPRORECT Rect, int Page = -1)
		{
			Marshal.ThrowExceptionForHR(this.pInvert(this.pInterface, ref Rect, Page));
		}
		
		[SecuritySafeCritical]
		public void Rotate(IMG_ROTATE Rotation, int Page = -1)
		{
			Marshal.ThrowExceptionForHR(this.pRotate(this.pInterface, Rotation, Page));
		}
		
		[SecuritySafeCritical]
		public void Transform(int BitsPerPixel, ref IPROSIZE Size, int Page = -1)
		{
			Marshal.ThrowExceptionForHR(this.pTransform(this.pInterface, BitsPerPixel, ref Size, Page));
		}
		
		[SecuritySafeCritical]
		public void TransformPalette(ref IPROSIZE Size, int Page = -1)
		{
			Marshal.ThrowExceptionForHR(this.pTransformPalette(this.pInterface, ref Size, Page));
		}
		
		[SecuritySafeCritical]
		public void TransformByPoints(object Original, object Transformed, ref IPROSIZE Size, int Page = 0)
		{
			Variant variant = Variant.ToVariant(Original);
			Variant variant2 = Variant.ToVariant(Transformed);
			Marshal.ThrowExceptionForHR(this.pTransformByPoints(this.pInterface, variant, variant2, ref Size, Page));
			variant.Clear();
			variant2.Clear();
		}
		
		[SecuritySafeCritical]
		public void TransformByMatrix(double M00, double M01, double M02, double M10, double M11, double M12, double M20, double M21, ref IPROSIZE Size, int Page = 0)
		{
			Marshal.ThrowExceptionForHR(this.pTransformByMatrix(this.pInterface, M00, M01, M02, M10, M11, M12, M20, M21, ref Size, Page));
		}
		
		[SecuritySafeCritical]
		public void Convert2BW(IMG_CONVERSION Conversion, int Brightness = 50, int Threshold = 127, IMG_RESENH ResolEnh = IMG_RESENH.RE_NO, int Page = -1)
		{
			Marshal.ThrowExceptionForHR(this.pConvert2BW(this.pInterface, Conversion, Brightness, Threshold, ResolEnh, Page));
		}
		
		[SecuritySafeCritical]
		public IMG_ROTATE DetectSkew(out int Slope, int Page = 0)
		{
			IMG_ROTATE result;
			Marshal.ThrowExceptionForHR(this.pDetectSkew(this.pInterface, out Slope, Page, out result));
			return result;
		}
		
		[SecuritySafeCritical]
		public void Deskew(int Slope, int Page = 0)
		{
			Marshal.ThrowExceptionForHR(this.pDeskew(this.pInterface, Slope, Page));
		}
		
		[SecuritySafeCritical]
		public void Deskew3D(int Page = -1)
		{
			Marshal.ThrowExceptionForHR(this.pDeskew3D(this.pInterface, Page));
		}
		
		[SecuritySafeCritical]
		public void Despeckle(int Page = 0)
		{
			Marshal.ThrowExceptionForHR(this.pDespeckle(this.pInterface, Page));
		}
		
		[SecuritySafeCritical]
		public void RemoveLines(ref IPRORECT Rect, [Optional] [DefaultParameterValue(0)] int Page, out RemovedLines RemovedLines)
		{
			IntPtr intPtr;
			Marshal.ThrowExceptionForHR(this.pRemoveLines(this.pInterface, ref Rect, Page, out intPtr));
			RemovedLines = ((intPtr == IntPtr.Zero) ? null : new RemovedLines(intPtr, false));
		}
		
		[SecuritySafeCritical]
		public override bool Equals(object obj)
		{
			ImageFile imageFile = obj as ImageFile;
			bool result;
			// The null check short-circuits, so a null or non-ImageFile argument returns false
			// without reading either UniqueID.
			if (imageFile == null || imageFile.UniqueID != this.UniqueID)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		[SecuritySafeCritical]
		public override int GetHashCode()
		{
			return this.UniqueID;
		}
		
		public bool AlwaysOpen
		{
			[SecuritySafeCritical]
			get
			{
				short num;
				Marshal.ThrowExceptionForHR(this.pGetAlwaysOpen(this.pInterface, out num));
				bool result;
				// Uses the same rule as Paletted: only -1 means true.
				if (num != -1)
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
			[SecuritySafeCritical]
			set
			{
				// Writes -1 for true and 0 for false, so a value set here reads back unchanged
				// through the getter.
				Marshal.ThrowExceptionForHR(this.pSetAlwaysOpen(this.pInterface, (short)(value ? -1 : 0)));
			}
		}
		
		public string FileName
		{
			[SecuritySafeCritical]
			get
			{
				string result;
				Marshal.ThrowExceptionForHR(this.pGetFileName(this.pInterface, out result));
				return result;
			}
		}
		
		public string Name
		{
			[SecuritySafeCritical]
			get
			{
				string result;
				Marshal.ThrowExceptionForHR(this.pGetName(this.pInterface, out result));
				return result;
			}
			[SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(this.pSetName(this.pInterface, value));
			}
		}
		
		public int PageCount
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetPageCount(this.pInterface, out result));
				return result;
			}
		}
		
		public int UniqueID
		{
			[SecuritySafeCritical]
			get
			{
				int result;
				Marshal.ThrowExceptionForHR(this.pGetUniqueID(this.pInterface, out result));
				return result;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int AppendPageDelegate([In] IntPtr pInterface, [In] IntPtr SrcImage, [In] int SrcPage, [In] IMF_FORMAT DstFormat);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int ClearDelegate([In] IntPtr pInterface, [In] ref IPRORECT Rect, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int Convert2BWDelegate([In] IntPtr pInterface, [In] IMG_CONVERSION Conversion, [In] int Brightness, [In] int Threshold, [In] IMG_RESENH ResolEnh, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int CreateMemoryBitmapAreaDelegate([In] IntPtr pInterface, [In] int Page, [In] ref IPRORECT Rect, out IntPtr MemoryBitmap);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int CreateMemoryBitmapDelegate([In] IntPtr pInterface, [In] int Page, out IntPtr MemoryBitmap);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int CreatePageDelegate([In] IntPtr pInterface, [In] IntPtr Info, [In] int Page, [In] IMF_FORMAT DstFormat);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int CreatePageFromBitmapDelegate([In] IntPtr pInterface, [In] IntPtr Bitmap, [In] int Page, [In] IMF_FORMAT DstFormat);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int DeletePageDelegate([In] IntPtr pInterface, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int Deskew3DDelegate([In] IntPtr pInterface, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int DeskewDelegate([In] IntPtr pInterface, [In] int Slope, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int DespeckleDelegate([In] IntPtr pInterface, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int DetectSkewDelegate([In] IntPtr pInterface, out int Slope, [In] int Page, out IMG_ROTATE Rotation);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int FormatDelegate([In] IntPtr pInterface, [In] int Page, out IMF_FORMAT Format);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetAlwaysOpenDelegate([In] IntPtr pInterface, out short AlwaysOpen);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFileNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] out string FileName);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] out string Name);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetPageCountDelegate([In] IntPtr pInterface, out int PageCount);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetPaletteDelegate([In] IntPtr pInterface, [In] int Page, out Variant Palette);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetUniqueIDDelegate([In] IntPtr pInterface, out int UniqueID);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int InfoDelegate([In] IntPtr pInterface, [In] int Page, out IntPtr Info);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int InsertPageDelegate([In] IntPtr pInterface, [In] int Page, [In] IntPtr SrcImage, [In] int SrcPage, [In] IMF_FORMAT DstFormat);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int InvertDelegate([In] IntPtr pInterface, [In] ref IPRORECT Rect, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int IsBlankDelegate([In] IntPtr pInterface, [In] int Page, out short Blank);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int PackDelegate([In] IntPtr pInterface);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int PalettedDelegate([In] IntPtr pInterface, [In] int Page, out short Paletted);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int RemoveLinesDelegate([In] IntPtr pInterface, [In] ref IPRORECT Rect, [In] int Page, out IntPtr RemovedLines);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int RotateDelegate([In] IntPtr pInterface, [In] IMG_ROTATE Rotation, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SaveAreaDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string FileName, [In] IMF_FORMAT Format, [In] int Page, [In] ref IPRORECT Rect);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SaveAsDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string FileName, [In] IMF_FORMAT Format, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetAlwaysOpenDelegate([In] IntPtr pInterface, [In] short value);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetNameDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string value);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetPaletteDelegate([In] IntPtr pInterface, [In] int Page, [In] Variant Palette);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int TransformByMatrixDelegate([In] IntPtr pInterface, [In] double M00, [In] double M01, [In] double M02, [In] double M10, [In] double M11, [In] double M12, [In] double M20, [In] double M21, [In] ref IPROSIZE Size, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int TransformByPointsDelegate([In] IntPtr pInterface, [In] Variant Original, [In] Variant Transformed, [In] ref IPROSIZE Size, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int TransformDelegate([In] IntPtr pInterface, [In] int BitsPerPixel, [In] ref IPROSIZE Size, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int TransformPaletteDelegate([In] IntPtr pInterface, [In] ref IPROSIZE Size, [In] int Page);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int UpdatePageDelegate([In] IntPtr pInterface, [In] int Page, [In] IntPtr SrcImage, [In] int SrcPage, [In] IMF_FORMAT DstFormat);
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int UpdatePageFromBitmapDelegate([In] IntPtr pInterface, [In] IntPtr Bitmap, [In] int Page, [In] IMF_FORMAT DstFormat);
	}
}
