/*
 * Wraps a native COM-style background zone interface for managed callers. The constructor binds
 * the interface's function table entries to delegate fields, and each public member calls one of
 * them with the stored interface pointer. Each call passes its HRESULT to
 * Marshal.ThrowExceptionForHR before the out value is used. Returned engine and document pointers
 * become new Engine and Document wrappers, or null for a zero pointer. Equals and GetHashCode both
 * go through UniqueID, so two wrappers over zones with the same native ID compare equal.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
  public class BackgroundZone : CoClass
  {
    /// <summary>
    /// Function table reader for this interface; the constructor binds every delegate field through
    /// it, and it supplies pAddRef.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal VTable vtable = new VTable();
    /// <summary>
    /// Each delegate field below holds one native table entry and stays null until the constructor
    /// binds it.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetBoundingRectDelegate pGetBoundingRect;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetDocumentDelegate pGetDocument;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetEngineDelegate pGetEngine;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetPointCountDelegate pGetPointCount;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetRectCountDelegate pGetRectCount;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetTypeDelegate pGetType;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal PointDelegate pPoint;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal RectDelegate pRect;
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal GetUniqueIDDelegate pGetUniqueID;

    /// <summary>
    /// Hands the base class this instance's table.
    /// </summary>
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
    internal BackgroundZone( IntPtr ptrinterface, bool addref )
    {
      this.pInterface = ptrinterface;
      // Initialize gives the position from which this type's own entries are read.
      IntPtr ptr = this.vtable.Initialize( this.pInterface, false );
      // Each ReadFunction call takes the entry at ptr and moves ptr on, so these lines follow the
      // native slot order, not the field order above; swapping two lines would bind each delegate
      // to the other's native function.
      this.pGetEngine = this.vtable.ReadFunction<GetEngineDelegate>( ref ptr );
      this.pGetDocument = this.vtable.ReadFunction<GetDocumentDelegate>( ref ptr );
      this.pGetType = this.vtable.ReadFunction<GetTypeDelegate>( ref ptr );
      this.pGetBoundingRect = this.vtable.ReadFunction<GetBoundingRectDelegate>( ref ptr );
      this.pGetRectCount = this.vtable.ReadFunction<GetRectCountDelegate>( ref ptr );
      this.pGetPointCount = this.vtable.ReadFunction<GetPointCountDelegate>( ref ptr );
      this.pRect = this.vtable.ReadFunction<RectDelegate>( ref ptr );
      this.pPoint = this.vtable.ReadFunction<PointDelegate>( ref ptr );
      this.pGetUniqueID = this.vtable.ReadFunction<GetUniqueIDDelegate>( ref ptr );
      // With addref false the wrapper takes over a reference the caller already owns; with true it
      // adds its own through pAddRef and the caller keeps theirs.
      if ( !addref )
        return;
      this.vtable.pAddRef( this.pInterface );
    }

    [SecuritySafeCritical]
    public void GetEngine( out Engine Engine )
    {
      IntPtr ptr;
      // ThrowExceptionForHR throws for a failure HRESULT and returns for success codes, so ptr is
      // read only after success.
      Marshal.ThrowExceptionForHR( this.pGetEngine( this.pInterface, out ptr ) );
      // false because an interface pointer returned through an out parameter already carries a
      // reference under COM rules, which the new wrapper takes over.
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
    public IPRORECT Rect( int Index )
    {
      IPRORECT Rect;
      // Index goes to the native side unchecked; an out-of-range value shows up only as a failing
      // HRESULT.
      Marshal.ThrowExceptionForHR( this.pRect( this.pInterface, Index, out Rect ) );
      return Rect;
    }

    [SecuritySafeCritical]
    public IPROPOINT Point( int Index )
    {
      IPROPOINT Point;
      Marshal.ThrowExceptionForHR( this.pPoint( this.pInterface, Index, out Point ) );
      return Point;
    }

    [SecuritySafeCritical]
    public override bool Equals( object obj )
    {
      BackgroundZone Object;
      // A null or non-BackgroundZone obj returns false without a native call; otherwise UniqueID
      // is read from both sides, two native calls per comparison.
      if ( ( Object = obj as BackgroundZone ) == null || Object.UniqueID != this.UniqueID )
        return false;
      return true;
    }

    [SecuritySafeCritical]
    public override int GetHashCode()
    {
      // Uses the same ID as Equals, so wrappers that compare equal hash alike.
      return this.UniqueID;
    }

    public IPRORECT BoundingRect
    {
      [SecuritySafeCritical] get
      {
        IPRORECT BoundingRect;
        // Every property read queries the native side again; nothing is cached.
        Marshal.ThrowExceptionForHR( this.pGetBoundingRect( this.pInterface, out BoundingRect ) );
        return BoundingRect;
      }
    }

    public int PointCount
    {
      [SecuritySafeCritical] get
      {
        int PointCount;
        Marshal.ThrowExceptionForHR( this.pGetPointCount( this.pInterface, out PointCount ) );
        return PointCount;
      }
    }

    public int RectCount
    {
      [SecuritySafeCritical] get
      {
        int RectCount;
        Marshal.ThrowExceptionForHR( this.pGetRectCount( this.pInterface, out RectCount ) );
        return RectCount;
      }
    }

    public ZONETYPE Type
    {
      [SecuritySafeCritical] get
      {
        ZONETYPE Type;
        Marshal.ThrowExceptionForHR( this.pGetType( this.pInterface, out Type ) );
        return Type;
      }
    }

    public int UniqueID
    {
      [SecuritySafeCritical] get
      {
        int UniqueID;
        Marshal.ThrowExceptionForHR( this.pGetUniqueID( this.pInterface, out UniqueID ) );
        return UniqueID;
      }
    }

    /// <summary>
    /// Each delegate mirrors one native entry: the interface pointer comes first, the int result is
    /// the HRESULT and values come back through out parameters; SuppressUnmanagedCodeSecurity skips
    /// the security stack walk on each call.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetBoundingRectDelegate( [In] IntPtr pInterface, out IPRORECT BoundingRect );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetDocumentDelegate( [In] IntPtr pInterface, out IntPtr Document );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetEngineDelegate( [In] IntPtr pInterface, out IntPtr Engine );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetPointCountDelegate( [In] IntPtr pInterface, out int PointCount );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetRectCountDelegate( [In] IntPtr pInterface, out int RectCount );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetTypeDelegate( [In] IntPtr pInterface, out ZONETYPE Type );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetUniqueIDDelegate( [In] IntPtr pInterface, out int UniqueID );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int PointDelegate( [In] IntPtr pInterface, [In] int Index, out IPROPOINT Point );

    [EditorBrowsable( EditorBrowsableState.Never )]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int RectDelegate( [In] IntPtr pInterface, [In] int Index, out IPRORECT Rect );
  }
}
