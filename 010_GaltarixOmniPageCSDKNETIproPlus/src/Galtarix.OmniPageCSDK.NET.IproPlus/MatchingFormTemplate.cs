/*
 * Wraps a native COM-style interface pointer for one matched form template and exposes its calls
 * as .NET methods and properties. The constructor stores the pointer, reads nine function pointers
 * from the interface's vtable in slot order into delegate fields, and adds a reference if asked
 * to. Each public member then calls one delegate with the stored pointer and turns a failing
 * HRESULT into an exception through Marshal.ThrowExceptionForHR. Any interface pointer that comes
 * back is wrapped in a new Engine or FormTemplateLibrary object. Equality and hashing both go
 * through the native unique ID.
 */
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class MatchingFormTemplate : CoClass
    {
        /// <summary>
        /// The delegate fields are filled once in the constructor and called by the public members
        /// below, each with the stored interface pointer as its first argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetEngineDelegate pGetEngine;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetUniqueIDDelegate pGetUniqueID;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetNameDelegate pGetName;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetFolderDelegate pGetFolder;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetPageDelegate pGetPage;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetPagesDelegate pGetPages;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetConfidenceDelegate pGetConfidence;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal GetLibraryDelegate pGetLibrary;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ApplyDelegate pApply;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal override VTable VTable => vtable;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// Each delegate mirrors one native method. The int it returns is an HRESULT, and the
        /// results come back through out parameters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ApplyDelegate([In] IntPtr pInterface, [In] IntPtr Page);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetConfidenceDelegate([In] IntPtr pInterface, out Int32 Confidence);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);

        /// <summary>
        /// The folder string is converted by NativeBstrMarshaler instead of by default string
        /// marshaling.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetFolderDelegate([In] IntPtr pInterface, 
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))]
            out String Folder);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetLibraryDelegate([In] IntPtr pInterface, out IntPtr Library);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetNameDelegate([In] IntPtr pInterface, 
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))]
            out String Name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetPageDelegate([In] IntPtr pInterface, out Int32 Page);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetPagesDelegate([In] IntPtr pInterface, out Int32 Pages);

        /// <summary>
        /// The unique ID comes back as a raw pointer-sized value, not as a string, and Equals and
        /// GetHashCode compare that value directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int GetUniqueIDDelegate([In] IntPtr pInterface, out IntPtr UniqueID);

        /// <summary>
        /// Pass addref true when the caller keeps its own reference to the pointer. The wrappers
        /// below that are built from out parameters pass false, because under COM rules an out
        /// interface pointer already carries a reference for the receiver.
        /// </summary>
        [SecuritySafeCritical]
        internal MatchingFormTemplate(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            // Each ReadFunction call takes assignedPointer by ref and continues from where the
            // previous call stopped. These nine reads must therefore stay in the native method
            // order, or each delegate binds to the wrong function.
            IntPtr assignedPointer = vtable.Initialize(pInterface, false);
            pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref assignedPointer);
            pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref assignedPointer);
            pGetName = vtable.ReadFunction<GetNameDelegate>(ref assignedPointer);
            pGetFolder = vtable.ReadFunction<GetFolderDelegate>(ref assignedPointer);
            pGetPage = vtable.ReadFunction<GetPageDelegate>(ref assignedPointer);
            pGetPages = vtable.ReadFunction<GetPagesDelegate>(ref assignedPointer);
            pGetConfidence = vtable.ReadFunction<GetConfidenceDelegate>(ref assignedPointer);
            pGetLibrary = vtable.ReadFunction<GetLibraryDelegate>(ref assignedPointer);
            pApply = vtable.ReadFunction<ApplyDelegate>(ref assignedPointer);
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr value;
            // A failing HRESULT throws before the pointer is checked. A success that returns a
            // null pointer gives a null Engine, not an exception.
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out value));
            Engine = value == IntPtr.Zero ? null : new Engine(value, false);
        }
        
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            MatchingFormTemplate other;
            // A null obj, or an obj that is not a MatchingFormTemplate, gives false. Otherwise two
            // native calls fetch both unique IDs, so two separate wrappers around one native
            // template compare equal. For example, wrappers A and B whose UniqueID both read
            // 0x1234 are equal even if their stored interface pointers differ.
            if (((other = obj as MatchingFormTemplate) == null) || (((IntPtr)other.UniqueID) != UniqueID))
            {
                return false;
            }
            return true;
        }
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Hashes the same UniqueID that Equals compares, so equal wrappers get equal hash
            // codes. Like Equals, this makes a native call and can throw.
            return UniqueID.GetHashCode();
        }
        
        [SecuritySafeCritical]
        public void GetLibrary(out FormTemplateLibrary Library)
        {
            IntPtr value;
            Marshal.ThrowExceptionForHR(pGetLibrary(pInterface, out value));
            // Follows the same pattern as GetEngine: a failure throws, a null pointer yields null,
            // and a non-null pointer is wrapped without an extra reference.
            Library = value == IntPtr.Zero ? null : new FormTemplateLibrary(value, false);
        }
        
        [SecuritySafeCritical]
        public void Apply(Page Page)
        {
            // A null Page sends a zero pointer, and the native call decides whether to accept it.
            // Any failing HRESULT it returns becomes an exception.
            Marshal.ThrowExceptionForHR(pApply(pInterface, Page == null ? IntPtr.Zero : Page.pInterface));
        }
        
        public Int32 Confidence
        {
            [SecuritySafeCritical]
            get
            {
                Int32 value;
                // Every property read is a new native call. Values are not cached, and any read
                // can throw.
                Marshal.ThrowExceptionForHR(pGetConfidence(pInterface, out value));
                return value;
            }
        }
        
        public String Folder
        {
            [SecuritySafeCritical]
            get
            {
                String value;
                Marshal.ThrowExceptionForHR(pGetFolder(pInterface, out value));
                return value;
            }
        }
        
        public String Name
        {
            [SecuritySafeCritical]
            get
            {
                String value;
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out value));
                return value;
            }
        }
        
        public Int32 Page
        {
            [SecuritySafeCritical]
            get
            {
                Int32 value;
                Marshal.ThrowExceptionForHR(pGetPage(pInterface, out value));
                return value;
            }
        }
        
        public Int32 Pages
        {
            [SecuritySafeCritical]
            get
            {
                Int32 value;
                Marshal.ThrowExceptionForHR(pGetPages(pInterface, out value));
                return value;
            }
        }
        
        /// <summary>
        /// Equals and GetHashCode read this value, and MatchingFormTemplates.ItemByUniqueID accepts
        /// it as its lookup key.
        /// </summary>
        public IntPtr UniqueID
        {
            [SecuritySafeCritical]
            get
            {
                IntPtr value;
                Marshal.ThrowExceptionForHR(pGetUniqueID(pInterface, out value));
                return value;
            }
        }
        
    }
}
