/*
 * Wraps an engine COM interface pointer as the collection of document classifier projects. The
 * constructor stores the pointer, fills the vtable from it and takes an extra reference when
 * asked; the base class reaches the calls through the VTable override.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// The collection of the document classifier projects of an Engine.
    /// </summary>
	public class DocumentClassifierProjects : CoClass
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable => vtable;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [SecuritySafeCritical]
        internal DocumentClassifierProjects(IntPtr ptrinterface, bool addref)
        {
            // The pointer must be stored before Initialize, which reads the functions from it.
            pInterface = ptrinterface;
            vtable.Initialize(pInterface, false);
            if (addref)
            {
                // With addref true, the wrapper takes its own COM reference; with false, it takes
                // over the caller's. The call goes through the vtable, so it can only follow
                // Initialize.
                vtable.pAddRef(pInterface);
            }
        }
    }
}
