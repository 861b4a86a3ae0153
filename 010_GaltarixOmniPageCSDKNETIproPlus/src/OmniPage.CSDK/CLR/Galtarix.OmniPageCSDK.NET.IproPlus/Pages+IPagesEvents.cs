/*
 * Bridges page-collection notifications from the native engine into managed events on Pages.
 * IPagesEvents builds a function table whose slots point at its own callback methods. Each
 * callback finds the owning Pages through a weak reference, wraps the incoming collection pointer
 * in a new Pages object, and invokes every handler in the matching handler field of that owner.
 * The partial class also declares the public handler delegates that subscribers use. It also
 * declares the internal delegate types that match the native collection's methods, which the Pages
 * constructor binds from the native vtable. The table's slots stay IntPtr.Zero until
 * CreateInterface fills them.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security;

    public partial class Pages
    {
        /// <summary>
        /// Receives native notifications for one Pages instance. Each callback method has exactly
        /// the parameter list of one delegate type declared further down, so it can be wrapped in
        /// that delegate and exposed to native code as a function pointer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Guid("1090984D-AD65-4F24-8C7D-8608FA434243")]
        internal class IPagesEvents : Callback
        {
            /// <summary>
            /// Hold the delegates whose function pointers CreateInterface writes into the table. A
            /// function pointer obtained from Marshal.GetFunctionPointerForDelegate does not keep
            /// its delegate alive. Without these fields, the garbage collector could reclaim a
            /// delegate while native code still calls through its pointer.
            /// </summary>
            internal Pages.IPagesEvents.PageStateChangedDelegate pPageStateChanged;
            internal Pages.IPagesEvents.ActivePageChangedDelegate pActivePageChanged;
            internal Pages.IPagesEvents.StatisticsChangedDelegate pStatisticsChanged;
            internal Pages.IPagesEvents.PageInsertedDelegate pPageInserted;
            internal Pages.IPagesEvents.PageRemovedDelegate pPageRemoved;
            internal Pages.IPagesEvents.PagesRemovedDelegate pPagesRemoved;
            internal Pages.IPagesEvents.PageMovedDelegate pPageMoved;
            internal Pages.IPagesEvents.PagesMovedDelegate pPagesMoved;
            internal Pages.IPagesEvents.ImageChangedDelegate pImageChanged;
            internal Pages.IPagesEvents.PagesReorderedDelegate pPagesReordered;
            /// <summary>
            /// Weak link back to the owning Pages, so this callback object does not keep its owner
            /// reachable. Once the owner is collected, TryGetTarget leaves parent null, and every
            /// callback turns into a no-op that returns 0.
            /// </summary>
            internal WeakReference<Pages> pParent;

            /// <summary>
            /// Native entry point for a page-state change. It forwards the page's unique ID, its
            /// index, and the old and new PAGESTATE values to each OnPageStateChanged subscriber,
            /// in that order. pInterface is the callback's own interface pointer and is not read.
            /// </summary>
            internal int PageStateChanged(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In] int PageUniqueID, 
            [In] int PageIndex, 
            [In] PAGESTATE OldPageState, 
            [In] PAGESTATE NewPageState)
            {
                // parent starts as null, so an owner that has already been collected leaves it
                // null after TryGetTarget.
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                // With no owner or an empty handler field, no handler runs, but the native caller
                // still gets 0.
                if ((parent != null) && (parent.pPageStateChanged != null))
                {
                    // GetInvocationList returns an array snapshot of the subscribers. Handlers
                    // added or removed while this loop runs do not change the current pass, and
                    // each handler can get its own try block.
                    foreach (PageStateChangedHandler handler in parent.pPageStateChanged.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            // The empty catch discards any exception a handler throws. One failing
                            // subscriber therefore neither stops the later ones nor lets the
                            // exception leave the callback into the native caller.
                            try
                            {
                                // The parameter named Pages shadows the type here. A zero pointer
                                // gives handlers null; otherwise a wrapper is built with addref
                                // true, taking its own reference to a pointer the caller still
                                // owns. A new wrapper is built inside the loop, so with three
                                // subscribers one notification creates three Pages objects and
                                // takes three references.
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), PageUniqueID, PageIndex, OldPageState, NewPageState);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // 0 is S_OK. It is returned whether no handler, some handlers or all handlers ran
                // or failed.
                return 0;
            }

            /// <summary>
            /// Reports an active-page switch by identity and by position. Handlers receive old ID,
            /// new ID, old index, new index in the native order. For example, native values 7, 9,
            /// 0, 2 reach each handler as (pages, 7, 9, 0, 2).
            /// </summary>
            internal int ActivePageChanged(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In] int OldPageUniqueID, 
            [In] int NewPageUniqueID, 
            [In] int OldPageIndex, 
            [In] int NewPageIndex)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pActivePageChanged != null))
                {
                    foreach (ActivePageChangedHandler handler in parent.pActivePageChanged.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), OldPageUniqueID, NewPageUniqueID, OldPageIndex, NewPageIndex);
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
            /// Forwards a per-page statistics notification with the page's unique ID and index. It
            /// uses the same weak owner lookup, subscriber snapshot and per-handler exception
            /// isolation as PageStateChanged.
            /// </summary>
            internal int StatisticsChanged(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In] int PageUniqueID, 
            [In] int PageIndex)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pStatisticsChanged != null))
                {
                    foreach (StatisticsChangedHandler handler in parent.pStatisticsChanged.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), PageUniqueID, PageIndex);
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
            /// Tells OnPageInserted subscribers the unique ID and index supplied by the native
            /// caller. The values are passed on unchanged and are not checked against Count.
            /// </summary>
            internal int PageInserted(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In] int PageUniqueID, 
            [In] int PageIndex)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pPageInserted != null))
                {
                    foreach (PageInsertedHandler handler in parent.pPageInserted.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), PageUniqueID, PageIndex);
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
            /// Tells OnPageRemoved subscribers which single page was reported, by unique ID and
            /// index, with the same dispatch pattern.
            /// </summary>
            internal int PageRemoved(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In] int PageUniqueID, 
            [In] int PageIndex)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pPageRemoved != null))
                {
                    foreach (PageRemovedHandler handler in parent.pPageRemoved.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), PageUniqueID, PageIndex);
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
            /// Batch form of PageRemoved. The two arrays arrive already converted by
            /// NativeSafeArrayMarshaler.
            /// </summary>
            internal int PagesRemoved(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] PageUniqueIDs, 
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] PageIndices)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pPagesRemoved != null))
                {
                    foreach (PagesRemovedHandler handler in parent.pPagesRemoved.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // All subscribers get the same two array instances, so a handler
                                // that writes into an array changes what later handlers in the
                                // loop see.
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), PageUniqueIDs, PageIndices);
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
            /// Single-page move. The native caller's unique ID, old index and new index are
            /// forwarded in that order; for example 4, 1, 3 reaches handlers as (pages, 4, 1, 3).
            /// </summary>
            internal int PageMoved(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In] int PageUniqueID, 
            [In] int OldPageIndex, 
            [In] int NewPageIndex)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pPageMoved != null))
                {
                    foreach (PageMovedHandler handler in parent.pPageMoved.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), PageUniqueID, OldPageIndex, NewPageIndex);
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
            /// Batch move with three marshaled arrays. They are forwarded as received, without
            /// comparing their lengths.
            /// </summary>
            internal int PagesMoved(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] PageUniqueIDs, 
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] OldPageIndices, 
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] NewPageIndices)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pPagesMoved != null))
                {
                    foreach (PagesMovedHandler handler in parent.pPagesMoved.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                // As in PagesRemoved, every subscriber receives the same three
                                // array instances.
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), PageUniqueIDs, OldPageIndices, NewPageIndices);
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
            /// Forwards an image-change notification for one page, identified by unique ID and
            /// index, to OnImageChanged subscribers.
            /// </summary>
            internal int ImageChanged(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages, 
            [In] int PageUniqueID, 
            [In] int PageIndex)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pImageChanged != null))
                {
                    foreach (ImageChangedHandler handler in parent.pImageChanged.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true), PageUniqueID, PageIndex);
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
            /// Takes only the collection pointer, so handlers receive nothing but the Pages wrapper
            /// (or null) to query for the new order themselves.
            /// </summary>
            internal int PagesReordered(
            [In] IntPtr pInterface, 
            [In] IntPtr Pages)
            {
                Pages parent = null;
                this.pParent.TryGetTarget(out parent);
                if ((parent != null) && (parent.pPagesReordered != null))
                {
                    foreach (PagesReorderedHandler handler in parent.pPagesReordered.GetInvocationList())
                    {
                        if (handler != null)
                        {
                            try
                            {
                                handler((Pages == IntPtr.Zero) ? null : new Pages(Pages, true));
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
            /// Stores only a weak reference to the owner, with trackResurrection false. The target
            /// therefore reads as null as soon as the owner becomes unreachable, even before its
            /// finalizer runs.
            /// </summary>
            [SecuritySafeCritical]
            internal IPagesEvents(Pages parent)
            {
                this.pParent = new WeakReference<Pages>(parent, false);
            }

            /// <summary>
            /// Builds the native function table. For each of the ten notification slots, it creates
            /// a delegate over the matching callback, keeps it in the instance field and writes its
            /// function pointer into the VTABLE struct. The finished struct then goes to the base
            /// class's generic CreateInterface.
            /// </summary>
            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                // A new struct starts with every slot IntPtr.Zero. Nothing in this method writes
                // the three IUnknown slots; only the IVTable setter methods below assign them.
                IPagesEvents.VTABLE vtable = new IPagesEvents.VTABLE();
                // Each delegate is stored in its field before its pointer is taken. The pointer
                // therefore refers to a delegate this object keeps reachable.
                this.pPageStateChanged = new IPagesEvents.PageStateChangedDelegate(this.PageStateChanged);
                vtable.pPageStateChanged = Marshal.GetFunctionPointerForDelegate<IPagesEvents.PageStateChangedDelegate>(this.pPageStateChanged);
                this.pActivePageChanged = new IPagesEvents.ActivePageChangedDelegate(this.ActivePageChanged);
                vtable.pActivePageChanged = Marshal.GetFunctionPointerForDelegate<IPagesEvents.ActivePageChangedDelegate>(this.pActivePageChanged);
                this.pStatisticsChanged = new IPagesEvents.StatisticsChangedDelegate(this.StatisticsChanged);
                vtable.pStatisticsChanged = Marshal.GetFunctionPointerForDelegate<IPagesEvents.StatisticsChangedDelegate>(this.pStatisticsChanged);
                this.pPageInserted = new IPagesEvents.PageInsertedDelegate(this.PageInserted);
                vtable.pPageInserted = Marshal.GetFunctionPointerForDelegate<IPagesEvents.PageInsertedDelegate>(this.pPageInserted);
                this.pPageRemoved = new IPagesEvents.PageRemovedDelegate(this.PageRemoved);
                vtable.pPageRemoved = Marshal.GetFunctionPointerForDelegate<IPagesEvents.PageRemovedDelegate>(this.pPageRemoved);
                this.pPagesRemoved = new IPagesEvents.PagesRemovedDelegate(this.PagesRemoved);
                vtable.pPagesRemoved = Marshal.GetFunctionPointerForDelegate<IPagesEvents.PagesRemovedDelegate>(this.pPagesRemoved);
                this.pPageMoved = new IPagesEvents.PageMovedDelegate(this.PageMoved);
                vtable.pPageMoved = Marshal.GetFunctionPointerForDelegate<IPagesEvents.PageMovedDelegate>(this.pPageMoved);
                this.pPagesMoved = new IPagesEvents.PagesMovedDelegate(this.PagesMoved);
                vtable.pPagesMoved = Marshal.GetFunctionPointerForDelegate<IPagesEvents.PagesMovedDelegate>(this.pPagesMoved);
                this.pImageChanged = new IPagesEvents.ImageChangedDelegate(this.ImageChanged);
                vtable.pImageChanged = Marshal.GetFunctionPointerForDelegate<IPagesEvents.ImageChangedDelegate>(this.pImageChanged);
                this.pPagesReordered = new IPagesEvents.PagesReorderedDelegate(this.PagesReordered);
                vtable.pPagesReordered = Marshal.GetFunctionPointerForDelegate<IPagesEvents.PagesReorderedDelegate>(this.pPagesReordered);
                base.CreateInterface<IPagesEvents.VTABLE>(vtable);
            }

            /// <summary>
            /// Field order is the native slot order: QueryInterface, AddRef and Release first, then
            /// the ten notifications. Struct fields are laid out sequentially by default.
            /// Inserting, removing or reordering a field would shift every later slot and make
            /// native code call the wrong callback with the wrong arguments.
            /// </summary>
            internal struct VTABLE : Callback.IVTable
            {
                public System.IntPtr pQueryInterface;
                public System.IntPtr pAddRef;
                public System.IntPtr pRelease;
                public System.IntPtr pPageStateChanged;
                public System.IntPtr pActivePageChanged;
                public System.IntPtr pStatisticsChanged;
                public System.IntPtr pPageInserted;
                public System.IntPtr pPageRemoved;
                public System.IntPtr pPagesRemoved;
                public System.IntPtr pPageMoved;
                public System.IntPtr pPagesMoved;
                public System.IntPtr pImageChanged;
                public System.IntPtr pPagesReordered;
                /// <summary>
                /// The explicit IVTable implementations let code that sees the struct only as
                /// Callback.IVTable set the three leading slots.
                /// </summary>
                void Callback.IVTable.SetQueryInterface(System.IntPtr ptr)
                {
                    this.pQueryInterface = ptr;
                }

                void Callback.IVTable.SetAddRef(System.IntPtr ptr)
                {
                    this.pAddRef = ptr;
                }

                void Callback.IVTable.SetRelease(System.IntPtr ptr)
                {
                    this.pRelease = ptr;
                }
            }

            /// <summary>
            /// Native-facing signatures of the notification slots. Each must match its callback
            /// method and the native caller's argument list exactly, or arguments are misread at
            /// call time. SuppressUnmanagedCodeSecurity removes the code-access-security stack walk
            /// on these transitions.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int ActivePageChangedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In] int OldPageUniqueID, 
                [In] int NewPageUniqueID, 
                [In] int OldPageIndex, 
                [In] int NewPageIndex);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int ImageChangedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In] int PageUniqueID, 
                [In] int PageIndex);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int PageInsertedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In] int PageUniqueID, 
                [In] int PageIndex);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int PageMovedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In] int PageUniqueID, 
                [In] int OldPageIndex, 
                [In] int NewPageIndex);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int PageRemovedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In] int PageUniqueID, 
                [In] int PageIndex);

            /// <summary>
            /// PAGESTATE values are passed by value as the enum, so the enum's underlying size must
            /// match what the native side passes.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int PageStateChangedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In] int PageUniqueID, 
                [In] int PageIndex, 
                [In] PAGESTATE OldPageState, 
                [In] PAGESTATE NewPageState);

            /// <summary>
            /// NativeSafeArrayMarshaler converts each array argument into the int[] the callback
            /// receives before the callback body runs.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate int PagesMovedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] PageUniqueIDs, 
                [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] OldPageIndices, 
                [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] NewPageIndices);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int PagesRemovedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] PageUniqueIDs, 
                [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] int[] PageIndices);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int PagesReorderedDelegate([In] IntPtr pInterface, [In] IntPtr Pages);

            [SuppressUnmanagedCodeSecurity]
            internal delegate int StatisticsChangedDelegate(
                [In] IntPtr pInterface, 
                [In] IntPtr Pages, 
                [In] int PageUniqueID, 
                [In] int PageIndex);
        }
        /// <summary>
        /// Public handler signatures mirror the native callbacks without the interface pointer. The
        /// collection arrives as a Pages wrapper, or null when the native side passed a zero
        /// pointer.
        /// </summary>
        public delegate void ActivePageChangedHandler(
            Pages Pages, 
            int OldPageUniqueID, 
            int NewPageUniqueID, 
            int OldPageIndex, 
            int NewPageIndex);

        /// <summary>
        /// The internal delegate types marked EditorBrowsable Never describe the native collection
        /// methods that the Pages constructor reads from the vtable. Each returns an HRESULT that
        /// the wrappers pass to Marshal.ThrowExceptionForHR, and each returns results through out
        /// parameters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int CopyAllPagesDelegate(
            [In] IntPtr pInterface, 
            [In] IntPtr Document, 
            [In] Variant PageIndex);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int CopyPagesDelegate(
            [In] IntPtr pInterface, 
            [In] PAGESTATE PageFlags, 
            [In] PAGESTATE Mask, 
            [In] IntPtr Document, 
            [In] Variant PageIndex);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int CopySelectedPagesDelegate(
            [In] IntPtr pInterface, 
            [In] IntPtr Document, 
            [In] Variant PageIndex);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int CountByStateDelegate(
            [In] IntPtr pInterface, 
            [In] PAGESTATE PageFlags, 
            [In] PAGESTATE Mask, 
            out int Count);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int DeselectAllDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetActivePageIDDelegate([In] IntPtr pInterface, out int UniqueID);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetActivePageIndexDelegate([In] IntPtr pInterface, out int Index);

        /// <summary>
        /// The 16-bit result is read by CanRedo, which treats only -1 as true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetCanRedoDelegate([In] IntPtr pInterface, out short Can);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetCanUndoDelegate([In] IntPtr pInterface, out short Can);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);

        /// <summary>
        /// Interface pointers returned through out parameters already carry a reference for the
        /// caller, so the wrappers build Document, Engine and Page objects from them with addref
        /// false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index, out IntPtr Page);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        public delegate void ImageChangedHandler(Pages Pages, int PageUniqueID, int PageIndex);

        /// <summary>
        /// The [Out] custom-marshaled parameter turns the native array into a new int[] when the
        /// call returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int IndicesDelegate(
            [In] IntPtr pInterface, 
            [In] PAGESTATE PageFlags, 
            [In] PAGESTATE Mask, 
            [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] out int[] Indices);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int ItemByUniqueIDDelegate([In] IntPtr pInterface, [In] int ID, out IntPtr Page);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int MoveAllPagesDelegate(
            [In] IntPtr pInterface, 
            [In] IntPtr Document, 
            [In] Variant PageIndex);

        /// <summary>
        /// Both positions are Variant values built by MoveAt from arbitrary objects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int MoveAtDelegate(
            [In] IntPtr pInterface, 
            [In] Variant OldPosition, 
            [In] Variant NewPosition);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int MovePagesDelegate(
            [In] IntPtr pInterface, 
            [In] PAGESTATE PageFlags, 
            [In] PAGESTATE Mask, 
            [In] IntPtr Document, 
            [In] Variant PageIndex);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int MoveSelectedPagesDelegate(
            [In] IntPtr pInterface, 
            [In] IntPtr Document, 
            [In] Variant PageIndex);

        public delegate void PageInsertedHandler(Pages Pages, int PageUniqueID, int PageIndex);

        public delegate void PageMovedHandler(Pages Pages, int PageUniqueID, int OldPageIndex, int NewPageIndex);

        public delegate void PageRemovedHandler(Pages Pages, int PageUniqueID, int PageIndex);

        public delegate void PageStateChangedHandler(
            Pages Pages, 
            int PageUniqueID, 
            int PageIndex, 
            PAGESTATE OldPageState, 
            PAGESTATE NewPageState);

        /// <summary>
        /// Receives the same array instances that the callback got from the marshaler.
        /// </summary>
        public delegate void PagesMovedHandler(
            Pages Pages, 
            int[] PageUniqueIDs, 
            int[] OldPageIndices, 
            int[] NewPageIndices);

        public delegate void PagesRemovedHandler(Pages Pages, int[] PageUniqueIDs, int[] PageIndices);

        public delegate void PagesReorderedHandler(Pages Pages);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int RedoDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int RemoveAllPagesDelegate([In] IntPtr pInterface);

        /// <summary>
        /// Item is a Variant, so Remove accepts any object that ToVariant can convert.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int RemoveDelegate([In] IntPtr pInterface, [In] Variant Item);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int RemovePagesDelegate(
            [In] IntPtr pInterface, 
            [In] PAGESTATE PageFlags, 
            [In] PAGESTATE Mask);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int RemoveSelectedPagesDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int SelectAllDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int SelectPagesDelegate(
            [In] IntPtr pInterface, 
            [In] PAGESTATE PageFlags, 
            [In] PAGESTATE Mask);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int SetActivePageIDDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int SetActivePageIndexDelegate([In] IntPtr pInterface, [In] int value);

        public delegate void StatisticsChangedHandler(Pages Pages, int PageUniqueID, int PageIndex);

        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int UndoDelegate([In] IntPtr pInterface);

        /// <summary>
        /// Same shape as IndicesDelegate, but returns IDs instead of indices through the custom
        /// marshaler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), SuppressUnmanagedCodeSecurity]
        internal delegate int UniqueIDsDelegate(
            [In] IntPtr pInterface, 
            [In] PAGESTATE PageFlags, 
            [In] PAGESTATE Mask, 
            [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(NativeSafeArrayMarshaler))] out int[] IDs);
    }
}
