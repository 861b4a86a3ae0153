/*
 * Wraps a native collection of image files behind a managed class. The constructor reads function
 * pointers from the object's table into delegate fields, and each public member calls one of them
 * with the stored interface pointer. Every call's integer status goes through
 * Marshal.ThrowExceptionForHR, so a failing status surfaces as an exception. Returned interface
 * pointers become new ImageFile or Engine wrappers, or null when zero. Nothing is cached here: the
 * count and the size limits are read from or written to the native object on each access.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
   using System;
   using System.Runtime.InteropServices;
   using System.Security;
   using System.Collections;
   using System.ComponentModel;
   using System.Diagnostics;

   using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;


   /// <summary>
   /// Enumeration uses the non-generic IEnumerable, so foreach yields objects produced by an
   /// Enumerator&lt;ImageFile&gt; built over the native enumerator.
   /// </summary>
   public  class ImageFiles : CoClass, IEnumerable
   {
      #region native function delegates

      /// <summary>
      /// Each delegate mirrors one native slot: the first argument is the interface pointer the
      /// method acts on, the int return is a status code, and strings are converted by
      /// NativeBstrMarshaler. SuppressUnmanagedCodeSecurity skips the runtime's permission stack
      /// walk on each native call.
      /// </summary>
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int AddDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string  FileName, out IntPtr ImageFile);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int CreateImageFromBitmapDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string  FileName, [In] IMF_FORMAT Format, [In] IntPtr Bitmap, out IntPtr NewImage);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int CreateImageFromPageDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string  FileName, [In] IMF_FORMAT Format, [In] IntPtr Image, [In] Int32 Page, out IntPtr NewImage);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] Int32 Index, out IntPtr ImageFile);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int GetMaxInchDelegate([In] IntPtr pInterface, out IPROSIZE SizeInInch);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int GetMaxPixDelegate([In] IntPtr pInterface, out IPROSIZE SizeInPixel);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int GetMinPixDelegate([In] IntPtr pInterface, out IPROSIZE SizeInPixel);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int RemoveAllDelegate([In] IntPtr pInterface);
      /// <summary>
      /// Item is passed as a Variant, which Remove builds from any managed object through
      /// CoClass.ToVariant.
      /// </summary>
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int RemoveDelegate([In] IntPtr pInterface, [In] Variant Item);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int SetMaxInchDelegate([In] IntPtr pInterface, [In] IPROSIZE value);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int SetMaxPixDelegate([In] IntPtr pInterface, [In] IPROSIZE value);
      [SuppressUnmanagedCodeSecurity]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal delegate int SetMinPixDelegate([In] IntPtr pInterface, [In] IPROSIZE value);
      #endregion

      #region fields
      /// <summary>
      /// These delegates are bound to native slots by the constructor and are listed here in the
      /// same order as they are read.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Get_NewEnumDelegate pGet_NewEnum;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal GetItemDelegate pGetItem;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal GetCountDelegate pGetCount;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal GetEngineDelegate pGetEngine;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal AddDelegate pAdd;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal RemoveDelegate pRemove;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal RemoveAllDelegate pRemoveAll;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CreateImageFromBitmapDelegate pCreateImageFromBitmap;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CreateImageFromPageDelegate pCreateImageFromPage;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SetMaxPixDelegate pSetMaxPix;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal GetMaxPixDelegate pGetMaxPix;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SetMaxInchDelegate pSetMaxInch;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal GetMaxInchDelegate pGetMaxInch;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SetMinPixDelegate pSetMinPix;
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal GetMinPixDelegate pGetMinPix;
      /// <summary>
      /// The native function table. The constructor initializes it from pInterface and reads every
      /// delegate from it, and AddRef is called through it.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal VTable vtable = new VTable();
      /// <summary>
      /// Exposes this class's table to the CoClass base type.
      /// </summary>
      [EditorBrowsable( EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal override VTable VTable
      {
         get
         {
            return vtable;
         }
      }
      #endregion

      #region construction

      [SecuritySafeCritical ]
      internal ImageFiles(IntPtr ptrinterface, bool addref)
      {
         // pInterface must be stored first, because the table is read from it.
         pInterface = ptrinterface;
         // fptr marks the slot where the reads below start. Each ReadFunction call takes fptr by
         // ref and reads in sequence, so the order of the lines below must match the native slot
         // order exactly; swapping two would bind a delegate to the wrong native method.
         IntPtr fptr = vtable.Initialize(pInterface, false);
         pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref fptr);
         pGetItem = vtable.ReadFunction<GetItemDelegate>(ref fptr);
         pGetCount = vtable.ReadFunction<GetCountDelegate>(ref fptr);
         pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref fptr);
         pAdd = vtable.ReadFunction<AddDelegate>(ref fptr);
         pRemove = vtable.ReadFunction<RemoveDelegate>(ref fptr);
         pRemoveAll = vtable.ReadFunction<RemoveAllDelegate>(ref fptr);
         pCreateImageFromBitmap = vtable.ReadFunction<CreateImageFromBitmapDelegate>(ref fptr);
         pCreateImageFromPage = vtable.ReadFunction<CreateImageFromPageDelegate>(ref fptr);
         pSetMaxPix = vtable.ReadFunction<SetMaxPixDelegate>(ref fptr);
         pGetMaxPix = vtable.ReadFunction<GetMaxPixDelegate>(ref fptr);
         pSetMaxInch = vtable.ReadFunction<SetMaxInchDelegate>(ref fptr);
         pGetMaxInch = vtable.ReadFunction<GetMaxInchDelegate>(ref fptr);
         pSetMinPix = vtable.ReadFunction<SetMinPixDelegate>(ref fptr);
         pGetMinPix = vtable.ReadFunction<GetMinPixDelegate>(ref fptr);
         // With addref true, the wrapper takes its own reference on the native object. With false,
         // it takes over a reference the pointer already carries, which is how every wrapper in
         // this class is built from an out pointer.
         if (addref)
            vtable.pAddRef(pInterface);
      }

      #endregion

      #region public members

      [SecuritySafeCritical ]
      public IEnumerator GetEnumerator()
      {
         IntPtr pNative;
         // A failing status throws before pNative is used. A success with a zero pointer returns
         // null rather than an enumerator.
         Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out pNative));
         return pNative == IntPtr.Zero ? null : new Enumerator<ImageFile>(pNative);
      }

      [SecuritySafeCritical]
      public void GetItem( Int32 Index, out ImageFile ImageFile)
      {
         IntPtr pImageFile;
         // Index is passed through unchanged, so range and index base are left to the native
         // method, and its failure status becomes an exception here.
         Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out pImageFile));
         // A new wrapper is built on each call, so asking twice for the same index gives two
         // distinct managed objects.
         ImageFile = (pImageFile == IntPtr.Zero ? null : new ImageFile(pImageFile, false));
      }

      [SecuritySafeCritical]
      public void GetEngine(out Engine Engine)
      {
         IntPtr pEngine;
         Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out pEngine));
         // As with GetItem, each call creates a separate Engine wrapper for the returned pointer.
         Engine = (pEngine == IntPtr.Zero ? null : new Engine(pEngine, false));
      }

      [SecuritySafeCritical]
      public void Add(string FileName, ref ImageFile ImageFile)
      {
         IntPtr pImageFile;
         // The incoming value of ImageFile is ignored and overwritten, with null if the native
         // call succeeds without returning an object.
         Marshal.ThrowExceptionForHR(pAdd(pInterface, FileName, out pImageFile));
         ImageFile = (pImageFile == IntPtr.Zero ? null : new ImageFile(pImageFile, false));
      }

      [SecuritySafeCritical]
      public void Remove(Object Item)
      {
         // Item may be any object that ToVariant can convert. The variant is cleared once the
         // native call has used it.
         Variant IteminVariant = CoClass.ToVariant(Item);
         Marshal.ThrowExceptionForHR(pRemove(pInterface, IteminVariant));
         IteminVariant.Clear();
      }

      [SecuritySafeCritical]
      public void RemoveAll()
      {
         // Empties the native collection in a single native call; a failing status throws.
         Marshal.ThrowExceptionForHR(pRemoveAll(pInterface));
      }

      [SecuritySafeCritical]
      public void CreateImageFromBitmap(string FileName, IMF_FORMAT Format, MemoryBitmap Bitmap, out ImageFile NewImage)
      {
         IntPtr pNewImage;
         // A null Bitmap is passed as a zero pointer, which leaves it to the native method to
         // accept or reject it. FileName crosses as a BSTR through the marshaler.
         Marshal.ThrowExceptionForHR(pCreateImageFromBitmap(pInterface, FileName, Format, Bitmap == null ? IntPtr.Zero : Bitmap.pInterface, out pNewImage));
         NewImage = (pNewImage == IntPtr.Zero ? null : new ImageFile(pNewImage, false));
      }

      [SecuritySafeCritical]
      public void CreateImageFromPage(string FileName, IMF_FORMAT Format, ImageFile Image, [Optional, DefaultParameterValue(0)] int Page, ref ImageFile NewImage)
      {
         IntPtr pNewImage;
         // A null source Image is passed as a zero pointer, in the same way as Bitmap above.
         Marshal.ThrowExceptionForHR(pCreateImageFromPage(pInterface, FileName, Format, Image == null ? IntPtr.Zero : Image.pInterface, Page, out pNewImage));
         NewImage = (pNewImage == IntPtr.Zero ? null : new ImageFile(pNewImage, false));
      }

      public Int32 Count
      {
         [SecuritySafeCritical]
         get 
         {
            int Result;
            // Each read of Count is a native call, so a loop that tests Count on every pass makes
            // one native call per pass.
            Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Result));
            return Result;
         }
      }

      public IPROSIZE MaxInch
      {
         [SecuritySafeCritical]
         get
         {
            IPROSIZE Result;
            // The limit is stored in the native object, not in this wrapper, and every get and
            // every set is a separate native call.
            Marshal.ThrowExceptionForHR(pGetMaxInch(pInterface, out Result));
            return Result;
         }
         [SecuritySafeCritical]
         set
         {
            // A failing status from the native setter throws, and any value is passed through
            // without checks here.
            Marshal.ThrowExceptionForHR(pSetMaxInch(pInterface, value));
         }
      }

      public IPROSIZE MaxPix
      {
         [SecuritySafeCritical]
         get
         {
            IPROSIZE Result;
            // Read from the native object on every access, as MaxInch is.
            Marshal.ThrowExceptionForHR(pGetMaxPix(pInterface, out Result));
            return Result;
         }
         [SecuritySafeCritical]
         set
         {
            // The value is handed unchanged to the native setter, and a failing status becomes an
            // exception.
            Marshal.ThrowExceptionForHR(pSetMaxPix(pInterface, value));
         }
      }

      public IPROSIZE MinPix
      {
         [SecuritySafeCritical]
         get
         {
            IPROSIZE Result;
            // The lower pixel bound is read through its own slot, separate from MaxPix.
            Marshal.ThrowExceptionForHR(pGetMinPix(pInterface, out Result));            
            return Result;
         }
         [SecuritySafeCritical]
         set
         {
            // No ordering against MaxPix is enforced on the managed side; any check belongs to the
            // native setter.
            Marshal.ThrowExceptionForHR(pSetMinPix(pInterface, value));
         }
      }

      #endregion

   }

}
