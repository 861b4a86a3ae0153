/*
 * Wraps a native COM collection of image converters so managed callers can use it. The constructor
 * takes an interface pointer and reads the collection's function table, slot by slot, into typed
 * delegates. Each public member then calls one of those delegates with the stored interface
 * pointer. Marshal.ThrowExceptionForHR turns any failing HRESULT into an exception. Pointers
 * returned by the native side are wrapped in new Converter or Engine objects, or become null when
 * the pointer is null. Notifications flow the other way: a nested callback object exposes a
 * native-callable table whose entries pass added and removed converter names to the managed event
 * handlers. That callback is advised when a handler is attached and released on Dispose or
 * finalization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Represents a collection of image converters.
    /// </summary>
    public class Converters : CoClass, IEnumerable
    {
        /// <summary>
        /// Used internally to store function pointers as defined in vtable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// Exposes to the base class the same table instance that the constructor initializes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get
            {
                return vtable;
            }
        }

        /// <summary>
        /// Each delegate field below is bound once in the constructor to one slot of the native
        /// table and is then called by the public member of the matching name; none is reassigned
        /// afterwards.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetDefaultsDelegate pSetDefaults;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LoadSettingsDelegate pLoadSettings;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SaveSettingsDelegate pSaveSettings;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RemoveClonedConverterDelegate pRemoveClonedConverter;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CloneConverterDelegate pCloneConverter;
        /// <summary>
        /// Multicast lists behind the two public events; the callback object reads them through its
        /// weak parent reference each time the native side raises a notification.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ConverterAddedHandler pConverterAdded;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ConverterRemovedHandler pConverterRemoved;
        /// <summary>
        /// Callback object created for this collection in the constructor and shared by both
        /// events; it is set to null during cleanup so the release runs at most once.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IConvertersEvents pIConvertersEvents;

        [SecuritySafeCritical]
        internal Converters(IntPtr ptrinterface, bool addref)
        {
            // The pointer is stored first because vtable.Initialize reads the function table from
            // it.
            pInterface = ptrinterface;
            // fnptr is passed by ref to every ReadFunction call below, so the order of these reads
            // decides which native slot each delegate is bound to; reordering or inserting one
            // would bind methods to the wrong entries.
            IntPtr fnptr = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref fnptr);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref fnptr);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref fnptr);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref fnptr);
            pSetDefaults = vtable.ReadFunction<SetDefaultsDelegate>(ref fnptr);
            pLoadSettings = vtable.ReadFunction<LoadSettingsDelegate>(ref fnptr);
            pSaveSettings = vtable.ReadFunction<SaveSettingsDelegate>(ref fnptr);
            pRemoveClonedConverter = vtable.ReadFunction<RemoveClonedConverterDelegate>(ref fnptr);
            pCloneConverter = vtable.ReadFunction<CloneConverterDelegate>(ref fnptr);

            // With addref false the wrapper takes over the reference the caller already holds, the
            // same false flag this file passes when wrapping pointers from out parameters; with
            // true it takes one extra reference of its own.
            if (addref)
                this.vtable.pAddRef(pInterface);

            // Created here but not yet connected to the native source; Advise is only called from
            // the event add accessors below.
            pIConvertersEvents = new IConvertersEvents(this);
        }

        #region Methods

        /// <summary>
        /// Native method signatures: the first argument is the interface pointer itself and the int
        /// result is an HRESULT; SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code
        /// permission stack walk on each call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
        /// <summary>
        /// Creates a new enumerator for the collection of image converters.
        /// </summary>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr pEnum;

            // A failing HRESULT throws here, before pEnum is looked at; success codes pass
            // through.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out pEnum));

            // A null enumerator pointer from a successful call yields null rather than an empty
            // enumerator.
            return pEnum != IntPtr.Zero ? new Enumerator<Converter>(pEnum) : null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] Variant Index, out IntPtr Converter);
        /// <summary>
        /// Retrieves a single image converter in the collection.
        /// </summary>
        [SecuritySafeCritical]
        public void GetItem(object Index, out Converter Converter)
        {
            // Index is an object, so it is converted to a Variant for the native call; Clear
            // afterwards releases what the conversion put into it.
            Variant v_Index = Variant.ToVariant(Index);
            IntPtr ptr_1;

            Marshal.ThrowExceptionForHR(pGetItem(pInterface, v_Index, out ptr_1));
            v_Index.Clear();

            // Under the COM rule for out parameters the returned pointer already carries a
            // reference for the caller, so the wrapper is built with addref false; a null pointer
            // gives a null Converter.
            Converter = (ptr_1 != IntPtr.Zero) ? new Converter(ptr_1, false) : null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);
        /// <summary>
        /// Returns the number of image converters in the collection.
        /// </summary>
        public int Count { [SecuritySafeCritical]
get {
            int Count;

            // Count is read from the native collection on every access and not cached, so it
            // reflects converters cloned or removed since the last read.
            Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Count));

            return Count;
            }}


        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
        /// <summary>
        /// Returns the engine object that the collection is part of.
        /// </summary>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptr_1;

            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptr_1));

            // Same ownership rule as GetItem: the wrapper adopts the reference returned through
            // the out parameter.
            Engine = (ptr_1 != IntPtr.Zero) ? new Engine(ptr_1, false) : null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetDefaultsDelegate([In] IntPtr pInterface);
        /// <summary>
        /// Restore the standard set of preinstalled converters.
        /// </summary>
        [SecuritySafeCritical]
        public void SetDefaults()
        {
            // SetDefaults, LoadSettings and SaveSettings return nothing but the HRESULT, so their
            // only managed outcome is success or an exception.
            Marshal.ThrowExceptionForHR(pSetDefaults(pInterface));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int LoadSettingsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName);
        /// <summary>
        /// Restore the standard set or converters, as well as any changes to them.
        /// </summary>
        [SecuritySafeCritical]
        public void LoadSettings(string FileName)
        {
            // FileName travels as a BSTR through the custom marshaler named in the delegate
            // signature.
            Marshal.ThrowExceptionForHR(pLoadSettings(pInterface, FileName));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SaveSettingsDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string FileName);
        /// <summary>
        /// Saves the collection of image converters.
        /// </summary>
        [SecuritySafeCritical]
        public void SaveSettings(string FileName)
        {
            Marshal.ThrowExceptionForHR(pSaveSettings(pInterface, FileName));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int RemoveClonedConverterDelegate([In] IntPtr pInterface, [In] Variant Item);
        /// <summary>
        /// Removes an image converter from the collection of image converters.
        /// </summary>
        [SecuritySafeCritical]
        public void RemoveClonedConverter(object Item)
        {
            // Item is converted to a Variant and cleared after the call, as in GetItem.
            Variant v_Index = ToVariant(Item);

            Marshal.ThrowExceptionForHR(pRemoveClonedConverter(pInterface, v_Index));
            v_Index.Clear();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CloneConverterDelegate([In] IntPtr pInterface, [In] IntPtr Source, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Name, out IntPtr Result);
        /// <summary>
        /// Clones the provided image converter and store it in the collection as a new image converter.
        /// </summary>
        [SecuritySafeCritical]
        public void CloneConverter(Converter Source, string Name, out Converter Result)
        {
            IntPtr ptr_1;

            // A null Source is sent as a null interface pointer, leaving its handling to the
            // native side; Name is marshaled as a BSTR.
            Marshal.ThrowExceptionForHR(pCloneConverter(pInterface, Source == null ? IntPtr.Zero : Source.pInterface, Name, out ptr_1));

            Result = (ptr_1 != IntPtr.Zero) ? new Converter(ptr_1, false) : null;
        }

        #endregion Methods

        #region Events Definitions

        /// <summary>
        /// Event raised whenever the Converter has been added to this collection.
        /// 
        /// This applies to both the pre-installed as well as newly added Converter.
        /// </summary>
        public delegate void ConverterAddedHandler(string ConverterName);

        /// <summary>
        /// Event raised whenever the Converter is removed from the collection of Image Converters.
        /// 
        /// This happens when a Converter is removed from the Converters collection.
        /// </summary>
        public delegate void ConverterRemovedHandler(string ConverterName);

        /// <summary>
        /// Managed implementation of the native event interface with this GUID. It holds only a
        /// weak reference to its collection, so registration with the native side does not by
        /// itself keep the Converters object alive. Each callback first checks whether that object
        /// still exists.
        /// </summary>
        [Guid("35B4638E-9221-4887-9A08-38C8BEEAF222")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IConvertersEvents : Callback
        {
            /// <summary>
            /// The delegates are kept in fields because the native side holds raw function pointers
            /// made from them; if they were collected, those pointers would no longer be valid.
            /// </summary>
            internal ConverterAddedDelegate pConverterAdded;
            internal ConverterRemovedDelegate pConverterRemoved;
            internal WeakReference<Converters> pParent;

            [SuppressUnmanagedCodeSecurity]
            internal delegate int ConverterAddedDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string ConverterName);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int ConverterRemovedDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string ConverterName);

            /// <summary>
            /// VTable layout for IConvertersEvents
            /// </summary>
            internal struct VTABLE : IVTable
            {
                /// <summary>
                /// Field order is the binary layout the native caller indexes: the three IUnknown
                /// entries first, then the two event methods, in that order.
                /// </summary>
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                public IntPtr pConverterAdded;
                public IntPtr pConverterRemoved;

                /// <summary>
                /// These setters let the IUnknown slots be filled through the IVTable interface;
                /// the event slots are set directly in CreateInterface.
                /// </summary>
                public void SetQueryInterface(IntPtr ptr)
                {
                    pQueryInterface = ptr;
                }

                public void SetAddRef(IntPtr ptr)
                {
                    pAddRef = ptr;
                }

                public void SetRelease(IntPtr ptr)
                {
                    pRelease = ptr;
                }
            }

            internal int ConverterAdded([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string ConverterName)
            {
                Converters parent = null;
                // TryGetTarget leaves parent null once the collection has been collected, and the
                // notification is then dropped.
                pParent.TryGetTarget(out parent);
                if (parent != null)
                {
                    // Each handler in the invocation list is called separately inside its own
                    // try/catch, so a throwing handler neither stops the rest nor lets an
                    // exception reach native code. With handlers A and B where A throws, B still
                    // receives the name and the method returns 0.
                    if (parent.pConverterAdded != null)
                        foreach (ConverterAddedHandler handler in parent.pConverterAdded.GetInvocationList())
                        {
                            if (handler != null)
                            try { handler(ConverterName); } catch {}
                        }
                }
                // 0 is S_OK, returned whether or not any handler ran.
                return 0;
            }

            internal int ConverterRemoved([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string ConverterName)
            {
                Converters parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null)
                {
                    // Same fan-out and exception handling as ConverterAdded, over the
                    // removed-handler list.
                    if (parent.pConverterRemoved != null)
                        foreach (ConverterRemovedHandler handler in parent.pConverterRemoved.GetInvocationList())
                        {
                            if (handler != null)
                                try { handler(ConverterName); } catch { }
                        }
                }
                return 0;
            }

            [SecuritySafeCritical]
            internal IConvertersEvents(Converters parent)
            {
                this.pParent = new WeakReference<Converters>(parent);
            }

            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                // Only the two event slots are filled here; CreateInterface(vtable) runs last so
                // it receives a table with both event entries already in place.
                var vtable = new VTABLE();
                this.pConverterAdded = new ConverterAddedDelegate(ConverterAdded);
                vtable.pConverterAdded = Marshal.GetFunctionPointerForDelegate(this.pConverterAdded);
                this.pConverterRemoved = new ConverterRemovedDelegate(ConverterRemoved);
                vtable.pConverterRemoved = Marshal.GetFunctionPointerForDelegate(this.pConverterRemoved);
                CreateInterface(vtable);
            }
        }

        #region Events Instances

        /// <summary>
        /// Event raised whenever the Converter has been added to this collection.
        /// 
        /// This applies to both the pre-installed as well as newly added Converter.
        /// </summary>
        public event ConverterAddedHandler OnConverterAdded
        {
            add {
                // The handler is added before Advise, so it is already in the list if a
                // notification arrives as soon as the connection exists.
                pConverterAdded += value;
                // Every add and every remove on either event makes one Advise or Unadvise call on
                // the one shared callback object.
                pIConvertersEvents.Advise(this);
            }
            remove {
                pConverterAdded -= value;
                pIConvertersEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Event raised whenever the Converter is removed from the collection of Image Converters.
        /// 
        /// This happens when a Converter is removed from the Converters collection.
        /// </summary>
        public event ConverterRemovedHandler OnConverterRemoved
        {
            add
            {
                pConverterRemoved += value;
                pIConvertersEvents.Advise(this);
            }
            remove
            {
                pConverterRemoved -= value;
                pIConvertersEvents.Unadvise(this);
            }
        }

        #endregion Events Instances

        [SecuritySafeCritical]
        public override void Dispose()
        {
            // The callback is disconnected before base.Dispose runs. Nulling the field makes a
            // second Dispose, or the finalizer afterwards, skip this block.
            if (this.pIConvertersEvents != null)
            {
                this.pIConvertersEvents.UnadviseAll(this);
                this.pIConvertersEvents = null;
            }
            base.Dispose();
        }

        [SecuritySafeCritical]
        ~Converters()
        {
            // The finalizer repeats only the callback cleanup and does not call base.Dispose.
            if (this.pIConvertersEvents != null)
            {
                this.pIConvertersEvents.UnadviseAll(this);
                this.pIConvertersEvents = null;
            }
        }
        #endregion Events Definitions

    }
}
