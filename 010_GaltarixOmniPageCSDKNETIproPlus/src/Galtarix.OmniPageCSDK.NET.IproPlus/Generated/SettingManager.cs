/*
 * Wraps a native COM-style settings-manager interface for managed callers. The constructor binds
 * one delegate per function slot of the interface's vtable, and each public method or property
 * forwards to its delegate, passing the stored interface pointer first. Arguments are converted on
 * the way in: objects become Variants, Booleans become VARIANT_BOOL shorts, and strings pass
 * through NativeBstrMarshaler. Results are converted on the way out: Variants become objects, and
 * returned interface pointers become new wrapper objects. Every native HRESULT goes through
 * Marshal.ThrowExceptionForHR, so failures surface as exceptions, and all calls depend on the
 * delegates the constructor fills in.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
namespace Galtarix.OmniPageCSDK.IproPlus{
/// <summary>
/// Implementing IEnumerable lets foreach walk this manager's SettingNode entries through the native
/// enumerator that GetEnumerator obtains.
/// </summary>
public class SettingManager : CoClass, IEnumerable
{
  /// <summary>
  /// Each delegate type mirrors one native function. Its first argument is the interface pointer
  /// itself, and its Int32 return value is the HRESULT that the wrappers below pass to
  /// Marshal.ThrowExceptionForHR.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 Get_NewEnumDelegate([In] IntPtr pInterface,out IntPtr pEnum);
  /// <summary>
  /// Each delegate field is hidden from the editor and the debugger. It is assigned once in the
  /// constructor and only called afterwards.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal Get_NewEnumDelegate pGet_NewEnum;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 GetCountDelegate([In] IntPtr pInterface,out Int32 Count);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal GetCountDelegate pGetCount;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 GetItemDelegate([In] IntPtr pInterface,[In] Variant Item,out IntPtr SettingNode);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal GetItemDelegate pGetItem;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 SetSettingValueDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FullName,[In] Int32 Index,[In] Variant SettingValue);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal SetSettingValueDelegate pSetSettingValue;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 GetSettingValueDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FullName,[In] Int32 Index,out Variant SettingValue);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal GetSettingValueDelegate pGetSettingValue;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 GetEngineDelegate([In] IntPtr pInterface,out IntPtr Engine);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal GetEngineDelegate pGetEngine;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 SaveDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FileName,[In] Int16 Full,[In] Int16 Append);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal SaveDelegate pSave;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 LoadDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FileName);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal LoadDelegate pLoad;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 SetDefaultsDelegate([In] IntPtr pInterface);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal SetDefaultsDelegate pSetDefaults;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 AddBasicSettingDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FullName,[In] Variant DefaultValue,[In] STSAPICONSTANTS Flags,out IntPtr SettingNode);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal AddBasicSettingDelegate pAddBasicSetting;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 AddArraySettingDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FullName,[In] Variant DefaultValues,[In] STSAPICONSTANTS Flags,out IntPtr SettingNode);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal AddArraySettingDelegate pAddArraySetting;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 AddEnumSettingDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FullName,[In] Int32 DefaultValue,[In] Variant EnumValues,[In] Variant EnumNames,[In] STSAPICONSTANTS Flags,out IntPtr SettingNode);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal AddEnumSettingDelegate pAddEnumSetting;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 DeleteSettingDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FullName,[In] Int16 Recursive);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal DeleteSettingDelegate pDeleteSetting;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 CloneDelegate([In] IntPtr pInterface,out IntPtr SettingManager);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal CloneDelegate pClone;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 DefaultSettingValueDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FullName,[In] Int32 Index,out Variant DefSettingValue);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal DefaultSettingValueDelegate pDefaultSettingValue;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 CopySettingDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String FullName,[In] IntPtr CopyTo,[In] Int16 Recursive);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal CopySettingDelegate pCopySetting;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 GetDocumentDelegate([In] IntPtr pInterface,out IntPtr Document);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal GetDocumentDelegate pGetDocument;
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressUnmanagedCodeSecurity]
  internal delegate Int32 SetProfileDelegate([In] IntPtr pInterface,[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] String value);
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal SetProfileDelegate pSetProfile;
  /// <summary>
  /// Each instance owns its own table object, which the constructor initializes from this object's
  /// interface pointer.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal VTable vtable=new VTable();
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal override VTable VTable{
    get {
      return vtable;
    }
  }
  [SecuritySafeCritical]
  internal SettingManager(IntPtr ptrinterface,Boolean addref)
  {
    // The pointer is stored first because vtable.Initialize and every later call take it as their
    // interface argument.
    pInterface=ptrinterface;
    IntPtr ptr=vtable.Initialize(pInterface,false);
    // All these reads share one ref cursor, so the order of the lines decides which native slot
    // each delegate is bound to. Reordering, removing or inserting a line would bind delegates to
    // the wrong functions.
    pGet_NewEnum=vtable.ReadFunction<Get_NewEnumDelegate>(ref ptr);
    pGetCount=vtable.ReadFunction<GetCountDelegate>(ref ptr);
    pGetItem=vtable.ReadFunction<GetItemDelegate>(ref ptr);
    pSetSettingValue=vtable.ReadFunction<SetSettingValueDelegate>(ref ptr);
    pGetSettingValue=vtable.ReadFunction<GetSettingValueDelegate>(ref ptr);
    pGetEngine=vtable.ReadFunction<GetEngineDelegate>(ref ptr);
    pSave=vtable.ReadFunction<SaveDelegate>(ref ptr);
    pLoad=vtable.ReadFunction<LoadDelegate>(ref ptr);
    pSetDefaults=vtable.ReadFunction<SetDefaultsDelegate>(ref ptr);
    pAddBasicSetting=vtable.ReadFunction<AddBasicSettingDelegate>(ref ptr);
    pAddArraySetting=vtable.ReadFunction<AddArraySettingDelegate>(ref ptr);
    pAddEnumSetting=vtable.ReadFunction<AddEnumSettingDelegate>(ref ptr);
    pDeleteSetting=vtable.ReadFunction<DeleteSettingDelegate>(ref ptr);
    pClone=vtable.ReadFunction<CloneDelegate>(ref ptr);
    pDefaultSettingValue=vtable.ReadFunction<DefaultSettingValueDelegate>(ref ptr);
    pCopySetting=vtable.ReadFunction<CopySettingDelegate>(ref ptr);
    pGetDocument=vtable.ReadFunction<GetDocumentDelegate>(ref ptr);
    pSetProfile=vtable.ReadFunction<SetProfileDelegate>(ref ptr);
    // When addref is true, the wrapper takes its own reference. Wrappers built below from
    // out-returned pointers pass false, because under COM rules a returned interface pointer
    // already carries a reference for the caller.
    if(addref)
    {
      vtable.pAddRef(pInterface);
    }
  }

  [SecuritySafeCritical]
  public IEnumerator GetEnumerator()
  {
    IntPtr pNewEnum;
    Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface,out pNewEnum));
    // A zero enumerator pointer yields null, not an empty enumerator. A non-zero pointer is
    // wrapped so each element comes back as a SettingNode.
    return pNewEnum!=IntPtr.Zero?new Enumerator<SettingNode>(pNewEnum):null;
  }
  
  [SecuritySafeCritical]
  public void GetItem(Object Item, out SettingNode SettingNode)
  {
    // The key is converted to a Variant here and cleared after the native call returns, so the
    // native side only borrows it.
    Variant ItemLocal=Variant.ToVariant(Item);
    IntPtr pSettingNode;
    Marshal.ThrowExceptionForHR(pGetItem(pInterface,ItemLocal, out pSettingNode));
    ItemLocal.Clear();
    // A zero pointer becomes null instead of an exception; any other pointer is wrapped without a
    // further AddRef.
    SettingNode=(pSettingNode!=IntPtr.Zero)?new SettingNode(pSettingNode,false):null;
  }
  
  [SecuritySafeCritical]
  public void SetSettingValue(String FullName, Int32 Index, Object SettingValue)
  {
    // The managed value is packed into a Variant for the call and cleared once the native setter
    // has returned.
    Variant SettingValueLocal=Variant.ToVariant(SettingValue);
    Marshal.ThrowExceptionForHR(pSetSettingValue(pInterface,FullName, Index, SettingValueLocal));
    SettingValueLocal.Clear();
  }
  
  [SecuritySafeCritical]
  public Object GetSettingValue(String FullName, Int32 Index=-1)
  {
    Variant SettingValue;
    Marshal.ThrowExceptionForHR(pGetSettingValue(pInterface,FullName, Index, out SettingValue));
    // The value is converted to a managed object before Clear, so the result does not depend on
    // native memory that Clear releases.
    Object SettingValueLocal=SettingValue.ToObject();
    SettingValue.Clear();
    return SettingValueLocal;
  }
  
  [SecuritySafeCritical]
  public void GetEngine(out Engine Engine)
  {
    IntPtr pEngine;
    Marshal.ThrowExceptionForHR(pGetEngine(pInterface,out pEngine));
    // A zero pointer yields a null Engine; otherwise the returned reference passes to the new
    // wrapper.
    Engine=(pEngine!=IntPtr.Zero)?new Engine(pEngine,false):null;
  }
  
  [SecuritySafeCritical]
  public void Save(String FileName, Boolean Full=false, Boolean Append=false)
  {
    // Each Boolean maps to VARIANT_BOOL.TRUE or FALSE and is then narrowed to Int16. With the
    // defaults, Save("x") sends FALSE for both Full and Append.
    Marshal.ThrowExceptionForHR(pSave(pInterface,FileName, (Int16)(Full?(Int16)VARIANT_BOOL.TRUE:(Int16)VARIANT_BOOL.FALSE), (Int16)(Append?(Int16)VARIANT_BOOL.TRUE:(Int16)VARIANT_BOOL.FALSE)));
  }
  
  [SecuritySafeCritical]
  public void Load(String FileName)
  {
    Marshal.ThrowExceptionForHR(pLoad(pInterface,FileName));
  }
  
  [SecuritySafeCritical]
  public void SetDefaults()
  {
    Marshal.ThrowExceptionForHR(pSetDefaults(pInterface));
  }
  
  /// <summary>
  /// Whatever SettingNode holds on entry is ignored and overwritten. On return it holds the wrapped
  /// new node, or null when the native call hands back a zero pointer.
  /// </summary>
  [SecuritySafeCritical]
  public void AddBasicSetting(String FullName, Object DefaultValue, [Optional, DefaultParameterValue(STSAPICONSTANTS.STSFLG_DEFAULT)] STSAPICONSTANTS Flags, ref SettingNode SettingNode)
  {
    Variant DefaultValueLocal=Variant.ToVariant(DefaultValue);
    IntPtr pSettingNode;
    Marshal.ThrowExceptionForHR(pAddBasicSetting(pInterface,FullName, DefaultValueLocal, Flags, out pSettingNode));
    DefaultValueLocal.Clear();
    SettingNode=(pSettingNode!=IntPtr.Zero)?new SettingNode(pSettingNode,false):null;
  }
  
  [SecuritySafeCritical]
  public void AddArraySetting(String FullName, Object DefaultValues, [Optional, DefaultParameterValue(STSAPICONSTANTS.STSFLG_DEFAULT)] STSAPICONSTANTS Flags, ref SettingNode SettingNode)
  {
    // DefaultValues travels as a single Variant, so one object conversion carries the whole set of
    // defaults.
    Variant DefaultValuesLocal=Variant.ToVariant(DefaultValues);
    IntPtr pSettingNode;
    Marshal.ThrowExceptionForHR(pAddArraySetting(pInterface,FullName, DefaultValuesLocal, Flags, out pSettingNode));
    DefaultValuesLocal.Clear();
    SettingNode=(pSettingNode!=IntPtr.Zero)?new SettingNode(pSettingNode,false):null;
  }
  
  [SecuritySafeCritical]
  public void AddEnumSetting(String FullName, Int32 DefaultValue, Object EnumValues, Object EnumNames, [Optional, DefaultParameterValue(STSAPICONSTANTS.STSFLG_DEFAULT)] STSAPICONSTANTS Flags, ref SettingNode SettingNode)
  {
    // Values and names are converted to two separate Variants, and both are cleared after the
    // call, in the same order they were created.
    Variant EnumValuesLocal=Variant.ToVariant(EnumValues);
    Variant EnumNamesLocal=Variant.ToVariant(EnumNames);
    IntPtr pSettingNode;
    Marshal.ThrowExceptionForHR(pAddEnumSetting(pInterface,FullName, DefaultValue, EnumValuesLocal, EnumNamesLocal, Flags, out pSettingNode));
    EnumValuesLocal.Clear();
    EnumNamesLocal.Clear();
    SettingNode=(pSettingNode!=IntPtr.Zero)?new SettingNode(pSettingNode,false):null;
  }
  
  [SecuritySafeCritical]
  public void DeleteSetting(String FullName, Boolean Recursive=false)
  {
    // With Recursive left false, FALSE is sent; the native side decides what happens to any
    // children.
    Marshal.ThrowExceptionForHR(pDeleteSetting(pInterface,FullName, (Int16)(Recursive?(Int16)VARIANT_BOOL.TRUE:(Int16)VARIANT_BOOL.FALSE)));
  }
  
  [SecuritySafeCritical]
  public void Clone(ref SettingManager SettingManager)
  {
    IntPtr pSettingManager;
    Marshal.ThrowExceptionForHR(pClone(pInterface,out pSettingManager));
    SettingManager=(pSettingManager!=IntPtr.Zero)?new SettingManager(pSettingManager,false):null;
  }
  
  [SecuritySafeCritical]
  public Object DefaultSettingValue(String FullName, Int32 Index=-1)
  {
    Variant DefSettingValue;
    Marshal.ThrowExceptionForHR(pDefaultSettingValue(pInterface,FullName, Index, out DefSettingValue));
    // Works like GetSettingValue but reads the default value: convert to a managed object first,
    // then clear the native Variant.
    Object DefSettingValueLocal=DefSettingValue.ToObject();
    DefSettingValue.Clear();
    return DefSettingValueLocal;
  }
  
  [SecuritySafeCritical]
  public void CopySetting(String FullName, SettingManager CopyTo, Boolean Recursive=false)
  {
    // A null CopyTo sends IntPtr.Zero instead of throwing in managed code, leaving that case to
    // the native function.
    Marshal.ThrowExceptionForHR(pCopySetting(pInterface,FullName, CopyTo==null?IntPtr.Zero:CopyTo.pInterface, (Int16)(Recursive?(Int16)VARIANT_BOOL.TRUE:(Int16)VARIANT_BOOL.FALSE)));
  }
  
  [SecuritySafeCritical]
  public void GetDocument(out Document Document)
  {
    IntPtr pDocument;
    Marshal.ThrowExceptionForHR(pGetDocument(pInterface,out pDocument));
    Document=(pDocument!=IntPtr.Zero)?new Document(pDocument,false):null;
  }
  
  public Int32 Count
  {
    [SecuritySafeCritical]
    get {
      Int32 Count;
      // No value is cached: every read of Count makes a fresh native call and may throw if that
      // call fails.
      Marshal.ThrowExceptionForHR(pGetCount(pInterface,out Count));
      return Count;
    }
  }
  
  /// <summary>
  /// The property is write-only: assigning it forwards the string to the native setter, and there
  /// is no getter to read it back.
  /// </summary>
  public String Profile
  {
    [SecuritySafeCritical]
    set {
      Marshal.ThrowExceptionForHR(pSetProfile(pInterface,value));
    }
  }
}
}
