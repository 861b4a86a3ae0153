using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Document Classifier Project Class Interface
	/// </summary>
    public class DocumentClassifierClass : CoClass, System.Collections.IEnumerable
    {
        #region Virtual Table

        /// <summary>
        /// Each slot field holds a delegate bound to one native interface method. The attributes
        /// hide these from IntelliSense and from debugger windows, so callers go through the public
        /// members below.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetProjectDelegate pGetProject;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetEditableDelegate pGetEditable;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetUniqueIDDelegate pGetUniqueID;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetNameDelegate pGetName;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SetNameDelegate pSetName;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetHiddenDelegate pGetHidden;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SetHiddenDelegate pSetHidden;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetAttributesDelegate pGetAttributes;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetWarningsDelegate pGetWarnings;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetNGramsDelegate pGetNGrams;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SetNGramsDelegate pSetNGrams;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal GetAttributeDelegate pGetAttribute;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SetAttributeDelegate pSetAttribute;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal RemoveDelegate pRemove;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal ItemByUniqueIDDelegate pItemByUniqueID;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal AddFileDelegate pAddFile;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal AddImageDelegate pAddImage;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal AddPageDelegate pAddPage;

        /// <summary>
        /// Subscriber lists for the two events. The events object reads them through a weak
        /// reference to this wrapper when native code raises a notification.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal DocumentAddedHandler pDocumentAdded;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal DocumentRemovedHandler pDocumentRemoved;

        /// <summary>
        /// A single sink serves both events, so Advise and Unadvise calls made from either event go
        /// to this one object.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IDocumentClassifierClassEvents pIDocumentClassifierClassEvents;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal override VTable VTable { get { return vtable; } }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        #endregion

        #region .ctor

        /// <summary>
        /// When addref is false, the wrapper adopts a reference the caller already owns, as with
        /// pointers returned through COM out parameters. When it is true, the wrapper takes its own
        /// reference, as required for pointers that are only borrowed for the length of a call.
        /// </summary>
        [SecuritySafeCritical]
        internal DocumentClassifierClass(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;

            		// p starts at the first slot after the ones Initialize handles itself. Each
            		// ReadFunction call below reads the slot at p through the ref parameter.
            		IntPtr p = vtable.Initialize(pInterface, false);
            		
            // The read order must match the native interface's method order exactly. Inserting,
            // removing or swapping a line binds every later delegate to the wrong native function.
            pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref p);
			pGetItem = vtable.ReadFunction<GetItemDelegate>(ref p);
			pGetCount = vtable.ReadFunction<GetCountDelegate>(ref p);
			pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref p);
			pGetProject = vtable.ReadFunction<GetProjectDelegate>(ref p);
			pGetEditable = vtable.ReadFunction<GetEditableDelegate>(ref p);
			pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref p);
			pGetName = vtable.ReadFunction<GetNameDelegate>(ref p);
			pSetName = vtable.ReadFunction<SetNameDelegate>(ref p);
			pGetHidden = vtable.ReadFunction<GetHiddenDelegate>(ref p);
			pSetHidden = vtable.ReadFunction<SetHiddenDelegate>(ref p);
			pGetAttributes = vtable.ReadFunction<GetAttributesDelegate>(ref p);
			pGetWarnings = vtable.ReadFunction<GetWarningsDelegate>(ref p);
			pGetNGrams = vtable.ReadFunction<GetNGramsDelegate>(ref p);
			pSetNGrams = vtable.ReadFunction<SetNGramsDelegate>(ref p);
			pGetAttribute = vtable.ReadFunction<GetAttributeDelegate>(ref p);
			pSetAttribute = vtable.ReadFunction<SetAttributeDelegate>(ref p);
			pRemove = vtable.ReadFunction<RemoveDelegate>(ref p);
			pItemByUniqueID = vtable.ReadFunction<ItemByUniqueIDDelegate>(ref p);
			pAddFile = vtable.ReadFunction<AddFileDelegate>(ref p);
			pAddImage = vtable.ReadFunction<AddImageDelegate>(ref p);
			pAddPage = vtable.ReadFunction<AddPageDelegate>(ref p);
			// The extra reference is taken only after all slots are read, so a failed read leaves
			// no reference taken.
			if (addref)
				vtable.pAddRef(pInterface);
			// The event sink is created last, once the vtable is filled. It holds this wrapper
			// only weakly.
			pIDocumentClassifierClassEvents = new IDocumentClassifierClassEvents(this);
        }

        #endregion

        #region Properties

        #region Property:NewEnum

		[SecuritySafeCritical]
		public System.Collections.IEnumerator GetEnumerator()
		{
			IntPtr _ptr;
			// ThrowExceptionForHR throws only for failure HRESULTs. Success codes other than zero
			// pass through silently.
			Marshal.ThrowExceptionForHR(pGet_NewEnum(this.pInterface, out _ptr));
			// A null native enumerator gives a null IEnumerator here, not an empty one.
			return _ptr == IntPtr.Zero ? null : new Enumerator<DocumentClassifierDocument>(_ptr);
		}

		#endregion


        #region Property:Document

        /// <summary>
        /// This method provides access to all the DocumentClassifierDocument
		/// objects currently known by this project. 
        /// </summary>
        [SecuritySafeCritical]
		public void GetItem(int Index, out DocumentClassifierDocument Document)
		{
			IntPtr _ptr;
			Marshal.ThrowExceptionForHR(pGetItem(this.pInterface, Index, out _ptr));
			// The out pointer already carries a reference for the caller, so the wrapper adopts it
			// with addref false. The same rule applies to every out-pointer wrapper in this class.
			Document = (_ptr == IntPtr.Zero) ? null : new DocumentClassifierDocument(_ptr, false);
		}

        #endregion

        #region Property:Count

        /// <summary>
        /// This property returns a value indicating the number
		/// of DocumentClassifierDocument objects in this project. 
        /// </summary>
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                int Value;
                Marshal.ThrowExceptionForHR(pGetCount(this.pInterface, out Value));
				return Value;
            }
        }

		#endregion

        #region Property:Engine

        /// <summary>
        /// This property allows access to the
		/// Engine object this recognition project is based on. 
        /// </summary>
        [SecuritySafeCritical]
		public void GetEngine(out Engine Engine)
		{
			IntPtr _ptr;
			Marshal.ThrowExceptionForHR(pGetEngine(this.pInterface, out _ptr));
			Engine = (_ptr == IntPtr.Zero) ? null : new Engine(_ptr, false);
		}

        #endregion

        #region Property:Project

        /// <summary>
        /// This property returns the DocumentClassifierProject
		/// object that contains this DocumentClassifierClass object. 
        /// </summary>
        [SecuritySafeCritical]
		public void GetProject(out DocumentClassifierProject Project)
		{
			IntPtr _ptr;
			Marshal.ThrowExceptionForHR(pGetProject(this.pInterface, out _ptr));
			Project = (_ptr == IntPtr.Zero) ? null : new DocumentClassifierProject(_ptr, false);
		}

        #endregion

        #region Method:Equals

        /// <summary>
        /// Tests to see if two Classifier Classes are identical.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
			var DocumentClassifierClass = obj as DocumentClassifierClass;
			// Equality goes by the native UniqueID, not by wrapper identity. Two wrappers built
			// around the same native class therefore compare equal. Each comparison makes a native
			// call for both sides.
			return (DocumentClassifierClass != null && (IntPtr)DocumentClassifierClass.UniqueID == this.UniqueID);
        }

        #endregion

        #region Method:GetHashCode

        /// <summary>
        /// Returns a unique hash code for this Classifier Class.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
			// The hash uses the same UniqueID as Equals, which keeps equal objects hashing alike.
			// Every call goes to the native side.
			return UniqueID.GetHashCode();
		}

        #endregion

		#region Property:GetNGrams

		/// <summary>
		/// Get N-Grams from the current class
		/// </summary>
		[SecuritySafeCritical]
		public DCNGRAM[] GetNGrams(LANGUAGES Language)
		{
			DCNGRAM[] Values;
			Marshal.ThrowExceptionForHR(pGetNGrams(this.pInterface, Language, out Values));
			return Values;
		}

		#endregion

		#region Property:SetNGrams

		/// <summary>
		/// Set N-Grams in the current class
		/// </summary>
		[SecuritySafeCritical]
		public void SetNGrams(LANGUAGES Language, DCNGRAM[] NGrams)
		{
			// The array goes through DCNGRAMArrayMarshaler for the length of the call.
			Marshal.ThrowExceptionForHR(pSetNGrams(this.pInterface, Language, NGrams));
		}

		#endregion


        #region Property:Hidden

        /// <summary>
        /// A 'true' value in this property indicates that the class should not be seen
		/// externally or exported, but will behave normally as part of the classifier recognition
		/// process.  This is generally used for automatic inter-class separator classes
		/// in certain advanced classifier projects.
        /// </summary>
        public bool Hidden
        {
            [SecuritySafeCritical]
            get
            {
                short Value;
                Marshal.ThrowExceptionForHR(pGetHidden(this.pInterface, out Value));
				// The native flag is a COM VARIANT_BOOL, where true is -1. Only -1 reads as true
				// here, so any other nonzero value reads as false.
				return (Value==-1);
            }
            [SecuritySafeCritical]
            set
            {
                // Writes -1 for true and 0 for false, following VARIANT_BOOL.
                Marshal.ThrowExceptionForHR(pSetHidden(this.pInterface, (short)(value ? -1 : 0)));
            }
        }

        #endregion


        #region Property:Name

        /// <summary>
        /// This property gets or sets the name of this DocumentClassifierClass.
        /// </summary>
        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                string Value;
                Marshal.ThrowExceptionForHR(pGetName(this.pInterface, out Value));
				return Value;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(pSetName(this.pInterface, value));
            }
        }

        #endregion


        #region Method:GetAttribute

        /// <summary>
        /// This method provides external applications with DocumentClassifierClass
		/// attributes. Attributes are name/value pairs that allow for customization of
		/// specific classifier operations.  Please refer to your SDK documentation to
		/// obtain information about supported attributes, values and their operation.
        /// </summary>
        [SecuritySafeCritical]
		public string GetAttribute(string Key)
		{
			string Value;
			Marshal.ThrowExceptionForHR(pGetAttribute(this.pInterface, Key, out Value));
			return Value;
		}

        #endregion

        #region Method:SetAttribute

        /// <summary>
        /// This method provides external applications with DocumentClassifierClass
		/// attributes. Attributes are name/value pairs that allow for customization of
		/// specific classifier operations.  Please refer to your SDK documentation to
		/// obtain information about supported attributes, values and their operation.
        /// </summary>
        [SecuritySafeCritical]
		public void SetAttribute(string Key, string Value)
		{
			Marshal.ThrowExceptionForHR(pSetAttribute(this.pInterface, Key, Value));
		}

        #endregion

        #region Method:Remove

        /// <summary>
        /// This method allows the removal of a DocumentClassifierDocument from the project.
        /// </summary>
        [SecuritySafeCritical]
		public void Remove(object IndexOrDocument)
		{
			// ToVariant decides how an index or a document object is encoded. The native side
			// tells the two apart by the variant's type.
			Variant variant = ToVariant(IndexOrDocument);
			Marshal.ThrowExceptionForHR(pRemove(this.pInterface, variant));
			// Releases whatever ToVariant put into the variant, once the native call has returned.
			variant.Clear();
		}

		#endregion


        #region Method:ItemByUniqueID

        /// <summary>
        /// This method provides access to DocumentClassifierDocument objects within
		/// the project by searching for their UniqueID value.
        /// </summary>
        [SecuritySafeCritical]
		public void ItemByUniqueID(IntPtr ID, out DocumentClassifierDocument Document)
		{
			IntPtr _ptr;
			Marshal.ThrowExceptionForHR(pItemByUniqueID(this.pInterface, ID, out _ptr));
			Document = (_ptr == IntPtr.Zero) ? null : new DocumentClassifierDocument(_ptr, false);
		}

        #endregion

        #region Method:AddFile
        /// <summary>
        /// This method allows for the addition of an image file to the classifier project.  
		/// A DocumentClassifierDocument object is returned that will contain the resulting 
		/// classifier lines upon completion of a classifier buildup or recognition.
        /// </summary>
        [SecuritySafeCritical]
		public void AddFile(string File, int Page, out DocumentClassifierDocument Document)
		{
			IntPtr _ptr;
			Marshal.ThrowExceptionForHR(pAddFile(this.pInterface, File, Page, out _ptr));
			Document = (_ptr == IntPtr.Zero) ? null : new DocumentClassifierDocument(_ptr, false);
		}

        #endregion

        #region Method:AddImage
        /// <summary>
        /// This method allows for the addition of another image to the classifier project.  
		/// A DocumentClassifierDocument object is returned that will contain the resulting 
		/// classifier lines upon completion of a classifier buildup or recognition.
        /// </summary>
        [SecuritySafeCritical]
		public void AddImage(ImageFile File, int Page, out DocumentClassifierDocument Document)
		{
			IntPtr _ptr;
			// A null ImageFile becomes a null interface pointer. The native method decides whether
			// to accept it, and a failure HRESULT surfaces as an exception.
			Marshal.ThrowExceptionForHR(pAddImage(this.pInterface, File==null ? IntPtr.Zero : File.pInterface, Page, out _ptr));
			Document = (_ptr == IntPtr.Zero) ? null : new DocumentClassifierDocument(_ptr, false);
		}

        #endregion

        #region Method:AddPage
        
        /// <summary>
        /// This method allows for the addition of another page object to the classifier project.  
		/// A DocumentClassifierDocument object is returned that will contain the resulting 
		/// classifier lines upon completion of a classifier buildup or recognition.
        /// </summary>
        [SecuritySafeCritical]
		public void AddPage(Page Page, out DocumentClassifierDocument Document)
		{
			IntPtr _ptr;
			// A null Page becomes a null interface pointer in the same way, and the native method
			// decides whether to accept it.
			Marshal.ThrowExceptionForHR(pAddPage(this.pInterface, Page==null ? IntPtr.Zero : Page.pInterface, out _ptr));
			Document = (_ptr == IntPtr.Zero) ? null : new DocumentClassifierDocument(_ptr, false);
		}

		#endregion


        #region Property:Attributes

        /// <summary>
        /// This method provides external applications with DocumentClassifierClass
		/// attributes. Attributes are name/value pairs that allow for customization of
		/// specific classifier operations.  Please refer to your SDK documentation to
		/// obtain information about supported attributes, values and their operation.
        /// </summary>
        public DCATTRIBUTE[] Attributes
        {
            [SecuritySafeCritical]
            get
            {
                DCATTRIBUTE[] awAttributes;
                Marshal.ThrowExceptionForHR(pGetAttributes(this.pInterface, out awAttributes));
				return awAttributes;
            }
        }

        #endregion


        #region Method:GetEditable
        /// <summary>
        /// This property returns a value indicating whether the internal engine
		/// representation of this class has been detached from the engine.  
        /// </summary>
        public bool Editable
        {
            [SecuritySafeCritical]
            get
            {
                short Value;
				Marshal.ThrowExceptionForHR(pGetEditable(this.pInterface, out Value));
				// VARIANT_BOOL as with Hidden: only -1 counts as true.
				return (Value==-1);
            }
		}

        #endregion


        #region Method:UniqueID

        /// <summary>
        /// This method returns a unique value valid during the current object session
		/// that can be used to identify the individual DocumentClassifierClass object uniquely.
        /// </summary>
        public IntPtr UniqueID
        {
            [SecuritySafeCritical]
            get
            {
                IntPtr Value;
                Marshal.ThrowExceptionForHR(pGetUniqueID(this.pInterface, out Value));
                // The value is an opaque handle. It is meant for comparison and lookup through
                // ItemByUniqueID, not for dereferencing.
                return Value;
            }
        }

        #endregion


        #region Property:Warnings
        /// <summary>
        /// This method provides external applications with DocumentClassifierClass
		/// classifier warnings. These include messages indicating if the classifier class
		/// is unable to be recognized as effectively as normal.  Please refer to your
		/// documentation for descriptions of the warnings.
        /// </summary>
        public string[] Warnings
        {
            [SecuritySafeCritical]
            get
            {
				string[] Values;
				Marshal.ThrowExceptionForHR(pGetWarnings(this.pInterface, out Values));
				return Values;
            }
        }

        #endregion

        #endregion


        /// <summary>
		/// Called when a document has been added to or removed from the document set that was used to build the classifier project.
        /// </summary>
		public delegate void DocumentAddedHandler(DocumentClassifierDocument Document, IntPtr UniqueID);

        /// <summary>
		/// Called when a document has been added to or removed from the document set that was used to build the classifier project.
        /// </summary>
		public delegate void DocumentRemovedHandler(DocumentClassifierDocument Document, IntPtr UniqueID);

        #region Event:DocumentAdded
        /// <summary>
		/// Called when a document has been added to or removed from the document set that was used to build the classifier project.
        /// </summary>
        public event DocumentAddedHandler OnDocumentAdded
        {
            // Advise runs on every subscription, not only the first, so the sink sees one Advise
            // per added handler.
            add
            {
                pDocumentAdded += value;
                pIDocumentClassifierClassEvents.Advise(this);
            }
            // Unadvise runs on every removal, even when the value was never subscribed. Keep add
            // and remove paired on this sink.
            remove
            {
                pDocumentAdded -= value;
                pIDocumentClassifierClassEvents.Unadvise(this);
            }
        }
        #endregion
        
        #region Event:DocumentRemoved
        public event DocumentRemovedHandler OnDocumentRemoved
        {
            add
            {
                pDocumentRemoved += value;
                pIDocumentClassifierClassEvents.Advise(this);
            }
            remove
            {
                pDocumentRemoved -= value;
                pIDocumentClassifierClassEvents.Unadvise(this);
            }
        }
        #endregion

        #region DocumentClassifierClassEvents

        /// <summary>
        /// The GUID names the outgoing notification interface that Advise connects to the native
        /// object.
        /// </summary>
        [Guid("2EC2D4FD-5CF5-401D-B335-A2E631FAB873")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IDocumentClassifierClassEvents : Callback
        {
            #region Virtual Table

            /// <summary>
            /// This is laid out sequentially as the native vtable. The three IUnknown slots come
            /// first, then the two notification slots in interface order. Reordering the fields
            /// changes which function native code calls.
            /// </summary>
            internal struct VTABLE : IVTable
            {
                /// <summary>
                /// pQueryInterface
                /// </summary>
                public IntPtr pQueryInterface;
                /// <summary>
                /// pAddRef
                /// </summary>
                public IntPtr pAddRef;
                /// <summary>
                /// pRelease
                /// </summary>
                public IntPtr pRelease;

                public IntPtr pDocumentAdded;
                public IntPtr pDocumentRemoved;

                public void SetQueryInterface(IntPtr ptr) { pQueryInterface = ptr; }
                public void SetAddRef(IntPtr ptr) { pAddRef = ptr; }
                public void SetRelease(IntPtr ptr) { pRelease = ptr; }
            }
            #endregion

            #region Delegates

			[SuppressUnmanagedCodeSecurity]
			internal delegate int DocumentAddedDelegate([In]IntPtr pInterface, [In]IntPtr Document, [In]IntPtr UniqueID);
			[SuppressUnmanagedCodeSecurity]
			internal delegate int DocumentRemovedDelegate([In]IntPtr pInterface, [In]IntPtr Document, [In]IntPtr UniqueID);

            #endregion

            #region Variables
            /// <summary>
            /// These fields keep the callback delegates reachable. Native code holds only the raw
            /// function pointers from GetFunctionPointerForDelegate, and if these delegates were
            /// collected those pointers would dangle.
            /// </summary>
            internal DocumentAddedDelegate pDocumentAdded;
            internal DocumentRemovedDelegate pDocumentRemoved;

            /// <summary>
            /// The reference is weak, so the sink does not keep the wrapper alive. Once the wrapper
            /// is collected, notifications are dropped and still report success.
            /// </summary>
            internal WeakReference<DocumentClassifierClass> pParent;
            #endregion

            #region Callbacks

			/// <summary>
			/// Called from native code, so no exception may escape. Each handler runs in its own
			/// try block, so one failing subscriber does not stop the others.
			/// </summary>
			internal int DocumentAdded([In]IntPtr pInterface, [In]IntPtr Document, [In]IntPtr UniqueID)
            {
                DocumentClassifierClass client = null;
				pParent.TryGetTarget(out client);
                if (client != null && client.pDocumentAdded != null)
				{
					foreach (DocumentClassifierClass.DocumentAddedHandler handler in client.pDocumentAdded.GetInvocationList())
					{
						if (handler != null)
						{
							// Silently ignore exceptions raised from inside delegates
							try
							{
			                   			// The document pointer is borrowed for the length of the
			                   			// call, so the wrapper takes its own reference (addref
			                   			// true). Each handler gets a separate wrapper, and a null
			                   			// pointer is passed on as null.
			                   			handler((Document == (IntPtr)0) ? null : new DocumentClassifierDocument(Document, true)
												, UniqueID);
							}
							catch { }
						}
					}
				}
                // Returns S_OK even when there is no subscriber or a handler threw.
                return 0;
            }

			/// <summary>
			/// Same rules as DocumentAdded: no exception leaves the callback, each handler is
			/// isolated, and the result is always S_OK.
			/// </summary>
			internal int DocumentRemoved([In]IntPtr pInterface, [In]IntPtr Document, [In]IntPtr UniqueID)
            {
                DocumentClassifierClass client = null;
				pParent.TryGetTarget(out client);
                if (client != null && client.pDocumentRemoved != null)
				{
					foreach (DocumentClassifierClass.DocumentRemovedHandler handler in client.pDocumentRemoved.GetInvocationList())
					{
						if (handler != null)
						{
							// Silently ignore exceptions raised from inside delegates
							try
							{
			                   			// The borrowed pointer is AddRef'd by a new wrapper for
			                   			// each handler.
			                   			handler((Document == (IntPtr)0) ? null : new DocumentClassifierDocument(Document, true)
												, UniqueID);
							}
							catch { }
						}
					}
				}
                return 0;
            }

            #endregion

            [SecuritySafeCritical]
            internal IDocumentClassifierClassEvents(DocumentClassifierClass parent)
            {
                // The sink is created inside the parent's constructor. A strong reference here
                // would tie the parent's lifetime to the sink's.
                pParent = new WeakReference<DocumentClassifierClass>(parent);
            }

            [SecuritySafeCritical]
			internal override void CreateInterface()
			{
				// Both delegates are stored in fields before their pointers are taken. The vtable
				// handed to base.CreateInterface holds only the raw pointers.
				VTABLE vtable = new VTABLE();
				pDocumentAdded = DocumentAdded;
				vtable.pDocumentAdded = Marshal.GetFunctionPointerForDelegate(pDocumentAdded);
				pDocumentRemoved = DocumentRemoved;
				vtable.pDocumentRemoved = Marshal.GetFunctionPointerForDelegate(pDocumentRemoved);
				base.CreateInterface(vtable);
			}

        }

        #endregion

        #region IDisposable
        
        [SecuritySafeCritical]
        public override void Dispose()
        {
            // Nulling the field after UnadviseAll means a second Dispose, or the finalizer running
            // after Dispose, skips the unadvise.
            if (pIDocumentClassifierClassEvents != null)
            {
                pIDocumentClassifierClassEvents.UnadviseAll(this);
                pIDocumentClassifierClassEvents = null;
            }
            // Sinks are disconnected before the base disposal runs.
            base.Dispose();
        }
        
        #endregion

        #region Finalize

        [SecuritySafeCritical]
        ~DocumentClassifierClass()
        {
            // This covers wrappers that were never disposed. It does not call base.Dispose.
            if (pIDocumentClassifierClassEvents != null)
            {
                pIDocumentClassifierClassEvents.UnadviseAll(this);
                pIDocumentClassifierClassEvents = null;
            }
        }
        #endregion

        #region Delegates

        #region Method:Get_NewEnum
		/// <summary>
		/// SuppressUnmanagedCodeSecurity skips the code-access-security stack walk on each native
		/// call through these delegates.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int Get_NewEnumDelegate([In]IntPtr pInterface, [Out]out IntPtr pEnum);

        #endregion
        #region Method:GetDocuments
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int GetItemDelegate([In]IntPtr pInterface, [In]int Index , [Out]out IntPtr Document);
        #endregion
        #region Method:GetCount
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int GetCountDelegate([In]IntPtr pInterface, [Out]out int Count);
        #endregion
        #region Method:GetEngine
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int GetEngineDelegate([In]IntPtr pInterface, [Out]out IntPtr Engine);
        #endregion
        #region Method:GetProject
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int GetProjectDelegate([In]IntPtr pInterface, [Out]out IntPtr Project);
        #endregion
        #region Method:GetNGrams
		/// <summary>
		/// The marshaler is named by a string. Renaming or moving DCNGRAMArrayMarshaler breaks this
		/// only at run time, on the first call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal delegate int GetNGramsDelegate([In]IntPtr pInterface, [In]LANGUAGES Language,
			[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DCNGRAMArrayMarshaler")] out DCNGRAM[] NGrams);
		#endregion
		#region Method:SetNGrams
		[SuppressUnmanagedCodeSecurity]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal delegate int SetNGramsDelegate([In]IntPtr pInterface, [In]LANGUAGES Language,
			[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DCNGRAMArrayMarshaler")] DCNGRAM[] NGrams);
		#endregion
        #region Method:GetEditable
		/// <summary>
		/// short carries a VARIANT_BOOL, with -1 for true and 0 for false.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int GetEditableDelegate([In]IntPtr pInterface, [Out]out short Editable);
        #endregion
        #region Method:GetUniqueID
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int GetUniqueIDDelegate([In]IntPtr pInterface, [Out]out IntPtr UniqueID);
        #endregion
        #region Method:GetName
		/// <summary>
		/// Strings cross as BSTRs through NativeBstrMarshaler. On out parameters, the marshaler
		/// turns the returned BSTR into a managed string.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal delegate int GetNameDelegate([In]IntPtr pInterface, 
				[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out string Name);
        #endregion
        #region Method:SetName
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int SetNameDelegate([In]IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string value);
        #endregion
        #region Method:GetHidden
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int GetHiddenDelegate([In]IntPtr pInterface, [Out]out short Hidden);
        #endregion
        #region Method:SetHidden
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int SetHiddenDelegate([In]IntPtr pInterface, [In]short value);
        #endregion
        #region Method:GetAttribute
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal delegate int GetAttributeDelegate([In]IntPtr pInterface, 
				[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Key,
				[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out string Value);
        #endregion
        #region Method:SetAttribute
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal delegate int SetAttributeDelegate([In]IntPtr pInterface, 
				[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Key,
				[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Value);
        #endregion
        #region Method:GetAttributes
		/// <summary>
		/// This is resolved by the fully qualified type name, so it must match
		/// DCATTRIBUTEArrayMarshaler's namespace and name exactly.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal delegate int GetAttributesDelegate([In]IntPtr pInterface,
     			[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DCATTRIBUTEArrayMarshaler")] out DCATTRIBUTE[] Attributes);
        #endregion
        #region Method:Remove
		/// <summary>
		/// The Variant is passed by value, and the caller clears it after the call returns.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int RemoveDelegate([In]IntPtr pInterface, [In]Variant IndexOrDocument);
        #endregion
        #region Method:GetWarnings
		/// <summary>
		/// Warnings come back as a SAFEARRAY that NativeSafeArrayMarshaler turns into a string
		/// array.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal delegate int GetWarningsDelegate([In]IntPtr pInterface,
			[Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeSafeArrayMarshaler))] out string[] Warnings);
        #endregion
        #region Method:ItemByUniqueID
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int ItemByUniqueIDDelegate([In]IntPtr pInterface, [In]IntPtr ID, [Out]out IntPtr Document);
        #endregion
        #region Method:AddFile
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal delegate int AddFileDelegate([In]IntPtr pInterface, 
				[In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string File,
				[In]int Page , [Out]out IntPtr Document);
        #endregion
        #region Method:AddImage
		/// <summary>
		/// File is a raw interface pointer. The caller passes IntPtr.Zero for a null ImageFile.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int AddImageDelegate([In]IntPtr pInterface, [In]IntPtr File, [In]int Page , [Out]out IntPtr Document);
        #endregion
        #region Method:AddPage
		[SuppressUnmanagedCodeSecurity]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    	internal delegate int AddPageDelegate([In]IntPtr pInterface, [In]IntPtr Page , [Out]out IntPtr Document);
        #endregion
        #endregion
    }
}
