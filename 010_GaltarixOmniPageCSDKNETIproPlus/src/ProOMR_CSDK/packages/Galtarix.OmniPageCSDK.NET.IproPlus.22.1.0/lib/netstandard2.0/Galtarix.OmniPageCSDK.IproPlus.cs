/*
 * Wraps a native COM document object in both directions. Properties call native getter and setter
 * function pointers on pInterface and turn failing HRESULTs into exceptions. Subscribing to an
 * event stores the handler in a multicast field on Document and calls Advise on one of two
 * callback sinks. Native code then calls the sink's vtable of delegate-backed function pointers,
 * and the sink reaches back to the Document through a weak reference, invokes each subscriber
 * separately and returns 0. Dispose and the finalizer detach both sinks with UnadviseAll.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    using Guid = System.Guid;

    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

    public partial class Document : CoClass
    {
        /// <summary>
        /// Signature types for native interface methods. pInterface is the COM this-pointer and the
        /// Int32 result is an HRESULT. String arguments are marshaled as BSTRs by the named custom
        /// marshaler. The three Apply*Template delegates share one shape: a name, an Int16 Embedded
        /// flag and a Variant page selection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ApplyFormTemplateDelegate([In] IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, [In] Int16 Embedded, [In] Variant Pages);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ApplyPreprocessTemplateDelegate([In] IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, [In] Int16 Embedded, [In] Variant Pages);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ApplyZoneTemplateDelegate([In] IntPtr pInterface, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, [In] Int16 Embedded, [In] Variant Pages);
        /// <summary>
        /// Count arrives through an out parameter and is meaningful only when the returned HRESULT
        /// reports success, so callers check the HRESULT first, as the property getters below do.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CDCountDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, out Int32 Count);
        /// <summary>
        /// CDExport and CDImport share one signature: a CD_TYPE, a Name and a FileName, with both
        /// strings marshaled as BSTRs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CDExportDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String FileName);
        /// <summary>
        /// The result comes back as a Variant through an out parameter, not as the Int32 return
        /// value, which stays the HRESULT.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CDGetDataDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, out Variant Data);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int CDImportDelegate([In] IntPtr pInterface, [In] CD_TYPE Type, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String FileName);

        /// <summary>
        /// Each property follows one pattern. The getter calls the native getter into a local and
        /// the setter passes the value straight to the native setter. Any failure HRESULT surfaces
        /// as a managed exception rather than as a return code.
        /// </summary>
        public IMG_ROTATE Rotation
        {
            [SecuritySafeCritical]
            get
            {
                IMG_ROTATE pRetVal;
                // ThrowExceptionForHR does nothing for a success HRESULT and throws for a failure
                // one, so pRetVal is returned only when the native call succeeded.
                Marshal.ThrowExceptionForHR(this.pGetRotation(this.pInterface, out pRetVal));
                return pRetVal;
            }
            [SecuritySafeCritical]
            set
            {
                // The value is forwarded unchanged; no enum range check is done here, so an
                // undefined IMG_ROTATE value reaches native code and is rejected only if the
                // setter returns a failure HRESULT.
                Marshal.ThrowExceptionForHR(this.pSetRotation(this.pInterface, value));
            }
        }

        public Boolean SingleLanguageDetection
        {
            [SecuritySafeCritical]
            get
            {
                Int16 pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetSingleLanguageDetection(this.pInterface, out pRetVal));
                // The native value is a 16-bit boolean where -1 means true. Only exactly -1 maps
                // to true. For example, a native 1 reads as false here, and so does 0.
                return pRetVal == -1;
            }
            [SecuritySafeCritical]
            set
            {
                // Writes back the same encoding the getter expects: true becomes -1 and false
                // becomes 0, so a value that is set and then read keeps its meaning.
                Marshal.ThrowExceptionForHR(this.pSetSingleLanguageDetection(this.pInterface, value ? (short)-1 : (short)0));
            }
        }

        /// <summary>
        /// No range check is done on the managed side. An out-of-range Slope is refused only if the
        /// native setter returns a failure HRESULT, which then throws.
        /// </summary>
        public Int32 Slope
        {
            [SecuritySafeCritical]
            get
            {
                Int32 pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetSlope(this.pInterface, out pRetVal));
                return pRetVal;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetSlope(this.pInterface, value));
            }
        }

        public LANGUAGES SpellLanguage
        {
            [SecuritySafeCritical]
            get
            {
                LANGUAGES pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetSpellLanguage(this.pInterface, out pRetVal));
                return pRetVal;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetSpellLanguage(this.pInterface, value));
            }
        }

        /// <summary>
        /// The string is forwarded both ways without checks, so an empty or null Title reaches the
        /// native setter as given.
        /// </summary>
        public String Title
        {
            [SecuritySafeCritical]
            get
            {
                String pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetTitle(this.pInterface, out pRetVal));
                return pRetVal;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetTitle(this.pInterface, value));
            }
        }

        public RMTRADEOFF TradeOff
        {
            [SecuritySafeCritical]
            get
            {
                RMTRADEOFF pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetTradeOff(this.pInterface, out pRetVal));
                return pRetVal;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetTradeOff(this.pInterface, value));
            }
        }

        public LANGUAGES UILang
        {
            [SecuritySafeCritical]
            get
            {
                LANGUAGES pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetUILang(this.pInterface, out pRetVal));
                return pRetVal;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetUILang(this.pInterface, value));
            }
        }

        /// <summary>
        /// Read-only: only a getter is bound, so managed code can read the id but never assign it.
        /// </summary>
        public Int32 UniqueID
        {
            [SecuritySafeCritical]
            get
            {
                Int32 pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetUniqueID(this.pInterface, out pRetVal));
                return pRetVal;
            }
        }

        /// <summary>
        /// The handle is passed as a raw IntPtr with no validation or ownership; this wrapper never
        /// closes or releases it.
        /// </summary>
        public IntPtr WindowHandle
        {
            [SecuritySafeCritical]
            get
            {
                IntPtr pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetWindowHandle(this.pInterface, out pRetVal));
                return pRetVal;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetWindowHandle(this.pInterface, value));
            }
        }

        /// <summary>
        /// Read-only, like UniqueID; the value comes entirely from the native getter.
        /// </summary>
        public String WorkingFileName
        {
            [SecuritySafeCritical]
            get
            {
                String pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetWorkingFileName(this.pInterface, out pRetVal));
                return pRetVal;
            }
        }

        /// <summary>
        /// The Int32 is passed through unchanged in both directions, so any bits the native side
        /// does not accept show up only as a failure HRESULT.
        /// </summary>
        public Int32 ZoningFlags
        {
            [SecuritySafeCritical]
            get
            {
                Int32 pRetVal;
                Marshal.ThrowExceptionForHR(this.pGetZoningFlags(this.pInterface, out pRetVal));
                return pRetVal;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetZoningFlags(this.pInterface, value));
            }
        }

        /// <summary>
        /// Event accessors bridge managed subscriptions to the native connection. The handler lives
        /// in a Document field that the IDocumentEvents callbacks read, and the sink is advised on
        /// every add and unadvised on every remove.
        /// </summary>
        public event DocumentLoadedHandler OnDocumentLoaded
        {
            add
            {
                // The handler is stored before Advise, so a callback that arrives right after
                // connecting already finds a non-null field instead of being dropped by the null
                // check in DocumentLoaded.
                this.pDocumentLoaded += value;

                // connect
                this.pIDocumentEvents.Advise(this);
            }
            remove
            {
                // The handler leaves the field before Unadvise runs, so a callback that arrives
                // during disconnection no longer reaches it.
                this.pDocumentLoaded -= value;

                // disconnect
                this.pIDocumentEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Same pattern as OnDocumentLoaded, over the pDocumentSaved field and the shared
        /// IDocumentEvents sink.
        /// </summary>
        public event DocumentSavedHandler OnDocumentSaved
        {
            add
            {
                this.pDocumentSaved += value;

                // connect
                this.pIDocumentEvents.Advise(this);
            }
            remove
            {
                this.pDocumentSaved -= value;

                // disconnect
                this.pIDocumentEvents.Unadvise(this);
            }
        }

        public event DocumentClosedHandler OnDocumentClosed
        {
            add
            {
                this.pDocumentClosed += value;

                // connect
                this.pIDocumentEvents.Advise(this);
            }
            remove
            {
                this.pDocumentClosed -= value;

                // disconnect
                this.pIDocumentEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Subscribers receive the thumbnail Width, Height and BackColor exactly as native code
        /// supplied them; the sink does not convert them.
        /// </summary>
        public event ThumbnailsChangedHandler OnThumbnailsChanged
        {
            add
            {
                this.pThumbnailsChanged += value;

                // connect
                this.pIDocumentEvents.Advise(this);
            }
            remove
            {
                this.pThumbnailsChanged -= value;

                // disconnect
                this.pIDocumentEvents.Unadvise(this);
            }
        }

        public event StatisticsChangedHandler OnStatisticsChanged
        {
            add
            {
                this.pStatisticsChanged += value;

                // connect
                this.pIDocumentEvents.Advise(this);
            }
            remove
            {
                this.pStatisticsChanged -= value;

                // disconnect
                this.pIDocumentEvents.Unadvise(this);
            }
        }

        public event TitleChangedHandler OnTitleChanged
        {
            add
            {
                this.pTitleChanged += value;

                // connect
                this.pIDocumentEvents.Advise(this);
            }
            remove
            {
                this.pTitleChanged -= value;

                // disconnect
                this.pIDocumentEvents.Unadvise(this);
            }
        }

        public event ZoningSettingsChangedHandler OnZoningSettingsChanged
        {
            add
            {
                this.pZoningSettingsChanged += value;

                // connect
                this.pIDocumentEvents.Advise(this);
            }
            remove
            {
                this.pZoningSettingsChanged -= value;

                // disconnect
                this.pIDocumentEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Handlers here can change the answer returned to native code through a ref boolean; see
        /// IDocumentEvents.CanContinue for how several handlers combine.
        /// </summary>
        public event CanContinueHandler OnCanContinue
        {
            add
            {
                this.pCanContinue += value;

                // connect
                this.pIDocumentEvents.Advise(this);
            }
            remove
            {
                this.pCanContinue -= value;

                // disconnect
                this.pIDocumentEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Unlike the other events, this one connects through pIDocumentCheckEvents, a separate
        /// sink with its own native interface, so advising it does not affect the document event
        /// connection.
        /// </summary>
        public event CheckHandler OnCheck
        {
            add
            {
                this.pCheck += value;

                // connect
                this.pIDocumentCheckEvents.Advise(this);
            }
            remove
            {
                this.pCheck -= value;

                // disconnect
                this.pIDocumentCheckEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Detaches both sinks before base.Dispose, so native code is told to stop calling the
        /// sinks before the base class finishes disposing.
        /// </summary>
        [SecuritySafeCritical]
        public override void Dispose()
        {
            // disconnect
            if (this.pIDocumentEvents != null)
            {
                // Nulling the field after UnadviseAll makes a second Dispose call, or the later
                // finalizer, skip this sink instead of detaching it again.
                this.pIDocumentEvents.UnadviseAll(this);
                this.pIDocumentEvents = null;
            }
            if (this.pIDocumentCheckEvents != null)
            {
                // The check-event sink is detached independently, so a Document that subscribed
                // only to OnCheck is still disconnected.
                this.pIDocumentCheckEvents.UnadviseAll(this);
                this.pIDocumentCheckEvents = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Repeats the sink detach for wrappers that were never disposed; sinks already nulled by
        /// Dispose are skipped by the null checks.
        /// </summary>
        [SecuritySafeCritical]
        ~Document()
        {
            // disconnect
            if (this.pIDocumentEvents != null)
            {
                this.pIDocumentEvents.UnadviseAll(this);
                this.pIDocumentEvents = null;
            }
            if (this.pIDocumentCheckEvents != null)
            {
                this.pIDocumentCheckEvents.UnadviseAll(this);
                this.pIDocumentCheckEvents = null;
            }
        }

        /// <summary>
        /// Managed implementation of the native document-event interface. It owns the function
        /// pointers native code calls and routes each call to the handlers stored on its parent
        /// Document.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.Guid("AE0DFD75-3F4E-4569-90B1-7FDE0A74720A")]
        internal class IDocumentEvents : Callback
        {
            /// <summary>
            /// Delegate fields hold the delegates whose function pointers go into the vtable.
            /// Keeping them in fields keeps them reachable, because a delegate collected by the GC
            /// would leave native code holding a dead pointer.
            /// </summary>
            internal DocumentLoadedDelegate pDocumentLoaded;
            internal DocumentSavedDelegate pDocumentSaved;
            internal DocumentClosedDelegate pDocumentClosed;
            internal ThumbnailsChangedDelegate pThumbnailsChanged;
            internal StatisticsChangedDelegate pStatisticsChanged;
            internal TitleChangedDelegate pTitleChanged;
            internal ZoningSettingsChangedDelegate pZoningSettingsChanged;
            internal CanContinueDelegate pCanContinue;
            /// <summary>
            /// A weak reference, so this sink, which native code calls into, does not keep the
            /// Document alive. Once the Document is collected, every callback finds no target and
            /// just returns 0.
            /// </summary>
            internal WeakReference<Document> pParent;

            /// <summary>
            /// Sequential layout mirrors a native COM vtable: the three IUnknown slots first, then
            /// one slot per event method. Reordering fields would make native calls land on the
            /// wrong method.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal struct VTABLE : IVTable
            {
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                /// <summary>
                /// Event slot order must match the native interface's method order exactly;
                /// CreateInterface fills each slot by name, so only the field order decides the
                /// mapping.
                /// </summary>
                public IntPtr pDocumentLoaded;
                public IntPtr pDocumentSaved;
                public IntPtr pDocumentClosed;
                public IntPtr pThumbnailsChanged;
                public IntPtr pStatisticsChanged;
                public IntPtr pTitleChanged;
                public IntPtr pZoningSettingsChanged;
                public IntPtr pCanContinue;
                /// <summary>
                /// The IVTable setters let the generic CreateInterface&lt;VTABLE&gt; fill the
                /// IUnknown slots without knowing this struct's layout.
                /// </summary>
                public void SetQueryInterface(IntPtr ptr) => this.pQueryInterface = ptr;
                public void SetAddRef(IntPtr ptr) => this.pAddRef = ptr;
                public void SetRelease(IntPtr ptr) => this.pRelease = ptr;
            }

            /// <summary>
            /// Native-side signatures for the callbacks. Document is a raw interface pointer that
            /// may be zero, UniqueID is passed through to handlers, and the Int32 result goes back
            /// to native code as an HRESULT.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 DocumentLoadedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 DocumentSavedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 DocumentClosedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID);

            /// <summary>
            /// BackColor is an OLE_COLOR carried as a UInt32 and handed to subscribers without
            /// conversion.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 ThumbnailsChangedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID, [In] Int32 Width, [In] Int32 Height, [In][ComAliasName("stdole.OLE_COLOR")] UInt32 BackColor);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 StatisticsChangedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID);

            /// <summary>
            /// Title arrives as a BSTR that the custom marshaler turns into a managed String before
            /// the callback runs.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 TitleChangedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Title);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 ZoningSettingsChangedDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID);

            /// <summary>
            /// CanContinue is an in/out 16-bit boolean using -1 for true, so the callback can
            /// change the answer native code reads after it returns.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 CanContinueDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID, [In][Out] ref Int16 CanContinue);

            /// <summary>
            /// Resolves the parent Document and invokes each subscriber of its DocumentLoaded event
            /// in turn. Each call gets its own try/catch, so one throwing handler neither stops the
            /// rest nor lets an exception cross back into native code.
            /// </summary>
            internal Int32 DocumentLoaded([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID)
            {
                Document parent = null;
                // TryGetTarget leaves parent null once the Document has been collected; the null
                // check below then skips all handlers.
                pParent.TryGetTarget(out parent);
                // parent.pDocumentLoaded is the Document's subscriber field, not this sink's
                // same-named delegate field, which only backs the vtable slot.
                if (parent != null && parent.pDocumentLoaded != null)
                    foreach (DocumentLoadedHandler singleEvent in parent.pDocumentLoaded.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                // A new Document wrapper is built for each handler around the
                                // native pointer, so each subscriber receives a separate instance.
                                // A zero pointer is passed on as null.
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), UniqueID);
                            }
                            catch
                            {
                                // ignored
                            }
                // Always reports success to native code, even when the parent is gone or handlers
                // threw.
                return 0;
            }

            /// <summary>
            /// Same dispatch as DocumentLoaded, reading the parent's pDocumentSaved subscribers.
            /// </summary>
            internal Int32 DocumentSaved([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID)
            {
                Document parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pDocumentSaved != null)
                    foreach (DocumentSavedHandler singleEvent in parent.pDocumentSaved.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), UniqueID);
                            }
                            catch
                            {
                                // ignored
                            }
                return 0;
            }

            /// <summary>
            /// Same dispatch as DocumentLoaded, reading the parent's pDocumentClosed subscribers.
            /// </summary>
            internal Int32 DocumentClosed([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID)
            {
                Document parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pDocumentClosed != null)
                    foreach (DocumentClosedHandler singleEvent in parent.pDocumentClosed.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), UniqueID);
                            }
                            catch
                            {
                                // ignored
                            }
                return 0;
            }

            /// <summary>
            /// Same dispatch as DocumentLoaded, also forwarding the thumbnail Width, Height and
            /// BackColor values unchanged.
            /// </summary>
            internal Int32 ThumbnailsChanged([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID, [In] Int32 Width, [In] Int32 Height, [In][ComAliasName("stdole.OLE_COLOR")] UInt32 BackColor)
            {
                Document parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pThumbnailsChanged != null)
                    foreach (ThumbnailsChangedHandler singleEvent in parent.pThumbnailsChanged.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), UniqueID, Width, Height, BackColor);
                            }
                            catch
                            {
                                // ignored
                            }
                return 0;
            }

            /// <summary>
            /// Same dispatch as DocumentLoaded, reading the parent's pStatisticsChanged
            /// subscribers.
            /// </summary>
            internal Int32 StatisticsChanged([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID)
            {
                Document parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pStatisticsChanged != null)
                    foreach (StatisticsChangedHandler singleEvent in parent.pStatisticsChanged.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), UniqueID);
                            }
                            catch
                            {
                                // ignored
                            }
                return 0;
            }

            /// <summary>
            /// Same dispatch as DocumentLoaded, also forwarding the already-marshaled Title string.
            /// </summary>
            internal Int32 TitleChanged([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Title)
            {
                Document parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pTitleChanged != null)
                    foreach (TitleChangedHandler singleEvent in parent.pTitleChanged.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), UniqueID, Title);
                            }
                            catch
                            {
                                // ignored
                            }
                return 0;
            }

            /// <summary>
            /// Same dispatch as DocumentLoaded, reading the parent's pZoningSettingsChanged
            /// subscribers.
            /// </summary>
            internal Int32 ZoningSettingsChanged([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID)
            {
                Document parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pZoningSettingsChanged != null)
                    foreach (ZoningSettingsChangedHandler singleEvent in parent.pZoningSettingsChanged.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), UniqueID);
                            }
                            catch
                            {
                                // ignored
                            }
                return 0;
            }

            /// <summary>
            /// Handlers run in invocation-list order and each sees the answer left by the previous
            /// one, so the last handler to run decides what native code gets. If a handler throws,
            /// its write-back is skipped and the earlier value stands.
            /// </summary>
            internal Int32 CanContinue([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 UniqueID, [In][Out] ref Int16 CanContinue)
            {
                Document parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pCanContinue != null)
                    foreach (CanContinueHandler singleEvent in parent.pCanContinue.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                // For example, native code passes -1 and the first handler
                                // receives true. If it sets false, CanContinue becomes 0 and the
                                // second handler receives false. A native 1 is read as false and
                                // written back as 0.
                                Boolean tmpCanContinue = CanContinue == -1;
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), UniqueID, ref tmpCanContinue);
                                // Writes back after every handler, not once at the end, which is
                                // what chains the answer from one handler to the next.
                                CanContinue = tmpCanContinue ? (short)-1 : (short)0;
                            }
                            catch
                            {
                                // ignored
                            }
                return 0;
            }

            /// <summary>
            /// Only stores the weak parent link; the vtable and function pointers are built later
            /// by CreateInterface.
            /// </summary>
            [SecuritySafeCritical]
            internal IDocumentEvents(Document parent)
            { this.pParent = new WeakReference<Document>(parent); }

            /// <summary>
            /// Builds the vtable by pairing each event slot with a delegate bound to this sink's
            /// method, then hands the filled struct to the base class.
            /// </summary>
            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                VTABLE vtable = new VTABLE();
                // The delegate is stored in a field before its function pointer is taken, so the
                // pointer placed in the vtable stays backed by a reachable delegate.
                this.pDocumentLoaded = DocumentLoaded;
                vtable.pDocumentLoaded = Marshal.GetFunctionPointerForDelegate(this.pDocumentLoaded);
                this.pDocumentSaved = DocumentSaved;
                vtable.pDocumentSaved = Marshal.GetFunctionPointerForDelegate(this.pDocumentSaved);
                this.pDocumentClosed = DocumentClosed;
                vtable.pDocumentClosed = Marshal.GetFunctionPointerForDelegate(this.pDocumentClosed);
                this.pThumbnailsChanged = ThumbnailsChanged;
                vtable.pThumbnailsChanged = Marshal.GetFunctionPointerForDelegate(this.pThumbnailsChanged);
                this.pStatisticsChanged = StatisticsChanged;
                vtable.pStatisticsChanged = Marshal.GetFunctionPointerForDelegate(this.pStatisticsChanged);
                this.pTitleChanged = TitleChanged;
                vtable.pTitleChanged = Marshal.GetFunctionPointerForDelegate(this.pTitleChanged);
                this.pZoningSettingsChanged = ZoningSettingsChanged;
                vtable.pZoningSettingsChanged = Marshal.GetFunctionPointerForDelegate(this.pZoningSettingsChanged);
                this.pCanContinue = CanContinue;
                vtable.pCanContinue = Marshal.GetFunctionPointerForDelegate(this.pCanContinue);
                // The IUnknown slots are still empty at this point; the generic helper fills them
                // through the IVTable setters.
                this.CreateInterface<VTABLE>(vtable);
            }
        }

        /// <summary>
        /// Separate sink for the word-check interface, built like IDocumentEvents but with a single
        /// event slot after IUnknown.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.Guid("EE30902E-04B5-45F6-AA87-26344776310B")]
        internal class IDocumentCheckEvents : Callback
        {
            internal CheckDelegate pCheck;
            /// <summary>
            /// A weak reference for the same reason as in IDocumentEvents: the sink must not keep
            /// the Document alive.
            /// </summary>
            internal WeakReference<Document> pParent;

            [StructLayout(LayoutKind.Sequential)]
            internal struct VTABLE : IVTable
            {
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                /// <summary>
                /// The only event slot; it must follow the three IUnknown entries to line up with
                /// the native interface.
                /// </summary>
                public IntPtr pCheck;
                public void SetQueryInterface(IntPtr ptr) => this.pQueryInterface = ptr;
                public void SetAddRef(IntPtr ptr) => this.pAddRef = ptr;
                public void SetRelease(IntPtr ptr) => this.pRelease = ptr;
            }

            /// <summary>
            /// Opinion is an in/out CHECKWORDRETURNCODE, so handlers can change the verdict native
            /// code reads for Word on the given Page and Zone.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 CheckDelegate([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 Page, [In] Int32 Zone, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Word, [In][Out] ref CHECKWORDRETURNCODE Opinion);

            /// <summary>
            /// Dispatches to each OnCheck subscriber. Opinion is passed by ref straight through, so
            /// each handler sees the previous handler's verdict and the last assignment wins. An
            /// assignment made before a handler throws still stands.
            /// </summary>
            internal Int32 Check([In] IntPtr pInterface, [In] IntPtr Document, [In] Int32 Page, [In] Int32 Zone, [In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Word, [In][Out] ref CHECKWORDRETURNCODE Opinion)
            {
                Document parent = null;
                pParent.TryGetTarget(out parent);
                if (parent != null && parent.pCheck != null)
                    foreach (CheckHandler singleEvent in parent.pCheck.GetInvocationList())
                        if (singleEvent != null)
                            try
                            {
                                // As in the other callbacks, each handler gets its own Document
                                // wrapper, or null for a zero pointer.
                                singleEvent(Document == IntPtr.Zero ? null : new Document(Document, true), Page, Zone, Word, ref Opinion);
                            }
                            catch
                            {
                                // ignored
                            }
                // Returns success whatever the handlers did; the outcome travels only through
                // Opinion.
                return 0;
            }

            [SecuritySafeCritical]
            internal IDocumentCheckEvents(Document parent)
            { this.pParent = new WeakReference<Document>(parent); }

            /// <summary>
            /// Same setup as IDocumentEvents.CreateInterface, for the single Check slot.
            /// </summary>
            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                VTABLE vtable = new VTABLE();
                this.pCheck = Check;
                vtable.pCheck = Marshal.GetFunctionPointerForDelegate(this.pCheck);
                this.CreateInterface<VTABLE>(vtable);
            }
        }
    }
}
