/*
 * Exposes native workflow progress notifications as three .NET events. OnProgress goes through the
 * IWFProgressEvents sink, while OnStepProgress and OnStepStateChanged share one
 * IWFStepProgressEvents sink. Each add or remove first changes the multicast delegate field and
 * then calls Advise or Unadvise on the sink. When native code calls one of a sink's function
 * pointers, the sink finds the owning WFProgress through a weak reference and invokes every
 * subscribed handler with a newly wrapped WFHandler. Dispose and the finalizer call UnadviseAll on
 * both sinks and drop them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public class WFProgress: CoClass
    {
        public delegate void ProgressHandler(WFHandler Handler, int Percent);
        public event ProgressHandler OnProgress
        {
            add
            {
                // The handler is combined before Advise, so any notification delivered once the
                // sink is attached already finds it in the invocation list.
                this.pProgress += value;
                this.pIWFProgressEvents.Advise(this);
            }
            remove
            {
                this.pProgress -= value;
                this.pIWFProgressEvents.Unadvise(this);
            }
        }
        /// <summary>
        /// Multicast list read by IWFProgressEvents.Progress. While it is null the callback does
        /// nothing and returns 0.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal ProgressHandler pProgress = default;
        /// <summary>
        /// Managed implementation of the native progress events interface. Its vtable has one
        /// method slot, pointing at Progress, which forwards each call to the parent's OnProgress
        /// handlers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Guid("C9BFBB2E-5A29-44B2-B1B9-CD7BDE0B5D99")]
        internal class IWFProgressEvents: Callback
        {
            [SuppressUnmanagedCodeSecurity]
            internal delegate int ProgressDelegate([In] IntPtr pInterface, 
                [In] IntPtr Handler, 
                [In] int Percent);
            /// <summary>
            /// Keeps the bound delegate reachable as long as the sink lives. The native side holds
            /// only the raw pointer from GetFunctionPointerForDelegate, and that pointer stays
            /// valid only while this delegate is not collected.
            /// </summary>
            internal ProgressDelegate pProgress;
            /// <summary>
            /// Weak, so the sink does not keep its WFProgress alive. Once the parent is collected,
            /// TryGetTarget gives null and callbacks just return 0.
            /// </summary>
            internal System.WeakReference<WFProgress> pParent = default;
            internal int Progress([In] IntPtr pInterface, 
                [In] IntPtr Handler, 
                [In] int Percent)
            {
                WFProgress parentLocal = null;
                pParent.TryGetTarget(out parentLocal);
                if (parentLocal != null && parentLocal.pProgress != null)
                {
                    // Handlers are called one by one from the invocation list, so an exception in
                    // one is swallowed by the empty catch and the rest still run. The native
                    // caller never sees a managed exception and always gets 0 (S_OK).
                    foreach (var handler in (parentLocal.pProgress).GetInvocationList())
                    {
                        var callNativeHandler = (WFProgress.ProgressHandler)handler;
                        if (callNativeHandler == null)
                        {
                            continue;
                        }
                        try
                        {
                            // Each handler gets its own WFHandler, built with addref true because
                            // the incoming pointer is only lent for the call; a null pointer is
                            // passed on as null. With two subscribers, one notification creates
                            // two wrappers and two extra native references.
                            callNativeHandler.Invoke(Handler == IntPtr.Zero ? null : new WFHandler(Handler, true), Percent);
                        }
                        catch
                        {
                        }
                    }
                }

                return 0;
            }
            [SecuritySafeCritical]
            internal IWFProgressEvents(WFProgress parent)
            {
                // With trackResurrection false the reference is cleared as soon as the parent
                // becomes unreachable, before its finalizer runs.
                this.pParent = new System.WeakReference<WFProgress>(parent, false);
            }
            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                // Only the event slot is filled here; the struct exposes the three IUnknown slots
                // through its IVTable setters. CreateInterface<VTABLE> receives the table.
                VTABLE vtable = new VTABLE();
                this.pProgress = new ProgressDelegate(this.Progress);
                vtable.pProgress = Marshal.GetFunctionPointerForDelegate(this.pProgress);
                this.CreateInterface<VTABLE>(vtable);
            }
            /// <summary>
            /// Field order is the native vtable layout: the three IUnknown slots, then one slot per
            /// event method. Reordering the fields would put function pointers into the wrong
            /// slots.
            /// </summary>
            internal struct VTABLE: Callback.IVTable
            {
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                public IntPtr pProgress;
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
        /// Created in the constructor and set to null by Dispose or the finalizer after
        /// UnadviseAll, so the second cleanup path skips it.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal IWFProgressEvents pIWFProgressEvents = null;
        public delegate void StepProgressHandler(WFHandler Handler, int StepIndex, int Percent);
        public event StepProgressHandler OnStepProgress
        {
            add
            {
                this.pStepProgress += value;
                // Same add-then-Advise pattern as OnProgress, but this sink is shared with
                // OnStepStateChanged, so these calls act on the same object as that event's
                // accessors.
                this.pIWFStepProgressEvents.Advise(this);
            }
            remove
            {
                this.pStepProgress -= value;
                this.pIWFStepProgressEvents.Unadvise(this);
            }
        }
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal StepProgressHandler pStepProgress = default;
        public delegate void StepStateChangedHandler(WFHandler Handler, int StepIndex, WFEXEC_STATE State);
        public event StepStateChangedHandler OnStepStateChanged
        {
            add
            {
                this.pStepStateChanged += value;
                this.pIWFStepProgressEvents.Advise(this);
            }
            remove
            {
                this.pStepStateChanged -= value;
                this.pIWFStepProgressEvents.Unadvise(this);
            }
        }
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal StepStateChangedHandler pStepStateChanged = default;
        /// <summary>
        /// One sink for two native methods: its vtable carries StepProgress and StepStateChanged,
        /// and each forwards to its own delegate field on the parent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Guid("BB7E7C26-8A84-42F9-8AD7-30F165A1523A")]
        internal class IWFStepProgressEvents: Callback
        {
            [SuppressUnmanagedCodeSecurity]
            internal delegate int StepProgressDelegate([In] IntPtr pInterface, 
                [In] IntPtr Handler, 
                [In] int StepIndex, 
                [In] int Percent);
            internal StepProgressDelegate pStepProgress;
            [SuppressUnmanagedCodeSecurity]
            internal delegate int StepStateChangedDelegate([In] IntPtr pInterface, 
                [In] IntPtr Handler, 
                [In] int StepIndex, 
                [In] WFEXEC_STATE State);
            internal StepStateChangedDelegate pStepStateChanged;
            internal System.WeakReference<WFProgress> pParent = default;
            internal int StepProgress([In] IntPtr pInterface, 
                [In] IntPtr Handler, 
                [In] int StepIndex, 
                [In] int Percent)
            {
                WFProgress parentLocal = null;
                pParent.TryGetTarget(out parentLocal);
                // Only pStepProgress is checked, so OnStepProgress subscribers are notified even
                // when OnStepStateChanged has none, and the reverse holds in StepStateChanged.
                if (parentLocal != null && parentLocal.pStepProgress != null)
                {
                    foreach (var handler in (parentLocal.pStepProgress).GetInvocationList())
                    {
                        var callNativeHandler = (WFProgress.StepProgressHandler)handler;
                        if (callNativeHandler == null)
                        {
                            continue;
                        }
                        try
                        {
                            callNativeHandler.Invoke(Handler == IntPtr.Zero ? null : new WFHandler(Handler, true), StepIndex, Percent);
                        }
                        catch
                        {
                        }
                    }
                }

                return 0;
            }
            internal int StepStateChanged([In] IntPtr pInterface, 
                [In] IntPtr Handler, 
                [In] int StepIndex, 
                [In] WFEXEC_STATE State)
            {
                WFProgress parentLocal = null;
                pParent.TryGetTarget(out parentLocal);
                if (parentLocal != null && parentLocal.pStepStateChanged != null)
                {
                    foreach (var handler in (parentLocal.pStepStateChanged).GetInvocationList())
                    {
                        var callNativeHandler = (WFProgress.StepStateChangedHandler)handler;
                        if (callNativeHandler == null)
                        {
                            continue;
                        }
                        try
                        {
                            // State is passed on exactly as the native side sent it. A C# enum can
                            // hold integers that are not declared members, so handlers may see
                            // such values.
                            callNativeHandler.Invoke(Handler == IntPtr.Zero ? null : new WFHandler(Handler, true), StepIndex, State);
                        }
                        catch
                        {
                        }
                    }
                }

                return 0;
            }
            [SecuritySafeCritical]
            internal IWFStepProgressEvents(WFProgress parent)
            {
                this.pParent = new System.WeakReference<WFProgress>(parent, false);
            }
            [SecuritySafeCritical]
            internal override void CreateInterface()
            {
                // VTABLE lists pStepProgress before pStepStateChanged. That field order, not the
                // order of these assignments, decides which slot each method occupies.
                VTABLE vtable = new VTABLE();
                this.pStepProgress = new StepProgressDelegate(this.StepProgress);
                vtable.pStepProgress = Marshal.GetFunctionPointerForDelegate(this.pStepProgress);
                this.pStepStateChanged = new StepStateChangedDelegate(this.StepStateChanged);
                vtable.pStepStateChanged = Marshal.GetFunctionPointerForDelegate(this.pStepStateChanged);
                this.CreateInterface<VTABLE>(vtable);
            }
            internal struct VTABLE: Callback.IVTable
            {
                public IntPtr pQueryInterface;
                public IntPtr pAddRef;
                public IntPtr pRelease;
                public IntPtr pStepProgress;
                public IntPtr pStepStateChanged;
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
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal IWFStepProgressEvents pIWFStepProgressEvents = null;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal override VTable VTable => vtable;
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        internal VTable vtable = new VTable();
        [SecuritySafeCritical]
        internal WFProgress(IntPtr ptrinterface, bool addref)
        {
            this.pInterface = ptrinterface;
            // The return value of Initialize is ignored because WFProgress reads no method slots
            // of its own; all of its behaviour comes through the two event sinks created below.
            this.vtable.Initialize(this.pInterface, false);
            if(addref)
            {
                vtable.pAddRef.Invoke(this.pInterface);
            }
            // Both sinks exist from construction onward, so the event accessors can call Advise
            // and Unadvise without null checks until cleanup clears them.
            this.pIWFProgressEvents = new IWFProgressEvents(this);
            this.pIWFStepProgressEvents = new IWFStepProgressEvents(this);
        }
        [SecuritySafeCritical]
        public override void Dispose()
        {
            if(this.pIWFProgressEvents != null)
            {
                this.pIWFProgressEvents.UnadviseAll(this);
                this.pIWFProgressEvents = null;
            }
            if(this.pIWFStepProgressEvents != null)
            {
                this.pIWFStepProgressEvents.UnadviseAll(this);
                this.pIWFStepProgressEvents = null;
            }
            base.Dispose();
        }
        [SecuritySafeCritical]
        ~WFProgress()
        {
            if(this.pIWFProgressEvents != null)
            {
                this.pIWFProgressEvents.UnadviseAll(this);
                this.pIWFProgressEvents = null;
            }
            if(this.pIWFStepProgressEvents != null)
            {
                this.pIWFStepProgressEvents.UnadviseAll(this);
                this.pIWFStepProgressEvents = null;
            }
        }
    }
}
