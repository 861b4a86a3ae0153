/*
 * Wraps a native COM-style collection of user zones, with indexed and ID-based lookup,
 * enumeration, templates and bulk edits. The constructor reads fifteen entries from the
 * interface's function table, in the native slot order, into delegate fields. Every public member
 * forwards to one of them with the stored interface pointer and passes the HRESULT to
 * Marshal.ThrowExceptionForHR. Methods that get a zone back wrap the returned pointer in a new
 * UserZone without adding a reference, or give null for a zero pointer. Booleans cross the
 * boundary as shorts, with -1 for true.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
  public class UserZones : CoClass, IEnumerable
  {
    /// <summary>
    /// Function table reader; the constructor binds every delegate field from it, and it supplies
    /// pAddRef.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal VTable vtable = new VTable();
    /// <summary>
    /// Each delegate field below is null until the constructor binds it to its native entry.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal AddDelegate pAdd;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal DeselectAllDelegate pDeselectAll;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetCountDelegate pGetCount;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetDocumentDelegate pGetDocument;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetEngineDelegate pGetEngine;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetItemDelegate pGetItem;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal Get_NewEnumDelegate pGet_NewEnum;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal ItemByUniqueIDDelegate pItemByUniqueID;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal RemoveDelegate pRemove;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal RemoveAllDelegate pRemoveAll;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal RestoreUserZonesDelegate pRestoreUserZones;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal SaveTemplateDelegate pSaveTemplate;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal ScaleZonesDelegate pScaleZones;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal SelectAllDelegate pSelectAll;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal ShiftZonesDelegate pShiftZones;

    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal override VTable VTable
    {
      get
      {
        return this.vtable;
      }
    }

    [SecuritySafeCritical]
    internal UserZones( IntPtr ptrinterface, bool addref )
    {
      this.pInterface = ptrinterface;
      // Reads start from the position Initialize returns.
      IntPtr ptr = this.vtable.Initialize( this.pInterface, false );
      // ReadFunction takes the entry at ptr and moves ptr on, so these fifteen lines must keep the
      // native table's slot order; a swap binds a delegate to the wrong native function.
      this.pGet_NewEnum = this.vtable.ReadFunction<Get_NewEnumDelegate>( ref ptr );
      this.pGetItem = this.vtable.ReadFunction<GetItemDelegate>( ref ptr );
      this.pGetCount = this.vtable.ReadFunction<GetCountDelegate>( ref ptr );
      this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>( ref ptr );
      this.pGetDocument = this.vtable.ReadFunction<GetDocumentDelegate>( ref ptr );
      this.pSaveTemplate = this.vtable.ReadFunction<SaveTemplateDelegate>( ref ptr );
      this.pRestoreUserZones = this.vtable.ReadFunction<RestoreUserZonesDelegate>( ref ptr );
      this.pAdd = this.vtable.ReadFunction<AddDelegate>( ref ptr );
      this.pRemove = this.vtable.ReadFunction<RemoveDelegate>( ref ptr );
      this.pRemoveAll = this.vtable.ReadFunction<RemoveAllDelegate>( ref ptr );
      this.pShiftZones = this.vtable.ReadFunction<ShiftZonesDelegate>( ref ptr );
      this.pScaleZones = this.vtable.ReadFunction<ScaleZonesDelegate>( ref ptr );
      this.pItemByUniqueID = this.vtable.ReadFunction<ItemByUniqueIDDelegate>( ref ptr );
      this.pSelectAll = this.vtable.ReadFunction<SelectAllDelegate>( ref ptr );
      this.pDeselectAll = this.vtable.ReadFunction<DeselectAllDelegate>( ref ptr );
      // With addref false the wrapper takes over the caller's reference; with true it adds one of
      // its own.
      if ( !addref )
        return;
      this.vtable.pAddRef( this.pInterface );
    }

    [SecuritySafeCritical]
    public IEnumerator GetEnumerator()
    {
      IntPtr pEnum;
      Marshal.ThrowExceptionForHR( this.pGet_NewEnum( this.pInterface, out pEnum ) );
      // A zero enumerator pointer gives null instead of an enumerator, so code that enumerates
      // directly should expect that case.
      if ( pEnum != IntPtr.Zero )
        return new Enumerator<UserZone>( pEnum );
      return null;
    }

    [SecuritySafeCritical]
    public void GetItem( int Index, ref UserZone UserZone )
    {
      IntPtr ptr;
      // Index goes to native code unchecked; an invalid one surfaces only as a failing HRESULT.
      Marshal.ThrowExceptionForHR( this.pGetItem( this.pInterface, Index, out ptr ) );
      // No AddRef here: an out interface pointer already carries a reference under COM rules, and
      // the new wrapper takes it over.
      UserZone = ptr == IntPtr.Zero ? null : new UserZone( ptr, false );
    }

    [SecuritySafeCritical]
    public void GetEngine( out Engine Engine )
    {
      IntPtr ptr;
      Marshal.ThrowExceptionForHR( this.pGetEngine( this.pInterface, out ptr ) );
      Engine = ptr == IntPtr.Zero ? null : new Engine( ptr, false );
    }

    [SecuritySafeCritical]
    public void GetDocument( out Document Document )
    {
      IntPtr ptr;
      Marshal.ThrowExceptionForHR( this.pGetDocument( this.pInterface, out ptr ) );
      Document = ptr == IntPtr.Zero ? null : new Document( ptr, false );
    }

    [SecuritySafeCritical]
    public void SaveTemplate( string FileName, bool ToFile = false )
    {
      // ToFile becomes a VARIANT_BOOL-style short: true sends -1, false sends 0.
      Marshal.ThrowExceptionForHR( this.pSaveTemplate( this.pInterface, FileName, ToFile ? (short) -1 : (short) 0 ) );
    }

    [SecuritySafeCritical]
    public bool RestoreUserZones()
    {
      short ZonesRestored;
      // ZonesRestored comes back as a VARIANT_BOOL-style short.
      Marshal.ThrowExceptionForHR( this.pRestoreUserZones( this.pInterface, out ZonesRestored ) );
      // Only -1 counts as true; 0, and any other value such as 1, gives false.
      if ( ZonesRestored != -1 )
        return false;
      return true;
    }

    [SecuritySafeCritical]
    public void Add( [Optional] [DefaultParameterValue( ZONETYPE.WT_FLOW )] ZONETYPE Type, [Optional] [DefaultParameterValue( -1 )] int Index, ref UserZone UserZone )
    {
      IntPtr ptr;
      Marshal.ThrowExceptionForHR( this.pAdd( this.pInterface, Type, Index, out ptr ) );
      // The new zone comes back through ref UserZone, or null when the native side returns a zero
      // pointer.
      UserZone = ptr == IntPtr.Zero ? null : new UserZone( ptr, false );
    }

    [SecuritySafeCritical]
    public void Remove( object Item )
    {
      // Item may be any object CoClass.ToVariant can convert, so the native side decides how the
      // item is matched.
      Variant Item1 = CoClass.ToVariant( Item );
      Marshal.ThrowExceptionForHR( this.pRemove( this.pInterface, Item1 ) );
      // Clear runs only after a successful call, because a failing HRESULT throws first.
      Item1.Clear();
    }

    [SecuritySafeCritical]
    public void RemoveAll()
    {
      Marshal.ThrowExceptionForHR( this.pRemoveAll( this.pInterface ) );
    }

    [SecuritySafeCritical]
    public void ShiftZones( ref IPROPOINT Shift )
    {
      // The offset struct is passed by reference to native code, which applies it to the zones.
      Marshal.ThrowExceptionForHR( this.pShiftZones( this.pInterface, ref Shift ) );
    }

    [SecuritySafeCritical]
    public void ScaleZones( float Percent )
    {
      // Percent is passed as a float without range checks; native code decides which values it
      // accepts.
      Marshal.ThrowExceptionForHR( this.pScaleZones( this.pInterface, Percent ) );
    }

    [SecuritySafeCritical]
    public void ItemByUniqueID( int ID, out UserZone UserZone )
    {
      IntPtr ptr;
      // Looks a zone up by the ID its native side reports, not by position; an unknown ID gives
      // either a failing HRESULT or a zero pointer and so null.
      Marshal.ThrowExceptionForHR( this.pItemByUniqueID( this.pInterface, ID, out ptr ) );
      UserZone = ptr == IntPtr.Zero ? null : new UserZone( ptr, false );
    }

    [SecuritySafeCritical]
    public void SelectAll()
    {
      Marshal.ThrowExceptionForHR( this.pSelectAll( this.pInterface ) );
    }

    [SecuritySafeCritical]
    public void DeselectAll()
    {
      Marshal.ThrowExceptionForHR( this.pDeselectAll( this.pInterface ) );
    }

    public int Count
    {
      [SecuritySafeCritical] get
      {
        int Count;
        // Queried afresh on each read, so it reflects Add, Remove and RemoveAll calls made since.
        Marshal.ThrowExceptionForHR( this.pGetCount( this.pInterface, out Count ) );
        return Count;
      }
    }

    /// <summary>
    /// Each delegate mirrors one native entry: interface pointer first, HRESULT as the int result,
    /// outputs through out parameters; SuppressUnmanagedCodeSecurity skips the security stack walk
    /// on each call.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int AddDelegate( [In] IntPtr pInterface, [In] ZONETYPE Type, [In] int Index, out IntPtr UserZone );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int DeselectAllDelegate( [In] IntPtr pInterface );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetCountDelegate( [In] IntPtr pInterface, out int Count );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetDocumentDelegate( [In] IntPtr pInterface, out IntPtr Document );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetEngineDelegate( [In] IntPtr pInterface, out IntPtr Engine );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetItemDelegate( [In] IntPtr pInterface, [In] int Index, out IntPtr UserZone );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int Get_NewEnumDelegate( [In] IntPtr pInterface, out IntPtr pEnum );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int ItemByUniqueIDDelegate( [In] IntPtr pInterface, [In] int ID, out IntPtr UserZone );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int RemoveAllDelegate( [In] IntPtr pInterface );

    /// <summary>
    /// Item arrives as a Variant built by CoClass.ToVariant in Remove.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int RemoveDelegate( [In] IntPtr pInterface, [In] Variant Item );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int RestoreUserZonesDelegate( [In] IntPtr pInterface, out short ZonesRestored );

    /// <summary>
    /// FileName is marshaled as a BSTR through the custom marshaler named here, and ToFile is the
    /// -1 or 0 short from SaveTemplate.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SaveTemplateDelegate( [In] IntPtr pInterface, [In] [MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42" )] string FileName, [In] short ToFile );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int ScaleZonesDelegate( [In] IntPtr pInterface, [In] float Percent );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SelectAllDelegate( [In] IntPtr pInterface );

    /// <summary>
    /// The offset is passed by reference rather than by value, matching the native signature.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int ShiftZonesDelegate( [In] IntPtr pInterface, [In] ref IPROPOINT Shift );
  }
}
