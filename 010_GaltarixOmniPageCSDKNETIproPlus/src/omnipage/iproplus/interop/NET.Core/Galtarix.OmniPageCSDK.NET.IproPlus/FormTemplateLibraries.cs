using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// The FormTemplateLibraries collection houses references to libraries of form templates that the
    /// end user has chosen to be available for use in classifying a page.
    /// </summary>
    /// <remarks>
    /// The end user, either through the Form Processing section of the Workspace tab in the
    /// Settings dialog or through the Form Library tab on the ribbon, specifies which form template
    /// libraries he wishes to make available for use in the automatic form-identification process. The
    /// user may choose to have them made available for one operation or for all operations on this
    /// machine. FormTemplateLibraries allows programmatic access to those form template libraries. Note
    /// that if you are programming exclusively for a specific engine, you should access its form
    /// template libraries through the FormTemplateLibraries property of that engine.
    /// </remarks>
    public class FormTemplateLibraries : CoClass, IEnumerable
    {
        #region Delegates

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 AddDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] String Name, out IntPtr FormTemplateLibrary);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetCountDelegate([In] IntPtr pInterface, out Int32 Count);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 GetItemDelegate([In] IntPtr pInterface, [In] Int32 Index, out IntPtr FormTemplateLibrary);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        /// <summary>
        /// The UniqueID crosses as a raw IntPtr, and this wrapper never reads what it points to.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 ItemByUniqueIDDelegate([In] IntPtr pInterface, [In] IntPtr ID, out IntPtr FormTemplateLibrary);

        /// <summary>
        ///     This is a delegate that will be taken by the OnLibraryAdded event.
        /// </summary>
        /// <param name="FormTemplateLibrary">[in] Is the FormTemplateLibrary that was added.</param>
        /// <param name="UniqueID">[in] The UniqueID of the library.</param>
        public delegate void LibraryAddedHandler(FormTemplateLibrary FormTemplateLibrary, IntPtr UniqueID);
        /// <summary>
        ///     This is a delegate that will be taken by the OnLibraryNameChanged event.
        /// </summary>
        /// <param name="FormTemplateLibrary">[in] The library whose name was changed.</param>
        /// <param name="UniqueID">[in] The UniqueID of the library.</param>
        /// <param name="Name">[in] The new name for the library.</param>
        public delegate void LibraryNameChangedHandler(FormTemplateLibrary FormTemplateLibrary, IntPtr UniqueID, String Name);
        /// <summary>
        ///     This is a delegate that will be taken by the OnLibraryRemoved event.
        /// </summary>
        /// <param name="FormTemplateLibrary">[in] The library that was removed.</param>
        /// <param name="UniqueID">[in] The UniqueID of the library.</param>
        public delegate void LibraryRemovedHandler(FormTemplateLibrary FormTemplateLibrary, IntPtr UniqueID);



        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 OpenDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] String Library, [In] IntPtr EmbeddingDocument, [In] IntPtr SettingManager, [In] Int16 Editable, out IntPtr FormTemplateLibrary);

        [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate Int32 RemoveAllDelegate([In] IntPtr pInterface);

	    [SuppressUnmanagedCodeSecurity]
        [EditorBrowsable(EditorBrowsableState.Never)]
	    internal delegate Int32 RemoveDelegate(
		    [In] IntPtr pInterface
		    , [In] Variant Item
	    );

	    #endregion

	    #region IFormTemplateLibraries interface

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
	    internal AddDelegate pAdd;
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal RemoveDelegate pRemove;
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal RemoveAllDelegate pRemoveAll;
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal OpenDelegate pOpen;
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal ItemByUniqueIDDelegate pItemByUniqueID;
	    #endregion

	    #region eventhandlers
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal LibraryAddedHandler pLibraryAdded;
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal LibraryRemovedHandler pLibraryRemoved;
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal LibraryNameChangedHandler pLibraryNameChanged;
	    #endregion

	    /// <summary>
	    /// The sink lives as long as this wrapper. It is set to null once its connections are
	    /// dropped in Dispose or the finalizer.
	    /// </summary>
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal IFormTemplateLibrariesEvents pIFormTemplateLibrariesEvents;
		#region TopLevel
		#region VTable
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		override internal VTable VTable => vtable;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();
		#endregion
		#region Constructors

		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="ptrinterface">A pointer to the interface.</param>
		/// <param name="addref">True if the interface should be (internally) AddRef'ed, false otherwise.</param>
		[SecuritySafeCritical]
		internal FormTemplateLibraries(IntPtr ptrinterface, Boolean addref)
		{
			pInterface = ptrinterface;

			IntPtr iptr = vtable.Initialize(this.pInterface, false);

			// Slots are read in native table order, which is not the order the delegates are
			// declared in: _NewEnum comes first and ItemByUniqueID last. Moving one line shifts
			// every later delegate onto the wrong entry.
			pGet_NewEnum = (Get_NewEnumDelegate)vtable.ReadFunction<Get_NewEnumDelegate>(ref iptr);
			pGetItem = (GetItemDelegate)vtable.ReadFunction<GetItemDelegate>(ref iptr);
			pGetCount = (GetCountDelegate)vtable.ReadFunction<GetCountDelegate>(ref iptr);
			pGetEngine = (GetEngineDelegate)vtable.ReadFunction<GetEngineDelegate>(ref iptr);
			pAdd = (AddDelegate)vtable.ReadFunction<AddDelegate>(ref iptr);
			pRemove = (RemoveDelegate)vtable.ReadFunction<RemoveDelegate>(ref iptr);
			pRemoveAll = (RemoveAllDelegate)vtable.ReadFunction<RemoveAllDelegate>(ref iptr);
			pOpen = (OpenDelegate)vtable.ReadFunction<OpenDelegate>(ref iptr);
			pItemByUniqueID = (ItemByUniqueIDDelegate)vtable.ReadFunction<ItemByUniqueIDDelegate>(ref iptr);

			// The same ownership rule applies as in other wrappers: false adopts the caller's
			// reference and true adds one.
			if (addref)
			{
				vtable.pAddRef(this.pInterface);
			}

			// Constructing the sink only records this wrapper. It is advised from the event add
			// accessors, not from here.
			pIFormTemplateLibrariesEvents = new IFormTemplateLibrariesEvents(this);
		}
		#endregion

		#region Methods

		/// <summary>
		/// This property returns an enumerator to enumerator over the FormTemplateLibraries collection.
		/// </summary>
		[SecuritySafeCritical]
        public IEnumerator GetEnumerator()
		{
			IntPtr __retval = IntPtr.Zero;
            Marshal.ThrowExceptionForHR(
			    pGet_NewEnum(
				    this.pInterface
				    , out __retval
				    )
			    );
			// This yields null rather than an empty enumerator when the native side returns no
			// pointer.
			return
            (
				__retval == IntPtr.Zero ? null : new Enumerator<FormTemplateLibrary>(__retval)
			);
		}
        /// <summary>
        /// This method returns the FormTemplateLibrary object at the specified index of the
        /// FormTemplateLibraries collection.
        /// </summary>
        /// <param name="Index">[in] The index of the FormTemplateLibrary object to return.</param>
        /// <param name="FormTemplateLibrary">[out] A FormTemplateLibrary object.</param>
        [SecuritySafeCritical]
        public void GetItem(Int32 Index, out FormTemplateLibrary FormTemplateLibrary)
		{
			IntPtr __out_FormTemplateLibrary = IntPtr.Zero;

            Marshal.ThrowExceptionForHR(
			    pGetItem(
				    this.pInterface
				    , Index
				    , out __out_FormTemplateLibrary
				    )
			    );

            // Out pointers arrive already AddRef'd by the callee, so the wrapper adopts that
            // reference (false) instead of adding another. The same rule holds for Engine, Add,
            // Open and ItemByUniqueID below.
            FormTemplateLibrary =
				__out_FormTemplateLibrary == IntPtr.Zero ? null : new FormTemplateLibrary(__out_FormTemplateLibrary, false);
		}
        /// <summary>
        /// This method returns the Engine to which a collection of form template libraries
        /// belongs.
        /// </summary>
        /// <param name="Engine">[out] An Engine object.</param>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
		{
			IntPtr __out_Engine = IntPtr.Zero;

            Marshal.ThrowExceptionForHR(
			    pGetEngine(
				    this.pInterface
				    , out __out_Engine
				    )
			    );
            Engine =
				__out_Engine == IntPtr.Zero ? null : new Engine(__out_Engine, false);

		}
        /// <summary>
        /// This method adds a library of form templates to the FormTemplateLibraries collection.
        /// </summary>
        /// <param name="Name">[in] This is the name of the library to be added to the collection. This
        /// may either be a fully-qualified file path or the UniqueID of a library. The file extension
        /// for a library file is <c>.msfl</c>.</param>
        /// <param name="FormTemplateLibrary">[out] This is the FormTemplateLibrary object added to the
        /// collection.</param>
        [SecuritySafeCritical]
        public void Add(String Name, out FormTemplateLibrary FormTemplateLibrary)
        { 
			IntPtr __out_FormTemplateLibrary = IntPtr.Zero;

            Marshal.ThrowExceptionForHR(
			    pAdd(
				    this.pInterface
				    , Name
				    , out __out_FormTemplateLibrary
				    )
			    );
            FormTemplateLibrary =
				__out_FormTemplateLibrary == IntPtr.Zero ? null : new FormTemplateLibrary(__out_FormTemplateLibrary, false);

		}
		/// <summary>
		/// This method removes the specified FormTemplateLibrary or its corresponding library file
		/// name from the FormTemplateLibraries collection.
		/// </summary>
		/// <param name="Item">[in] This may be either the UniqueID of form template library or library file name (which can
		/// be either a path or just a filename), or else the form template library itself.</param>
		[SecuritySafeCritical]
        public void Remove(Object Item)
        {
	        // Item goes over as a Variant so that one native slot can accept a UniqueID, a file
	        // name or a library object.
	        var __in_Item = ToVariant( Item );

			Marshal.ThrowExceptionForHR(
			    pRemove(
				    this.pInterface
				    , __in_Item
				    )
			    );

			// The Variant is cleared only after the native call has returned, because the callee
			// reads it during the call.
			__in_Item.Clear();
		}
        /// <summary>
        /// This method removes all FormTemplateLibrary objects from the FormTemplateLibraries collection.
        /// </summary>
        [SecuritySafeCritical]
        public void RemoveAll()
		{

            Marshal.ThrowExceptionForHR(
			    pRemoveAll(
				    this.pInterface
				    )
			    );
		}

        /// <summary>
        /// Opens a library of form templates and returns an object representing that library.
        /// </summary>
        /// <param name="Library">[in] This is the name of the library to be added to the collection. This may either be a fully-qualified file path or the UniqueID of a library. The file extension for a library file is .esfl.</param>
        /// <param name="FormTemplateLibrary">[out] Upon success, this will point to the opened FormTemplateLibrary object.</param>
        /// <param name="EmbeddingDocument">[in] This is an optional parameter that can be used to provide a default Document (ImageFile) representation for any FormTemplate objects contained within the Library.</param>
        /// <param name="SettingManager">[in] This is an optional parameter that can be used to provide a default SettingManager for any FormTemplate objects contained within the Library.</param>
        /// <param name="Editable">[in] Specifies whether or not the opened Library's contents should be editable.</param>
        [SecuritySafeCritical]
        public void Open(String Library, [Optional, DefaultParameterValue(null)] Document EmbeddingDocument, [Optional, DefaultParameterValue(null)] SettingManager SettingManager, [Optional, DefaultParameterValue(false)] Boolean Editable, out FormTemplateLibrary FormTemplateLibrary)
		{
			IntPtr __out_FormTemplateLibrary = IntPtr.Zero;

            // Optional objects that are null go over as null interface pointers. Objects that are
            // given pass their pointer without an extra reference, so they must stay alive for the
            // call. Editable goes over as a 16-bit -1 for true and 0 for false (VARIANT_BOOL
            // style), not as the 4-byte BOOL used by default Boolean marshaling.
            Marshal.ThrowExceptionForHR(
			    pOpen(
				    this.pInterface
				    , Library
				    , EmbeddingDocument == null ? IntPtr.Zero : EmbeddingDocument.pInterface
				    , SettingManager == null ? IntPtr.Zero : SettingManager.pInterface
				    , Editable ? (Int16)(-1) : (Int16)0
				    , out __out_FormTemplateLibrary
				    )
			    );
            FormTemplateLibrary =
				__out_FormTemplateLibrary == IntPtr.Zero ? null : new FormTemplateLibrary(__out_FormTemplateLibrary, false);
		}

        /// <summary>
        /// This method returns the FormTemplateLibrary for the specified UniqueID.
        /// </summary>
        /// <param name="ID">[in] The UniqueID of the library.</param>
        /// <param name="FormTemplateLibrary">[out] The FormTemplateLibrary.</param>
        [SecuritySafeCritical]
        public void ItemByUniqueID(IntPtr ID, out FormTemplateLibrary FormTemplateLibrary)
		{
			IntPtr __out_FormTemplateLibrary = IntPtr.Zero;

            Marshal.ThrowExceptionForHR(
			    pItemByUniqueID(
				    this.pInterface
				    , ID
				    , out __out_FormTemplateLibrary
				    )
			    );
            FormTemplateLibrary =
				__out_FormTemplateLibrary == IntPtr.Zero ? null : new FormTemplateLibrary(__out_FormTemplateLibrary, false);
		}
        #endregion
        #region public properties

        /// <summary>
        /// This property returns the number of FormTemplateLibrary objects in the FormTemplateLibraries collection.
        /// </summary>
        public Int32 Count
        {
            [SecuritySafeCritical]
            get
            {

                Int32 __retval = 0;

                Marshal.ThrowExceptionForHR(
                    pGetCount(
                        this.pInterface
                        , out __retval
                    )
                );
                return __retval;
            }
        }
		#endregion

		#region Events
		/// <summary>
		///	This function will fire every time a Library is added.
		/// </summary>
		public event LibraryAddedHandler OnLibraryAdded
		{
			// The handler is stored before Advise, so a callback that arrives as soon as the sink
			// is connected already finds it.
			add { pLibraryAdded += value; pIFormTemplateLibrariesEvents.Advise(this); }
			remove { pLibraryAdded -= value; pIFormTemplateLibrariesEvents.Unadvise(this); }
		}
		/// <summary>
		///	This function will fire every time a Library is removed.
		/// </summary>
		public event LibraryRemovedHandler OnLibraryRemoved
		{
			add { pLibraryRemoved += value; pIFormTemplateLibrariesEvents.Advise(this); }
			remove { pLibraryRemoved -= value; pIFormTemplateLibrariesEvents.Unadvise(this); }
		}
		/// <summary>
		///	This function will fire every time the Name property of a Library is changed.
		/// </summary>
		public event LibraryNameChangedHandler OnLibraryNameChanged
		{
			add { pLibraryNameChanged += value; pIFormTemplateLibrariesEvents.Advise(this); }
			remove { pLibraryNameChanged -= value; pIFormTemplateLibrariesEvents.Unadvise(this); }
		}
		#endregion

		/// <summary>
		/// Dispose resources.
		/// </summary>
		[SecuritySafeCritical]
		public override void Dispose()
		{
			// Nulling the field makes a second Dispose, and the finalizer, skip UnadviseAll.
			if (pIFormTemplateLibrariesEvents != null)
			{
				pIFormTemplateLibrariesEvents.UnadviseAll(this);
				pIFormTemplateLibrariesEvents = null;
			}

			// This stays after UnadviseAll so the sink is disconnected before the base class
			// disposes.
			base.Dispose();
		}

		/// <summary>
		/// Finalizer.
		/// </summary>
		[SecuritySafeCritical]
		~FormTemplateLibraries()
		{
			// The finalizer only tears down the event connection and does not call base.Dispose.
			if (pIFormTemplateLibrariesEvents != null)
			{
				pIFormTemplateLibrariesEvents.UnadviseAll(this);
				pIFormTemplateLibrariesEvents = null;
			}
		}



		#region IFormTemplateLibrariesEvents Impl

		/// <summary>
		/// The Guid names the events interface that this sink implements.
		/// </summary>
		[Guid("9CB8C621-F4CF-49C1-A6D3-5EA2190F568A")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal class IFormTemplateLibrariesEvents : Callback
        {
			#region VTable
	        /// <summary>
	        /// The fields are laid out in sequence and form the sink's native method table. The
	        /// three IUnknown slots come first, then the event slots in the order Added, Removed,
	        /// NameChanged. That order differs from the delegate declarations below and must not be
	        /// rearranged.
	        /// </summary>
	        internal struct VTABLE : IVTable
	        {
		        public void SetQueryInterface(IntPtr ptr) { pQueryInterface = ptr; }
		        public void SetAddRef(IntPtr ptr) { pAddRef = ptr; }
		        public void SetRelease(IntPtr ptr) { pRelease = ptr; }
		        public IntPtr pQueryInterface;
		        public IntPtr pAddRef;
		        public IntPtr pRelease;
		        public IntPtr pLibraryAdded;
		        public IntPtr pLibraryRemoved;
		        public IntPtr pLibraryNameChanged;
	        }

	        /// <summary>
	        ///     This event handler is fired when the Library is added.
	        /// </summary>
	        /// <param name="pInterface"></param>
	        /// <param name="FormTemplateLibrary">[in] The FormTemplateLibrary that was added.</param>
	        /// <param name="UniqueID">[in] The UniqueID of the Library that was added.</param>
	        /// <returns></returns>
	        [SuppressUnmanagedCodeSecurity]
	        internal delegate Int32 LibraryAddedDelegate(
		        [In] IntPtr pInterface
		        , [In] IntPtr FormTemplateLibrary
		        , [In] IntPtr UniqueID
	        );
	        /// <summary>
	        ///     This event handler fires when the Name property of a library is changed.
	        /// </summary>
	        /// <param name="pInterface"></param>
	        /// <param name="FormTemplateLibrary">[in] The FormtemplateLibrary whose name was changed.</param>
	        /// <param name="UniqueID">[in] The UniqueID of the Library.</param>
	        /// <param name="Name">[in] The new Name of the library.</param>
	        /// <returns></returns>
	        [SuppressUnmanagedCodeSecurity]
	        internal delegate Int32 LibraryNameChangedDelegate(
		        [In] IntPtr pInterface
		        , [In] IntPtr FormTemplateLibrary
		        , [In] IntPtr UniqueID
		        , [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] String Name
	        );
	        /// <summary>
	        /// This event handler fires when the library is removed.
	        /// </summary>
	        /// <param name="pInterface"></param>
	        /// <param name="FormTemplateLibrary">[in] The Library that was removed.</param>
	        /// <param name="UniqueID">[in] The UniqueID of the Library that was removed.</param>
	        /// <returns></returns>
	        [SuppressUnmanagedCodeSecurity]
	        internal delegate Int32 LibraryRemovedDelegate(
		        [In] IntPtr pInterface
		        , [In] IntPtr FormTemplateLibrary
		        , [In] IntPtr UniqueID
	        );
			#endregion

			#region Implemented members

	        /// <summary>
	        /// These fields keep the delegates reachable. A pointer from
	        /// GetFunctionPointerForDelegate is valid only while its delegate is alive, and native
	        /// code may call it at any time after advising.
	        /// </summary>
	        internal LibraryAddedDelegate pLibraryAdded = null;
	        internal LibraryNameChangedDelegate pLibraryNameChanged = null;
	        internal LibraryRemovedDelegate pLibraryRemoved = null;


	        /// <summary>
	        /// This reference is weak so the sink does not keep the collection wrapper reachable.
	        /// Once the wrapper has been collected, callbacks find no target and simply return 0.
	        /// </summary>
	        internal WeakReference<FormTemplateLibraries> pParent;

            /// <summary>
            ///     This event handler is fired when the Library is added.
            /// </summary>
            /// <param name="pInterface"></param>
            /// <param name="__in_FormTemplateLibrary">[in] The FormTemplateLibrary that was added.</param>
            /// <param name="__in_UniqueID">[in] The UniqueID of the Library that was added.</param>
            /// <returns></returns>
	        internal Int32 LibraryAdded(
		        [In] IntPtr pInterface
		        , [In] IntPtr __in_FormTemplateLibrary
		        , [In] IntPtr __in_UniqueID
	        )
	        {
		        FormTemplateLibraries __parent = null;
		        {
			        // If the wrapper has been collected, TryGetTarget leaves __parent null and the
			        // dispatch below is skipped.
			        pParent.TryGetTarget(out __parent);
		        }

		        if ((__parent != null) && (__parent.pLibraryAdded != null))
		        {
					// GetInvocationList takes a snapshot, so handlers added or removed during
					// dispatch do not change this round.
					foreach (Delegate __next in __parent.pLibraryAdded.GetInvocationList())
					{
						if (__next != null)
						{
							// Each handler gets its own wrapper, built with addref true because an
							// incoming pointer is only borrowed for the duration of the call. A
							// handler's exception is swallowed so later handlers still run and
							// nothing propagates back into native code.
							try
							{
								((LibraryAddedHandler)__next).Invoke(
									__in_FormTemplateLibrary == IntPtr.Zero ? null : new FormTemplateLibrary(__in_FormTemplateLibrary, true)
									, __in_UniqueID
								);
							}
							catch
							{
							}
						}
					}
		        }
		        // This always returns S_OK, whether or not any handler ran or threw.
		        return 0;
	        }

            /// <summary>
            ///     This event handler fires when the Name property of a library is changed.
            /// </summary>
            /// <param name="pInterface"></param>
            /// <param name="__in_FormTemplateLibrary">[in] The FormtemplateLibrary whose name was changed.</param>
            /// <param name="__in_UniqueID">[in] The UniqueID of the Library.</param>
            /// <param name="__in_Name">[in] The new Name of the library.</param>
            /// <returns></returns>
	        internal Int32 LibraryNameChanged(
		        [In] IntPtr pInterface
		        , [In] IntPtr __in_FormTemplateLibrary
		        , [In] IntPtr __in_UniqueID
		        , [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] String __in_Name
	        )
	        {
		        FormTemplateLibraries __parent = null;
		        {
			        pParent.TryGetTarget(out __parent);
		        }

		        if ((__parent != null) && (__parent.pLibraryNameChanged != null))
		        {
					// Dispatch works as in LibraryAdded: a snapshot of handlers, a fresh AddRef'd
					// wrapper per handler, and exceptions swallowed.
					foreach (Delegate __next in __parent.pLibraryNameChanged.GetInvocationList())
					{
						if (__next != null)
						{
							try
							{
								((LibraryNameChangedHandler)__next).Invoke(
									__in_FormTemplateLibrary == IntPtr.Zero ? null : new FormTemplateLibrary(__in_FormTemplateLibrary, true)
									, __in_UniqueID
									, __in_Name
								);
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
            /// This event handler fires when the library is removed.
            /// </summary>
            /// <param name="pInterface"></param>
            /// <param name="__in_FormTemplateLibrary">[in] The Library that was removed.</param>
            /// <param name="__in_UniqueID">[in] The UniqueID of the Library that was removed.</param>
            /// <returns></returns>
	        internal Int32 LibraryRemoved(
		        [In] IntPtr pInterface
		        , [In] IntPtr __in_FormTemplateLibrary
		        , [In] IntPtr __in_UniqueID
	        )
	        {
		        FormTemplateLibraries __parent = null;
		        {
			        pParent.TryGetTarget(out __parent);
		        }

		        if ((__parent != null) && (__parent.pLibraryRemoved != null))
		        {
					// Dispatch works as in LibraryAdded: a snapshot of handlers, a fresh AddRef'd
					// wrapper per handler, and exceptions swallowed.
					foreach (Delegate __next in __parent.pLibraryRemoved.GetInvocationList())
					{
						if (__next != null)
						{
							try
							{
								((LibraryRemovedHandler)__next).Invoke(
									__in_FormTemplateLibrary == IntPtr.Zero ? null : new FormTemplateLibrary(__in_FormTemplateLibrary, true)
									, __in_UniqueID
								);
							}
							catch
							{
							}
						}
					}
		        }
		        return 0;
	        }
			#endregion


	        /// <summary>
	        /// The constructor only records the parent, and the native table is built later in
	        /// CreateInterface.
	        /// </summary>
	        [SecuritySafeCritical]
            internal IFormTemplateLibrariesEvents(FormTemplateLibraries parent)
	        {
		        pParent = new WeakReference<FormTemplateLibraries>(parent);
	        }

	        [SecuritySafeCritical]
	        internal override void CreateInterface()
	        {
		        VTABLE vtable = new VTABLE();

		        // Each delegate is stored in a field before its pointer is taken. Holding it in a
		        // local would let the collector reclaim it while native code still holds the
		        // pointer.
		        pLibraryAdded = LibraryAdded;
		        vtable.pLibraryAdded = Marshal.GetFunctionPointerForDelegate(pLibraryAdded);

		        pLibraryRemoved = LibraryRemoved;
		        vtable.pLibraryRemoved = Marshal.GetFunctionPointerForDelegate(pLibraryRemoved);

		        pLibraryNameChanged = LibraryNameChanged;
		        vtable.pLibraryNameChanged = Marshal.GetFunctionPointerForDelegate(pLibraryNameChanged);

		        CreateInterface<VTABLE>(vtable);
	        }
        }
        #endregion
        #endregion
    }
}
