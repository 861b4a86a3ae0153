/*
 * Wraps three native COM-style interfaces as managed classes: a set of recognition counters and
 * timings, a collection of items, and a single item holding a string value and an attribute flag.
 * Each constructor stores the raw interface pointer and gets a slot cursor from its own VTable
 * helper. It then reads one function pointer per slot, in a fixed order, into typed delegates.
 * Every public member passes pInterface to the matching delegate and turns a failing HRESULT into
 * an exception through Marshal.ThrowExceptionForHR. Interface pointers that come back are wrapped
 * in new wrapper objects without an extra AddRef, and a zero pointer becomes default (null).
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
// ReSharper disable EmptyNamespace, RedundantCast, RedundantNameQualifier, UnusedParameter.Local, InconsistentNaming, RedundantAssignment, BuiltInTypeReferenceStyle, UnusedMember.Local, RedundantBoolCompare, UseNameofExpression, CSharpWarnings::CS0168, CSharpWarnings::CS0169, CSharpWarnings::CS8600, CSharpWarnings::CS8602, CSharpWarnings::CS8603, CSharpWarnings::CS8618
using System.Security;
using System.Runtime.InteropServices;
using Marshal = System.Runtime.InteropServices.Marshal;
#pragma warning disable CA1401, CA2101

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Read-only view of one statistics object. The engine and document it points to are reached
    /// through GetEngine and GetDocument, and every count or time is fetched from native code again
    /// on each property read, never cached.
    /// </summary>
    public class Statistics : CoClass
    {
        /// <summary>
        /// Delegate bound to the first method slot read by the constructor. The fields below follow
        /// the same slot order as the reads in the constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCharNumDelegate pGetCharNum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetWordNumDelegate pGetWordNum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetRejectedCharNumDelegate pGetRejectedCharNum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetSuspectWordNumDelegate pGetSuspectWordNum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetZoneNumDelegate pGetZoneNum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetTableNumDelegate pGetTableNum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetGraphicsNumDelegate pGetGraphicsNum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetRecognitionTimeDelegate pGetRecognitionTime;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetImageLoadTimeDelegate pGetImageLoadTime;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetFullRecognitionTimeDelegate pGetFullRecognitionTime;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetPreprocTimeDelegate pGetPreprocTime;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDecompTimeDelegate pGetDecompTime;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDocumentDelegate pGetDocument;
        /// <summary>
        /// Hands this instance's table to the CoClass base, which can use it for base slots such as
        /// AddRef through the same object the constructor filled.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => vtable;
        /// <summary>
        /// Created per instance at field initialization, so it already exists when the constructor
        /// calls Initialize on it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal Statistics(IntPtr ptrinterface, bool addref) : base()
        {
            pInterface = ptrinterface;
            // Initialize returns a cursor into the function table, and each ReadFunction takes it
            // by ref so the next call reads the following slot. The reads below must therefore
            // stay in the native interface's slot order: swapping two lines would bind a delegate
            // to the wrong function and call it with the wrong signature.
            IntPtr ptrl11 = vtable.Initialize(pInterface, false);
            pGetCharNum = vtable.ReadFunction<GetCharNumDelegate>(ref ptrl11);
            pGetWordNum = vtable.ReadFunction<GetWordNumDelegate>(ref ptrl11);
            pGetRejectedCharNum = vtable.ReadFunction<GetRejectedCharNumDelegate>(ref ptrl11);
            pGetSuspectWordNum = vtable.ReadFunction<GetSuspectWordNumDelegate>(ref ptrl11);
            pGetZoneNum = vtable.ReadFunction<GetZoneNumDelegate>(ref ptrl11);
            pGetTableNum = vtable.ReadFunction<GetTableNumDelegate>(ref ptrl11);
            pGetGraphicsNum = vtable.ReadFunction<GetGraphicsNumDelegate>(ref ptrl11);
            pGetRecognitionTime = vtable.ReadFunction<GetRecognitionTimeDelegate>(ref ptrl11);
            pGetImageLoadTime = vtable.ReadFunction<GetImageLoadTimeDelegate>(ref ptrl11);
            pGetFullRecognitionTime = vtable.ReadFunction<GetFullRecognitionTimeDelegate>(ref ptrl11);
            pGetPreprocTime = vtable.ReadFunction<GetPreprocTimeDelegate>(ref ptrl11);
            pGetDecompTime = vtable.ReadFunction<GetDecompTimeDelegate>(ref ptrl11);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref ptrl11);
            pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref ptrl11);
            // AddRef runs only after every slot has been read, and only when asked, so a wrapper
            // built from an out-pointer does not hold two references.
            if (addref) vtable.pAddRef(pInterface);
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptrl10;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptrl10));
            Engine = ptrl10 == IntPtr.Zero ? default : new Engine(ptrl10, false);
        }

        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr ptrl10;
            Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out ptrl10));
            Document = ptrl10 == IntPtr.Zero ? default : new Document(ptrl10, false);
        }

        /// <summary>
        /// Each property below runs one native call per read, so two reads may differ if the native
        /// object changes between them. A failing HRESULT surfaces as the exception
        /// Marshal.ThrowExceptionForHR maps it to, not as a sentinel value.
        /// </summary>
        public int CharNum
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                // value is only meaningful when the HRESULT is a success code; on failure the
                // throw happens before the return.
                Marshal.ThrowExceptionForHR(pGetCharNum(pInterface, out value));
                return value;
            }
        }

        public int DecompTime
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetDecompTime(pInterface, out value));
                return value;
            }
        }

        public int FullRecognitionTime
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetFullRecognitionTime(pInterface, out value));
                return value;
            }
        }

        public int GraphicsNum
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetGraphicsNum(pInterface, out value));
                return value;
            }
        }

        public int ImageLoadTime
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetImageLoadTime(pInterface, out value));
                return value;
            }
        }

        public int PreprocTime
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetPreprocTime(pInterface, out value));
                return value;
            }
        }

        public int RecognitionTime
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetRecognitionTime(pInterface, out value));
                return value;
            }
        }

        public int RejectedCharNum
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetRejectedCharNum(pInterface, out value));
                return value;
            }
        }

        public int SuspectWordNum
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetSuspectWordNum(pInterface, out value));
                return value;
            }
        }

        public int TableNum
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetTableNum(pInterface, out value));
                return value;
            }
        }

        public int WordNum
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetWordNum(pInterface, out value));
                return value;
            }
        }

        public int ZoneNum
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetZoneNum(pInterface, out value));
                return value;
            }
        }

        /// <summary>
        /// Every delegate returns the raw HRESULT as int so the wrappers can pass it to
        /// ThrowExceptionForHR. Their first parameter is always the interface pointer, the hidden
        /// this argument of a COM method.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetCharNumDelegate([In] IntPtr pInterface, out int CharNum);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetDecompTimeDelegate([In] IntPtr pInterface, out int DecompTime);

        /// <summary>
        /// Interface pointers come back as IntPtr rather than as marshaled objects, so the wrapper
        /// classes decide ownership and handle null themselves.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetFullRecognitionTimeDelegate([In] IntPtr pInterface, out int FullRecognitionTime);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetGraphicsNumDelegate([In] IntPtr pInterface, out int GraphicsNum);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetImageLoadTimeDelegate([In] IntPtr pInterface, out int ImageLoadTime);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetPreprocTimeDelegate([In] IntPtr pInterface, out int PreprocTime);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetRecognitionTimeDelegate([In] IntPtr pInterface, out int RecognitionTime);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetRejectedCharNumDelegate([In] IntPtr pInterface, out int RejectedCharNum);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetSuspectWordNumDelegate([In] IntPtr pInterface, out int SuspectWordNum);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetTableNumDelegate([In] IntPtr pInterface, out int TableNum);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetWordNumDelegate([In] IntPtr pInterface, out int WordNum);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetZoneNumDelegate([In] IntPtr pInterface, out int ZoneNum);

    }

    /// <summary>
    /// Managed wrapper over a native item collection that supports enumeration, indexed lookup,
    /// adding by string and removal by value. It implements the non-generic IEnumerable, so foreach
    /// yields object and each element needs a cast to UDItem.
    /// </summary>
    public class UDItems : CoClass, IEnumerable
    {
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetNewIndexDelegate pGetNewIndex;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddDelegate pAdd;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RemoveDelegate pRemove;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RemoveAllDelegate pRemoveAll;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => vtable;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal UDItems(IntPtr ptrinterface, bool addref) : base()
        {
            pInterface = ptrinterface;
            // Slot order here is _NewEnum, Item, Count, Engine, NewIndex, Add, Remove, RemoveAll,
            // and it must match the native table exactly for the delegates to call the right
            // functions.
            IntPtr ptrl11 = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ptrl11);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref ptrl11);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref ptrl11);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref ptrl11);
            pGetNewIndex = vtable.ReadFunction<GetNewIndexDelegate>(ref ptrl11);
            pAdd = vtable.ReadFunction<AddDelegate>(ref ptrl11);
            pRemove = vtable.ReadFunction<RemoveDelegate>(ref ptrl11);
            pRemoveAll = vtable.ReadFunction<RemoveAllDelegate>(ref ptrl11);
            if (addref) vtable.pAddRef(pInterface);
        }

        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr ptrl10;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out ptrl10));
            // The raw enumerator pointer goes straight to Enumerator<UDItem>, which yields its
            // elements as UDItem.
            return ptrl10 == IntPtr.Zero ? null : new Enumerator<UDItem>(ptrl10);
        }

        [SecuritySafeCritical]
        public void GetItem(int Index, out UDItem Item)
        {
            IntPtr ptrl10;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out ptrl10));
            Item = ptrl10 == IntPtr.Zero ? default : new UDItem(ptrl10, false);
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptrl10;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptrl10));
            Engine = ptrl10 == IntPtr.Zero ? default : new Engine(ptrl10, false);
        }

        [SecuritySafeCritical]
        public void Add(
            string Item,
            ITEMATTRIBUTE Flag,
            ref UDItem UDItem
        )
        {
            IntPtr ptrl12;
            Marshal.ThrowExceptionForHR(pAdd(pInterface, Item, Flag, out ptrl12));
            UDItem = ptrl12 == IntPtr.Zero ? default : new UDItem(ptrl12, false);
        }

        [SecuritySafeCritical]
        public void Remove(object Item, ITEMATTRIBUTE Attribute = ITEMATTRIBUTE.WALITERAL)
        {
            // The variant is built before the call so pRemove receives it by value under the
            // Variant layout declared in NativeMarshalers.
            Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant variant = ToVariant(Item);
            Marshal.ThrowExceptionForHR(pRemove(pInterface, variant, Attribute));
            // Clear runs only after a successful call, releasing whatever the variant holds once
            // native code is done with it.
            variant.Clear();
        }

        [SecuritySafeCritical]
        public void RemoveAll()
        {
            Marshal.ThrowExceptionForHR(pRemoveAll(pInterface));
        }

        /// <summary>
        /// Read from native code on every access, so it reflects Add, Remove and RemoveAll calls
        /// made since the last read.
        /// </summary>
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out value));
                return value;
            }
        }

        /// <summary>
        /// Read through its own native slot on every access. How it relates to Count or to the item
        /// just added is decided by the native collection.
        /// </summary>
        public int NewIndex
        {
            [SecuritySafeCritical]
            get
            {
                int value;
                Marshal.ThrowExceptionForHR(pGetNewIndex(pInterface, out value));
                return value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int AddDelegate(
            [In] IntPtr pInterface,
            [In, MarshalAs(
                UnmanagedType.CustomMarshaler,
                MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler))
            ] string Item,
            [In] ITEMATTRIBUTE Flag,
            out IntPtr UDItem
        );

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index, out IntPtr Item);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetNewIndexDelegate([In] IntPtr pInterface, out int NewIndex);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int RemoveAllDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int RemoveDelegate(
            [In] IntPtr pInterface,
            [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Item,
            [In] ITEMATTRIBUTE Attribute
        );

    }

    /// <summary>
    /// Managed wrapper over one native collection entry exposing its string Value and its
    /// ITEMATTRIBUTE flag, both read-only and fetched from native code on each access.
    /// </summary>
    public class UDItem : CoClass
    {
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetValueDelegate pGetValue;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetAttributeDelegate pGetAttribute;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => vtable;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal UDItem(IntPtr ptrinterface, bool addref) : base()
        {
            pInterface = ptrinterface;
            // Only two slots are read: Value first, then Attribute. This order must match the
            // native table even though the properties appear in the reverse order below.
            IntPtr ptrl11 = vtable.Initialize(pInterface, false);
            pGetValue = vtable.ReadFunction<GetValueDelegate>(ref ptrl11);
            pGetAttribute = vtable.ReadFunction<GetAttributeDelegate>(ref ptrl11);
            if (addref) vtable.pAddRef(pInterface);
        }

        /// <summary>
        /// The native call writes the enum directly, so any numeric value it returns is passed on
        /// as is, even one that matches no named ITEMATTRIBUTE member.
        /// </summary>
        public ITEMATTRIBUTE Attribute
        {
            [SecuritySafeCritical]
            get
            {
                ITEMATTRIBUTE pVal;
                Marshal.ThrowExceptionForHR(pGetAttribute(pInterface, out pVal));
                return pVal;
            }
        }

        /// <summary>
        /// The BSTR the native side returns is converted to a managed string by NativeBstrMarshaler
        /// during the call, so callers get a plain string.
        /// </summary>
        public string Value
        {
            [SecuritySafeCritical]
            get
            {
                string pVal;
                Marshal.ThrowExceptionForHR(pGetValue(pInterface, out pVal));
                return pVal;
            }
        }

        /// <summary>
        /// ITEMATTRIBUTE is marshaled by its underlying integer type, so the enum's size must match
        /// the native out-parameter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetAttributeDelegate([In] IntPtr pInterface, out ITEMATTRIBUTE Attribute);

        /// <summary>
        /// Value is an out string handled by the custom BSTR marshaler, which turns the native BSTR
        /// into the managed string on return.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetValueDelegate(
            [In] IntPtr pInterface,
            [MarshalAs(
                UnmanagedType.CustomMarshaler,
                MarshalTypeRef = typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler))
            ] out string Value
        );

    }

}
