/*
 * Wraps a native table cell interface pointer in a managed object. The constructor binds five
 * entries of the pointer's vtable to delegates, and every public member forwards the stored
 * pointer to one of them, turning a failing HRESULT into an exception through
 * Marshal.ThrowExceptionForHR. Engine and Document pointers that come back are wrapped without
 * adding a reference, and a zero pointer becomes null.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Security;
using System.Runtime.InteropServices;

namespace Galtarix.OmniPageCSDK.IproPlus
{


/// <summary>
/// Every native call goes through pInterface, which must point to a live table cell interface for
/// as long as this wrapper is used.
/// </summary>
public class TableCell : CoClass
{
   //Constructor
   [SecuritySafeCritical]
   internal TableCell(IntPtr ptrinterface, bool addref)
   {
       pInterface = ptrinterface;
       // The false argument and the returned slot pointer come from VTable; the ReadFunction calls
       // below share pfuncptr by ref, so they walk the slots in sequence.
       IntPtr pfuncptr = vtable.Initialize(pInterface, false);

       // The order of these five reads must match the native slot order; swapping two would bind a
       // delegate to the wrong native function with the wrong signature.
       pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref pfuncptr);
       pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref pfuncptr);
       pRect = vtable.ReadFunction<RectDelegate>(ref pfuncptr);
       pGetType = vtable.ReadFunction<GetTypeDelegate>(ref pfuncptr);
       pSetType = vtable.ReadFunction<SetTypeDelegate>(ref pfuncptr);

       // Pass true when the caller keeps its own reference to the pointer; pass false to take over
       // a reference the native side has already counted.
       if (addref)
       {
           vtable.pAddRef(pInterface);
       }
       
   }
    /// <summary>
    /// Each delegate returns the raw HRESULT, which the public members check; the first parameter
    /// is always the interface pointer itself.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetTypeDelegate([In] IntPtr pInterface, out ZONETYPE Type);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int RectDelegate([In] IntPtr pInterface, [In] CELLMAPPING Mapping, out IPRORECT Rect);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetTypeDelegate([In] IntPtr pInterface, [In] ZONETYPE value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetEngineDelegate pGetEngine;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetDocumentDelegate pGetDocument;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RectDelegate pRect;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetTypeDelegate pGetType;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetTypeDelegate pSetType;

    /// <summary>
    /// Holds the slot reader for this instance; the VTable override exposes it to the CoClass base.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal VTable vtable = new VTable();
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal override VTable VTable
    {
       get { return vtable; }
    }

    //Methods
    [SecuritySafeCritical]
    public void GetEngine(out Engine Engine) 
    {
       IntPtr Engine_Interface;
       // A negative HRESULT throws here before the out pointer is read, so no wrapper is built on
       // failure.
       Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out Engine_Interface));
       if (Engine_Interface != (IntPtr)0)
       {
          // false adopts the reference that came back through the out parameter, as COM out
          // interface pointers arrive already counted, so no extra AddRef is made.
          Engine = new Galtarix.OmniPageCSDK.IproPlus.Engine(Engine_Interface, false);
       }
       else
       {
          Engine = null;
       }
    }
    [SecuritySafeCritical]
    public void GetDocument(out Document Document) 
    {
       IntPtr Document_Interface;
       // Same flow as GetEngine: a failing HRESULT throws, a zero pointer gives null, and any
       // other pointer becomes a new Document wrapper.
       Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out Document_Interface));
       if (Document_Interface != (IntPtr)0)
       {
          Document = new Galtarix.OmniPageCSDK.IproPlus.Document(Document_Interface, false);
       }
       else
       {
          Document = null;
       }
    }
    [SecuritySafeCritical]
    public IPRORECT Rect(CELLMAPPING Mapping) 
    {
       IPRORECT Rect;
       // The CELLMAPPING value is passed as given and the IPRORECT comes back by value, so the
       // returned struct is a snapshot that later cell changes won't update.
       Marshal.ThrowExceptionForHR(pRect(pInterface,Mapping, out Rect));
       return Rect;
    }
    //Properties
    public ZONETYPE Type
    {
       // Each read is a native call, so reading Type twice makes two calls.
       [SecuritySafeCritical]
       get
       {
          ZONETYPE TypeLocal;
          Marshal.ThrowExceptionForHR(pGetType(pInterface, out TypeLocal));
          return TypeLocal;
       }
       [SecuritySafeCritical]
       set
       {
          // The new ZONETYPE goes to the native side unchecked; a rejected value surfaces only as
          // an exception built from the returned HRESULT.
          Marshal.ThrowExceptionForHR(pSetType(pInterface,value));
       }
    }
}

}
