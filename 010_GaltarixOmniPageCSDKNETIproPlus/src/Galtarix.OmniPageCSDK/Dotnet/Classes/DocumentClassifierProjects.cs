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
    /// The collection of the document classifier projects of an Engine.
    /// </summary>
	public class DocumentClassifierProjects : CoClass, IEnumerable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProjects.Get_NewEnumDelegate pGet_NewEnum;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProjects.GetItemDelegate pGetItem;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProjects.GetCountDelegate pGetCount;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DocumentClassifierProjects.GetEngineDelegate pGetEngine;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => vtable;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal DocumentClassifierProjects(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            IntPtr ptr;
            ptr = vtable.Initialize(pInterface, false);
            pGet_NewEnum = vtable.ReadFunction<DocumentClassifierProjects.Get_NewEnumDelegate>(ref ptr);
            pGetItem = vtable.ReadFunction<DocumentClassifierProjects.GetItemDelegate>(ref ptr);
            pGetCount = vtable.ReadFunction<DocumentClassifierProjects.GetCountDelegate>(ref ptr);
            pGetEngine = vtable.ReadFunction<DocumentClassifierProjects.GetEngineDelegate>(ref ptr);
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }

        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr enumerator;
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out enumerator));
            return enumerator != IntPtr.Zero ? new Enumerator<DocumentClassifierProject>(enumerator) : null;
        }

        [SecuritySafeCritical]
        public void GetItem(object NameOrIndex, out DocumentClassifierProject Project)
        {
            Variant NameOrIndex_vt = Variant.ToVariant(NameOrIndex);
            IntPtr ptrProject;
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, NameOrIndex_vt, out ptrProject));
            NameOrIndex_vt.Clear();
            Project = (ptrProject == IntPtr.Zero ? null : new DocumentClassifierProject(ptrProject, false));
        }

        [SecuritySafeCritical]
        public void GetEngine(out Engine Engine)
        {
            IntPtr ptrEngine;
            Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out ptrEngine));
            Engine = (ptrEngine == IntPtr.Zero ? null : new Engine(ptrEngine, false));
        }

        public int Count
        {
            [SecuritySafeCritical]
            get
            {
                int Count;
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Count));
                return Count;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetItemDelegate([In] IntPtr pInterface, [In] Variant NameOrIndex, out IntPtr Project);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetCountDelegate([In] IntPtr pInterface, out Int32 Count);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
    }
}
