/*
 * Wraps an ActiveX image-view control in a Windows Forms AxHost so .NET code can set its colors,
 * zoom, visibility and editing flags, call its print, coordinate-conversion and command methods,
 * and receive its events. Each wrapped property and method fetches the live COM object through
 * GetOcx, casts it to IImageView, ICmnVisual or ICmnVisualUIHelper and forwards the call, throwing
 * InvalidActiveXStateException when no instance exists yet. Events flow the other way: three
 * nested sink objects are registered with the control's connection points and replay each incoming
 * call to the delegates stored on the parent. Adding or removing a handler updates a per-interface
 * cookie and reference count under a lock, and CreateSink connects any subscriptions made before
 * the instance existed.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using AxHost = System.Windows.Forms.AxHost;
using System.ComponentModel;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    /// <summary>
    /// DesignTimeVisible and ToolboxItem let the Windows Forms designer offer the control in the
    /// Toolbox and show it on design surfaces. The class both hosts the ActiveX instance through
    /// AxHost and implements the COM-side interfaces itself, so a caller holding it as ICmnVisual
    /// or ICmnVisualUIHelper reaches the same forwarding methods as one holding an ImageView.
    /// </summary>
    [
    System.ComponentModel.DesignTimeVisibleAttribute(true), 
    System.ComponentModel.ToolboxItemAttribute(true)
    ]
    public class ImageView : AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents, IResourceProviderEvents
    {
        #region Event Delegates
        /// <summary>
        /// These delegates mirror the signatures the control raises through IImageViewEvents.
        /// MButton, PosX and PosY are passed through from the control unchanged, so their units and
        /// button encoding are whatever the control sends; nothing here converts them to client or
        /// screen coordinates.
        /// </summary>
        public delegate void MouseButtonDownHandler(int MButton, int PosX, int PosY);
        /// <summary>
        /// Same argument layout as the button-down delegate, so one handler body can often serve
        /// both events.
        /// </summary>
        public delegate void MouseButtonUpHandler(int MButton, int PosX, int PosY);
        /// <summary>
        /// Carries only the pointer position; no button state is passed with a move.
        /// </summary>
        public delegate void MouseMovedToHandler(int PosX, int PosY);
        /// <summary>
        /// Takes no arguments; a handler that needs details must query the control's properties
        /// after it fires.
        /// </summary>
        public delegate void ReorderingFinishedHandler();
        /// <summary>
        /// CancelDefaultDrawing is passed by reference: the dispatcher hands the same variable to
        /// every handler in turn, so a handler can set it to true and the value left after the last
        /// handler is what returns to the caller. DC is a raw device-context handle passed as
        /// IntPtr, and left, top, Width and Height describe the area as the control reports it.
        /// </summary>
        public delegate void BeforeCustomPaintHandler(int left, int top, int Width, int Height, System.IntPtr DC, ref bool CancelDefaultDrawing);
        public delegate void AfterCustomPaintHandler(int left, int top, int Width, int Height, System.IntPtr DC);
        /// <summary>
        /// The U1 attributes make Active and Selected travel as one-byte booleans instead of the
        /// default wider boolean form, which must match what the caller pushes. Rects arrives as an
        /// untyped object and is handed to handlers as is, so handlers must cast it themselves.
        /// </summary>
        public delegate void BeforeZoneCustomDrawingHandler(int ZoneIndex, object Rects, [MarshalAs(UnmanagedType.U1)] bool Active, [MarshalAs(UnmanagedType.U1)] bool Selected
        , System.IntPtr DC, ref bool CancelDefaultDrawing);
        /// <summary>
        /// Mirrors the before-drawing delegate without the cancel flag, since by this point drawing
        /// for the zone is done.
        /// </summary>
        public delegate void AfterZoneCustomDrawingHandler(int ZoneIndex, object Rects, [MarshalAs(UnmanagedType.U1)] bool Active, [MarshalAs(UnmanagedType.U1)] bool Selected
        , System.IntPtr DC);
        /// <summary>
        /// ZoneIndex is forwarded from the control without range checks.
        /// </summary>
        public delegate void ActiveZoneChangedHandler(int ZoneIndex);
        /// <summary>
        /// Parameterless; pairs with AfterZonesChangedHandler, which carries the details.
        /// </summary>
        public delegate void BeforeZonesChangedHandler();
        /// <summary>
        /// Change is an integer code passed through unchanged; this wrapper attaches no meaning to
        /// its values.
        /// </summary>
        public delegate void AfterZonesChangedHandler(int ZoneIndex, int Change);
        #endregion

        #region Event Support
        /// <summary>
        /// Connection-point cookie for the IImageViewEvents sink. Zero means not connected; Advise
        /// stores the cookie returned by the connection point and Unadvise resets it to zero when
        /// the last subscriber leaves. The attributes hide it from IntelliSense and debugger
        /// variable windows.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIImageViewEvents;
        /// <summary>
        /// Counts subscriptions across all eleven IImageViewEvents events combined, including ones
        /// made before the control existed. Advise increments it and Unadvise decrements it; while
        /// the cookie is zero and this is above zero, CreateSink treats the subscriptions as
        /// pending.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIImageViewEventsRefCount;
        /// <summary>
        /// The single sink object handed to Advise for IImageViewEvents; it is created once in the
        /// constructor and reused for every connect.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IImageViewEventsClass pIImageViewEventsClass;
        /// <summary>
        /// Cookie for the ICmnVisualUIHelperCallback connection; zero while not connected.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;
        /// <summary>
        /// Shared count for the five UI-helper callback events; a handler on any of them adds one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;
        /// <summary>
        /// Sink object registered for ICmnVisualUIHelperCallback; its Fire methods read the
        /// p...Handler fields on this control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;
        #region ICmnVisualUIHelperCallbackEvents

        /// <summary>
        /// Each of the five UI-helper events stores its handler in its own delegate field but
        /// shares one cookie and one count, so the connection point is advised on the first
        /// subscription to any of them and disconnected only when the count is one and that last
        /// handler is removed. Example: adding OnSetHelp then OnSetToolTip gives a count of 2;
        /// removing OnSetHelp leaves 1 and the connection open.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
        {
            add
            {
                // The delegate field is updated before Advise, which on the first subscription
                // connects the sink and otherwise just raises the count.
                pSetMessageStringHandler += value;
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                // Unadvise lowers the shared count and disconnects the sink when this removal
                // takes it from one.
                pSetMessageStringHandler -= value;
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Same shared bookkeeping as OnSetMessageString; the sink forwards the integer help ID
        /// unchanged.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
        {
            add
            {
                pSetHelpHandler += value;
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetHelpHandler -= value;
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Handlers receive the tooltip string by reference, so one can supply or rewrite the text
        /// returned to the control.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
        {
            add
            {
                pSetToolTipHandler += value;
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetToolTipHandler -= value;
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Handlers get a by-reference Cancel flag; the value left after all handlers run is what
        /// the sink returns.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
        {
            add
            {
                pEnterModalHandler += value;
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pEnterModalHandler -= value;
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        /// <summary>
        /// Parameterless counterpart of OnEnterModal, sharing the same cookie and count.
        /// </summary>
        public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
        {
            add
            {
                pLeaveModalHandler += value;
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pLeaveModalHandler -= value;
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        #endregion

        /// <summary>
        /// Cookie for the IResourceProvider connection; zero while not connected.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIResourceProvider;
        /// <summary>
        /// Shared count for the four resource events, used the same way as the other two counts.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int iCookieIResourceProviderRefCount;
        /// <summary>
        /// Sink object registered for IResourceProvider; its Fire methods dispatch to the resource
        /// delegate fields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IResourceProviderClass pIResourceProviderClass;
        #region IResourceProviderEvents

        /// <summary>
        /// The four resource events share one cookie and count, so the IResourceProvider sink stays
        /// connected while any of them still has a subscriber.
        /// </summary>
        public virtual event IResourceProviderEvents.GetResourcesHandler OnGetResources
        {
            add
            {
                // Handlers get the Resources object by reference, letting a handler supply or
                // replace what is returned to the control.
                pGetResourcesHandler += value;
                this.Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            }
            remove
            {
                pGetResourcesHandler -= value;
                this.Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
            }
        }

        /// <summary>
        /// RESOURCE_TYPE and the resource object are forwarded exactly as the control passes them.
        /// </summary>
        public virtual event IResourceProviderEvents.ResourceCreatedHandler OnResourceCreated
        {
            add
            {
                pResourceCreatedHandler += value;
                this.Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            }
            remove
            {
                pResourceCreatedHandler -= value;
                this.Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
            }
        }

        /// <summary>
        /// Same shared connection as OnResourceCreated; only the delegate field differs.
        /// </summary>
        public virtual event IResourceProviderEvents.ResourceChangedHandler OnResourceChanged
        {
            add
            {
                pResourceChangedHandler += value;
                this.Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            }
            remove
            {
                pResourceChangedHandler -= value;
                this.Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
            }
        }

        /// <summary>
        /// Removing this handler still counts against the shared IResourceProvider total.
        /// </summary>
        public virtual event IResourceProviderEvents.ResourceSelectionChangedHandler OnResourceSelectionChanged
        {
            add
            {
                pResourceSelectionChangedHandler += value;
                this.Advise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            }
            remove
            {
                pResourceSelectionChangedHandler -= value;
                this.Unadvise(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount);
            }
        }

        #endregion
        /// <summary>
        /// Delegate fields hold the combined handlers for each IImageViewEvents event. The sink
        /// classes read them at the moment a callback arrives, so a handler added while the
        /// connection is already open is picked up without re-advising. Null means no handler, and
        /// every dispatcher checks for it before enumerating.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MouseButtonDownHandler pMouseButtonDownHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MouseButtonUpHandler pMouseButtonUpHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MouseMovedToHandler pMouseMovedToHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ReorderingFinishedHandler pReorderingFinishedHandler;
        /// <summary>
        /// Read by FireBeforeCustomPaint, which threads the cancel flag through these handlers in
        /// order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal BeforeCustomPaintHandler pBeforeCustomPaintHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AfterCustomPaintHandler pAfterCustomPaintHandler;
        /// <summary>
        /// Read by FireBeforeZoneCustomDrawing; the same by-reference cancel flag passes through
        /// each handler here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal BeforeZoneCustomDrawingHandler pBeforeZoneCustomDrawingHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AfterZoneCustomDrawingHandler pAfterZoneCustomDrawingHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ActiveZoneChangedHandler pActiveZoneChangedHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal BeforeZonesChangedHandler pBeforeZonesChangedHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AfterZonesChangedHandler pAfterZonesChangedHandler;
        /// <summary>
        /// Delegate fields for the UI-helper callbacks; ICmnVisualUIHelperCallbackClass reads them
        /// when the control calls back.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;
        /// <summary>
        /// Holds handlers that may set the by-reference Cancel flag.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;
        /// <summary>
        /// Delegate fields for the resource callbacks; IResourceProviderClass reads them when the
        /// control calls back.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IResourceProviderEvents.GetResourcesHandler pGetResourcesHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IResourceProviderEvents.ResourceCreatedHandler pResourceCreatedHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IResourceProviderEvents.ResourceChangedHandler pResourceChangedHandler;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IResourceProviderEvents.ResourceSelectionChangedHandler pResourceSelectionChangedHandler;
        /// <summary>
        /// Sink registered with the control's IImageViewEvents connection point. The control calls
        /// its Fire methods through COM, and each one looks up the matching delegate on pParent and
        /// runs every handler in that delegate's invocation list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IImageViewEventsClass : CEventClass, IImageViewEvents
        {
            /// <summary>
            /// Back-reference set once in the constructor; the sink reads the parent's fields on
            /// every callback.
            /// </summary>
            public ImageView pParent;
            public IImageViewEventsClass(ImageView pparent)
            {
                pParent = pparent;
            }

            /// <summary>
            /// Enumerates the invocation list instead of invoking the multicast delegate directly,
            /// so each handler runs inside its own try block: an exception from one handler is
            /// discarded, the next handler still runs, and nothing propagates back into the
            /// control. Example: with handlers A, B and C where B throws, A and C both run and the
            /// callback returns normally.
            /// </summary>
            public virtual void FireMouseButtonDown(int MButton, int PosX, int PosY)
            {
                // Without this check GetInvocationList would be called on null and throw a
                // NullReferenceException.
                if (pParent.pMouseButtonDownHandler != null)
                {
                    // GetInvocationList returns a copied array, so subscriptions added or removed
                    // during dispatch take effect from the next callback.
                    foreach (System.Delegate pDel in pParent.pMouseButtonDownHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((MouseButtonDownHandler)pDel)(MButton, PosX, PosY);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Same dispatch pattern as FireMouseButtonDown, with the same argument order.
            /// </summary>
            public virtual void FireMouseButtonUp(int MButton, int PosX, int PosY)
            {
                if (pParent.pMouseButtonUpHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pMouseButtonUpHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((MouseButtonUpHandler)pDel)(MButton, PosX, PosY);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Only the position is forwarded; each handler's failure is contained as in the other
            /// dispatchers.
            /// </summary>
            public virtual void FireMouseMovedTo(int PosX, int PosY)
            {
                if (pParent.pMouseMovedToHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pMouseMovedToHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((MouseMovedToHandler)pDel)(PosX, PosY);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// No arguments, so handlers receive nothing but the notification itself.
            /// </summary>
            public virtual void FireReorderingFinished()
            {
                if (pParent.pReorderingFinishedHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pReorderingFinishedHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((ReorderingFinishedHandler)pDel)();
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// The by-reference CancelDefaultDrawing flag is shared across the loop: each handler
            /// sees the value the previous one left, and the final value returns to the caller
            /// through this method's ref parameter. Example: handler 1 sets it to true and handler
            /// 2 leaves it alone, so the caller gets true. An assignment made before a handler
            /// throws still stands, because the write goes straight to the shared variable.
            /// </summary>
            public virtual void FireBeforeCustomPaint(int left, int top, int Width, int Height, System.IntPtr DC, ref bool CancelDefaultDrawing)
            {
                if (pParent.pBeforeCustomPaintHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pBeforeCustomPaintHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((BeforeCustomPaintHandler)pDel)(left, top, Width, Height, DC, ref CancelDefaultDrawing);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// No cancel flag here; handlers only observe the painted area and device context.
            /// </summary>
            public virtual void FireAfterCustomPaint(int left, int top, int Width, int Height, System.IntPtr DC)
            {
                if (pParent.pAfterCustomPaintHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pAfterCustomPaintHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((AfterCustomPaintHandler)pDel)(left, top, Width, Height, DC);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Rects is forwarded as the same object to every handler, so a change one handler
            /// makes to a mutable Rects is visible to the next. CancelDefaultDrawing accumulates
            /// exactly as in FireBeforeCustomPaint.
            /// </summary>
            public virtual void FireBeforeZoneCustomDrawing(int ZoneIndex, object Rects, [MarshalAs(UnmanagedType.U1)] bool Active, [MarshalAs(UnmanagedType.U1)] bool Selected
            , System.IntPtr DC, ref bool CancelDefaultDrawing)
            {
                if (pParent.pBeforeZoneCustomDrawingHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pBeforeZoneCustomDrawingHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((BeforeZoneCustomDrawingHandler)pDel)(ZoneIndex, Rects, Active, Selected, DC, ref CancelDefaultDrawing);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Same zone arguments as the before-drawing call, without the cancel flag.
            /// </summary>
            public virtual void FireAfterZoneCustomDrawing(int ZoneIndex, object Rects, [MarshalAs(UnmanagedType.U1)] bool Active, [MarshalAs(UnmanagedType.U1)] bool Selected
            , System.IntPtr DC)
            {
                if (pParent.pAfterZoneCustomDrawingHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pAfterZoneCustomDrawingHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((AfterZoneCustomDrawingHandler)pDel)(ZoneIndex, Rects, Active, Selected, DC);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// ZoneIndex is passed to every handler unchanged.
            /// </summary>
            public virtual void FireActiveZoneChanged(int ZoneIndex)
            {
                if (pParent.pActiveZoneChangedHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pActiveZoneChangedHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((ActiveZoneChangedHandler)pDel)(ZoneIndex);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Parameterless notification dispatched with the same exception containment.
            /// </summary>
            public virtual void FireBeforeZonesChanged()
            {
                if (pParent.pBeforeZonesChangedHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pBeforeZonesChangedHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((BeforeZonesChangedHandler)pDel)();
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// ZoneIndex and Change reach handlers exactly as the control sent them.
            /// </summary>
            public virtual void FireAfterZonesChanged(int ZoneIndex, int Change)
            {
                if (pParent.pAfterZonesChangedHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pAfterZonesChangedHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((AfterZonesChangedHandler)pDel)(ZoneIndex, Change);
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sink registered for ICmnVisualUIHelperCallback; its Fire methods dispatch to the five
        /// UI-helper delegate fields on pParent using the same per-handler try pattern.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            /// <summary>
            /// Set in the constructor and never reassigned here.
            /// </summary>
            public ImageView pParent;
            public ICmnVisualUIHelperCallbackClass(ImageView pparent)
            {
                pParent = pparent;
            }

            /// <summary>
            /// MessageString goes to every handler as the same reference.
            /// </summary>
            public virtual void FireSetMessageString(string MessageString)
            {
                if (pParent.pSetMessageStringHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pSetMessageStringHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)pDel)(MessageString);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// The help ID is forwarded untouched; this wrapper does not look it up.
            /// </summary>
            public virtual void FireSetHelp(int ID)
            {
                if (pParent.pSetHelpHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pSetHelpHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)pDel)(ID);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// ToolTip is threaded through the handlers by reference: each one sees the text left
            /// by the previous one, and the final string returns to the caller. Example: handler 1
            /// sets it to "Zoom", handler 2 appends " in" and the caller receives "Zoom in".
            /// </summary>
            public virtual void FireSetToolTip(int ID, ref string ToolTip)
            {
                if (pParent.pSetToolTipHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pSetToolTipHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)pDel)(ID, ref ToolTip);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// The Cancel flag works like CancelDefaultDrawing: the value after the last handler is
            /// returned, and a value set before a handler throws is kept.
            /// </summary>
            public virtual void FireEnterModal(ref bool Cancel)
            {
                if (pParent.pEnterModalHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pEnterModalHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)pDel)(ref Cancel);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Parameterless counterpart of FireEnterModal.
            /// </summary>
            public virtual void FireLeaveModal()
            {
                if (pParent.pLeaveModalHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pLeaveModalHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)pDel)();
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sink registered for IResourceProvider; its Fire methods dispatch to the four resource
        /// delegate fields on pParent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IResourceProviderClass : CEventClass, IResourceProvider
        {
            /// <summary>
            /// Back-reference used on every resource callback.
            /// </summary>
            public ImageView pParent;
            public IResourceProviderClass(ImageView pparent)
            {
                pParent = pparent;
            }

            /// <summary>
            /// Resources is passed by reference through each handler, so the last handler that
            /// assigns it determines what returns to the caller; if none assigns it, the incoming
            /// value comes back unchanged.
            /// </summary>
            public virtual void FireGetResources(RESOURCE_TYPE Type, ref object Resources)
            {
                if (pParent.pGetResourcesHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pGetResourcesHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((IResourceProviderEvents.GetResourcesHandler)pDel)(Type, ref Resources);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Type and Resource are forwarded as the control passes them.
            /// </summary>
            public virtual void FireResourceCreated(RESOURCE_TYPE Type, object Resource)
            {
                if (pParent.pResourceCreatedHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pResourceCreatedHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((IResourceProviderEvents.ResourceCreatedHandler)pDel)(Type, Resource);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Same dispatch as FireResourceCreated, reading a different delegate field.
            /// </summary>
            public virtual void FireResourceChanged(RESOURCE_TYPE Type, object Resource)
            {
                if (pParent.pResourceChangedHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pResourceChangedHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((IResourceProviderEvents.ResourceChangedHandler)pDel)(Type, Resource);
                            }
                            catch { }
                        }
                    }
                }
            }

            /// <summary>
            /// Same dispatch again, with the selection-change delegate field.
            /// </summary>
            public virtual void FireResourceSelectionChanged(RESOURCE_TYPE Type, object Resource)
            {
                if (pParent.pResourceSelectionChangedHandler != null)
                {
                    foreach (System.Delegate pDel in pParent.pResourceSelectionChangedHandler.GetInvocationList())
                    {
                        if (pDel != null)
                        {
                            try
                            {
                                ((IResourceProviderEvents.ResourceSelectionChangedHandler)pDel)(Type, Resource);
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Passes the control's class ID string to AxHost, which creates the ActiveX instance from
        /// it when the control is created. The try/finally with bFailed disposes the partly built
        /// control if any initialization step throws, and the exception still propagates to the
        /// caller.
        /// </summary>
        public ImageView()
            : base("D2DAF928-C68E-4A47-B6AF-D361F4340F51")
        {
            bool bFailed = true;

            try
            {
                // Cookies start at zero, meaning not connected, and counts at zero, meaning no
                // subscribers; these assignments restate the field defaults explicitly.
                this.iCookieIImageViewEvents = 0;
                this.iCookieIImageViewEventsRefCount = 0;
                this.pMouseButtonDownHandler = null;
                this.pMouseButtonUpHandler = null;
                this.pMouseMovedToHandler = null;
                this.pReorderingFinishedHandler = null;
                this.pBeforeCustomPaintHandler = null;
                this.pAfterCustomPaintHandler = null;
                this.pBeforeZoneCustomDrawingHandler = null;
                this.pAfterZoneCustomDrawingHandler = null;
                this.pActiveZoneChangedHandler = null;
                this.pBeforeZonesChangedHandler = null;
                this.pAfterZonesChangedHandler = null;
                // The sink is created after its delegate fields are cleared and keeps a reference
                // to this control for later callbacks.
                this.pIImageViewEventsClass = new IImageViewEventsClass(this);
                this.iCookieICmnVisualUIHelperCallback = 0;
                this.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                this.pSetMessageStringHandler = null;
                this.pSetHelpHandler = null;
                this.pSetToolTipHandler = null;
                this.pEnterModalHandler = null;
                this.pLeaveModalHandler = null;
                this.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
                this.iCookieIResourceProvider = 0;
                this.iCookieIResourceProviderRefCount = 0;
                this.pGetResourcesHandler = null;
                this.pResourceCreatedHandler = null;
                this.pResourceChangedHandler = null;
                this.pResourceSelectionChangedHandler = null;
                this.pIResourceProviderClass = new IResourceProviderClass(this);
                // Set only after every step has completed, so the finally block disposes only on
                // an exception.
                bFailed = false;
            }
            finally
            {
                // Dispose(true) releases what AxHost may already hold when construction fails
                // partway.
                if (bFailed)
                    Dispose(true);
            }
        }
        /// <summary>
        /// Forwards the document to the control after passing it through
        /// IImageViewConvertInParameter.ObjectToObject. It throws InvalidActiveXStateException when
        /// the ActiveX instance has not been created yet.
        /// </summary>
        public void Attach(object Document)
        {
            // GetOcx returns the live COM object or null. Casting null yields null, so the check
            // below catches a missing instance, while a non-null object lacking the interface
            // would fail the cast with InvalidCastException before the check.
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "Attach", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.Attach(IImageViewConvertInParameter.ObjectToObject(Document));
        }

        /// <summary>
        /// Same guard as Attach, then the detach call is forwarded with no arguments.
        /// </summary>
        public void Detach()
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "Detach", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.Detach();
        }

        /// <summary>
        /// Bindable allows data binding, and DesignerSerializationVisibility.Hidden stops the
        /// designer from writing the value into generated code. DispId gives the dispatch ID the
        /// property is known by on the COM side.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(-519)
        ]
        public bool BorderVisible
        {
            // The U1 attributes on the getter's return and the setter's parameter marshal the
            // boolean as one byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "BorderVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.BorderVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "BorderVisible", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.BorderVisible = value;
            }
        }

        /// <summary>
        /// The new modifier hides Control.BackColor, so only calls made through an ImageView-typed
        /// reference reach the ActiveX control; code holding the object as a Control or AxHost gets
        /// the inherited property instead.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(-501)
        ]
        public new Color BackColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "BackColor", AxHost.ActiveXInvokeKind.PropertyGet);

                // GetColorFromOleColor turns the control's OLE color value into a
                // System.Drawing.Color.
                return AxHost.GetColorFromOleColor(pOcx.BackColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "BackColor", AxHost.ActiveXInvokeKind.PropertySet);

                // GetOleColorFromColor drops alpha and packs red into the low byte. Example:
                // Color.FromArgb(255, 0, 0) becomes 0x000000FF.
                pOcx.BackColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Color properties follow the BackColor pattern: convert on the way in and out, with no
        /// caching on the .NET side.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(100)
        ]
        public Color TextZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "TextZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                // Each read fetches the current value from the control, so a change made inside
                // the control is seen immediately.
                return AxHost.GetColorFromOleColor(pOcx.TextZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "TextZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.TextZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Same conversion pattern as TextZoneColor, under its own dispatch ID.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(101)
        ]
        public Color ImageZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ImageZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.ImageZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ImageZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.ImageZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Same conversion pattern, dispatch ID 102.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(102)
        ]
        public Color TableZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "TableZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.TableZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "TableZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.TableZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Same conversion pattern, dispatch ID 103.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(103)
        ]
        public Color FormZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "FormZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.FormZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "FormZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.FormZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Same conversion pattern, dispatch ID 104.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(104)
        ]
        public Color AutoZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "AutoZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.AutoZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "AutoZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.AutoZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Same conversion pattern, dispatch ID 105.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(105)
        ]
        public Color IgnoreZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "IgnoreZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.IgnoreZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "IgnoreZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.IgnoreZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// The IVCSPECZOOMFACTORS value passes through with no conversion or validation, so the
        /// control alone decides how it responds to any value.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(106)
        ]
        public IVCSPECZOOMFACTORS Zoom
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "Zoom", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.Zoom;
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "Zoom", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.Zoom = value;
            }
        }

        /// <summary>
        /// Boolean visibility flags from here on use the same one-byte marshaling as BorderVisible.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(107)
        ]
        public bool ZonesVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ZonesVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ZonesVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ZonesVisible", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.ZonesVisible = value;
            }
        }

        /// <summary>
        /// Forwarded directly; this wrapper keeps no copy of the flag.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(108)
        ]
        public bool RecommendedZoneVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "RecommendedZoneVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.RecommendedZoneVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "RecommendedZoneVisible", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.RecommendedZoneVisible = value;
            }
        }

        /// <summary>
        /// Forwarded directly to the control, with the same guard on read and write.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(109)
        ]
        public bool EnableZoneCreating
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnableZoneCreating", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.EnableZoneCreating;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnableZoneCreating", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.EnableZoneCreating = value;
            }
        }

        /// <summary>
        /// Forwarded directly to the control, with the same guard on read and write.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(110)
        ]
        public bool EnableZoneChange
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnableZoneChange", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.EnableZoneChange;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnableZoneChange", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.EnableZoneChange = value;
            }
        }
        /// <summary>
        /// Forwarded directly to the control, with the same guard on read and write.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(111)
        ]
        public bool ArrowsVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ArrowsVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ArrowsVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ArrowsVisible", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.ArrowsVisible = value;
            }
        }

        /// <summary>
        /// Returns the VISBUTTON array exactly as the interop call produces it; Group selects which
        /// button set is read.
        /// </summary>
        public VISBUTTON[] GetToolbarButtons(IVCTOOLBARBUTTON Group)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "GetToolbarButtons", AxHost.ActiveXInvokeKind.MethodInvoke);

            return pOcx.GetToolbarButtons(Group);
        }

        /// <summary>
        /// The array is handed to the control as given; no copying or validation happens here.
        /// </summary>
        public void SetToolbarButtons(IVCTOOLBARBUTTON Group, VISBUTTON[] Button)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "SetToolbarButtons", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.SetToolbarButtons(Group, Button);
        }

        /// <summary>
        /// Dispatch ID 113; one-byte boolean like the other flags.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(113)
        ]
        public bool ToolbarVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ToolbarVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ToolbarVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ToolbarVisible", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.ToolbarVisible = value;
            }
        }

        /// <summary>
        /// Dispatch ID 133; one-byte boolean like the other flags.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(133)
        ]
        public bool OverviewVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "OverviewVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.OverviewVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "OverviewVisible", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.OverviewVisible = value;
            }
        }

        /// <summary>
        /// Dispatch ID 134; one-byte boolean like the other flags.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(134)
        ]
        public bool ProgressIndicationVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ProgressIndicationVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ProgressIndicationVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ProgressIndicationVisible", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.ProgressIndicationVisible = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides this flag from the designer's Properties window, though code can
        /// still set it.
        /// </summary>
        [
        System.ComponentModel.Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(135)
        ]
        public bool LargeToolbarButtons
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "LargeToolbarButtons", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.LargeToolbarButtons;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "LargeToolbarButtons", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.LargeToolbarButtons = value;
            }
        }

        /// <summary>
        /// Counterpart of GetToolbarButtons for menu items, keyed by the same Group type.
        /// </summary>
        public VISBUTTON[] GetMenuItems(IVCTOOLBARBUTTON Group)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "GetMenuItems", AxHost.ActiveXInvokeKind.MethodInvoke);

            return pOcx.GetMenuItems(Group);
        }

        /// <summary>
        /// Forwards the items array for Group unchanged.
        /// </summary>
        public void SetMenuItems(IVCTOOLBARBUTTON Group, VISBUTTON[] Item)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "SetMenuItems", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.SetMenuItems(Group, Item);
        }

        /// <summary>
        /// Dispatch ID 115; one-byte boolean like the other flags.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(115)
        ]
        public bool MenuVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "MenuVisible", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.MenuVisible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "MenuVisible", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.MenuVisible = value;
            }
        }

        /// <summary>
        /// The VISTOOLTIP array is returned and assigned as the interop layer passes it, with no
        /// conversion here.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(116)
        ]
        public VISTOOLTIP[] Tooltips
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "Tooltips", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.Tooltips;
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "Tooltips", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.Tooltips = value;
            }
        }
        /// <summary>
        /// Read-only and hidden from the Properties window; each read asks the control for its
        /// current value.
        /// </summary>
        [
        System.ComponentModel.Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(117)
        ]
        public int ViewWidth
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ViewWidth", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ViewWidth;
            }
        }

        /// <summary>
        /// Read-only companion to ViewWidth.
        /// </summary>
        [
        System.ComponentModel.Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(118)
        ]
        public int ViewHeight
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ViewHeight", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ViewHeight;
            }
        }

        /// <summary>
        /// Read-only; the value is fetched from the control on every access.
        /// </summary>
        [
        System.ComponentModel.Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(119)
        ]
        public int ScrollXPos
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ScrollXPos", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ScrollXPos;
            }
        }

        /// <summary>
        /// Read-only companion to ScrollXPos.
        /// </summary>
        [
        System.ComponentModel.Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(120)
        ]
        public int ScrollYPos
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ScrollYPos", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ScrollYPos;
            }
        }

        /// <summary>
        /// One-byte boolean forwarded to the control; the wrapper does not tie it to subscribing
        /// the paint events.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(121)
        ]
        public bool EnableCustomDrawing
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnableCustomDrawing", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.EnableCustomDrawing;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnableCustomDrawing", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.EnableCustomDrawing = value;
            }
        }

        /// <summary>
        /// The public signature uses ref, but the underlying call takes out, so the incoming ViewX
        /// and ViewY are never read; both are overwritten with what the control writes. Example:
        /// passing ViewX = 5 has no effect on the result.
        /// </summary>
        public void ConvImgToView(int ImgX, int ImgY, ref int ViewX, ref int ViewY)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "ConvImgToView", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.ConvImgToView(ImgX, ImgY, out ViewX, out ViewY);
        }

        /// <summary>
        /// Inverse of ConvImgToView; ImgX and ImgY are likewise output-only despite being ref.
        /// </summary>
        public void ConvViewToImg(int ViewX, int ViewY, ref int ImgX, ref int ImgY)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "ConvViewToImg", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.ConvViewToImg(ViewX, ViewY, out ImgX, out ImgY);
        }

        /// <summary>
        /// One-byte boolean forwarded to the control.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(124)
        ]
        public bool EnablePrintDialog
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnablePrintDialog", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.EnablePrintDialog;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnablePrintDialog", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.EnablePrintDialog = value;
            }
        }
        /// <summary>
        /// Forwarded with no arguments after the usual instance check.
        /// </summary>
        public void PrintImage()
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "PrintImage", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.PrintImage();
        }

        /// <summary>
        /// FromPage and ToPage are forwarded without range checks, so any limits are enforced by
        /// the control.
        /// </summary>
        public void PrintImageEx(int FromPage, int ToPage)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "PrintImageEx", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.PrintImageEx(FromPage, ToPage);
        }

        /// <summary>
        /// The IPRORECT struct is passed by reference, so the control reads the caller's rectangle
        /// and any change it writes shows up in the caller's variable.
        /// </summary>
        public void UpdateCtrlRect(ref IPRORECT Rect)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "UpdateCtrlRect", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.UpdateCtrlRect(ref Rect);
        }

        /// <summary>
        /// Parameterless refresh forwarded to the control.
        /// </summary>
        public void UpdateCtrl()
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "UpdateCtrl", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.UpdateCtrl();
        }

        /// <summary>
        /// Rect is by reference, as in UpdateCtrlRect.
        /// </summary>
        public void EnsureVisible(ref IPRORECT Rect)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "EnsureVisible", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.EnsureVisible(ref Rect);
        }

        /// <summary>
        /// Rect is by reference, as in UpdateCtrlRect.
        /// </summary>
        public void HighlightRect(ref IPRORECT Rect)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "HighlightRect", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.HighlightRect(ref Rect);
        }

        /// <summary>
        /// This overload goes through ICmnVisualUIHelper with an integer command ID and the order
        /// Enabled, Checked, both passed as ref so the control also sees their incoming values.
        /// </summary>
        public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
        {
            ICmnVisualUIHelper pOcx = (ICmnVisualUIHelper)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "GetCommandState", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.GetCommandState(CommandID, ref Enabled, ref Checked);
        }

        /// <summary>
        /// This overload goes through IImageView and takes Checked before Enabled, the reverse of
        /// the integer overload, and both are out on the COM side, so their incoming values are
        /// ignored. Arguments swapped between the two overloads end up in the wrong variables.
        /// </summary>
        public void GetCommandState(IVCTOOLBARBUTTON Command, ref bool Checked, ref bool Enabled)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "GetCommandState", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.GetCommandState(Command, out Checked, out Enabled);
        }

        /// <summary>
        /// The integer command ID is forwarded through ICmnVisualUIHelper.
        /// </summary>
        public virtual void ExecuteCommand(int CommandID)
        {
            ICmnVisualUIHelper pOcx = (ICmnVisualUIHelper)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "ExecuteCommand", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.ExecuteCommand(CommandID);
        }

        /// <summary>
        /// The enum overload goes through IImageView instead.
        /// </summary>
        public void ExecuteCommand(IVCTOOLBARBUTTON Command)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "ExecuteCommand", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.ExecuteCommand(Command);
        }

        /// <summary>
        /// Image-to-device coordinates; the outputs are written through out, so the incoming
        /// DeviceX and DeviceY are ignored.
        /// </summary>
        public void ConvImgToDevice(int ImgX, int ImgY, ref int DeviceX, ref int DeviceY)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "ConvImgToDevice", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.ConvImgToDevice(ImgX, ImgY, out DeviceX, out DeviceY);
        }

        /// <summary>
        /// Inverse of ConvImgToDevice; ImgX and ImgY are output-only.
        /// </summary>
        public void ConvDeviceToImg(int DeviceX, int DeviceY, ref int ImgX, ref int ImgY)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "ConvDeviceToImg", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.ConvDeviceToImg(DeviceX, DeviceY, out ImgX, out ImgY);
        }

        /// <summary>
        /// Image-to-window coordinates, with out semantics behind the ref parameters.
        /// </summary>
        public void ConvImgToWindow(int ImgX, int ImgY, ref int WindowX, ref int WindowY)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "ConvImgToWindow", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.ConvImgToWindow(ImgX, ImgY, out WindowX, out WindowY);
        }

        /// <summary>
        /// Inverse of ConvImgToWindow; ImgX and ImgY are output-only.
        /// </summary>
        public void ConvWindowToImg(int WindowX, int WindowY, ref int ImgX, ref int ImgY)
        {
            IImageView pOcx = (IImageView)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "ConvWindowToImg", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.ConvWindowToImg(WindowX, WindowY, out ImgX, out ImgY);
        }

        /// <summary>
        /// Zone index read from and written to the control unchecked; Browsable(false) keeps it out
        /// of the Properties window.
        /// </summary>
        [
        System.ComponentModel.Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(140)
        ]
        public int ActiveZone
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ActiveZone", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.ActiveZone;
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "ActiveZone", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.ActiveZone = value;
            }
        }

        /// <summary>
        /// Same OLE color conversion as the other zone colors, dispatch ID 151.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(151)
        ]
        public Color VerticalTextZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "VerticalTextZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.VerticalTextZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "VerticalTextZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.VerticalTextZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Same conversion, dispatch ID 152.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(152)
        ]
        public Color LeftVerticalTextZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "LeftVerticalTextZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.LeftVerticalTextZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "LeftVerticalTextZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.LeftVerticalTextZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Same conversion, dispatch ID 153.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(153)
        ]
        public Color RightVerticalTextZoneColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "RightVerticalTextZoneColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.RightVerticalTextZoneColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "RightVerticalTextZoneColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.RightVerticalTextZoneColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// One-byte boolean forwarded to the control.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(158)
        ]
        public bool EnableDrag
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnableDrag", AxHost.ActiveXInvokeKind.PropertyGet);

                return pOcx.EnableDrag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "EnableDrag", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.EnableDrag = value;
            }
        }

        /// <summary>
        /// Same OLE color conversion, dispatch ID 159.
        /// </summary>
        [
        System.ComponentModel.Bindable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        DispId(159)
        ]
        public Color TableDividerColor
        {
            get
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "TableDividerColor", AxHost.ActiveXInvokeKind.PropertyGet);

                return AxHost.GetColorFromOleColor(pOcx.TableDividerColor);
            }
            set
            {
                IImageView pOcx = (IImageView)GetOcx();
                if (pOcx == null)
                    throw new InvalidActiveXStateException(
                        "TableDividerColor", AxHost.ActiveXInvokeKind.PropertySet);

                pOcx.TableDividerColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// All eleven IImageViewEvents events share iCookieIImageViewEvents and its count, so the
        /// sink is connected on the first subscription to any of them and disconnected only when
        /// the shared count falls from one. If the instance does not exist yet, Advise only raises
        /// the count and CreateSink connects later.
        /// </summary>
        public event MouseButtonDownHandler OnMouseButtonDown
        {
            add
            {
                this.pMouseButtonDownHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pMouseButtonDownHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Shares the IImageViewEvents cookie and count with OnMouseButtonDown.
        /// </summary>
        public event MouseButtonUpHandler OnMouseButtonUp
        {
            add
            {
                this.pMouseButtonUpHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pMouseButtonUpHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Shares the same cookie and count; the delegate is stored before Advise as in the other
        /// events.
        /// </summary>
        public event MouseMovedToHandler OnMouseMovedTo
        {
            add
            {
                this.pMouseMovedToHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pMouseMovedToHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Shares the same cookie and count as the other ten events.
        /// </summary>
        public event ReorderingFinishedHandler OnReorderingFinished
        {
            add
            {
                this.pReorderingFinishedHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pReorderingFinishedHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Handlers added here take part in the cancel-flag chain run by FireBeforeCustomPaint.
        /// </summary>
        public event BeforeCustomPaintHandler OnBeforeCustomPaint
        {
            add
            {
                this.pBeforeCustomPaintHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pBeforeCustomPaintHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Shares the same cookie and count as the other ten events.
        /// </summary>
        public event AfterCustomPaintHandler OnAfterCustomPaint
        {
            add
            {
                this.pAfterCustomPaintHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pAfterCustomPaintHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Handlers added here take part in the cancel-flag chain run by
        /// FireBeforeZoneCustomDrawing.
        /// </summary>
        public event BeforeZoneCustomDrawingHandler OnBeforeZoneCustomDrawing
        {
            add
            {
                this.pBeforeZoneCustomDrawingHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pBeforeZoneCustomDrawingHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Shares the same cookie and count as the other ten events.
        /// </summary>
        public event AfterZoneCustomDrawingHandler OnAfterZoneCustomDrawing
        {
            add
            {
                this.pAfterZoneCustomDrawingHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pAfterZoneCustomDrawingHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Shares the same cookie and count as the other ten events.
        /// </summary>
        public event ActiveZoneChangedHandler OnActiveZoneChanged
        {
            add
            {
                this.pActiveZoneChangedHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pActiveZoneChangedHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Shares the same cookie and count as the other ten events.
        /// </summary>
        public event BeforeZonesChangedHandler OnBeforeZonesChanged
        {
            add
            {
                this.pBeforeZonesChangedHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pBeforeZonesChangedHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }
        /// <summary>
        /// Last of the eleven events tied to the shared IImageViewEvents connection.
        /// </summary>
        public event AfterZonesChangedHandler OnAfterZonesChanged
        {
            add
            {
                this.pAfterZonesChangedHandler += value;
                this.Advise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
            }
            remove
            {
                this.pAfterZonesChangedHandler -= value;
                this.Unadvise(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount);
            }
        }

        /// <summary>
        /// ICmnVisual entry point: the object passes through
        /// ICmnVisualConvertInParameter.ObjectToObject before reaching the control. It is virtual,
        /// unlike Attach, which goes through IImageView.
        /// </summary>
        public virtual void Int_Attach(object IproObject)
        {
            ICmnVisual pOcx = (ICmnVisual)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "Int_Attach", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }

        /// <summary>
        /// Forwards to the ICmnVisual detach call after the usual instance check.
        /// </summary>
        public virtual void Int_Detach()
        {
            ICmnVisual pOcx = (ICmnVisual)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "Int_Detach", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.Int_Detach();
        }

        /// <summary>
        /// Returns the handle the control produces for CommandID as a raw IntPtr; this wrapper
        /// neither wraps nor releases it.
        /// </summary>
        public virtual System.IntPtr GetMenu(int CommandID)
        {
            ICmnVisualUIHelper pOcx = (ICmnVisualUIHelper)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "GetMenu", AxHost.ActiveXInvokeKind.MethodInvoke);

            return pOcx.GetMenu(CommandID);
        }

        /// <summary>
        /// The string comes straight from the control for the given command ID.
        /// </summary>
        public virtual string GetMenuString(int CommandID)
        {
            ICmnVisualUIHelper pOcx = (ICmnVisualUIHelper)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "GetMenuString", AxHost.ActiveXInvokeKind.MethodInvoke);

            return pOcx.GetMenuString(CommandID);
        }

        /// <summary>
        /// Forwarded to ICmnVisualUIHelper unchanged.
        /// </summary>
        public virtual string GetMessageString(int CommandID)
        {
            ICmnVisualUIHelper pOcx = (ICmnVisualUIHelper)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "GetMessageString", AxHost.ActiveXInvokeKind.MethodInvoke);

            return pOcx.GetMessageString(CommandID);
        }

        /// <summary>
        /// The language ID is forwarded without validation.
        /// </summary>
        public virtual void SetUILang(int lID)
        {
            ICmnVisualUIHelper pOcx = (ICmnVisualUIHelper)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "SetUILang", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.SetUILang(lID);
        }

        /// <summary>
        /// Both IDs are passed to the control as given.
        /// </summary>
        public virtual void SetCommandHelpID(int CommandID, int HelpID)
        {
            ICmnVisualUIHelper pOcx = (ICmnVisualUIHelper)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "SetCommandHelpID", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.SetCommandHelpID(CommandID, HelpID);
        }

        /// <summary>
        /// Forwarded to ICmnVisualUIHelper unchanged.
        /// </summary>
        public virtual void SetHelpID(int HelpID)
        {
            ICmnVisualUIHelper pOcx = (ICmnVisualUIHelper)GetOcx();
            if (pOcx == null)
                throw new InvalidActiveXStateException(
                    "SetHelpID", AxHost.ActiveXInvokeKind.MethodInvoke);

            pOcx.SetHelpID(HelpID);
        }
        #region Event Advising
        /// <summary>
        /// Adds one subscription for the interface given by type. On the first one, when the cookie
        /// is zero, it asks the control's IConnectionPointContainer for that interface's connection
        /// point and advises pEvents, storing the returned cookie; later calls only raise the
        /// count. If no instance exists yet, the count is raised with no connection so CreateSink
        /// can connect later. Example: three adds give one Advise call and a count of 3.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Advise(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Monitor on this serializes Advise and Unadvise, keeping the cookie and count
            // consistent when handlers are added from several threads.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (iCookie == 0)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPC = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    // No instance yet: the subscription is recorded as pending by counting it, and
                    // AdvisePending later turns it into a real connection.
                    if (pCPC == null)
                    {
                        iRefCount++;
                        return;
                    }
                    // Type.GUID reads the interface's GuidAttribute, which is the interface ID the
                    // connection point is looked up by.
                    System.Guid pGuid = type.GUID;
                    pCPC.FindConnectionPoint(ref pGuid, out pCP);
                    pCP.Advise(pEvents, out iCookie);
                    // The connection point RCW is released right away; Unadvise looks it up again
                    // by GUID, so only the cookie needs to be kept.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pCP);
                    // If the connection point returned a zero cookie, the subscription is not
                    // counted and the next add tries to connect again.
                    if (iCookie != 0)
                    {
                        iRefCount++;
                    }
                }
                else
                {
                    // Already connected: only the count changes.
                    iRefCount++;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one subscription. When the connection is open and this is the last counted
        /// subscriber, it finds the connection point again, unadvises with the stored cookie and
        /// resets the cookie to zero. The count is decremented in every case. Example: with a count
        /// of 3, removals give 2, then 1, then a disconnect at 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Unadvise(System.Type type, ref int iCookie, ref int iRefCount)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Disconnecting only at a count of one keeps the sink connected while other events
                // of the same interface still have handlers.
                if (iCookie != 0 && iRefCount == 1)
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPC = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)GetOcx();
                    System.Guid pGuid = type.GUID;
                    pCPC.FindConnectionPoint(ref pGuid, out pCP);
                    pCP.Unadvise(iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pCP);
                    // Resetting the cookie lets the next Advise reconnect from scratch.
                    iCookie = 0;
                }
                // Runs on every path, including when the connection was still pending, so pending
                // subscriptions are cancelled by count alone.
                iRefCount--;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// AxHost calls CreateSink once the ActiveX instance exists. After the base sink is set up,
        /// each of the three interfaces gets a chance to connect subscriptions that were counted
        /// while GetOcx still returned null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            base.CreateSink();
            this.AdvisePending(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            this.AdvisePending(typeof(IResourceProvider), ref iCookieIResourceProvider, ref iCookieIResourceProviderRefCount, pIResourceProviderClass);
            this.AdvisePending(typeof(IImageViewEvents), ref this.iCookieIImageViewEvents, ref this.iCookieIImageViewEventsRefCount, pIImageViewEventsClass);
        }
        /// <summary>
        /// Turns pending subscriptions into a live connection. It lowers the count by one because
        /// Advise raises it again on success, so the total is kept. Example: two handlers added
        /// before creation leave the cookie at 0 and the count at 2; this makes it 1, Advise
        /// connects and returns it to 2. With no pending subscribers, or a connection already open,
        /// nothing happens.
        /// </summary>
        private void AdvisePending(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            if (iCookie == 0 && iRefCount > 0)
            {
                iRefCount--;
                this.Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }

        /// <summary>
        /// Creates a CActivationContext, lets AxHost create the COM instance, then disposes the
        /// context. If creation throws, the finally block disposes it and the exception propagates;
        /// on success the dispose after the try runs instead, so each path disposes it once.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            CActivationContext pThis;
            object pRetVal;

            pThis = new CActivationContext();
            bool bFailed = true;

            try
            {
                pRetVal = base.CreateInstanceCore(clsid);
                bFailed = false;
            }
            finally
            {
                if (bFailed)
                    pThis.Dispose();
            }

            pThis.Dispose();

            return pRetVal;
        }

        /// <summary>
        /// Two specific message numbers go to DefWndProc, bypassing AxHost's own WndProc handling;
        /// every other message takes the normal AxHost path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 78:
                case 44:
                    DefWndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #endregion
    }
}
