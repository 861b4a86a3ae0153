/*
 * Wraps one native classifier project, which holds a set of document classes, trains a classifier
 * on them and classifies pages, text, files or images into one of them. The constructor reads the
 * native method table in a fixed order into delegate fields. Each public member converts its
 * managed arguments, calls one of these delegates, turns a failing HRESULT into an exception and
 * wraps any returned interface pointer in a new wrapper object. Native flags are 16-bit values
 * where -1 means true. Events run the other way: a nested sink exposes managed callbacks through
 * its own method table, and native calls into it are passed to the handlers held in the project's
 * event fields.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Enumeration, indexing and every property go straight to the native object on each call. The
	/// wrapper caches no state apart from the function pointers and the event sink, so two reads of
	/// the same property can differ if native code changed it in between.
	/// </summary>
	public class DocumentClassifierProject : CoClass, IEnumerable
    {
        /// <summary>
        /// Each delegate field wraps one slot of the native method table and is assigned exactly
        /// once, in the constructor. Every member of this class calls through these fields, passing
        /// pInterface as the first argument, in the usual way for calling an interface method
        /// through a raw pointer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.Get_NewEnumDelegate pGet_NewEnum;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetItemDelegate pGetItem;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetCountDelegate pGetCount;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetUniqueIDDelegate pGetUniqueID;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetEditableDelegate pGetEditable;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetDirtyDelegate pGetDirty;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetNameDelegate pGetName;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.SetNameDelegate pSetName;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetTrainedDelegate pGetTrained;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetWarningsDelegate pGetWarnings;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetConfidenceThresholdDelegate pGetConfidenceThreshold;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.SetConfidenceThresholdDelegate pSetConfidenceThreshold;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetSettingManagerDelegate pGetSettingManager;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetAlienClassDelegate pGetAlienClass;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetClassifierDelegate pGetClassifier;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.SetClassifierDelegate pSetClassifier;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.SetCacheDelegate pSetCache;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetTypeDelegate pGetType;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.SetTypeDelegate pSetType;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetMetaWordsDelegate pGetMetaWords;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.SetMetaWordsDelegate pSetMetaWords;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetDefaultMetaWordsDelegate pGetDefaultMetaWords;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetStopWordsDelegate pGetStopWords;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.SetStopWordsDelegate pSetStopWords;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetDefaultStopWordsDelegate pGetDefaultStopWords;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.SaveDelegate pSave;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.AddDelegate pAdd;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.RemoveDelegate pRemove;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ItemByUniqueIDDelegate pItemByUniqueID;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.CheckDelegate pCheck;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.CalculateBestConfidenceDelegate pCalculateBestConfidence;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.TrainDelegate pTrain;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.CancelAsynchronousCallDelegate pCancelAsynchronousCall;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.WaitForTrainedDelegate pWaitForTrained;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClearCacheDelegate pClearCache;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetDecisionDelegate pGetDecision;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.GetDecisionByNameDelegate pGetDecisionByName;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClassifyPageDelegate pClassifyPage;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClassifyTextDelegate pClassifyText;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClassifyFileDelegate pClassifyFile;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClassifyImageDelegate pClassifyImage;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.WaitForClassificationDelegate pWaitForClassification;

        /// <summary>
        /// These six fields are the multicast backing stores for the public events. The nested sink
        /// reads them through its weak parent reference when native code raises an event, so a
        /// handler added here is reached only through that path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClassAddedHandler pClassAdded;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClassRemovedHandler pClassRemoved;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClassNameChangedHandler pClassNameChanged;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ProjectTrainedHandler pProjectTrained;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ProgressHandler pProgress;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.ClassificationReadyHandler pClassificationReady;

        /// <summary>
        /// Sink that receives native event calls for this project. It is created in the constructor
        /// and set to null by Dispose or the finalizer, which use null to mean that cleanup has
        /// already run.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProject.IDocumentClassifierProjectEvents pIDocumentClassifierProjectEvents;

        /// <summary>
        /// Hands this instance's method table to the CoClass base, which uses it for the IUnknown
        /// entries such as the AddRef that the constructor calls.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get
            {
                return this.vtable;
            }
        }

        /// <summary>
        /// Created by the field initializer, so it exists before the constructor body runs and
        /// calls Initialize on it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// addref decides ownership. With false the wrapper takes over a reference the caller
        /// already holds, as with interface pointers returned through out parameters. With true it
        /// takes a new reference of its own, as the event sink does for pointers it only borrows
        /// for the length of a callback.
        /// </summary>
        [SecuritySafeCritical]
        internal DocumentClassifierProject(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            IntPtr ptr;
            // Initialize returns a cursor into the native method table, and each ReadFunction call
            // below reads one entry and advances the cursor. The order of these calls must match
            // the native slot order exactly. Inserting, removing or swapping one line shifts every
            // later delegate onto the wrong native function, and calls would then fail or corrupt
            // memory instead of raising a clean error.
            ptr = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<DocumentClassifierProject.Get_NewEnumDelegate>(ref ptr);
            pGetItem = vtable.ReadFunction<DocumentClassifierProject.GetItemDelegate>(ref ptr);
            pGetCount = vtable.ReadFunction<DocumentClassifierProject.GetCountDelegate>(ref ptr);
            pGetEngine = vtable.ReadFunction<DocumentClassifierProject.GetEngineDelegate>(ref ptr);
            pGetUniqueID = vtable.ReadFunction<DocumentClassifierProject.GetUniqueIDDelegate>(ref ptr);
            pGetEditable = vtable.ReadFunction<DocumentClassifierProject.GetEditableDelegate>(ref ptr);
            pGetDirty = vtable.ReadFunction<DocumentClassifierProject.GetDirtyDelegate>(ref ptr);
            pGetName = vtable.ReadFunction<DocumentClassifierProject.GetNameDelegate>(ref ptr);
            pSetName = vtable.ReadFunction<DocumentClassifierProject.SetNameDelegate>(ref ptr);
            pGetTrained = vtable.ReadFunction<DocumentClassifierProject.GetTrainedDelegate>(ref ptr);
            pGetWarnings = vtable.ReadFunction<DocumentClassifierProject.GetWarningsDelegate>(ref ptr);
            pGetConfidenceThreshold = vtable.ReadFunction<DocumentClassifierProject.GetConfidenceThresholdDelegate>(ref ptr);
            pSetConfidenceThreshold = vtable.ReadFunction<DocumentClassifierProject.SetConfidenceThresholdDelegate>(ref ptr);
            pGetSettingManager = vtable.ReadFunction<DocumentClassifierProject.GetSettingManagerDelegate>(ref ptr);
            pGetAlienClass = vtable.ReadFunction<DocumentClassifierProject.GetAlienClassDelegate>(ref ptr);
            pGetClassifier = vtable.ReadFunction<DocumentClassifierProject.GetClassifierDelegate>(ref ptr);
            pSetClassifier = vtable.ReadFunction<DocumentClassifierProject.SetClassifierDelegate>(ref ptr);
            pSetCache = vtable.ReadFunction<DocumentClassifierProject.SetCacheDelegate>(ref ptr);
            pGetType = vtable.ReadFunction<DocumentClassifierProject.GetTypeDelegate>(ref ptr);
            pSetType = vtable.ReadFunction<DocumentClassifierProject.SetTypeDelegate>(ref ptr);
            pGetMetaWords = vtable.ReadFunction<DocumentClassifierProject.GetMetaWordsDelegate>(ref ptr);
            pSetMetaWords = vtable.ReadFunction<DocumentClassifierProject.SetMetaWordsDelegate>(ref ptr);
            pGetDefaultMetaWords = vtable.ReadFunction<DocumentClassifierProject.GetDefaultMetaWordsDelegate>(ref ptr);
            pGetStopWords = vtable.ReadFunction<DocumentClassifierProject.GetStopWordsDelegate>(ref ptr);
            pSetStopWords = vtable.ReadFunction<DocumentClassifierProject.SetStopWordsDelegate>(ref ptr);
            pGetDefaultStopWords = vtable.ReadFunction<DocumentClassifierProject.GetDefaultStopWordsDelegate>(ref ptr);
            pSave = vtable.ReadFunction<DocumentClassifierProject.SaveDelegate>(ref ptr);
            pAdd = vtable.ReadFunction<DocumentClassifierProject.AddDelegate>(ref ptr);
            pRemove = vtable.ReadFunction<DocumentClassifierProject.RemoveDelegate>(ref ptr);
            pItemByUniqueID = vtable.ReadFunction<DocumentClassifierProject.ItemByUniqueIDDelegate>(ref ptr);
            pCheck = vtable.ReadFunction<DocumentClassifierProject.CheckDelegate>(ref ptr);
            pCalculateBestConfidence = vtable.ReadFunction<DocumentClassifierProject.CalculateBestConfidenceDelegate>(ref ptr);
            pTrain = vtable.ReadFunction<DocumentClassifierProject.TrainDelegate>(ref ptr);
            pCancelAsynchronousCall = vtable.ReadFunction<DocumentClassifierProject.CancelAsynchronousCallDelegate>(ref ptr);
            pWaitForTrained = vtable.ReadFunction<DocumentClassifierProject.WaitForTrainedDelegate>(ref ptr);
            pClearCache = vtable.ReadFunction<DocumentClassifierProject.ClearCacheDelegate>(ref ptr);
            pGetDecision = vtable.ReadFunction<DocumentClassifierProject.GetDecisionDelegate>(ref ptr);
            pGetDecisionByName = vtable.ReadFunction<DocumentClassifierProject.GetDecisionByNameDelegate>(ref ptr);
            pClassifyPage = vtable.ReadFunction<DocumentClassifierProject.ClassifyPageDelegate>(ref ptr);
            pClassifyText = vtable.ReadFunction<DocumentClassifierProject.ClassifyTextDelegate>(ref ptr);
            pClassifyFile = vtable.ReadFunction<DocumentClassifierProject.ClassifyFileDelegate>(ref ptr);
            pClassifyImage = vtable.ReadFunction<DocumentClassifierProject.ClassifyImageDelegate>(ref ptr);
            pWaitForClassification = vtable.ReadFunction<DocumentClassifierProject.WaitForClassificationDelegate>(ref ptr);
            // The AddRef runs only after all slots have been read, and only when the caller asked
            // for a new reference. With addref false the reference passed in is simply adopted.
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
            // The sink is built last and holds only a weak reference to this wrapper. Until a
            // handler is added it is not registered with the native object.
            pIDocumentClassifierProjectEvents = new IDocumentClassifierProjectEvents(this);
        }

        /// <summary>
        /// Returns null, not an empty enumerator, when the native object hands back no enumerator
        /// pointer. A non-null pointer is wrapped so that each item comes out as a
        /// DocumentClassifierClass.
        /// </summary>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr enumerator;
            // Marshal.ThrowExceptionForHR throws only for failure codes. A result of 0 or any
            // other non-negative HRESULT returns silently, while a code such as E_FAIL becomes an
            // exception before the enumerator pointer is used.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out enumerator));
            return enumerator != IntPtr.Zero ? new Enumerator<DocumentClassifierClass>(enumerator) : null;
        }

        /// <summary>
        /// NameOrIndex is boxed into a Variant, so a string and a number reach the same native
        /// method. The variant's contents are released after the call, and a null class pointer
        /// becomes a null Class instead of an exception.
        /// </summary>
        [SecuritySafeCritical]
        public void GetItem(object NameOrIndex, out DocumentClassifierClass Class)
        {
            Variant NameOrIndex_vt = Variant.ToVariant(NameOrIndex);
            IntPtr ptrClass;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, NameOrIndex_vt, out ptrClass));
            NameOrIndex_vt.Clear();
            // The wrapper is built with addref false because the native out parameter already
            // carries a reference, and this wrapper now owns it.
            Class =  (ptrClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrClass, false));
        }

        /// <summary>
        /// Returns a new Engine wrapper on each call, or null when the native pointer is zero.
        /// </summary>
        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptrEngine;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptrEngine));
            Engine =  (ptrEngine == IntPtr.Zero ? null : new Engine(ptrEngine, false));
        }

        /// <summary>
        /// Equality is decided by the native UniqueID, not by wrapper identity, so two wrappers
        /// created on separate calls over the same native project compare equal. Each comparison
        /// reads UniqueID on both sides, which means two native calls.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            var cc = obj as DocumentClassifierProject;
            if (cc == null || (IntPtr)this.UniqueID != (IntPtr)cc.UniqueID) return false;
            return true;
        }

        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Hashing uses the same UniqueID as Equals, so equal wrappers always produce equal
            // hash codes when used as dictionary keys.
            return this.UniqueID.GetHashCode();
        }

        /// <summary>
        /// Returns a fresh SettingManager wrapper, or null if no pointer comes back. It adopts the
        /// returned reference.
        /// </summary>
        [SecuritySafeCritical]
        public void GetSettingManager(out SettingManager SettingManager)
        {
            IntPtr ptrSettingManager;
            Marshal.ThrowExceptionForHR(pGetSettingManager(pInterface, out ptrSettingManager));
            SettingManager =  (ptrSettingManager == IntPtr.Zero ? null : new SettingManager(ptrSettingManager, false));
        }

        /// <summary>
        /// The returned class is wrapped like any other class from this project and is null on a
        /// zero pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void GetAlienClass(out DocumentClassifierClass Class)
        {
            IntPtr ptrClass;
            Marshal.ThrowExceptionForHR(pGetAlienClass(pInterface, out ptrClass));
            Class =  (ptrClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrClass, false));
        }

        /// <summary>
        /// Word lists are kept per language, so the Language argument selects which list is read.
        /// The array is built by DCMETAWORDArrayMarshaler from the native output.
        /// </summary>
        [SecuritySafeCritical]
        public DCMETAWORD[] GetMetaWords(LANGUAGES Language)
        {
            DCMETAWORD[] MetaWords;
            Marshal.ThrowExceptionForHR(pGetMetaWords(pInterface, Language, out MetaWords));
            
            return MetaWords;
        }

        /// <summary>
        /// Replaces the meta-word list for one language only. Other languages keep their lists.
        /// </summary>
        [SecuritySafeCritical]
        public void SetMetaWords(LANGUAGES Language, DCMETAWORD[] MetaWords)
        {
            Marshal.ThrowExceptionForHR(pSetMetaWords(pInterface, Language, MetaWords));
            
        }

        /// <summary>
        /// Reads the built-in list for the language. Pairing it with SetMetaWords restores a
        /// language to its defaults.
        /// </summary>
        [SecuritySafeCritical]
        public DCMETAWORD[] GetDefaultMetaWords(LANGUAGES Language)
        {
            DCMETAWORD[] MetaWords;
            Marshal.ThrowExceptionForHR(pGetDefaultMetaWords(pInterface, Language, out MetaWords));
            
            return MetaWords;
        }

        /// <summary>
        /// The string array is converted from a native safe array by the custom marshaler named on
        /// the delegate.
        /// </summary>
        [SecuritySafeCritical]
        public String[] GetStopWords(LANGUAGES Language)
        {
            String[] StopWords;
            Marshal.ThrowExceptionForHR(pGetStopWords(pInterface, Language, out StopWords));
            
            return StopWords;
        }

        /// <summary>
        /// The managed array goes to the native side as a safe array, through the same marshaler
        /// type that GetStopWords uses for output.
        /// </summary>
        [SecuritySafeCritical]
        public void SetStopWords(LANGUAGES Language, String[] StopWords)
        {
            Marshal.ThrowExceptionForHR(pSetStopWords(pInterface, Language, StopWords));
            
        }

        /// <summary>
        /// Reads the built-in stop words for the language, which are kept apart from the current
        /// list that SetStopWords changes.
        /// </summary>
        [SecuritySafeCritical]
        public String[] GetDefaultStopWords(LANGUAGES Language)
        {
            String[] StopWords;
            Marshal.ThrowExceptionForHR(pGetDefaultStopWords(pInterface, Language, out StopWords));
            
            return StopWords;
        }

        /// <summary>
        /// A null EmbeddingDocument is passed as a zero pointer. Otherwise the document's own
        /// interface pointer is passed without AddRef, so it is only borrowed for the length of the
        /// call.
        /// </summary>
        [SecuritySafeCritical]
        public void Save(String Project, Document EmbeddingDocument = null)
        {
            Marshal.ThrowExceptionForHR(pSave(pInterface, Project, EmbeddingDocument == null ? IntPtr.Zero : EmbeddingDocument.pInterface));
            
        }

        /// <summary>
        /// Name is sent as a BSTR. The new class comes back with its reference already taken, which
        /// this wrapper adopts, and it is null on a zero pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void Add(String Name, out DocumentClassifierClass DocumentClassifierClass)
        {
            IntPtr ptrDocumentClassifierClass;
            Marshal.ThrowExceptionForHR(pAdd(pInterface, Name, out ptrDocumentClassifierClass));
            DocumentClassifierClass =  (ptrDocumentClassifierClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrDocumentClassifierClass, false));
        }

        /// <summary>
        /// The argument goes through CoClass.ToVariant, whereas GetItem uses Variant.ToVariant. The
        /// variant is cleared once the native call returns successfully.
        /// </summary>
        [SecuritySafeCritical]
        public void Remove(object IndexOrClass)
        {
            Variant IndexOrClass_vt = CoClass.ToVariant(IndexOrClass);
            Marshal.ThrowExceptionForHR(pRemove(pInterface, IndexOrClass_vt));
            IndexOrClass_vt.Clear();
        }

        /// <summary>
        /// ID is passed unchanged as a pointer-sized value and is looked up on the native side. The
        /// result is wrapped like the class returned by GetItem.
        /// </summary>
        [SecuritySafeCritical]
        public void ItemByUniqueID(IntPtr ID, out DocumentClassifierClass Class)
        {
            IntPtr ptrClass;
            Marshal.ThrowExceptionForHR(pItemByUniqueID(pInterface, ID, out ptrClass));
            Class =  (ptrClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrClass, false));
        }

        /// <summary>
        /// Returns whatever strings the native check produces, converted from a safe array. This
        /// wrapper does not read or filter them.
        /// </summary>
        [SecuritySafeCritical]
        public String[] Check()
        {
            String[] Info;
            Marshal.ThrowExceptionForHR(pCheck(pInterface, out Info));
            
            return Info;
        }

        /// <summary>
        /// The three doubles go to native code unchanged, and the integer it computes is returned
        /// as is. This wrapper does no range checking of its own.
        /// </summary>
        [SecuritySafeCritical]
        public int CalculateBestConfidence(Double MisClassified, Double FalseNegative, Double FalsePositive)
        {
            int Confidence;
            Marshal.ThrowExceptionForHR(pCalculateBestConfidence(pInterface, MisClassified, FalseNegative, FalsePositive, out Confidence));
            
            return Confidence;
        }

        /// <summary>
        /// A bool is sent as a 16-bit flag: true becomes -1 and false becomes 0. For example,
        /// Train(true) passes -1 and Train() passes 0.
        /// </summary>
        [SecuritySafeCritical]
        public void Train(bool Async = false)
        {
            Marshal.ThrowExceptionForHR(pTrain(pInterface, (Int16) (Async ? -1 : 0)));
            
        }

        [SecuritySafeCritical]
        public void CancelAsynchronousCall()
        {
            Marshal.ThrowExceptionForHR(pCancelAsynchronousCall(pInterface));
            
        }

        /// <summary>
        /// The default of -1 is passed through unchanged. The result is true only when native code
        /// sets Success to exactly -1, so 0, and also any other non-zero value such as 1, gives
        /// false.
        /// </summary>
        [SecuritySafeCritical]
        public bool WaitForTrained(int Milliseconds = -1)
        {
            Int16 Success;
            Marshal.ThrowExceptionForHR(pWaitForTrained(pInterface, Milliseconds, out Success));
            
            return Success == (Int16) (-1);
        }

        [SecuritySafeCritical]
        public void ClearCache()
        {
            Marshal.ThrowExceptionForHR(pClearCache(pInterface));
            
        }

        /// <summary>
        /// Both classes travel as raw pointers, borrowed and not AddRef'd, and a null class becomes
        /// a zero pointer. The two optional objects are boxed into variants and cleared after the
        /// call.
        /// </summary>
        [SecuritySafeCritical]
        public DCMatchDecision GetDecision(DocumentClassifierClass PredictedClass, DocumentClassifierClass TargetClass, int Confidence, [Optional] object Treshold, [Optional] object ProjectType)
        {
            Variant Treshold_vt = Variant.ToVariant(Treshold);
            Variant ProjectType_vt = Variant.ToVariant(ProjectType);
            DCMatchDecision Decision;
            Marshal.ThrowExceptionForHR(pGetDecision(pInterface, PredictedClass == null ? IntPtr.Zero : PredictedClass.pInterface, TargetClass == null ? IntPtr.Zero : TargetClass.pInterface, Confidence, Treshold_vt, ProjectType_vt, out Decision));
            Treshold_vt.Clear();
            ProjectType_vt.Clear();
            return Decision;
        }

        /// <summary>
        /// Works like GetDecision but names the two classes with BSTR strings instead of passing
        /// class pointers. Both optional arguments are wrapped in variants and released the same
        /// way.
        /// </summary>
        [SecuritySafeCritical]
        public DCMatchDecision GetDecisionByName(String PredictedClass, String TargetClass, int Confidence, [Optional] object Treshold, [Optional] object ProjectType)
        {
            Variant Treshold_vt = Variant.ToVariant(Treshold);
            Variant ProjectType_vt = Variant.ToVariant(ProjectType);
            DCMatchDecision Decision;
            Marshal.ThrowExceptionForHR(pGetDecisionByName(pInterface, PredictedClass, TargetClass, Confidence, Treshold_vt, ProjectType_vt, out Decision));
            Treshold_vt.Clear();
            ProjectType_vt.Clear();
            return Decision;
        }

        /// <summary>
        /// Async is sent as -1 or 0. The predicted class pointer is adopted into a new wrapper,
        /// null when zero. Confident is true only when the native flag is exactly -1. Result is
        /// filled by DOCCLASSIFICATIONINFOArrayMarshaler.
        /// </summary>
        [SecuritySafeCritical]
        public void ClassifyPage(Page Page, out DocumentClassifierClass PredictedClass, out int ConfidenceLevel, out DOCCLASSIFICATIONINFO[] Result, out bool Confident, bool Async = false)
        {
            IntPtr ptrPredictedClass;
            Int16 Confident_int;
            Marshal.ThrowExceptionForHR(pClassifyPage(pInterface, Page == null ? IntPtr.Zero : Page.pInterface, out ptrPredictedClass, out ConfidenceLevel, out Result, out Confident_int, (Int16) (Async ? -1 : 0)));
            PredictedClass =  (ptrPredictedClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrPredictedClass, false));
            Confident = (Confident_int == (Int16) (-1));
        }

        /// <summary>
        /// Follows the same output mapping as ClassifyPage, except that the input is a string
        /// marshaled as a BSTR instead of a page pointer.
        /// </summary>
        [SecuritySafeCritical]
        public void ClassifyText(String Text, out DocumentClassifierClass PredictedClass, out int ConfidenceLevel, out DOCCLASSIFICATIONINFO[] Result, out bool Confident, bool Async = false)
        {
            IntPtr ptrPredictedClass;
            Int16 Confident_int;
            Marshal.ThrowExceptionForHR(pClassifyText(pInterface, Text, out ptrPredictedClass, out ConfidenceLevel, out Result, out Confident_int, (Int16) (Async ? -1 : 0)));
            PredictedClass =  (ptrPredictedClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrPredictedClass, false));
            Confident = (Confident_int == (Int16) (-1));
        }

        /// <summary>
        /// File travels as a BSTR, and Page is passed unchanged with no range check here. Outputs
        /// are converted as in ClassifyPage.
        /// </summary>
        [SecuritySafeCritical]
        public void ClassifyFile(String File, int Page, out DocumentClassifierClass PredictedClass, out int ConfidenceLevel, out DOCCLASSIFICATIONINFO[] Result, out bool Confident, bool Async = false)
        {
            IntPtr ptrPredictedClass;
            Int16 Confident_int;
            Marshal.ThrowExceptionForHR(pClassifyFile(pInterface, File, Page, out ptrPredictedClass, out ConfidenceLevel, out Result, out Confident_int, (Int16) (Async ? -1 : 0)));
            PredictedClass =  (ptrPredictedClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrPredictedClass, false));
            Confident = (Confident_int == (Int16) (-1));
        }

        /// <summary>
        /// A null Image becomes a zero pointer, and its interface pointer is only borrowed. Page
        /// and all outputs are handled as in ClassifyFile.
        /// </summary>
        [SecuritySafeCritical]
        public void ClassifyImage(ImageFile Image, int Page, out DocumentClassifierClass PredictedClass, out int ConfidenceLevel, out DOCCLASSIFICATIONINFO[] Result, out bool Confident, bool Async = false)
        {
            IntPtr ptrPredictedClass;
            Int16 Confident_int;
            Marshal.ThrowExceptionForHR(pClassifyImage(pInterface, Image == null ? IntPtr.Zero : Image.pInterface, Page, out ptrPredictedClass, out ConfidenceLevel, out Result, out Confident_int, (Int16) (Async ? -1 : 0)));
            PredictedClass =  (ptrPredictedClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrPredictedClass, false));
            Confident = (Confident_int == (Int16) (-1));
        }

        /// <summary>
        /// Returns the same four outputs as the Classify methods, plus a separate Success flag.
        /// Both Confident and the return value use the rule of exactly -1 meaning true, so a
        /// timed-out or failed wait can still fill the outputs while returning false.
        /// </summary>
        [SecuritySafeCritical]
        public bool WaitForClassification(out DocumentClassifierClass PredictedClass, out int ConfidenceLevel, out DOCCLASSIFICATIONINFO[] Result, out bool Confident, int Milliseconds = -1)
        {
            IntPtr ptrPredictedClass;
            Int16 Confident_int;
            Int16 Success;
            Marshal.ThrowExceptionForHR(pWaitForClassification(pInterface, out ptrPredictedClass, out ConfidenceLevel, out Result, out Confident_int, Milliseconds, out Success));
            PredictedClass =  (ptrPredictedClass == IntPtr.Zero ? null : new DocumentClassifierClass(ptrPredictedClass, false));
            Confident = (Confident_int == (Int16) (-1));
            return Success == (Int16) (-1);
        }

		/// <summary>
		/// Write-only. The value is sent as a 16-bit flag, -1 for true and 0 for false, and there
		/// is no getter because no native read slot is bound here.
		/// </summary>
		public bool Cache
		{
            [SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetCache(pInterface, (Int16)(value ? -1 : 0)));
			}
		}

        /// <summary>
        /// The enum value is passed by value in both directions, and each access makes its own
        /// native call.
        /// </summary>
        public DOCCLASSIFIER Classifier
        {
            [SecuritySafeCritical]
            get
            {
                DOCCLASSIFIER _Classifier;
                Marshal.ThrowExceptionForHR(pGetClassifier(pInterface, out _Classifier));
                return _Classifier;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(pSetClassifier(pInterface, value));
            }
        }

        /// <summary>
        /// The integer goes to native code unchanged. Any validation of the threshold is left to
        /// the native side.
        /// </summary>
        public int ConfidenceThreshold
        {
            [SecuritySafeCritical]
            get
            {
                int _Threshold;
                Marshal.ThrowExceptionForHR(pGetConfidenceThreshold(pInterface, out _Threshold));
                return _Threshold;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(pSetConfidenceThreshold(pInterface, value));
            }
        }

        /// <summary>
        /// Read live on each access, so the value reflects classes added or removed since the last
        /// read.
        /// </summary>
        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                int _Count;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out _Count));
                return _Count;
            }
        }

		/// <summary>
		/// Reads a native 16-bit flag, where only -1 maps to true.
		/// </summary>
		public bool Dirty
		{
			[SecuritySafeCritical]
			get
			{
				Int16 _Dirty;
				Marshal.ThrowExceptionForHR(pGetDirty(pInterface, out _Dirty));
				return _Dirty == (Int16)(-1);
			}
		}

		/// <summary>
		/// Uses the same flag conversion as Dirty: only -1 is true and any other value is false.
		/// </summary>
		public bool Editable
		{
			[SecuritySafeCritical]
			get
			{
				Int16 _Editable;
				Marshal.ThrowExceptionForHR(pGetEditable(pInterface, out _Editable));
				return _Editable == (Int16)(-1);
			}
		}

		/// <summary>
		/// The getter and setter both marshal through the BSTR custom marshaler. Setting the name
		/// makes a native call right away.
		/// </summary>
		public String Name
		{
            [SecuritySafeCritical]
			get
			{
				String _Name;
				Marshal.ThrowExceptionForHR(pGetName(pInterface, out _Name));
				return _Name;
			}
            [SecuritySafeCritical]
			set
			{
				Marshal.ThrowExceptionForHR(pSetName(pInterface, value));
			}
		}

        /// <summary>
        /// True only when the native flag is -1. It is read fresh each time, so it can change after
        /// Train returns or after a call to WaitForTrained.
        /// </summary>
        public bool Trained
        {
            [SecuritySafeCritical]
            get
            {
                Int16 _Trained;
                Marshal.ThrowExceptionForHR(pGetTrained(pInterface, out _Trained));
                return _Trained == (Int16)(-1);
            }
        }

        /// <summary>
        /// The project type enum crosses the boundary by value. Setting it calls native code at
        /// once.
        /// </summary>
        public DCProjectType Type
        {
            [SecuritySafeCritical]
            get
            {
                DCProjectType _Type;
                Marshal.ThrowExceptionForHR(pGetType(pInterface, out _Type));
                return _Type;
            }
            [SecuritySafeCritical]
            set
            {
                Marshal.ThrowExceptionForHR(pSetType(pInterface, value));
            }
        }

		/// <summary>
		/// Pointer-sized identity read from native code on each access. Equals and GetHashCode
		/// depend on it.
		/// </summary>
		public IntPtr UniqueID
		{
			[SecuritySafeCritical]
			get
			{
				IntPtr _UniqueID;
				Marshal.ThrowExceptionForHR(pGetUniqueID(pInterface, out _UniqueID));
				return _UniqueID;
			}
		}

        /// <summary>
        /// Returns the native warnings as a managed string array, converted from a safe array on
        /// each read.
        /// </summary>
        public String[] Warnings
        {
            [SecuritySafeCritical]
            get
            {
                String[] _Warnings;
                Marshal.ThrowExceptionForHR(pGetWarnings(pInterface, out _Warnings));
                return _Warnings;
            }
        }

        /// <summary>
        /// Every add combines the handler and then calls Advise, and every remove subtracts the
        /// handler and then calls Unadvise. The sink therefore gets one call for each add or
        /// remove, across all six events alike, even when the handler removed was never added.
        /// </summary>
        public delegate void ClassAddedHandler(DocumentClassifierClass Class, IntPtr UniqueID);
		public event ClassAddedHandler OnClassAdded
		{
			add
			{
				pClassAdded += value;
				pIDocumentClassifierProjectEvents.Advise(this);
			}
			remove
			{
				pClassAdded -= value;
				pIDocumentClassifierProjectEvents.Unadvise(this);
			}
		}

        /// <summary>
        /// The delegate signature matches ClassAdded: a wrapped class, or null, plus the native
        /// unique ID passed through unchanged.
        /// </summary>
        public delegate void ClassRemovedHandler(DocumentClassifierClass Class, IntPtr UniqueID);
		public event ClassRemovedHandler OnClassRemoved
		{
			add
			{
				pClassRemoved += value;
				pIDocumentClassifierProjectEvents.Advise(this);
			}
			remove
			{
				pClassRemoved -= value;
				pIDocumentClassifierProjectEvents.Unadvise(this);
			}
		}

        /// <summary>
        /// Name is the string delivered with the native callback, already converted from a BSTR by
        /// the sink's marshaler.
        /// </summary>
        public delegate void ClassNameChangedHandler(DocumentClassifierClass Class, IntPtr UniqueID, String Name);
		public event ClassNameChangedHandler OnClassNameChanged
		{
			add
			{
				pClassNameChanged += value;
				pIDocumentClassifierProjectEvents.Advise(this);
			}
			remove
			{
				pClassNameChanged -= value;
				pIDocumentClassifierProjectEvents.Unadvise(this);
			}
		}

        /// <summary>
        /// Success is true only when the native flag was exactly -1.
        /// </summary>
        public delegate void ProjectTrainedHandler(bool Success);
		public event ProjectTrainedHandler OnProjectTrained
		{
			add
			{
				pProjectTrained += value;
				pIDocumentClassifierProjectEvents.Advise(this);
			}
			remove
			{
				pProjectTrained -= value;
				pIDocumentClassifierProjectEvents.Unadvise(this);
			}
		}

        /// <summary>
        /// All four values are passed from the native callback to the handlers unchanged.
        /// </summary>
        public delegate void ProgressHandler(int OverallPercent, int Percent, String File, int Page);
		public event ProgressHandler OnProgress
		{
			add
			{
				pProgress += value;
				pIDocumentClassifierProjectEvents.Advise(this);
			}
			remove
			{
				pProgress -= value;
				pIDocumentClassifierProjectEvents.Unadvise(this);
			}
		}

        /// <summary>
        /// Success is converted with the same rule of -1 meaning true as in OnProjectTrained.
        /// </summary>
        public delegate void ClassificationReadyHandler(bool Success);
		public event ClassificationReadyHandler OnClassificationReady
		{
			add
			{
				pClassificationReady += value;
				pIDocumentClassifierProjectEvents.Advise(this);
			}
			remove
			{
				pClassificationReady -= value;
				pIDocumentClassifierProjectEvents.Unadvise(this);
			}
		}

        /// <summary>
        /// The sink is unadvised before base.Dispose runs, so no handler registration outlives the
        /// native object. Setting the field to null makes a second Dispose, or a later finalizer
        /// run, skip the step.
        /// </summary>
        [SecuritySafeCritical]
        public override void Dispose()
        {
            if (pIDocumentClassifierProjectEvents != null)
            {
                pIDocumentClassifierProjectEvents.UnadviseAll(this);
                pIDocumentClassifierProjectEvents = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// This runs only if the sink was not already cleared, and it releases only the event
        /// registrations. It does not call base.Dispose.
        /// </summary>
        [SecuritySafeCritical]
        ~DocumentClassifierProject()
        {
            if (pIDocumentClassifierProjectEvents != null)
            {
                pIDocumentClassifierProjectEvents.UnadviseAll(this);
                pIDocumentClassifierProjectEvents = null;
            }
        }

        /// <summary>
        /// Sink object that native code calls back into. The Guid identifies the events interface
        /// it implements on the native side, so it must stay identical to that interface's
        /// identifier.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Guid("D3BCC524-BD24-4813-9038-B336B85C7C00")]
        internal class IDocumentClassifierProjectEvents : Callback
        {
            /// <summary>
            /// The delegates are stored in fields because native code holds only their function
            /// pointers. A delegate with no managed reference could be garbage collected, leaving
            /// the native side calling freed code.
            /// </summary>
            internal DocumentClassifierProject.IDocumentClassifierProjectEvents.ClassAddedDelegate pClassAdded;

            internal DocumentClassifierProject.IDocumentClassifierProjectEvents.ClassRemovedDelegate pClassRemoved;

            internal DocumentClassifierProject.IDocumentClassifierProjectEvents.ClassNameChangedDelegate pClassNameChanged;

            internal DocumentClassifierProject.IDocumentClassifierProjectEvents.ProjectTrainedDelegate pProjectTrained;

            internal DocumentClassifierProject.IDocumentClassifierProjectEvents.ProgressDelegate pProgress;

            internal DocumentClassifierProject.IDocumentClassifierProjectEvents.ClassificationReadyDelegate pClassificationReady;

            /// <summary>
            /// A weak reference, so registering the sink does not keep the project wrapper alive.
            /// After the project has been collected, callbacks find no parent and do nothing.
            /// </summary>
            internal WeakReference<DocumentClassifierProject> pParent;

            /// <summary>
            /// Each handler in the invocation list is called on its own inside try/catch. One
            /// handler that throws therefore does not stop the others, and no exception crosses
            /// back into native code. Each handler gets its own new wrapper with addref true,
            /// because the incoming pointer is only borrowed. The callback always returns 0.
            /// </summary>
            internal int ClassAdded([In] IntPtr pInterface, [In] IntPtr Class, [In] IntPtr UniqueID)
            {
                DocumentClassifierProject parent = null;
                this.pParent.TryGetTarget(out parent);
                if (parent != null && parent.pClassAdded != null)
                {
                    foreach (ClassAddedHandler d in parent.pClassAdded.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d(Class == IntPtr.Zero ? null : new DocumentClassifierClass(Class, true), UniqueID);
                            }
                            catch
                            { }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Uses the same dispatch pattern as ClassAdded: weak parent lookup, a separately
            /// AddRef'd wrapper for each handler, exceptions swallowed, and 0 returned.
            /// </summary>
            internal int ClassRemoved([In] IntPtr pInterface, [In] IntPtr Class, [In] IntPtr UniqueID)
            {
                DocumentClassifierProject parent = null;
                this.pParent.TryGetTarget(out parent);
                if (parent != null && parent.pClassRemoved != null)
                {
                    foreach (ClassRemovedHandler d in parent.pClassRemoved.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d(Class == IntPtr.Zero ? null : new DocumentClassifierClass(Class, true), UniqueID);
                            }
                            catch
                            { }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// The BSTR custom marshaler turns Name into a managed string before any handler runs.
            /// The class pointer is wrapped for each handler as in ClassAdded.
            /// </summary>
            internal int ClassNameChanged([In] IntPtr pInterface, [In] IntPtr Class, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name)
            {
                DocumentClassifierProject parent = null;
                this.pParent.TryGetTarget(out parent);
                if (parent != null && parent.pClassNameChanged != null)
                {
                    foreach (ClassNameChangedHandler d in parent.pClassNameChanged.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d(Class == IntPtr.Zero ? null : new DocumentClassifierClass(Class, true), UniqueID, Name);
                            }
                            catch
                            { }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Converts the 16-bit flag with the rule that only -1 is true, once for each handler.
            /// Handler exceptions are swallowed and the callback returns 0.
            /// </summary>
            internal int ProjectTrained([In] IntPtr pInterface, [In] Int16 Success)
            {
                DocumentClassifierProject parent = null;
                this.pParent.TryGetTarget(out parent);
                if (parent != null && parent.pProjectTrained != null)
                {
                    foreach (ProjectTrainedHandler d in parent.pProjectTrained.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d(Success == (Int16)(-1) ? true : false);
                            }
                            catch
                            { }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// The percentages, file name and page go to each handler unchanged. File is converted
            /// from a BSTR by the marshaler on the parameter.
            /// </summary>
            internal int Progress([In] IntPtr pInterface, [In] Int32 OverallPercent, [In] Int32 Percent, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String File, [In] int Page)
            {
                DocumentClassifierProject parent = null;
                this.pParent.TryGetTarget(out parent);
                if (parent != null && parent.pProgress != null)
                {
                    foreach (ProgressHandler d in parent.pProgress.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d(OverallPercent, Percent, File, Page);
                            }
                            catch
                            { }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Follows the same shape as ProjectTrained: only -1 counts as success, and the
            /// callback always returns 0.
            /// </summary>
            internal int ClassificationReady([In] IntPtr pInterface, [In] Int16 Success)
            {
                DocumentClassifierProject parent = null;
                this.pParent.TryGetTarget(out parent);
                if (parent != null && parent.pClassificationReady != null)
                {
                    foreach (ClassificationReadyHandler d in parent.pClassificationReady.GetInvocationList())
                    {
                        if (d != null)
                        {
                            try
                            {
                                d(Success == (Int16)(-1) ? true : false);
                            }
                            catch
                            { }
                        }
                    }
                }
                return 0;
            }

            /// <summary>
            /// Only stores the weak parent reference. The method table and callback delegates are
            /// built in CreateInterface.
            /// </summary>
            [SecuritySafeCritical]
            internal IDocumentClassifierProjectEvents(DocumentClassifierProject parent)
            {
                this.pParent = new WeakReference<DocumentClassifierProject>(parent);
            }

            /// <summary>
            /// Binds each callback method to a delegate, keeps that delegate in a field for
            /// lifetime, takes its native function pointer and stores it in the matching VTABLE
            /// slot. The finished table is then handed to the base class. Slot order comes from the
            /// VTABLE field order, not from the order of these assignments.
            /// </summary>
            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                IDocumentClassifierProjectEvents.VTABLE vtable = new IDocumentClassifierProjectEvents.VTABLE();
                pClassAdded = new IDocumentClassifierProjectEvents.ClassAddedDelegate(this.ClassAdded);
                vtable.pClassAdded = Marshal.GetFunctionPointerForDelegate(pClassAdded);
                pClassRemoved = new IDocumentClassifierProjectEvents.ClassRemovedDelegate(this.ClassRemoved);
                vtable.pClassRemoved = Marshal.GetFunctionPointerForDelegate(pClassRemoved);
                pClassNameChanged = new IDocumentClassifierProjectEvents.ClassNameChangedDelegate(this.ClassNameChanged);
                vtable.pClassNameChanged = Marshal.GetFunctionPointerForDelegate(pClassNameChanged);
                pProjectTrained = new IDocumentClassifierProjectEvents.ProjectTrainedDelegate(this.ProjectTrained);
                vtable.pProjectTrained = Marshal.GetFunctionPointerForDelegate(pProjectTrained);
                pProgress = new IDocumentClassifierProjectEvents.ProgressDelegate(this.Progress);
                vtable.pProgress = Marshal.GetFunctionPointerForDelegate(pProgress);
                pClassificationReady = new IDocumentClassifierProjectEvents.ClassificationReadyDelegate(this.ClassificationReady);
                vtable.pClassificationReady = Marshal.GetFunctionPointerForDelegate(pClassificationReady);
                base.CreateInterface<IDocumentClassifierProjectEvents.VTABLE>(vtable);
            }

            /// <summary>
            /// The callback delegates must match the native event signatures exactly: an Int32
            /// HRESULT return, the interface pointer first, and 16-bit flags where native code uses
            /// them.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 ClassAddedDelegate([In] IntPtr pInterface, [In] IntPtr Class, [In] IntPtr UniqueID);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 ClassNameChangedDelegate([In] IntPtr pInterface, [In] IntPtr Class, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 ClassRemovedDelegate([In] IntPtr pInterface, [In] IntPtr Class, [In] IntPtr UniqueID);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 ClassificationReadyDelegate([In] IntPtr pInterface, [In] Int16 Success);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 ProgressDelegate([In] IntPtr pInterface, [In] Int32 OverallPercent, [In] Int32 Percent, [In, MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String File, [In] Int32 Page);

            [SuppressUnmanagedCodeSecurity]
            internal delegate Int32 ProjectTrainedDelegate([In] IntPtr pInterface, [In] Int16 Success);

            /// <summary>
            /// A C# struct is laid out sequentially, so field order is slot order: the three
            /// IUnknown entries first, then the six event methods. Reordering these fields would
            /// send each native call to the wrong callback.
            /// </summary>
            internal struct VTABLE : IVTable
            {
                public IntPtr pQueryInterface;

                public IntPtr pAddRef;

                public IntPtr pRelease;

                public IntPtr pClassAdded;

                public IntPtr pClassRemoved;

                public IntPtr pClassNameChanged;

                public IntPtr pProjectTrained;

                public IntPtr pProgress;

                public IntPtr pClassificationReady;

                /// <summary>
                /// The IVTable setters let code that knows only that interface fill the three
                /// IUnknown slots, while CreateInterface fills the event slots directly.
                /// </summary>
                public void SetQueryInterface(IntPtr ptr)
                {
                    this.pQueryInterface = ptr;
                }

                public void SetAddRef(IntPtr ptr)
                {
                    this.pAddRef = ptr;
                }

                public void SetRelease(IntPtr ptr)
                {
                    this.pRelease = ptr;
                }
            }
        }

        /// <summary>
        /// Every native method returns an Int32 HRESULT, which the public wrappers check with
        /// Marshal.ThrowExceptionForHR. Strings go as BSTRs through the custom marshaler named
        /// here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 AddDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, out IntPtr DocumentClassifierClass);

        /// <summary>
        /// The three doubles are passed by value, and the computed confidence comes back through
        /// the out int.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 CalculateBestConfidenceDelegate([In] IntPtr pInterface, [In] Double MisClassified, [In] Double FalseNegative, [In] Double FalsePositive, out int Confidence);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 CancelAsynchronousCallDelegate([In] IntPtr pInterface);

        /// <summary>
        /// The safe array marshaler converts the native output into a managed string array, as for
        /// warnings and stop words.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 CheckDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String [] Info);

        /// <summary>
        /// Async and Confident are 16-bit flags. Result is built by
        /// DOCCLASSIFICATIONINFOArrayMarshaler, and PredictedClass is an owned interface pointer
        /// that the caller must wrap or release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ClassifyFileDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String File, [In] int Page, out IntPtr PredictedClass, out int ConfidenceLevel, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DOCCLASSIFICATIONINFOArrayMarshaler")] out DOCCLASSIFICATIONINFO[] Result, out Int16 Confident, [In] Int16 Async);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ClassifyImageDelegate([In] IntPtr pInterface, [In] IntPtr Image, [In] int Page, out IntPtr PredictedClass, out int ConfidenceLevel, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DOCCLASSIFICATIONINFOArrayMarshaler")] out DOCCLASSIFICATIONINFO[] Result, out Int16 Confident, [In] Int16 Async);

        /// <summary>
        /// Page is a raw, borrowed interface pointer. The outputs use the same order and marshaling
        /// as ClassifyFile, without the page number.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ClassifyPageDelegate([In] IntPtr pInterface, [In] IntPtr Page, out IntPtr PredictedClass, out int ConfidenceLevel, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DOCCLASSIFICATIONINFOArrayMarshaler")] out DOCCLASSIFICATIONINFO[] Result, out Int16 Confident, [In] Int16 Async);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ClassifyTextDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Text, out IntPtr PredictedClass, out int ConfidenceLevel, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DOCCLASSIFICATIONINFOArrayMarshaler")] out DOCCLASSIFICATIONINFO[] Result, out Int16 Confident, [In] Int16 Async);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ClearCacheDelegate([In] IntPtr pInterface);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetAlienClassDelegate([In] IntPtr pInterface, out IntPtr Class);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetClassifierDelegate([In] IntPtr pInterface, out DOCCLASSIFIER Classifier);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetConfidenceThresholdDelegate([In] IntPtr pInterface, out int Threshold);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetCountDelegate([In] IntPtr pInterface, out int Count);

        /// <summary>
        /// Both class names are marshaled as BSTRs. The threshold and project type travel as
        /// Variant structures by value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetDecisionByNameDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String PredictedClass, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String TargetClass, [In] int Confidence, [In] Variant Treshold, [In] Variant ProjectType, out DCMatchDecision Decision);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetDecisionDelegate([In] IntPtr pInterface, [In] IntPtr PredictedClass, [In] IntPtr TargetClass, [In] int Confidence, [In] Variant Treshold, [In] Variant ProjectType, out DCMatchDecision Decision);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetDefaultMetaWordsDelegate([In] IntPtr pInterface, [In] LANGUAGES Language, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DCMETAWORDArrayMarshaler")] out DCMETAWORD [] MetaWords);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetDefaultStopWordsDelegate([In] IntPtr pInterface, [In] LANGUAGES Language, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String [] StopWords);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetDirtyDelegate([In] IntPtr pInterface, out Int16 Dirty);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetEditableDelegate([In] IntPtr pInterface, out Int16 Editable);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        /// <summary>
        /// The Variant is passed by value. Its contents are owned and cleared by the managed caller
        /// after the call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetItemDelegate([In] IntPtr pInterface, [In] Variant NameOrIndex, out IntPtr Class);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetMetaWordsDelegate([In] IntPtr pInterface, [In] LANGUAGES Language, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DCMETAWORDArrayMarshaler")] out DCMETAWORD [] MetaWords);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetNameDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String Name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetSettingManagerDelegate([In] IntPtr pInterface, out IntPtr SettingManager);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetStopWordsDelegate([In] IntPtr pInterface, [In] LANGUAGES Language, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String [] StopWords);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetTrainedDelegate([In] IntPtr pInterface, out Int16 Trained);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetTypeDelegate([In] IntPtr pInterface, out DCProjectType Type);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetUniqueIDDelegate([In] IntPtr pInterface, out IntPtr UniqueID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetWarningsDelegate([In] IntPtr pInterface, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String [] Warnings);

        /// <summary>
        /// Returns a native enumerator pointer, which GetEnumerator wraps or maps to null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        /// <summary>
        /// ID is passed as a pointer-sized value with no conversion, matching the type of UniqueID.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ItemByUniqueIDDelegate([In] IntPtr pInterface, [In] IntPtr ID, out IntPtr Class);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 RemoveDelegate([In] IntPtr pInterface, [In] Variant IndexOrClass);

        /// <summary>
        /// EmbeddingDocument may be a zero pointer when no document is given.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SaveDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Project, [In] IntPtr EmbeddingDocument);

        /// <summary>
        /// value is a 16-bit flag: -1 means true and 0 means false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetCacheDelegate([In] IntPtr pInterface, [In] Int16 value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetClassifierDelegate([In] IntPtr pInterface, [In] DOCCLASSIFIER value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetConfidenceThresholdDelegate([In] IntPtr pInterface, [In] int value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetMetaWordsDelegate([In] IntPtr pInterface, [In] LANGUAGES Language, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DCMETAWORDArrayMarshaler")] DCMETAWORD [] MetaWords);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetNameDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetStopWordsDelegate([In] IntPtr pInterface, [In] LANGUAGES Language, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String [] StopWords);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetTypeDelegate([In] IntPtr pInterface, [In] DCProjectType value);

        /// <summary>
        /// Async uses the same 16-bit flag convention: -1 for true and 0 for false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 TrainDelegate([In] IntPtr pInterface, [In] Int16 Async);

        /// <summary>
        /// Milliseconds is passed before the Success output, and the outputs match the order used
        /// by the Classify methods.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 WaitForClassificationDelegate([In] IntPtr pInterface, out IntPtr PredictedClass, out int ConfidenceLevel, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.DOCCLASSIFICATIONINFOArrayMarshaler")] out DOCCLASSIFICATIONINFO[] Result, out Int16 Confident, [In] int Milliseconds, out Int16 Success);

        /// <summary>
        /// Success comes back as a 16-bit flag, which WaitForTrained turns into true only when it
        /// is -1.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 WaitForTrainedDelegate([In] IntPtr pInterface, [In] int Milliseconds, out Int16 Success);
    }
}
