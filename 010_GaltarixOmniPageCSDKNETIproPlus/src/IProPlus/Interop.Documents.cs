/*
 * Wraps a native document collection object by calling its interface slots directly through
 * delegates read from its function table. Each failing HRESULT becomes an exception, and each
 * returned interface pointer becomes a Document or Engine wrapper, or null for a null pointer. The
 * constructor reads the slots in table order and creates a nested event sink that holds its parent
 * only weakly. Adding a handler to any of the nine events stores it in a multicast field and calls
 * Advise on the sink. Native callbacks then find the parent and invoke each subscriber separately,
 * and Dispose or the finalizer detaches the sink.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Holds one native interface pointer in pInterface and passes it as the first argument of
    /// every slot call, so each method here is one native call plus the marshaling of its arguments
    /// and result.
    /// </summary>
    public class Documents : CoClass, IEnumerable
    {
        /// <summary>
        /// These nine delegates wrap consecutive slots of the native function table, starting at
        /// the position VTable.Initialize returns. The constructor fills them in declaration order,
        /// which must match the native interface or every call lands in the wrong slot.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Get_NewEnumDelegate pGet_NewEnum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal GetItemDelegate pGetItem;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal GetCountDelegate pGetCount;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal AddDelegate pAdd;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal RemoveDelegate pRemove;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal GetActiveDocumentModeDelegate pGetActiveDocumentMode;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal SetActiveDocumentModeDelegate pSetActiveDocumentMode;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal ItemByUniqueIDDelegate pItemByUniqueID;
        /// <summary>
        /// The nine handler fields hold the .NET subscribers for the events below as multicast
        /// delegates built by Delegate.Combine. Each stays null while it has no subscribers, which
        /// is the case the sink's callbacks check before looping.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal DocumentAddedHandler pDocumentAdded;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal DocumentRemovedHandler pDocumentRemoved;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal DocumentClosedHandler pDocumentClosed;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal WaitForUIModeHandler pWaitForUIMode;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal EnterUIModeHandler pEnterUIMode;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal LeaveUIModeHandler pLeaveUIMode;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal DocumentActivatedHandler pDocumentActivated;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal DocumentTitleChangedHandler pDocumentTitleChanged;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal DocumentChangedHandler pDocumentChanged;
        /// <summary>
        /// Exposes the instance's vtable through the override that CoClass declares; the AddRef
        /// call in the constructor uses the pAddRef entry of this same object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get
            {
                return vtable;
            }
        } // For fastest possible performance, we bypass the CLR interop and use the COM interface directly instead.
        /// <summary>
        /// The addref flag says whether this wrapper must take its own reference. Callers that
        /// receive the pointer as a COM out value pass false, because under COM rules the callee
        /// already added a reference for the caller. The event sink passes true for pointers it
        /// only borrows during a callback.
        /// </summary>
        [SecuritySafeCritical]
        internal Documents(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            // Initialize returns the table position where the reads below start. Each ReadFunction
            // takes ptr by ref, so one read's position feeds the next, which is why the nine reads
            // must run in this exact order.
            IntPtr ptr = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ptr);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref ptr);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref ptr);
            pAdd = vtable.ReadFunction<AddDelegate>(ref ptr);
            pRemove = vtable.ReadFunction<RemoveDelegate>(ref ptr);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref ptr);
            pGetActiveDocumentMode = vtable.ReadFunction<GetActiveDocumentModeDelegate>(ref ptr);
            pSetActiveDocumentMode = vtable.ReadFunction<SetActiveDocumentModeDelegate>(ref ptr);
            pItemByUniqueID = vtable.ReadFunction<ItemByUniqueIDDelegate>(ref ptr);
            // With addref false no reference is added, so the pointer passed in must already carry
            // one reference that this wrapper then owns.
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
            // The sink is created for every wrapper, but this class calls Advise on it only from
            // the event add accessors below.
            pIDocumentsEvents = new IDocumentsEvents(this);
        }
        /// <summary>
        /// Returns null instead of an enumerator when the native call succeeds but yields a null
        /// pointer; otherwise an Enumerator&lt;Document&gt; wraps the pointer from the out
        /// parameter.
        /// </summary>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr intPtr;
            // ThrowExceptionForHR does nothing for success codes, including positive ones such as
            // 1, and throws for any negative HRESULT, so intPtr is only read after a success code.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out intPtr));
            return (!(intPtr == IntPtr.Zero)) ? new Enumerator<Document>(intPtr) : null;
        }
        /// <summary>
        /// Index is passed to the native call unchanged, so its valid range and base are whatever
        /// the native collection accepts. An out-of-range index surfaces as the exception raised
        /// from the failing HRESULT.
        /// </summary>
        [SecuritySafeCritical]
        public void GetItem(int Index, out Document Document)
        {
            IntPtr intPtr;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out intPtr));
            // Built with addref false, the wrapper takes over the reference the native out
            // parameter already carries; a null pointer gives a null Document rather than an
            // exception.
            Document = ((!(intPtr == IntPtr.Zero)) ? new Document(intPtr, false) : null);
        }
        [SecuritySafeCritical]
        public void Add(out Document Document)
        {
            // Asks the native collection to create a document and returns the wrapper under the
            // same rules as GetItem: it owns the returned reference and is null for a null
            // pointer.
            IntPtr intPtr;
            Marshal.ThrowExceptionForHR(pAdd(pInterface, out intPtr));
            Document = ((!(intPtr == IntPtr.Zero)) ? new Document(intPtr, false) : null);
        }
        [SecuritySafeCritical]
        public void Remove(object Item)
        {
            // The inherited ToVariant packs Item into a Variant, so the accepted value kinds are
            // those that conversion and the native Remove both handle. Clear afterwards releases
            // whatever the Variant holds once the call has returned.
            Variant item = ToVariant(Item);
            Marshal.ThrowExceptionForHR(pRemove(pInterface, item));
            item.Clear();
        }
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            // The engine pointer is wrapped the same way as the document results: addref false,
            // and null for a null pointer.
            IntPtr intPtr;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out intPtr));
            Engine = ((!(intPtr == IntPtr.Zero)) ? new Engine(intPtr, false) : null);
        }
        [SecuritySafeCritical]
        public void ItemByUniqueID(int UniqueID, out Document Document)
        {
            IntPtr intPtr;
            Marshal.ThrowExceptionForHR(pItemByUniqueID(pInterface, UniqueID, out intPtr));
            Document = ((!(intPtr == IntPtr.Zero)) ? new Document(intPtr, false) : null);
        }
        /// <summary>
        /// Each get or set is a separate native call with nothing cached here. Reading after a set
        /// returns whatever the native object stored, and a value it rejects surfaces as an
        /// exception from the setter.
        /// </summary>
        public ACTIVEDOCMODE ActiveDocumentMode
        {
            [SecuritySafeCritical]
            get
            {
                ACTIVEDOCMODE mode;
                Marshal.ThrowExceptionForHR(pGetActiveDocumentMode(pInterface, out mode));
                return mode;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(pSetActiveDocumentMode(pInterface, value));
            }
        }
        /// <summary>
        /// Read from the native object on every access rather than cached, so it reflects additions
        /// and removals made through Add, Remove or the native side since the last read.
        /// </summary>
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                int count;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out count));
                return count;
            }
        }
        /// <summary>
        /// Each add accessor combines the new handler into its field before calling Advise, so the
        /// handler is in place before a callback can need it; each remove accessor takes it out
        /// before calling Unadvise. The same pattern repeats for all nine events, so Advise and
        /// Unadvise receive one call per subscribe and per unsubscribe, whichever event is used.
        /// </summary>
        public event DocumentAddedHandler OnDocumentAdded
        {
            add
            {
                pDocumentAdded = (DocumentAddedHandler)Delegate.Combine(pDocumentAdded, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                // Delegate.Remove returns null once the last handler is gone, which makes the
                // sink's callback skip this event. Removing a handler that was never added leaves
                // the field unchanged but still calls Unadvise.
                pDocumentAdded = (DocumentAddedHandler)Delegate.Remove(pDocumentAdded, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        public event DocumentRemovedHandler OnDocumentRemoved
        {
            add
            {
                pDocumentRemoved = (DocumentRemovedHandler)Delegate.Combine(pDocumentRemoved, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                pDocumentRemoved = (DocumentRemovedHandler)Delegate.Remove(pDocumentRemoved, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        public event DocumentClosedHandler OnDocumentClosed
        {
            add
            {
                pDocumentClosed = (DocumentClosedHandler)Delegate.Combine(pDocumentClosed, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                pDocumentClosed = (DocumentClosedHandler)Delegate.Remove(pDocumentClosed, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        public event WaitForUIModeHandler OnWaitForUIMode
        {
            add
            {
                pWaitForUIMode = (WaitForUIModeHandler)Delegate.Combine(pWaitForUIMode, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                pWaitForUIMode = (WaitForUIModeHandler)Delegate.Remove(pWaitForUIMode, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        /// <summary>
        /// Unlike the other events, these handlers can write back through their ref bool Stop
        /// argument. The sink converts that value to the native short flag after each handler runs.
        /// </summary>
        public event EnterUIModeHandler OnEnterUIMode
        {
            add
            {
                pEnterUIMode = (EnterUIModeHandler)Delegate.Combine(pEnterUIMode, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                pEnterUIMode = (EnterUIModeHandler)Delegate.Remove(pEnterUIMode, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        public event LeaveUIModeHandler OnLeaveUIMode
        {
            add
            {
                pLeaveUIMode = (LeaveUIModeHandler)Delegate.Combine(pLeaveUIMode, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                pLeaveUIMode = (LeaveUIModeHandler)Delegate.Remove(pLeaveUIMode, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        public event DocumentActivatedHandler OnDocumentActivated
        {
            add
            {
                pDocumentActivated = (DocumentActivatedHandler)Delegate.Combine(pDocumentActivated, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                pDocumentActivated = (DocumentActivatedHandler)Delegate.Remove(pDocumentActivated, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        /// <summary>
        /// Handlers also receive the title as a .NET string, converted from the native BSTR by the
        /// custom marshaler on the sink's callback.
        /// </summary>
        public event DocumentTitleChangedHandler OnDocumentTitleChanged
        {
            add
            {
                pDocumentTitleChanged = (DocumentTitleChangedHandler)Delegate.Combine(pDocumentTitleChanged, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                pDocumentTitleChanged = (DocumentTitleChangedHandler)Delegate.Remove(pDocumentTitleChanged, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        /// <summary>
        /// Handlers also receive the old and new working-file strings, both converted from native
        /// BSTRs before any handler runs.
        /// </summary>
        public event DocumentChangedHandler OnDocumentChanged
        {
            add
            {
                pDocumentChanged = (DocumentChangedHandler)Delegate.Combine(pDocumentChanged, value);
                pIDocumentsEvents.Advise(this);
            }
            remove
            {
                pDocumentChanged = (DocumentChangedHandler)Delegate.Remove(pDocumentChanged, value);
                pIDocumentsEvents.Unadvise(this);
            }
        }
        /// <summary>
        /// Detaches every subscription through UnadviseAll before base.Dispose runs. Clearing the
        /// field afterwards makes a second Dispose, and the finalizer, skip the detach.
        /// </summary>
        [SecuritySafeCritical]
        public override void Dispose()
        {
            if (pIDocumentsEvents != null)
            {
                pIDocumentsEvents.UnadviseAll(this);
                pIDocumentsEvents = null;
            }
            base.Dispose();
        }
        /// <summary>
        /// Runs the same detach as Dispose when Dispose was not called first; it does not call
        /// base.Dispose itself.
        /// </summary>
        [SecuritySafeCritical]
        ~Documents()
        {
            if (pIDocumentsEvents != null)
            {
                pIDocumentsEvents.UnadviseAll(this);
                pIDocumentsEvents = null;
            }
        }
        /// <summary>
        /// As a field initializer this runs before the constructor body, so vtable already exists
        /// when the constructor calls Initialize on it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal VTable vtable = new VTable();
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index, out IntPtr Document);
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int AddDelegate([In] IntPtr pInterface, out IntPtr Document);
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int RemoveDelegate([In] IntPtr pInterface, [In] Variant Item);
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int GetActiveDocumentModeDelegate([In] IntPtr pInterface, out ACTIVEDOCMODE Mode);
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int SetActiveDocumentModeDelegate([In] IntPtr pInterface, [In] ACTIVEDOCMODE value);
        [EditorBrowsable(EditorBrowsableState.Never)] [SuppressUnmanagedCodeSecurity]
        internal delegate int ItemByUniqueIDDelegate([In] IntPtr pInterface, [In] int UniqueID, out IntPtr Document);
        /// <summary>
        /// The native event sink. CreateInterface fills a table of nine callbacks and passes it to
        /// the Callback base. Each callback turns raw arguments into .NET values and forwards them
        /// to the parent's handler fields.
        /// </summary>
        [Guid("184D6FA0-9C09-42A2-AB4A-F6265F0EC03D"), EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDocumentsEvents : Callback
        {
            /// <summary>
            /// These fields keep the delegates reachable for as long as the sink exists. The
            /// function pointers made from them in CreateInterface only stay valid while the
            /// delegates have not been garbage collected.
            /// </summary>
            internal DocumentAddedDelegate pDocumentAdded;
            internal DocumentRemovedDelegate pDocumentRemoved;
            internal DocumentClosedDelegate pDocumentClosed;
            internal WaitForUIModeDelegate pWaitForUIMode;
            internal EnterUIModeDelegate pEnterUIMode;
            internal LeaveUIModeDelegate pLeaveUIMode;
            internal DocumentActivatedDelegate pDocumentActivated;
            internal DocumentTitleChangedDelegate pDocumentTitleChanged;
            internal DocumentChangedDelegate pDocumentChanged;
            /// <summary>
            /// A weak reference lets the parent Documents be collected, and its finalizer run, even
            /// while this sink is still referenced; callbacks that find no parent do nothing.
            /// </summary>
            internal WeakReference<Documents> pParent;
            /// <summary>
            /// C# structs are laid out sequentially by default, so field order here is the native
            /// table layout: the three IUnknown entries first, then one entry per event. Moving a
            /// field would route native calls to the wrong callback.
            /// </summary>
            internal struct VTABLE : IVTable
            {
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                public IntPtr pDocumentAdded;
                public IntPtr pDocumentRemoved;
                public IntPtr pDocumentClosed;
                public IntPtr pWaitForUIMode;
                public IntPtr pEnterUIMode;
                public IntPtr pLeaveUIMode;
                public IntPtr pDocumentActivated;
                public IntPtr pDocumentTitleChanged;
                public IntPtr pDocumentChanged;
                /// <summary>
                /// These IVTable setters let code that fills the three IUnknown entries set them
                /// without knowing the rest of this struct's layout.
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
            /// <summary>
            /// Each callback signature returns an HRESULT and receives the document as a raw
            /// pointer, together with its UniqueID.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int DocumentAddedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID);
            [SuppressUnmanagedCodeSecurity]
            internal delegate int DocumentRemovedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID);
            [SuppressUnmanagedCodeSecurity]
            internal delegate int DocumentClosedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID);
            [SuppressUnmanagedCodeSecurity]
            internal delegate int WaitForUIModeDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID);
            /// <summary>
            /// Stop is a native short passed by reference, so changes the callback makes to it are
            /// seen by the native caller after the callback returns.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int EnterUIModeDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID, [In] [Out] ref short Stop);
            [SuppressUnmanagedCodeSecurity]
            internal delegate int LeaveUIModeDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID);
            [SuppressUnmanagedCodeSecurity]
            internal delegate int DocumentActivatedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID);
            /// <summary>
            /// Title reaches the callback body as a string already converted from the BSTR by the
            /// NativeBstrMarshaler named in the attribute.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int DocumentTitleChangedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Title);
            [SuppressUnmanagedCodeSecurity]
            internal delegate int DocumentChangedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string OldWorkingFile, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string NewWorkingFile);
            /// <summary>
            /// Returns S_OK whether the parent is gone, no handler is registered, or every handler
            /// threw, so the native caller never sees a failure from this sink.
            /// </summary>
            internal int DocumentAdded([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID)
            {
                Documents parent = null;
                // TryGetTarget leaves parent null once the Documents wrapper has been collected,
                // and the check below then skips the loop.
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pDocumentAdded != null)
                {
                    // GetInvocationList returns a new array of the handlers at this moment, so
                    // subscriptions a handler changes during the loop only take effect from the
                    // next callback.
                    foreach (DocumentAddedHandler handler in parent.pDocumentAdded.GetInvocationList())
                    {
                        // Every handler gets its own Document wrapper. With three subscribers, the
                        // native pointer therefore receives three AddRef calls, one per wrapper.
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID);
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// Same shape as DocumentAdded; only the parent field it reads, pDocumentRemoved,
            /// differs.
            /// </summary>
            internal int DocumentRemoved([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID)
            {
                Documents parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pDocumentRemoved != null)
                {
                    foreach (DocumentRemovedHandler handler in parent.pDocumentRemoved.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID);
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// Same shape as DocumentAdded, forwarding to the parent's pDocumentClosed handlers.
            /// </summary>
            internal int DocumentClosed([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID)
            {
                Documents parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pDocumentClosed != null)
                {
                    foreach (DocumentClosedHandler handler in parent.pDocumentClosed.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID);
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// Same shape as DocumentAdded, forwarding to the parent's pWaitForUIMode handlers.
            /// </summary>
            internal int WaitForUIMode([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID)
            {
                Documents parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pWaitForUIMode != null)
                {
                    foreach (WaitForUIModeHandler handler in parent.pWaitForUIMode.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID);
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// The only callback that writes data back to the native caller, through Stop; it still
            /// returns S_OK in every case.
            /// </summary>
            internal int EnterUIMode([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID, [In] [Out] ref short Stop)
            {
                Documents parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pEnterUIMode != null)
                {
                    foreach (EnterUIModeHandler handler in parent.pEnterUIMode.GetInvocationList())
                    {
                        // Stop is converted before each handler and written back after it, so each
                        // handler sees the value left by the previous one, and the last handler to
                        // complete decides the result. For example, with Stop at 0, a first
                        // handler setting true makes it -1, and a second setting false returns it
                        // to 0.
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                bool vStop = (Stop == -1);
                                // vStop is true only when Stop holds exactly -1, so any other
                                // incoming value, 1 included, reaches the handler as false.
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID, ref vStop);
                                // If the handler throws, this assignment is skipped and Stop keeps
                                // the value it had before that handler.
                                Stop = (short)(vStop ? -1 : 0); // VARIANT_TRUE=-1, VARIANT_FALSE=0
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// Same shape as DocumentAdded, forwarding to the parent's pLeaveUIMode handlers.
            /// </summary>
            internal int LeaveUIMode([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID)
            {
                Documents parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pLeaveUIMode != null)
                {
                    foreach (LeaveUIModeHandler handler in parent.pLeaveUIMode.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID);
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// Same shape as DocumentAdded, forwarding to the parent's pDocumentActivated handlers.
            /// </summary>
            internal int DocumentActivated([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID)
            {
                Documents parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pDocumentActivated != null)
                {
                    foreach (DocumentActivatedHandler handler in parent.pDocumentActivated.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID);
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// Title is converted once per callback, and the same string instance is passed to
            /// every handler.
            /// </summary>
            internal int DocumentTitleChanged([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string Title)
            {
                Documents parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pDocumentTitleChanged != null)
                {
                    foreach (DocumentTitleChangedHandler handler in parent.pDocumentTitleChanged.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID, Title);
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// Both working-file strings are converted once per callback and passed unchanged to
            /// every handler.
            /// </summary>
            internal int DocumentChanged([In] IntPtr pInterface, [In] IntPtr Document, [In] int UniqueID, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string OldWorkingFile, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] string NewWorkingFile)
            {
                Documents parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pDocumentChanged != null)
                {
                    foreach (DocumentChangedHandler handler in parent.pDocumentChanged.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // We need to perform AddRef on the 'Document' parameter passed to us, as it is belongs to the caller of this method
                                handler.Invoke((Document == IntPtr.Zero) ? null : new Document(Document, true), UniqueID, OldWorkingFile, NewWorkingFile);
                            }
                            catch // We don't want exceptions from the client to stop us from calling any additional registered event handlers
                            {

                            }
                        }
                    }
                }
                return 0; // S_OK
            }
            /// <summary>
            /// Passing false makes this a short weak reference, which stops resolving once the
            /// parent becomes eligible for finalization. Callbacks that arrive while the parent is
            /// being finalized therefore find no parent.
            /// </summary>
            [SecuritySafeCritical]
            internal IDocumentsEvents(Documents parent)
            {
                pParent = new WeakReference<Documents>(parent, false);
            }
            /// <summary>
            /// Each callback is stored in its field before its function pointer is taken, so the
            /// delegate stays rooted by the sink. The IUnknown entries of pVTable are not set here;
            /// the table then goes to the Callback base overload.
            /// </summary>
            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                IDocumentsEvents.VTABLE pVTable = new IDocumentsEvents.VTABLE();
                pDocumentAdded = DocumentAdded;
                pVTable.pDocumentAdded = Marshal.GetFunctionPointerForDelegate(pDocumentAdded);
                pDocumentRemoved = DocumentRemoved;
                pVTable.pDocumentRemoved = Marshal.GetFunctionPointerForDelegate(pDocumentRemoved);
                pDocumentClosed = DocumentClosed;
                pVTable.pDocumentClosed = Marshal.GetFunctionPointerForDelegate(pDocumentClosed);
                pWaitForUIMode = WaitForUIMode;
                pVTable.pWaitForUIMode = Marshal.GetFunctionPointerForDelegate(pWaitForUIMode);
                pEnterUIMode = EnterUIMode;
                pVTable.pEnterUIMode = Marshal.GetFunctionPointerForDelegate(pEnterUIMode);
                pLeaveUIMode = LeaveUIMode;
                pVTable.pLeaveUIMode = Marshal.GetFunctionPointerForDelegate(pLeaveUIMode);
                pDocumentActivated = DocumentActivated;
                pVTable.pDocumentActivated = Marshal.GetFunctionPointerForDelegate(pDocumentActivated);
                pDocumentTitleChanged = DocumentTitleChanged;
                pVTable.pDocumentTitleChanged = Marshal.GetFunctionPointerForDelegate(pDocumentTitleChanged);
                pDocumentChanged = DocumentChanged;
                pVTable.pDocumentChanged = Marshal.GetFunctionPointerForDelegate(pDocumentChanged);
                CreateInterface(pVTable);
            }
        }
        /// <summary>
        /// Dispose and the finalizer set this to null, after which both skip UnadviseAll.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)] internal IDocumentsEvents pIDocumentsEvents; // This interface is never exposed to the client
        /// <summary>
        /// Each handler receives a Document wrapper, or null when the native side passed a null
        /// pointer, together with the document's UniqueID, which ItemByUniqueID accepts.
        /// </summary>
        public delegate void DocumentAddedHandler(Document Document, int UniqueID);
        public delegate void DocumentRemovedHandler(Document Document, int UniqueID);
        public delegate void DocumentClosedHandler(Document Document, int UniqueID);
        public delegate void WaitForUIModeHandler(Document Document, int UniqueID);
        /// <summary>
        /// Stop arrives holding the native value after earlier handlers' changes; setting it to
        /// true makes the sink hand -1 back to the native caller, and false hands back 0.
        /// </summary>
        public delegate void EnterUIModeHandler(Document Document, int UniqueID, ref bool Stop);
        public delegate void LeaveUIModeHandler(Document Document, int UniqueID);
        public delegate void DocumentActivatedHandler(Document Document, int UniqueID);
        public delegate void DocumentTitleChangedHandler(Document Document, int UniqueID, string Title);
        public delegate void DocumentChangedHandler(Document Document, int UniqueID, string OldWorkingFile, string NewWorkingFile);
    }
}
