/*
 * Wraps a native COM form-template library object for .NET: the constructor reads its interface
 * function pointers from the vtable in slot order, and each public method or property calls one of
 * them. Each call turns a failing HRESULT into an exception with Marshal.ThrowExceptionForHR and
 * wraps any returned interface pointer in a FormTemplate, Engine, MatchingFormTemplates or
 * enumerator object. Native change notifications arrive at the nested IFormTemplateLibraryEvents
 * sink, whose function table is built from managed delegates. The sink finds the library through a
 * weak reference and passes each notification to the handlers stored in the library's delegate
 * fields. Subscribing or unsubscribing a .NET event calls Advise or Unadvise on that sink, and
 * Dispose or the finalizer calls UnadviseAll.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class FormTemplateLibrary : CoClass, IEnumerable
    {
        /// <summary>
        /// Public handler signatures for the five library events; the sink builds a new
        /// FormTemplate wrapper for each call and passes null when the native side sends a zero
        /// pointer.
        /// </summary>
        public delegate void TemplateAddedHandler(Galtarix.OmniPageCSDK.IproPlus.FormTemplate FormTemplate, System.IntPtr UniqueID);
        public delegate void TemplateRemovedHandler(Galtarix.OmniPageCSDK.IproPlus.FormTemplate FormTemplate, System.IntPtr UniqueID);
        public delegate void TemplateNameChangedHandler(Galtarix.OmniPageCSDK.IproPlus.FormTemplate FormTemplate, System.IntPtr UniqueID, string Name);
        public delegate void TemplateFolderChangedHandler(Galtarix.OmniPageCSDK.IproPlus.FormTemplate FormTemplate, System.IntPtr UniqueID, string Folder);
        public delegate void TemplatePageChangedHandler(Galtarix.OmniPageCSDK.IproPlus.FormTemplate FormTemplate, System.IntPtr UniqueID, int Page);

        // Fields
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;
        /// <summary>
        /// These delegate fields hold the native interface methods read from the vtable in the
        /// constructor; every public member calls through one of them with pInterface as the first
        /// argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetUniqueIDDelegate pGetUniqueID;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetEditableDelegate pGetEditable;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetDirtyDelegate pGetDirty;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetNameDelegate pGetName;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetNameDelegate pSetName;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SaveDelegate pSave;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddDelegate pAdd;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RemoveDelegate pRemove;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ItemByUniqueIDDelegate pItemByUniqueID;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MatchDelegate pMatch;
        /// <summary>
        /// Multicast handler chains behind the public events. The event accessors change them with
        /// Delegate.Combine and Delegate.Remove, and the sink reads them through its weak reference
        /// when a notification arrives.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplateAddedHandler pTemplateAdded;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplateRemovedHandler pTemplateRemoved;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplateNameChangedHandler pTemplateNameChanged;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplateFolderChangedHandler pTemplateFolderChanged;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TemplatePageChangedHandler pTemplatePageChanged;
        /// <summary>
        /// The event sink created once per library. Dispose and the finalizer set it to null after
        /// UnadviseAll, so a second call to either does nothing more.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IFormTemplateLibraryEvents pIFormTemplateLibraryEvents;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        // Properties
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            // Exposes the table so CoClass code can reach the IUnknown entries, such as the
            // pAddRef used in the constructor.
            get { return vtable; }
        }

        // Constructors
        [SecuritySafeCritical]
        internal FormTemplateLibrary(IntPtr ptrinterface, bool addref)
        {
            // The pointer is stored before vtable.Initialize runs, because Initialize reads the
            // function table from it.
            pInterface = ptrinterface;
            IntPtr table = vtable.Initialize(pInterface, false);
            // Each ReadFunction call takes table by ref and moves it on, so the order of these
            // calls decides which native slot each delegate gets. Reordering or skipping a line
            // would bind every later delegate to the wrong function.
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref table);
            pGetItem = vtable.ReadFunction<GetItemDelegate>(ref table);
            pGetCount = vtable.ReadFunction<GetCountDelegate>(ref table);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref table);
            pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref table);
            pGetEditable = vtable.ReadFunction<GetEditableDelegate>(ref table);
            pGetDirty = vtable.ReadFunction<GetDirtyDelegate>(ref table);
            pGetName = vtable.ReadFunction<GetNameDelegate>(ref table);
            pSetName = vtable.ReadFunction<SetNameDelegate>(ref table);
            pSave = vtable.ReadFunction<SaveDelegate>(ref table);
            pAdd = vtable.ReadFunction<AddDelegate>(ref table);
            pRemove = vtable.ReadFunction<RemoveDelegate>(ref table);
            pItemByUniqueID = vtable.ReadFunction<ItemByUniqueIDDelegate>(ref table);
            pMatch = vtable.ReadFunction<MatchDelegate>(ref table);
            // Pass addref as false when the pointer already carries a reference owned by this
            // wrapper, such as an out pointer from a native call. Pass true when the pointer is
            // only borrowed, as in the event callbacks, so the wrapper takes its own reference.
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
            // The sink is created last, after the function table has been read, and receives this
            // library only through a weak reference.
            pIFormTemplateLibraryEvents = new IFormTemplateLibraryEvents(this);
        }

        // Methods
        [SecuritySafeCritical]
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Returns null instead of an enumerator when the native call succeeds but hands back a
            // zero pointer; a failing HRESULT throws before the pointer is checked.
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out ptr));
            if (ptr != IntPtr.Zero)
            {
                return new Enumerator<FormTemplate>(ptr);
            }
            return null;
        }

        /// <summary>
        /// Fetches the template at Index from the native collection. A zero pointer comes back as
        /// null, and an out-of-range index fails only if the native side returns an error HRESULT.
        /// </summary>
        [SecuritySafeCritical]
        public void GetItem(int Index, out FormTemplate FormTemplate)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out ptr));
            // The out pointer already holds a reference for the caller under COM rules, so the
            // wrapper is created with addref false and takes that reference over.
            FormTemplate = (ptr == IntPtr.Zero) ? null : new FormTemplate(ptr, false);
        }

        /// <summary>
        /// Gets the owning engine from the native side and follows the same null and ownership
        /// rules as GetItem.
        /// </summary>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptr));
            Engine = (ptr == IntPtr.Zero) ? null : new Engine(ptr, false);
        }

        /// <summary>
        /// Two wrappers count as equal when the native side reports the same UniqueID, so separate
        /// wrappers around one library compare equal. Each side reads UniqueID through a native
        /// call.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj) => (obj is FormTemplateLibrary library) && (library.UniqueID == UniqueID);

        /// <summary>
        /// Hashes the same native UniqueID that Equals compares, so equal wrappers give equal hash
        /// codes.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode() => UniqueID.GetHashCode();

        /// <summary>
        /// Writes the library to the path or name in Library. A null EmbeddingDocument or
        /// SettingManager is sent to the native call as a zero pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void Save(string Library, Document EmbeddingDocument = null, SettingManager SettingManager = null)
        {
            Marshal.ThrowExceptionForHR(pSave(pInterface, Library, (EmbeddingDocument == null) ? IntPtr.Zero : EmbeddingDocument.pInterface, (SettingManager == null) ? IntPtr.Zero : SettingManager.pInterface));
        }

        /// <summary>
        /// PageOrTemplateFile is converted to a Variant so that a single native entry point can
        /// take either kind of source. Folder defaults to the string "0" when the caller leaves it
        /// out.
        /// </summary>
        [SecuritySafeCritical]
        public void Add(object PageOrTemplateFile, [Optional, DefaultParameterValue("0")] string Folder, out FormTemplate FormTemplate)
        {
            Variant variant = CoClass.ToVariant(PageOrTemplateFile);
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(pAdd(pInterface, variant, Folder, out ptr));
            // Clears the Variant built by ToVariant once the native call has returned
            // successfully; a failing HRESULT throws on the line above before this runs.
            variant.Clear();
            FormTemplate = (ptr == IntPtr.Zero) ? null : new FormTemplate(ptr, false);
        }

        /// <summary>
        /// Like Add, the index or template object is packed into a Variant, so the native side
        /// decides which kind it got.
        /// </summary>
        [SecuritySafeCritical]
        public void Remove(object IndexOrFormTemplate)
        {
            Variant variant = CoClass.ToVariant(IndexOrFormTemplate);
            Marshal.ThrowExceptionForHR(pRemove(pInterface, variant));
            variant.Clear();
        }

        /// <summary>
        /// Looks up a template by the same kind of pointer-sized ID that UniqueID and the event
        /// arguments carry; a zero result comes back as null.
        /// </summary>
        [SecuritySafeCritical]
        public void ItemByUniqueID(IntPtr ID, out FormTemplate FormTemplate)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(pItemByUniqueID(pInterface, ID, out ptr));
            FormTemplate = (ptr == IntPtr.Zero) ? null : new FormTemplate(ptr, false);
        }

        /// <summary>
        /// A null Page is sent to the native call as a zero pointer. Folder and Name default to "0"
        /// and FirstPage and LastPage default to -1, and all of them are passed through unchanged.
        /// The result is wrapped with addref false, like other out pointers.
        /// </summary>
        [SecuritySafeCritical]
        public void Match(Page Page, [Optional, DefaultParameterValue("0")] string Folder, [Optional, DefaultParameterValue("0")] string Name, [Optional, DefaultParameterValue(-1)] int FirstPage, [Optional, DefaultParameterValue(-1)] int LastPage, out MatchingFormTemplates FormTemplates)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(pMatch(pInterface, (Page == null) ? IntPtr.Zero : Page.pInterface, Folder, Name, FirstPage, LastPage, out ptr));
            FormTemplates = (ptr == IntPtr.Zero) ? null : new MatchingFormTemplates(ptr, false);
        }

        [SecuritySafeCritical]
        public override void Dispose()
        {
            // Unadvises before base.Dispose, so the native side stops calling the sink while the
            // library interface is still held.
            if (pIFormTemplateLibraryEvents != null)
            {
                pIFormTemplateLibraryEvents.UnadviseAll(this);
                pIFormTemplateLibraryEvents = null;
            }
            base.Dispose();
        }

        [SecuritySafeCritical]
        ~FormTemplateLibrary()
        {
            // The finalizer only detaches the event sink; it does not call base.Dispose.
            if (pIFormTemplateLibraryEvents != null)
            {
                pIFormTemplateLibraryEvents.UnadviseAll(this);
                pIFormTemplateLibraryEvents = null;
            }
        }

        /// <summary>
        /// The native event sink. Its five methods are exposed to native code through the VTABLE
        /// built in CreateInterface, and each returns 0 to the caller whatever its handlers do.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Guid("E8B5F71A-4A2B-4805-8413-637A1431DA78")]
        internal class IFormTemplateLibraryEvents : Callback
        {
            // Fields
            internal TemplateAddedDelegate pTemplateAdded;
            internal TemplateRemovedDelegate pTemplateRemoved;
            internal TemplateNameChangedDelegate pTemplateNameChanged;
            internal TemplateFolderChangedDelegate pTemplateFolderChanged;
            internal TemplatePageChangedDelegate pTemplatePageChanged;
            /// <summary>
            /// Weak so that the sink does not keep the library alive. When the library has been
            /// collected, TryGetTarget yields null and the callbacks do nothing.
            /// </summary>
            internal WeakReference<FormTemplateLibrary> pParent;

            // Methods
            internal int TemplateAdded([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID)
            {
                FormTemplateLibrary parent = null;
                // TryGetTarget leaves parent null when the target is gone, and the null check on
                // the next line then skips all dispatch.
                pParent.TryGetTarget(out parent);
                if ((parent != null) &&  (parent.pTemplateAdded != null))
                {                    
                    // Each handler in the chain is called on its own, so one handler that throws
                    // does not stop the rest, and no exception crosses back into native code.
                    foreach (TemplateAddedHandler d in parent.pTemplateAdded.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                // The native FormTemplate pointer is only borrowed for this call,
                                // so each handler gets a fresh wrapper created with addref true
                                // that holds its own reference.
                                d((FormTemplate == IntPtr.Zero) ? null : new FormTemplate(FormTemplate,true), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Returns 0, which is S_OK, even when handlers threw or no library is reachable.
                return 0;
            }

            internal int TemplateRemoved([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID)
            {
                FormTemplateLibrary parent = null;
                pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pTemplateRemoved != null))
                {
                    foreach (TemplateRemovedHandler d in parent.pTemplateRemoved.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                // Same dispatch pattern as TemplateAdded: a fresh addref wrapper
                                // for each handler, exceptions swallowed one handler at a time.
                                d((FormTemplate == IntPtr.Zero) ? null : new FormTemplate(FormTemplate, true), UniqueID);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Name arrives as a BSTR converted by NativeBstrMarshaler; the same string is passed
            /// to every handler.
            /// </summary>
            internal int TemplateNameChanged([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string Name)
            {
                FormTemplateLibrary parent = null;
                pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pTemplateNameChanged != null))
                {
                    foreach (TemplateNameChangedHandler d in parent.pTemplateNameChanged.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d((FormTemplate == IntPtr.Zero) ? null : new FormTemplate(FormTemplate, true), UniqueID, Name);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Folder is marshaled like Name in TemplateNameChanged, and dispatch follows the same
            /// per-handler pattern.
            /// </summary>
            internal int TemplateFolderChanged([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Folder)
            {
                FormTemplateLibrary parent = null;
                pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pTemplateFolderChanged != null))
                {
                    foreach (TemplateFolderChangedHandler d in parent.pTemplateFolderChanged.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d((FormTemplate == IntPtr.Zero) ? null : new FormTemplate(FormTemplate, true), UniqueID, Folder);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Page is passed to every handler unchanged; otherwise this matches the other
            /// callbacks.
            /// </summary>
            internal int TemplatePageChanged([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID, [In] int Page)
            {
                FormTemplateLibrary parent = null;
                pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pTemplatePageChanged != null))
                {
                    foreach (TemplatePageChangedHandler d in parent.pTemplatePageChanged.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d((FormTemplate == IntPtr.Zero) ? null : new FormTemplate(FormTemplate, true), UniqueID, Page);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return 0;
            }

            [SecuritySafeCritical]
            internal IFormTemplateLibraryEvents(FormTemplateLibrary parent)
            {
                // The second argument, false, gives a short weak reference that does not track the
                // library past finalization.
                pParent = new WeakReference<FormTemplateLibrary>(parent, false);
            }

            /// <summary>
            /// Builds the native function table for the sink. Each delegate is kept in a field as
            /// well as turned into a function pointer, because the pointer stays valid only while
            /// the delegate is alive and not garbage collected.
            /// </summary>
            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                VTABLE structure;
                structure = new VTABLE();
                pTemplateAdded = new TemplateAddedDelegate(TemplateAdded);
                structure.pTemplateAdded = Marshal.GetFunctionPointerForDelegate<TemplateAddedDelegate>(pTemplateAdded);
                pTemplateRemoved = new TemplateRemovedDelegate(TemplateRemoved);
                structure.pTemplateRemoved = Marshal.GetFunctionPointerForDelegate<TemplateRemovedDelegate>(pTemplateRemoved);
                pTemplateNameChanged = new TemplateNameChangedDelegate(TemplateNameChanged);
                structure.pTemplateNameChanged = Marshal.GetFunctionPointerForDelegate<TemplateNameChangedDelegate>(pTemplateNameChanged);
                pTemplateFolderChanged = new TemplateFolderChangedDelegate(TemplateFolderChanged);
                structure.pTemplateFolderChanged = Marshal.GetFunctionPointerForDelegate<TemplateFolderChangedDelegate>(pTemplateFolderChanged);
                pTemplatePageChanged = new TemplatePageChangedDelegate(TemplatePageChanged);
                structure.pTemplatePageChanged = Marshal.GetFunctionPointerForDelegate<TemplatePageChangedDelegate>(pTemplatePageChanged);
                // Hands the filled structure to the Callback base, which builds the native
                // interface from it; the three IUnknown slots are left for the base to fill
                // through the IVTable setters.
                CreateInterface<VTABLE>(structure);
            }

            // Nested Types
            internal struct VTABLE : IVTable
            {
                /// <summary>
                /// Field order is the native slot order: the three IUnknown entries first, then the
                /// five event methods. Moving a field would make native code call the wrong method.
                /// </summary>
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                public IntPtr pTemplateAdded;
                public IntPtr pTemplateRemoved;
                public IntPtr pTemplateNameChanged;
                public IntPtr pTemplateFolderChanged;
                public IntPtr pTemplatePageChanged;

                /// <summary>
                /// These setters let code that only knows IVTable fill the IUnknown entries of this
                /// struct.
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
            /// Native signatures of the sink methods. Each returns an HRESULT and gets the sink's
            /// own interface pointer first.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int TemplateAddedDelegate([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int TemplateFolderChangedDelegate([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Folder);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int TemplateNameChangedDelegate([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Name);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int TemplatePageChangedDelegate([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID, [In] int Page);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int TemplateRemovedDelegate([In] IntPtr pInterface, [In] IntPtr FormTemplate, [In] IntPtr UniqueID);
        }

        /// <summary>
        /// Native signatures of the library interface methods. Each returns an HRESULT that the
        /// callers check with Marshal.ThrowExceptionForHR, and strings cross as BSTRs through
        /// NativeBstrMarshaler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int AddDelegate([In] IntPtr pInterface, [In] Variant PageOrTemplateFile, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string Folder, [Out] out IntPtr FormTemplate);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, [Out] out int Count);

        /// <summary>
        /// Dirty and Editable come back as 16-bit values that the properties compare against -1.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetDirtyDelegate([In] IntPtr pInterface, [Out] out short Dirty);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEditableDelegate([In] IntPtr pInterface, [Out] out short Editable);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, [Out] out IntPtr Engine);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index, [Out] out IntPtr FormTemplate);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int GetNameDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] out string Name);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetUniqueIDDelegate([In] IntPtr pInterface, [Out] out IntPtr UniqueID);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, [Out] out IntPtr pEnum);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int ItemByUniqueIDDelegate([In] IntPtr pInterface, [In] IntPtr ID, [Out] out IntPtr FormTemplate);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int MatchDelegate([In] IntPtr pInterface, [In] IntPtr Page, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string Folder, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string Name, [In] int FirstPage, [In] int LastPage, [Out] out IntPtr FormTemplates);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int RemoveDelegate([In] IntPtr pInterface, [In] Variant IndexOrFormTemplate);

        [SuppressUnmanagedCodeSecurity, EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate int SaveDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeBstrMarshaler))] string Library, [In] IntPtr EmbeddingDocument, [In] IntPtr SettingManager);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int SetNameDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string value);

        /// <summary>
        /// Each add combines the handler into the chain and then calls Advise on the sink; each
        /// remove takes it out of the chain and then calls Unadvise. The same pattern repeats for
        /// all five events.
        /// </summary>
        public event TemplateAddedHandler OnTemplateAdded
        {
            add
            {
                pTemplateAdded = (TemplateAddedHandler)Delegate.Combine(pTemplateAdded, value);
                pIFormTemplateLibraryEvents.Advise(this);
            }
            remove
            {
                pTemplateAdded = (TemplateAddedHandler)Delegate.Remove(pTemplateAdded, value);
                pIFormTemplateLibraryEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Same add and remove pattern as OnTemplateAdded, applied to the removed-template chain.
        /// </summary>
        public event TemplateRemovedHandler OnTemplateRemoved
        {
            add
            {
                pTemplateRemoved = (TemplateRemovedHandler)Delegate.Combine(pTemplateRemoved, value);
                pIFormTemplateLibraryEvents.Advise(this);
            }
            remove
            {
                pTemplateRemoved = (TemplateRemovedHandler)Delegate.Remove(pTemplateRemoved, value);
                pIFormTemplateLibraryEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Same pattern, for the chain that receives the new Name string.
        /// </summary>
        public event TemplateNameChangedHandler OnTemplateNameChanged
        {
            add
            {
                pTemplateNameChanged = (TemplateNameChangedHandler)Delegate.Combine(pTemplateNameChanged, value);
                pIFormTemplateLibraryEvents.Advise(this);
            }
            remove
            {
                pTemplateNameChanged = (TemplateNameChangedHandler)Delegate.Remove(pTemplateNameChanged, value);
                pIFormTemplateLibraryEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Same pattern, for the chain that receives the new Folder string.
        /// </summary>
        public event TemplateFolderChangedHandler OnTemplateFolderChanged
        {
            add
            {
                pTemplateFolderChanged = (TemplateFolderChangedHandler)Delegate.Combine(pTemplateFolderChanged, value);
                pIFormTemplateLibraryEvents.Advise(this);
            }
            remove
            {
                pTemplateFolderChanged = (TemplateFolderChangedHandler)Delegate.Remove(pTemplateFolderChanged, value);
                pIFormTemplateLibraryEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Same pattern, for the chain that receives the Page number.
        /// </summary>
        public event TemplatePageChangedHandler OnTemplatePageChanged
        {
            add
            {
                pTemplatePageChanged = (TemplatePageChangedHandler)Delegate.Combine(pTemplatePageChanged, value);
                pIFormTemplateLibraryEvents.Advise(this);
            }
            remove
            {
                pTemplatePageChanged = (TemplatePageChangedHandler)Delegate.Remove(pTemplatePageChanged, value);
                pIFormTemplateLibraryEvents.Unadvise(this);
            }
        }

        // Properties
        public int Count
        {
            // Calls the native side on every read; the count is not cached, so it reflects Add and
            // Remove at once.
            [SecuritySafeCritical]
            get
            {
                int Count;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Count));
                return Count;
            }
        }

        public bool Dirty
        {
            [SecuritySafeCritical]
            get
            {
                short Dirty;
                Marshal.ThrowExceptionForHR(pGetDirty(pInterface, out Dirty));
                // Only -1, the COM VARIANT_BOOL true, reads as true. For example, 0 reads as
                // false, and so would a nonstandard 1.
                return (Dirty == -1);
            }
        }

        public bool Editable
        {
            [SecuritySafeCritical]
            get
            {
                short Editable;
                Marshal.ThrowExceptionForHR(pGetEditable(pInterface, out Editable));
                // Uses the same -1 test as Dirty.
                return (Editable == -1);
            }
        }

        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                string Name;
                // The BSTR result is converted to a managed string by NativeBstrMarshaler.
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out Name));
                return Name;
            }
            [SecuritySafeCritical]
            set
            {
                // The new name goes to the native side as a BSTR, and the getter reads it back
                // from the native side rather than from a cached copy.
                Marshal.ThrowExceptionForHR(pSetName(pInterface, value));
            }
        }

        public IntPtr UniqueID
        {
            [SecuritySafeCritical]
            get
            {
                IntPtr UniqueID;
                // Read fresh on each access. Equals and GetHashCode both depend on this value, and
                // it is the same kind of ID that ItemByUniqueID takes.
                Marshal.ThrowExceptionForHR(pGetUniqueID(pInterface, out UniqueID));
                return UniqueID;
            }
        }
    }

}
