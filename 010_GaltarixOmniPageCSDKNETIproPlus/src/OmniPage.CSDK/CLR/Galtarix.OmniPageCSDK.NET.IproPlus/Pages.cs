/*
 * Wraps a native page-collection interface pointer in a managed object that exposes its methods,
 * properties and events. The constructor reads each function pointer from the native vtable into a
 * typed delegate field, in slot order. Every public member then calls through its delegate with
 * pInterface and converts a failing HRESULT into an exception with Marshal.ThrowExceptionForHR.
 * Interface pointers that come back are wrapped in Page, Engine, Document or enumerator objects
 * without an extra AddRef. Event accessors update handler fields that IPagesEvents reads when
 * notifications arrive, and call Advise or Unadvise on it. Dispose and the finalizer call
 * UnadviseAll before dropping it.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;

    public partial class Pages : CoClass, System.Collections.IEnumerable
    {
        /// <summary>
        /// One delegate per native method, each bound once in the constructor. Invoking one with
        /// pInterface calls the native method in that vtable slot.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.Get_NewEnumDelegate pGet_NewEnum;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.GetItemDelegate pGetItem;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.GetCountDelegate pGetCount;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.GetDocumentDelegate pGetDocument;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.SetActivePageIndexDelegate pSetActivePageIndex;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.GetActivePageIndexDelegate pGetActivePageIndex;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.RemoveDelegate pRemove;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.MoveAtDelegate pMoveAt;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.SelectAllDelegate pSelectAll;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.DeselectAllDelegate pDeselectAll;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.CopyPagesDelegate pCopyPages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.MovePagesDelegate pMovePages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.RemovePagesDelegate pRemovePages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.RemoveAllPagesDelegate pRemoveAllPages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.CopyAllPagesDelegate pCopyAllPages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.MoveAllPagesDelegate pMoveAllPages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.ItemByUniqueIDDelegate pItemByUniqueID;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.CountByStateDelegate pCountByState;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.IndicesDelegate pIndices;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.UniqueIDsDelegate pUniqueIDs;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.SelectPagesDelegate pSelectPages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.RemoveSelectedPagesDelegate pRemoveSelectedPages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.CopySelectedPagesDelegate pCopySelectedPages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.MoveSelectedPagesDelegate pMoveSelectedPages;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.SetActivePageIDDelegate pSetActivePageID;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.GetActivePageIDDelegate pGetActivePageID;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.GetCanUndoDelegate pGetCanUndo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.GetCanRedoDelegate pGetCanRedo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.UndoDelegate pUndo;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.RedoDelegate pRedo;
        /// <summary>
        /// Multicast handler lists behind the public events. IPagesEvents reads them through its
        /// weak owner reference and invokes each entry when a native notification arrives.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.PageStateChangedHandler pPageStateChanged;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.ActivePageChangedHandler pActivePageChanged;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.StatisticsChangedHandler pStatisticsChanged;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.PageInsertedHandler pPageInserted;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.PageRemovedHandler pPageRemoved;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.PagesRemovedHandler pPagesRemoved;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.PageMovedHandler pPageMoved;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.PagesMovedHandler pPagesMoved;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.ImageChangedHandler pImageChanged;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.PagesReorderedHandler pPagesReordered;
        /// <summary>
        /// Callback object for native notifications. It is created at the end of the constructor
        /// and set to null by Dispose or the finalizer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pages.IPagesEvents pIPagesEvents;
        /// <summary>
        /// Exposes the vtable field through the base class's abstract property, so code typed as
        /// the base sees the same table the constructor initialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get
            {
                return this.vtable;
            }
        }
        /// <summary>
        /// The field initializer runs before the constructor body, so the constructor can call
        /// Initialize on it immediately.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// Binds the wrapper to an existing native pointer. With addref true, it takes a new
        /// reference, which the event callbacks use for a pointer their caller still owns. With
        /// false, it adopts a reference the caller already holds, as the getters in this class do
        /// for out parameters.
        /// </summary>
        [SecuritySafeCritical]
        internal Pages(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // Initialize returns a cursor into the function table. ReadFunction takes that cursor
            // by ref, so successive calls walk the slots in order. These calls must stay in the
            // native slot order; moving one line would bind each later delegate to a different
            // native method.
            IntPtr ptr2 = this.vtable.Initialize(this.pInterface, false);
            this.pGet_NewEnum = this.vtable.ReadFunction<Pages.Get_NewEnumDelegate>(ref ptr2);
            this.pGetItem = this.vtable.ReadFunction<Pages.GetItemDelegate>(ref ptr2);
            this.pGetCount = this.vtable.ReadFunction<Pages.GetCountDelegate>(ref ptr2);
            this.pGetEngine = this.vtable.ReadFunction<Pages.GetEngineDelegate>(ref ptr2);
            this.pGetDocument = this.vtable.ReadFunction<Pages.GetDocumentDelegate>(ref ptr2);
            this.pSetActivePageIndex = this.vtable.ReadFunction<Pages.SetActivePageIndexDelegate>(ref ptr2);
            this.pGetActivePageIndex = this.vtable.ReadFunction<Pages.GetActivePageIndexDelegate>(ref ptr2);
            this.pRemove = this.vtable.ReadFunction<Pages.RemoveDelegate>(ref ptr2);
            this.pMoveAt = this.vtable.ReadFunction<Pages.MoveAtDelegate>(ref ptr2);
            this.pSelectAll = this.vtable.ReadFunction<Pages.SelectAllDelegate>(ref ptr2);
            this.pDeselectAll = this.vtable.ReadFunction<Pages.DeselectAllDelegate>(ref ptr2);
            this.pCopyPages = this.vtable.ReadFunction<Pages.CopyPagesDelegate>(ref ptr2);
            this.pMovePages = this.vtable.ReadFunction<Pages.MovePagesDelegate>(ref ptr2);
            this.pRemovePages = this.vtable.ReadFunction<Pages.RemovePagesDelegate>(ref ptr2);
            this.pRemoveAllPages = this.vtable.ReadFunction<Pages.RemoveAllPagesDelegate>(ref ptr2);
            this.pCopyAllPages = this.vtable.ReadFunction<Pages.CopyAllPagesDelegate>(ref ptr2);
            this.pMoveAllPages = this.vtable.ReadFunction<Pages.MoveAllPagesDelegate>(ref ptr2);
            this.pItemByUniqueID = this.vtable.ReadFunction<Pages.ItemByUniqueIDDelegate>(ref ptr2);
            this.pCountByState = this.vtable.ReadFunction<Pages.CountByStateDelegate>(ref ptr2);
            this.pIndices = this.vtable.ReadFunction<Pages.IndicesDelegate>(ref ptr2);
            this.pUniqueIDs = this.vtable.ReadFunction<Pages.UniqueIDsDelegate>(ref ptr2);
            this.pSelectPages = this.vtable.ReadFunction<Pages.SelectPagesDelegate>(ref ptr2);
            this.pRemoveSelectedPages = this.vtable.ReadFunction<Pages.RemoveSelectedPagesDelegate>(ref ptr2);
            this.pCopySelectedPages = this.vtable.ReadFunction<Pages.CopySelectedPagesDelegate>(ref ptr2);
            this.pMoveSelectedPages = this.vtable.ReadFunction<Pages.MoveSelectedPagesDelegate>(ref ptr2);
            this.pSetActivePageID = this.vtable.ReadFunction<Pages.SetActivePageIDDelegate>(ref ptr2);
            this.pGetActivePageID = this.vtable.ReadFunction<Pages.GetActivePageIDDelegate>(ref ptr2);
            this.pGetCanUndo = this.vtable.ReadFunction<Pages.GetCanUndoDelegate>(ref ptr2);
            this.pGetCanRedo = this.vtable.ReadFunction<Pages.GetCanRedoDelegate>(ref ptr2);
            this.pUndo = this.vtable.ReadFunction<Pages.UndoDelegate>(ref ptr2);
            this.pRedo = this.vtable.ReadFunction<Pages.RedoDelegate>(ref ptr2);
            // The reference is taken only after every slot has been read, through the pAddRef
            // entry of the same table.
            if (addref)
            {
                this.vtable.pAddRef(this.pInterface);
            }
            // Created last, once all delegates are bound. The callback object's weak reference
            // therefore points at a fully set-up wrapper.
            this.pIPagesEvents = new Pages.IPagesEvents(this);
            return;
        }

        /// <summary>
        /// Asks the native collection for an enumerator and wraps it as Enumerator&lt;Page&gt;. A
        /// zero pointer makes this return null rather than an empty enumerator.
        /// </summary>
        [SecuritySafeCritical]
        public System.Collections.IEnumerator GetEnumerator()
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGet_NewEnum(this.pInterface, out ptr));
            if (ptr != IntPtr.Zero)
            {
                return new Enumerator<Page>(ptr);
            }
            return null;
        }

        /// <summary>
        /// Overwrites the caller's Page with a new wrapper for the page at Index, or with null when
        /// the native side returns a zero pointer; the incoming value is never read. A bad Index is
        /// reported only through the native HRESULT, which becomes an exception here.
        /// </summary>
        [SecuritySafeCritical]
        public void GetItem(int Index, ref Page Page)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetItem(this.pInterface, Index, out ptr));
            Page = (ptr == IntPtr.Zero) ? null : new Page(ptr, false);
        }

        /// <summary>
        /// Same pattern as GetItem: the out pointer is adopted without AddRef, and zero gives null.
        /// </summary>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetEngine(this.pInterface, out ptr));
            Engine = (ptr == IntPtr.Zero) ? null : new Engine(ptr, false);
        }

        [SecuritySafeCritical]
        public void GetDocument(out Document Document)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pGetDocument(this.pInterface, out ptr));
            Document = (ptr == IntPtr.Zero) ? null : new Document(ptr, false);
        }

        /// <summary>
        /// Converts Item with ToVariant, calls native Remove, then clears the Variant once the call
        /// has returned success.
        /// </summary>
        [SecuritySafeCritical]
        public void Remove(object Item)
        {
            Variant variant = ToVariant(Item);
            Marshal.ThrowExceptionForHR(this.pRemove(this.pInterface, variant));
            variant.Clear();
        }

        /// <summary>
        /// Both positions are converted before the call and both Variants are cleared after it
        /// returns.
        /// </summary>
        [SecuritySafeCritical]
        public void MoveAt(object OldPosition, object NewPosition)
        {
            Variant variant = ToVariant(OldPosition);
            Variant variant2 = ToVariant(NewPosition);
            Marshal.ThrowExceptionForHR(this.pMoveAt(this.pInterface, variant, variant2));
            variant.Clear();
            variant2.Clear();
        }

        [SecuritySafeCritical]
        public void SelectAll()
        {
            Marshal.ThrowExceptionForHR(this.pSelectAll(this.pInterface));
        }

        [SecuritySafeCritical]
        public void DeselectAll()
        {
            Marshal.ThrowExceptionForHR(this.pDeselectAll(this.pInterface));
        }

        /// <summary>
        /// A null Document is sent as IntPtr.Zero, and PageFlags and Mask are passed through
        /// unchanged. PageIndex is optional and is converted by Variant.ToVariant whatever its
        /// value.
        /// </summary>
        [SecuritySafeCritical]
        public void CopyPages(PAGESTATE PageFlags, PAGESTATE Mask, Document Document, [Optional] object PageIndex)
        {
            Variant variant = Variant.ToVariant(PageIndex);
            Marshal.ThrowExceptionForHR(this.pCopyPages(this.pInterface, PageFlags, Mask, (Document == null) ? IntPtr.Zero : Document.pInterface, variant));
            variant.Clear();
        }

        [SecuritySafeCritical]
        public void MovePages(PAGESTATE PageFlags, PAGESTATE Mask, Document Document, [Optional] object PageIndex)
        {
            Variant variant = Variant.ToVariant(PageIndex);
            Marshal.ThrowExceptionForHR(this.pMovePages(this.pInterface, PageFlags, Mask, (Document == null) ? IntPtr.Zero : Document.pInterface, variant));
            variant.Clear();
        }

        /// <summary>
        /// Passes the flag pair straight through; which pages it removes is decided entirely on the
        /// native side.
        /// </summary>
        [SecuritySafeCritical]
        public void RemovePages(PAGESTATE PageFlags, PAGESTATE Mask)
        {
            Marshal.ThrowExceptionForHR(this.pRemovePages(this.pInterface, PageFlags, Mask));
        }

        [SecuritySafeCritical]
        public void RemoveAllPages()
        {
            Marshal.ThrowExceptionForHR(this.pRemoveAllPages(this.pInterface));
        }

        /// <summary>
        /// Same Variant handling as CopyPages, but without a flag filter.
        /// </summary>
        [SecuritySafeCritical]
        public void CopyAllPages(Document Document, [Optional] object PageIndex)
        {
            Variant variant = Variant.ToVariant(PageIndex);
            Marshal.ThrowExceptionForHR(this.pCopyAllPages(this.pInterface, (Document == null) ? IntPtr.Zero : Document.pInterface, variant));
            variant.Clear();
        }

        [SecuritySafeCritical]
        public void MoveAllPages(Document Document, [Optional] object PageIndex)
        {
            Variant variant = Variant.ToVariant(PageIndex);
            Marshal.ThrowExceptionForHR(this.pMoveAllPages(this.pInterface, (Document == null) ? IntPtr.Zero : Document.pInterface, variant));
            variant.Clear();
        }

        /// <summary>
        /// Looks a page up by unique ID rather than position, and wraps the result the same way
        /// GetItem does.
        /// </summary>
        [SecuritySafeCritical]
        public void ItemByUniqueID(int ID, out Page Page)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR(this.pItemByUniqueID(this.pInterface, ID, out ptr));
            Page = (ptr == IntPtr.Zero) ? null : new Page(ptr, false);
        }

        /// <summary>
        /// Returns the count written by the native method; on a failing HRESULT the exception is
        /// thrown before num is returned.
        /// </summary>
        [SecuritySafeCritical]
        public int CountByState(PAGESTATE PageFlags, PAGESTATE Mask)
        {
            int num;
            Marshal.ThrowExceptionForHR(this.pCountByState(this.pInterface, PageFlags, Mask, out num));
            return num;
        }

        /// <summary>
        /// Returns the array produced by NativeSafeArrayMarshaler as received, without copying or
        /// checking it.
        /// </summary>
        [SecuritySafeCritical]
        public int[] Indices(PAGESTATE PageFlags, PAGESTATE Mask)
        {
            int[] numArray;
            Marshal.ThrowExceptionForHR(this.pIndices(this.pInterface, PageFlags, Mask, out numArray));
            return numArray;
        }

        [SecuritySafeCritical]
        public int[] UniqueIDs(PAGESTATE PageFlags, PAGESTATE Mask)
        {
            int[] numArray;
            Marshal.ThrowExceptionForHR(this.pUniqueIDs(this.pInterface, PageFlags, Mask, out numArray));
            return numArray;
        }

        [SecuritySafeCritical]
        public void SelectPages(PAGESTATE PageFlags, PAGESTATE Mask)
        {
            Marshal.ThrowExceptionForHR(this.pSelectPages(this.pInterface, PageFlags, Mask));
        }

        [SecuritySafeCritical]
        public void RemoveSelectedPages()
        {
            Marshal.ThrowExceptionForHR(this.pRemoveSelectedPages(this.pInterface));
        }

        /// <summary>
        /// Selected-page variant of CopyPages, with the same null-Document and Variant rules.
        /// </summary>
        [SecuritySafeCritical]
        public void CopySelectedPages(Document Document, [Optional] object PageIndex)
        {
            Variant variant = Variant.ToVariant(PageIndex);
            Marshal.ThrowExceptionForHR(this.pCopySelectedPages(this.pInterface, (Document == null) ? IntPtr.Zero : Document.pInterface, variant));
            variant.Clear();
        }

        [SecuritySafeCritical]
        public void MoveSelectedPages(Document Document, [Optional] object PageIndex)
        {
            Variant variant = Variant.ToVariant(PageIndex);
            Marshal.ThrowExceptionForHR(this.pMoveSelectedPages(this.pInterface, (Document == null) ? IntPtr.Zero : Document.pInterface, variant));
            variant.Clear();
        }

        /// <summary>
        /// Undo and Redo only forward to the native methods; CanUndo and CanRedo report whether
        /// they are available.
        /// </summary>
        [SecuritySafeCritical]
        public void Undo()
        {
            Marshal.ThrowExceptionForHR(this.pUndo(this.pInterface));
        }

        [SecuritySafeCritical]
        public void Redo()
        {
            Marshal.ThrowExceptionForHR(this.pRedo(this.pInterface));
        }

        /// <summary>
        /// Getter and setter use separate native slots. The setter passes the ID unchanged, and a
        /// value the native side rejects surfaces as an exception.
        /// </summary>
        public int ActivePageID
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                Marshal.ThrowExceptionForHR(this.pGetActivePageID(this.pInterface, out num));
                return num;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetActivePageID(this.pInterface, value));
            }
        }

        /// <summary>
        /// Index-based counterpart of ActivePageID, with the same get/set pattern.
        /// </summary>
        public int ActivePageIndex
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                Marshal.ThrowExceptionForHR(this.pGetActivePageIndex(this.pInterface, out num));
                return num;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(this.pSetActivePageIndex(this.pInterface, value));
            }
        }

        /// <summary>
        /// The native flag is -1 for true. The expression maps -1 to true and every other value,
        /// including 1, to false. For example, num = -1 gives 1 != 0, which is true, while num = 0
        /// gives 0 != 0, which is false.
        /// </summary>
        public bool CanRedo
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetCanRedo(this.pInterface, out num));
                return ((num == -1) ? 1 : 0) != 0;
            }
        }

        /// <summary>
        /// Same -1-means-true mapping as CanRedo.
        /// </summary>
        public bool CanUndo
        {
            [SecuritySafeCritical]
            get
            {
                short num;
                Marshal.ThrowExceptionForHR(this.pGetCanUndo(this.pInterface, out num));
                return ((num == -1) ? 1 : 0) != 0;
            }
        }

        /// <summary>
        /// Read from native code on every access and not cached, so it reflects the collection's
        /// current size.
        /// </summary>
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                Marshal.ThrowExceptionForHR(this.pGetCount(this.pInterface, out num));
                return num;
            }
        }

        /// <summary>
        /// Each add appends value to the multicast field and then calls Advise on the callback
        /// object. Each remove drops the last matching instance and then calls Unadvise. Adding
        /// null leaves the field unchanged but still calls Advise.
        /// </summary>
        public event PageStateChangedHandler OnPageStateChanged
        {
            add
            {
                // The handler is stored before Advise, so a notification that arrives right after
                // advising already finds it in the field.
                this.pPageStateChanged += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pPageStateChanged -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Same add/remove pattern; IPagesEvents.ActivePageChanged reads pActivePageChanged.
        /// </summary>
        public event ActivePageChangedHandler OnActivePageChanged
        {
            add
            {
                this.pActivePageChanged += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pActivePageChanged -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        public event StatisticsChangedHandler OnStatisticsChanged
        {
            add
            {
                this.pStatisticsChanged += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pStatisticsChanged -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        public event PageInsertedHandler OnPageInserted
        {
            add
            {
                this.pPageInserted += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pPageInserted -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        public event PageRemovedHandler OnPageRemoved
        {
            add
            {
                this.pPageRemoved += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pPageRemoved -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// The batch events deliver marshaled arrays that are shared among all handlers of one
        /// notification.
        /// </summary>
        public event PagesRemovedHandler OnPagesRemoved
        {
            add
            {
                this.pPagesRemoved += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pPagesRemoved -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        public event PageMovedHandler OnPageMoved
        {
            add
            {
                this.pPageMoved += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pPageMoved -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        public event PagesMovedHandler OnPagesMoved
        {
            add
            {
                this.pPagesMoved += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pPagesMoved -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        public event ImageChangedHandler OnImageChanged
        {
            add
            {
                this.pImageChanged += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pImageChanged -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Same pattern; handlers receive only the collection wrapper.
        /// </summary>
        public event PagesReorderedHandler OnPagesReordered
        {
            add
            {
                this.pPagesReordered += value;
                this.pIPagesEvents.Advise(this);
            }

            remove
            {
                this.pPagesReordered -= value;
                this.pIPagesEvents.Unadvise(this);
            }
        }

        /// <summary>
        /// Calls UnadviseAll and drops the callback object before base.Dispose. Because of the null
        /// check, a second Dispose goes straight to base.Dispose.
        /// </summary>
        [SecuritySafeCritical]
        public override void Dispose()
        {
            if (this.pIPagesEvents != null)
            {
                this.pIPagesEvents.UnadviseAll(this);
                this.pIPagesEvents = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Performs the same unadvise step when Dispose was never called. After Dispose the field
        /// is null, so this body does nothing.
        /// </summary>
        [SecuritySafeCritical]
        ~Pages()
        {
            if (this.pIPagesEvents != null)
            {
                this.pIPagesEvents.UnadviseAll(this);
                this.pIPagesEvents = null;
            }
            return;
        }
    }
}
