namespace Galtarix.OmniPageCSDK.IproPlus
{
    using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The SearchText interface allows the client to search for, modify, or redact text.
    /// </summary>
    public class SearchText : CoClass
    {
        /// <summary>
        /// Each wrapper keeps its own table of function pointers read from the native object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal VTable vtable = new VTable();

        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal override VTable VTable { get { return vtable; } }


        /// <summary>
        /// Wraps an existing native SearchText interface pointer.
        /// </summary>
        [SecuritySafeCritical]
        internal SearchText(IntPtr ptrinterface, bool addref)
        {
            pInterface = ptrinterface;
            // Initialize reads the standard slots and returns the position of the first SearchText
            // method.
            IntPtr vtableend = vtable.Initialize(pInterface, false);
            // These reads must follow the native method order: Next, Process, Redact, Text. Each
            // read advances vtableend by one slot, so reordering them would bind the wrong
            // functions.
            pNext = vtable.ReadFunction<NextDelegate>(ref vtableend);
            pProcess = vtable.ReadFunction<ProcessDelegate>(ref vtableend);
            pRedact = vtable.ReadFunction<RedactDelegate>(ref vtableend);
            pText = vtable.ReadFunction<TextDelegate>(ref vtableend);

            // When addref is false, the wrapper takes over the reference the caller already holds.
            // When it is true, the wrapper adds a reference of its own.
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }
        
        /// <summary>
        /// Sets up search context to search for next match, returns E_FAIL if no match is found.
        /// </summary>
        /// <param name="pInterface">The pInterface pointing to interface.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int NextDelegate([In] IntPtr pInterface);
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal NextDelegate pNext;
        /// <summary>
        /// Sets up search context to search for next match, returns E_FAIL if no match is found.
        /// </summary>
        [SecuritySafeCritical]
        public void Next()
        {
            // Any failing HRESULT is raised as an exception. That includes E_FAIL when no further
            // match exists, so running out of matches surfaces as a throw rather than a return
            // value.
            Marshal.ThrowExceptionForHR((int)this.pNext(this.pInterface));
        }

        /// <summary>
        /// Processes the currently selected match, action dependent.
        /// </summary>
        /// <param name="pInterface">The pInterface pointing to interface.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int ProcessDelegate([In] IntPtr pInterface, [In] FindTextAction Action, [In] short Set);
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ProcessDelegate pProcess;
        /// <summary>
        /// Processes the currently selected match, action dependent.
        /// </summary>
        [SecuritySafeCritical]
        public void Process(FindTextAction Action, bool Set)
        {
            // Converted to -1 or 0, the VARIANT_BOOL convention for true and false.
            Marshal.ThrowExceptionForHR((int)this.pProcess(this.pInterface, Action, (short)( Set ? -1 : 0)));
        }

        /// <summary>
        /// Performs the redaction on the current selected item.
        /// </summary>
        /// <param name="pInterface">The pInterface pointing to interface.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int RedactDelegate([In] IntPtr pInterface);
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal RedactDelegate pRedact;
        /// <summary>
        /// Performs the redaction on the current selected item.
        /// </summary>
        [SecuritySafeCritical]
        public void Redact()
        {
            Marshal.ThrowExceptionForHR((int)this.pRedact(this.pInterface));
        }

        /// <summary>
        /// Retrieves the value of currently selected search term, along with information about the search term.
        /// </summary>
        /// <param name="pInterface">The pInterface pointing to interface.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int TextDelegate([In] IntPtr pInterface, out FINDTEXTCONTEXT Context, [Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string Text);
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal TextDelegate pText;
        /// <summary>
        /// Retrieves the value of currently selected search term, along with information about the search term.
        /// </summary>
        [SecuritySafeCritical]
        public string Text(ref FINDTEXTCONTEXT Context)
        {
            string Text;
            // Context is an out argument on the native side, so whatever the caller passes in is
            // overwritten. Text arrives as a BSTR and NativeBstrMarshaler converts it.
            Marshal.ThrowExceptionForHR((int)this.pText(this.pInterface, out Context, out Text));
            return Text;
        }
    }
}
