/*
 * Wraps an ActiveX editor control in an AxHost so that Windows Forms code can place it on a form
 * and drive it like any other control. Each public property and method gets the live instance
 * through GetOcx, casts it to IEditorView, ICmnVisual, ICmnVisualUIHelper or IResourceUser, and
 * forwards the call. While no instance exists, these members throw InvalidActiveXStateException.
 * Notifications flow the other way: the two nested sink classes are registered with the control's
 * connection points and pass each call on to the delegates stored in this class's handler fields.
 * Advise and Unadvise keep one cookie and one subscription count per sink interface, shared by
 * every event of that interface. CreateSink connects any subscriptions that were counted before
 * the instance existed.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes
{
    #pragma warning disable 1591

    /// <summary>
    /// Lets the Forms designer show the control and offer it as a toolbox item. The class derives
    /// from AxHost and also implements the control's own interfaces, so code that holds an
    /// ICmnVisual, ICmnVisualUIHelper or IResourceUser reference reaches the same forwarding
    /// members. Calls made through those interfaces still need a created ActiveX instance and throw
    /// InvalidActiveXStateException without one.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.ToolboxItemAttribute(true)]
    public class EditorView : System.Windows.Forms.AxHost, ICmnVisual, ICmnVisualUIHelper, IResourceUser, ICmnVisualUIHelperCallbackEvents
    {
        
        /// <summary>
        /// Connection cookie for the IEditorViewEvents sink; zero means there is no live
        /// connection. Advise writes it through its ref parameter, and Unadvise sets it back to
        /// zero when the last subscription goes. AdvisePending reads a zero cookie together with a
        /// positive count as a connection that is still owed. The two attributes only hide the
        /// field from the debugger's variable windows and from IntelliSense.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal int iCookieIEditorViewEvents;
        
        /// <summary>
        /// Counts subscriptions across all five IEditorViewEvents events: OnSelChange,
        /// OnCharacterProperties, OnPopupRect, OnTrainingDataChange and OnUserDictRequired. One
        /// handler on each of two events gives a count of 2 over a single connection. The count
        /// also grows while no instance exists, so it can be positive while the cookie is still
        /// zero.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal int iCookieIEditorViewEventsRefCount;
        
        /// <summary>
        /// Sink object that Advise registers for IEditorViewEvents. It is built once in the
        /// constructor and reused, so a disconnect followed by a reconnect hands the control the
        /// same object. The sink reads this EditorView's handler fields each time it fires rather
        /// than keeping its own copy.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal IEditorViewEventsClass pIEditorViewEventsClass;
        
        /// <summary>
        /// Connection cookie for the ICmnVisualUIHelperCallback sink. It follows the same rules as
        /// the IEditorViewEvents cookie but is driven by the five helper-callback events instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;
        
        /// <summary>
        /// Shared count for OnSetMessageString, OnSetHelp, OnSetToolTip, OnEnterModal and
        /// OnLeaveModal. The helper-callback sink stays connected as long as any of these five has
        /// a counted subscription.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;
        
        /// <summary>
        /// Sink registered for ICmnVisualUIHelperCallback. Its Fire methods reach the five
        /// helper-callback delegate fields below through its parent reference.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;
        
        /// <summary>
        /// Multicast delegate behind OnSelChange; null while nobody subscribes. The add and remove
        /// accessors rebuild it with Delegate.Combine and Delegate.Remove, and the sink reads it at
        /// the moment a notification arrives.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal SelChangeHandler pSelChangeHandler;
        
        /// <summary>
        /// Delegate chain for OnCharacterProperties; the sink hands the control's object argument
        /// to it unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal CharacterPropertiesHandler pCharacterPropertiesHandler;
        
        /// <summary>
        /// Delegate chain for OnPopupRect; its handlers receive no arguments.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal PopupRectHandler pPopupRectHandler;
        
        /// <summary>
        /// Delegate chain for OnTrainingDataChange, read by FireTrainingDataChange on each
        /// notification.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal TrainingDataChangeHandler pTrainingDataChangeHandler;
        
        /// <summary>
        /// Delegate chain for OnUserDictRequired, read by FireUserDictRequired on each
        /// notification.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal UserDictRequiredHandler pUserDictRequiredHandler;
        
        /// <summary>
        /// Delegate chain for OnSetMessageString. Its type is the delegate nested in
        /// ICmnVisualUIHelperCallbackEvents rather than one declared in this class, so it matches
        /// the interface this class implements.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;
        
        /// <summary>
        /// Delegate chain for OnSetHelp; handlers receive the int identifier supplied with the
        /// notification.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;
        
        /// <summary>
        /// Delegate chain for OnSetToolTip. The tooltip string is passed by reference along the
        /// whole chain; FireSetToolTip shows how handlers combine.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;
        
        /// <summary>
        /// Delegate chain for OnEnterModal. All its handlers share one by-reference Cancel flag;
        /// FireEnterModal shows how the final value is reached.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;
        
        /// <summary>
        /// Delegate chain for OnLeaveModal; argumentless and fired by FireLeaveModal.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;
        
        /// <summary>
        /// Handler shape for OnSelChange. It carries no arguments, so a handler that needs the new
        /// selection must read it back from the control, for example through SelStart, SelLength or
        /// SelText.
        /// </summary>
        public delegate void SelChangeHandler();
        
        /// <summary>
        /// Handler shape for OnCharacterProperties. Char is typed as object and arrives exactly as
        /// the sink received it, with no conversion in this class.
        /// </summary>
        public delegate void CharacterPropertiesHandler(object Char);
        
        /// <summary>
        /// Argumentless handler shape for OnPopupRect.
        /// </summary>
        public delegate void PopupRectHandler();
        
        /// <summary>
        /// Argumentless handler shape for OnTrainingDataChange. A handler can call
        /// IsTrainingDataModified or GetTrainingData to learn the current state.
        /// </summary>
        public delegate void TrainingDataChangeHandler();
        
        /// <summary>
        /// Argumentless handler shape for OnUserDictRequired.
        /// </summary>
        public delegate void UserDictRequiredHandler();
        
        /// <summary>
        /// Passes AxHost the class identifier string of the ActiveX control to create. No instance
        /// exists when this constructor returns. Until AxHost creates one, GetOcx yields null, the
        /// forwarding members throw InvalidActiveXStateException, and event subscriptions are only
        /// counted.
        /// </summary>
        public EditorView() : 
                base("80F90CED-3077-49D0-A6E2-6F2595301F30")
        {
            // Set to true as the last step of the try block. The finally block uses it to tell a
            // constructor that threw part-way from one that finished.
            bool ctorSucceeded = false;
            try
            {
                // Puts the IEditorViewEvents bookkeeping in its unconnected state: zero cookie,
                // zero count and no handlers. Advise and AdvisePending both test these values, so
                // they must be set before any subscription can happen.
                this.iCookieIEditorViewEvents = 0;
                this.iCookieIEditorViewEventsRefCount = 0;
                this.pSelChangeHandler = null;
                this.pCharacterPropertiesHandler = null;
                this.pPopupRectHandler = null;
                this.pTrainingDataChangeHandler = null;
                this.pUserDictRequiredHandler = null;
                // The sink is created here, before any event accessor can run, because every add
                // accessor hands it to Advise. Passing this gives its Fire methods access to the
                // handler fields.
                this.pIEditorViewEventsClass = new IEditorViewEventsClass(this);
                // Same unconnected starting state for the ICmnVisualUIHelperCallback cookie, its
                // count and its five handler fields.
                this.iCookieICmnVisualUIHelperCallback = 0;
                this.iCookieICmnVisualUIHelperCallbackRefCount = 0;
                this.pSetMessageStringHandler = null;
                this.pSetHelpHandler = null;
                this.pSetToolTipHandler = null;
                this.pEnterModalHandler = null;
                this.pLeaveModalHandler = null;
                // Second sink, created here for the same reason as the first and likewise holding
                // a reference back to this control.
                this.pICmnVisualUIHelperCallbackClass = new ICmnVisualUIHelperCallbackClass(this);
                ctorSucceeded = true;
            }
            finally
            {
                // If an exception left the try block, the partly built control is disposed here
                // and the exception then continues to the caller. A constructor that finished
                // skips this step.
                if ((ctorSucceeded == false))
                {
                    this.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Forwards to the ICmnVisual interface of the live control after converting the argument
        /// with ICmnVisualConvertInParameter.ObjectToObject. The method is virtual, so a subclass
        /// can intercept attach calls that arrive through the ICmnVisual interface.
        /// </summary>
        public virtual void Int_Attach(object IproObject)
        {
            // The cast applies to whatever GetOcx returns. A null stays null, while a live object
            // that does not implement ICmnVisual makes the cast throw InvalidCastException rather
            // than produce null.
            ICmnVisual Target = ((ICmnVisual)(this.GetOcx()));
            // Target is therefore null only when GetOcx had no ActiveX instance to return. That
            // case becomes InvalidActiveXStateException, tagged with the member name and
            // MethodInvoke so the message names the failed call.
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Int_Attach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Int_Attach(global::ICmnVisualConvertInParameter.ObjectToObject(IproObject));
        }
        
        /// <summary>
        /// Forwards Int_Detach to ICmnVisual with no arguments and no conversion. It throws the
        /// same InvalidActiveXStateException as Int_Attach when no instance is available.
        /// </summary>
        public virtual void Int_Detach()
        {
            ICmnVisual Target = ((ICmnVisual)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Int_Detach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Int_Detach();
        }

        /// <summary>
        /// IEditorView counterpart of Int_Attach; it is not virtual. Document passes through
        /// IEditorViewConvertInParameter.ObjectToObject, a different converter from the one
        /// Int_Attach uses, before it reaches the control.
        /// </summary>
        public void Attach(object Document)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Attach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Attach(global::IEditorViewConvertInParameter.ObjectToObject(Document));
        }
        
        /// <summary>
        /// Forwards Detach to IEditorView. It pairs with Attach on the same interface, not with
        /// Int_Detach on ICmnVisual.
        /// </summary>
        public void Detach()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Detach", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Detach();
        }
        
        /// <summary>
        /// Forwards UpdateCtrl to IEditorView. It takes and returns nothing, so any effect happens
        /// inside the control.
        /// </summary>
        public void UpdateCtrl()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpdateCtrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.UpdateCtrl();
        }

        /// <summary>
        /// Returns the native-sized integer produced by ICmnVisualUIHelper.GetMenu for CommandID.
        /// The wrapper neither checks the identifier nor interprets the result.
        /// </summary>
        public virtual nint GetMenu(int CommandID)
        {
            ICmnVisualUIHelper Target = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMenu", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.GetMenu(CommandID);
        }
        
        /// <summary>
        /// Returns the control's menu string for CommandID straight from ICmnVisualUIHelper, with
        /// no conversion or caching in between.
        /// </summary>
        public virtual string GetMenuString(int CommandID)
        {
            ICmnVisualUIHelper Target = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMenuString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.GetMenuString(CommandID);
        }

        /// <summary>
        /// Returns the control's message string for CommandID from ICmnVisualUIHelper. Like the
        /// other ICmnVisualUIHelper members it is virtual and fetches the instance anew on every
        /// call.
        /// </summary>
        public virtual string GetMessageString(int CommandID)
        {
            ICmnVisualUIHelper Target = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMessageString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.GetMessageString(CommandID);
        }

        /// <summary>
        /// Passes lID to ICmnVisualUIHelper.SetUILang without any check in this wrapper.
        /// </summary>
        public virtual void SetUILang(int lID)
        {
            ICmnVisualUIHelper Target = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetUILang", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.SetUILang(lID);
        }

        /// <summary>
        /// Forwards the command identifier and help identifier to ICmnVisualUIHelper as given. The
        /// wrapper keeps no copy of the pairing, so reading it back depends on the control.
        /// </summary>
        public virtual void SetCommandHelpID(int CommandID, int HelpID)
        {
            ICmnVisualUIHelper Target = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCommandHelpID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.SetCommandHelpID(CommandID, HelpID);
        }

        /// <summary>
        /// Forwards HelpID to ICmnVisualUIHelper.SetHelpID unchanged.
        /// </summary>
        public virtual void SetHelpID(int HelpID)
        {
            ICmnVisualUIHelper Target = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetHelpID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.SetHelpID(HelpID);
        }

        /// <summary>
        /// First of five IResourceUser members: Added, Changed, Deleted, Invalidated and
        /// SelectionChanged. Each casts the control to IResourceUser and passes the RESOURCE_TYPE
        /// and resource object through untouched, so all five fail the same way when no instance
        /// exists.
        /// </summary>
        public virtual void ResourceAdded(RESOURCE_TYPE Type, object Resource)
        {
            IResourceUser Target = ((IResourceUser)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResourceAdded", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ResourceAdded(Type, Resource);
        }
        
        /// <summary>
        /// Same IResourceUser forwarding, for a resource that has changed.
        /// </summary>
        public virtual void ResourceChanged(RESOURCE_TYPE Type, object Resource)
        {
            IResourceUser Target = ((IResourceUser)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResourceChanged", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ResourceChanged(Type, Resource);
        }

        /// <summary>
        /// Same IResourceUser forwarding, for a resource that has been deleted.
        /// </summary>
        public virtual void ResourceDeleted(RESOURCE_TYPE Type, object Resource)
        {
            IResourceUser Target = ((IResourceUser)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResourceDeleted", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ResourceDeleted(Type, Resource);
        }

        /// <summary>
        /// Unlike the other four IResourceUser members, this one takes only the resource type, with
        /// no resource object.
        /// </summary>
        public virtual void ResourceInvalidated(RESOURCE_TYPE Type)
        {
            IResourceUser Target = ((IResourceUser)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResourceInvalidated", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ResourceInvalidated(Type);
        }

        /// <summary>
        /// Same IResourceUser forwarding, for a change of the selected resource.
        /// </summary>
        public virtual void ResourceSelectionChanged(RESOURCE_TYPE Type, object Resource)
        {
            IResourceUser Target = ((IResourceUser)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResourceSelectionChanged", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ResourceSelectionChanged(Type, Resource);
        }
        
        /// <summary>
        /// Virtual event, one of the five whose subscriptions share the ICmnVisualUIHelperCallback
        /// cookie and count.
        /// </summary>
        public virtual event Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
        {
            add
            {
                // The handler is stored before Advise runs. If no instance exists yet, Advise only
                // counts the subscription and CreateSink connects the sink later, so this handler
                // still fires once the control is created.
                this.pSetMessageStringHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)(System.Delegate.Combine(this.pSetMessageStringHandler, value)));
                // Every add raises the shared count, even a second handler on the same event. Only
                // the first counted subscription actually makes the connection.
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                // Delegate.Remove drops the last occurrence of value from the chain; a handler
                // that is not in the chain leaves it unchanged.
                this.pSetMessageStringHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)(System.Delegate.Remove(this.pSetMessageStringHandler, value)));
                // Unadvise disconnects only when this is the last counted subscription across all
                // five helper-callback events.
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        
        /// <summary>
        /// Virtual event that shares the helper-callback connection; its handlers receive an int
        /// identifier.
        /// </summary>
        public virtual event Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
        {
            add
            {
                // Same order as OnSetMessageString: store the handler first, then count or connect
                // through Advise.
                this.pSetHelpHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetHelpHandler)(System.Delegate.Combine(this.pSetHelpHandler, value)));
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                // Remove the handler, then lower the shared helper-callback count through
                // Unadvise.
                this.pSetHelpHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetHelpHandler)(System.Delegate.Remove(this.pSetHelpHandler, value)));
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        
        /// <summary>
        /// Virtual event whose handlers receive an identifier and a tooltip string by reference.
        /// The string's final value goes back through FireSetToolTip.
        /// </summary>
        public virtual event Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
        {
            add
            {
                this.pSetToolTipHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)(System.Delegate.Combine(this.pSetToolTipHandler, value)));
                // A subscription here keeps the helper-callback sink connected even when none of
                // the other four helper-callback events has handlers.
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pSetToolTipHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)(System.Delegate.Remove(this.pSetToolTipHandler, value)));
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        
        /// <summary>
        /// Virtual event whose handlers share a by-reference Cancel flag; FireEnterModal shows how
        /// several handlers combine.
        /// </summary>
        public virtual event Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
        {
            add
            {
                this.pEnterModalHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.EnterModalHandler)(System.Delegate.Combine(this.pEnterModalHandler, value)));
                // Counts toward the same helper-callback subscription total as the other four
                // events.
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pEnterModalHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.EnterModalHandler)(System.Delegate.Remove(this.pEnterModalHandler, value)));
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        
        /// <summary>
        /// Virtual event with argumentless handlers; the last of the five that share the
        /// helper-callback connection.
        /// </summary>
        public virtual event Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
        {
            add
            {
                this.pLeaveModalHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)(System.Delegate.Combine(this.pLeaveModalHandler, value)));
                this.Advise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                this.pLeaveModalHandler = ((Galtarix.OmniPageCSDK.ToolBoxes.ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)(System.Delegate.Remove(this.pLeaveModalHandler, value)));
                // If this removal leaves no counted subscription on any of the five
                // helper-callback events, Unadvise disconnects the sink.
                this.Unadvise(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        
        /// <summary>
        /// Hidden from designer serialization, so the Forms designer never writes this value into a
        /// form's setup code; it must be set in code once the instance exists. The DispId attribute
        /// fixes the dispatch identifier attached to this property. This one is negative, while the
        /// other identifiers in the class start at 103.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(-519)]
        public bool BorderVisible
        {
            // The bool crosses the interop boundary as a one-byte value (UnmanagedType.U1),
            // matching the attribute on the setter's parameter below.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Each get and set fetches the instance again through GetOcx rather than keeping
                // it, so a control created since the last call is picked up.
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    // Getter failures are reported with PropertyGet and setter failures with
                    // PropertySet, so the exception shows which direction of access found no
                    // instance.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.BorderVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.BorderVisible = value;
            }
        }
        
        /// <summary>
        /// Format is a TECFORMATS value passed both ways without conversion; the wrapper does not
        /// check that it is a defined member.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public TECFORMATS Format
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Format", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.Format;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Format", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.Format = value;
            }
        }
        
        /// <summary>
        /// Zoom is a plain int; the wrapper accepts any value and applies no range check before
        /// forwarding it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public int Zoom
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Zoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.Zoom;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Zoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.Zoom = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView. There is no backing field here, so every read goes
        /// to the control and returns its current value.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public bool NonPrintingCharsVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Reading asks the control each time, so a change made through the control's own
                // interface shows up here straight away.
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NonPrintingCharsVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.NonPrintingCharsVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NonPrintingCharsVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.NonPrintingCharsVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.MarkersVisible. Bindable(Yes) marks it as a
        /// candidate for data binding in the designer.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public bool MarkersVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MarkersVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.MarkersVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MarkersVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.MarkersVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.HeaderFooterVisible, with the same one-byte
        /// marshalling as the other switches.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        public bool HeaderFooterVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HeaderFooterVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.HeaderFooterVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HeaderFooterVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.HeaderFooterVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.ReadingOrderVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        public bool ReadingOrderVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadingOrderVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ReadingOrderVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadingOrderVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ReadingOrderVisible = value;
            }
        }
        
        /// <summary>
        /// Measurement is a TECMEASUREMENTS value forwarded unchanged in both directions.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public TECMEASUREMENTS Measurement
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Measurement", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.Measurement;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Measurement", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.Measurement = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.EnableWordWrap.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public bool EnableWordWrap
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableWordWrap", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.EnableWordWrap;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableWordWrap", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.EnableWordWrap = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.HighlightFillableFields.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public bool HighlightFillableFields
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HighlightFillableFields", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.HighlightFillableFields;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HighlightFillableFields", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.HighlightFillableFields = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.RulerVisible. Like every designer-hidden property,
        /// it has to be set at run time after the instance exists.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        public bool RulerVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RulerVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.RulerVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RulerVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.RulerVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.FormattingToolbarVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        public bool FormattingToolbarVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FormattingToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.FormattingToolbarVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FormattingToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.FormattingToolbarVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.FormDrawingToolbarVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        public bool FormDrawingToolbarVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FormDrawingToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.FormDrawingToolbarVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FormDrawingToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.FormDrawingToolbarVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.FormArrangementToolbarVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        public bool FormArrangementToolbarVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FormArrangementToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.FormArrangementToolbarVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FormArrangementToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.FormArrangementToolbarVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.MarkTextToolbarVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        public bool MarkTextToolbarVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MarkTextToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.MarkTextToolbarVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MarkTextToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.MarkTextToolbarVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.CharacterMapVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        public bool CharacterMapVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CharacterMapVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.CharacterMapVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CharacterMapVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.CharacterMapVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.ProofingBarVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        public bool ProofingBarVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofingBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ProofingBarVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofingBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ProofingBarVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.VerifierVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        public bool VerifierVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifierVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.VerifierVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifierVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.VerifierVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.VerifierDynamic.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public bool VerifierDynamic
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifierDynamic", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.VerifierDynamic;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifierDynamic", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.VerifierDynamic = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.EnableVerifier.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        public bool EnableVerifier
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableVerifier", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.EnableVerifier;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableVerifier", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.EnableVerifier = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.EnableNondictWordMarking.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        public bool EnableNondictWordMarking
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableNondictWordMarking", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.EnableNondictWordMarking;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableNondictWordMarking", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.EnableNondictWordMarking = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.EnableIntelliTrain.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        public bool EnableIntelliTrain
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableIntelliTrain", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.EnableIntelliTrain;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableIntelliTrain", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.EnableIntelliTrain = value;
            }
        }
        
        /// <summary>
        /// Int threshold forwarded as given. The wrapper enforces no range, so any int, negative
        /// values included, reaches the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        public int SuspectCharConfidenceThreshold
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SuspectCharConfidenceThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SuspectCharConfidenceThreshold;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SuspectCharConfidenceThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SuspectCharConfidenceThreshold = value;
            }
        }
        
        /// <summary>
        /// First of six colour properties: SuspectChar, RejectChar, LearntChar, MissingChar,
        /// SuspectWord and NondictWord. Unlike the object-typed SelColor, these convert between
        /// System.Drawing.Color and the OLE colour value the control stores.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        public System.Drawing.Color SuspectCharColor
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SuspectCharColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetColorFromOleColor rebuilds a Color from the control's OLE colour value.
                return System.Windows.Forms.AxHost.GetColorFromOleColor(Target.SuspectCharColor);
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SuspectCharColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Example: Color.FromArgb(255, 0, 0) reaches the control as 0x000000FF, because an
                // OLE colour keeps red in the low byte and blue in the third byte. Any alpha value
                // in the Color is not carried over.
                Target.SuspectCharColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Same Color-to-OLE conversion as SuspectCharColor, for the reject colour.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        public System.Drawing.Color RejectCharColor
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RejectCharColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The getter converts on each read, so the Color returned reflects whatever the
                // control holds at that moment.
                return System.Windows.Forms.AxHost.GetColorFromOleColor(Target.RejectCharColor);
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RejectCharColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.RejectCharColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Same conversion pattern, for the learnt-character colour.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        public System.Drawing.Color LearntCharColor
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearntCharColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetColorFromOleColor(Target.LearntCharColor);
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LearntCharColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.LearntCharColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Same conversion pattern, for the missing-character colour.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        public System.Drawing.Color MissingCharColor
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MissingCharColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetColorFromOleColor(Target.MissingCharColor);
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MissingCharColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.MissingCharColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Same conversion pattern, applied to a word colour rather than a character colour.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        public System.Drawing.Color SuspectWordColor
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SuspectWordColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetColorFromOleColor(Target.SuspectWordColor);
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SuspectWordColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SuspectWordColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Last of the six converted colour properties.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        public System.Drawing.Color NondictWordColor
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NondictWordColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetColorFromOleColor(Target.NondictWordColor);
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NondictWordColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.NondictWordColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.EnablePrintDialog. PrintText and PrintTextEx below
        /// are the print entry points shown.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        public bool EnablePrintDialog
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnablePrintDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.EnablePrintDialog;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnablePrintDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.EnablePrintDialog = value;
            }
        }
        
        /// <summary>
        /// Forwards PrintText with no arguments; any page range or dialog handling happens in the
        /// control.
        /// </summary>
        public void PrintText()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.PrintText();
        }
        
        /// <summary>
        /// FromPage and ToPage go to the control as given. The wrapper checks neither their order
        /// nor their range, so a call such as (5, 2) reaches the control unchanged.
        /// </summary>
        public void PrintTextEx(int FromPage, int ToPage)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintTextEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.PrintTextEx(FromPage, ToPage);
        }
        
        /// <summary>
        /// Callers pass ref, but the call forwards as out. The values the caller passes in are not
        /// sent to the control, and both variables receive the control's results.
        /// </summary>
        public void GetTextExtent(ref int Width, ref int Height)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetTextExtent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.GetTextExtent(out Width, out Height);
        }
        
        /// <summary>
        /// Read-only and hidden from the property grid by Browsable(false). Among the members
        /// shown, SelText is the property that writes text.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        public string Text
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Text", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.Text;
            }
        }
        
        /// <summary>
        /// Read-only length reported by the control; the wrapper does not compute it from Text.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        public int TextLength
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TextLength", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.TextLength;
            }
        }

        /// <summary>
        /// Together with SelLength, describes the current selection. Neither wrapper checks that
        /// the values fit inside TextLength; the control receives them as given.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        public int SelStart
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelStart;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelStart = value;
            }
        }

        /// <summary>
        /// Forwarded as given; the wrapper applies no bound of its own.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        public int SelLength
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelLength", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelLength;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelLength", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelLength = value;
            }
        }
        
        /// <summary>
        /// String get and set forwarded to IEditorView.SelText without conversion.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        public string SelText
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelText;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelText = value;
            }
        }
        
        /// <summary>
        /// First of the selection-formatting switches (bold, italic, underline, strike-through,
        /// superscript, subscript). Each forwards a one-byte bool to the matching IEditorView
        /// property.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        public bool SelBold
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelBold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelBold;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelBold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelBold = value;
            }
        }
        
        /// <summary>
        /// Selection italic switch, forwarded like SelBold.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        public bool SelItalic
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelItalic", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelItalic;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelItalic", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelItalic = value;
            }
        }
        
        /// <summary>
        /// Selection underline switch, forwarded like SelBold.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        public bool SelUnderline
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelUnderline", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelUnderline;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelUnderline", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelUnderline = value;
            }
        }
        
        /// <summary>
        /// Selection strike-through switch, forwarded like SelBold.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(143)]
        public bool SelStrikeThru
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelStrikeThru", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelStrikeThru;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelStrikeThru", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelStrikeThru = value;
            }
        }
        
        /// <summary>
        /// Selection superscript switch. The wrapper does nothing to keep it apart from
        /// SelSubscript; any interplay between the two is left to the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        public bool SelSuperscript
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelSuperscript", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelSuperscript;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelSuperscript", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelSuperscript = value;
            }
        }
        
        /// <summary>
        /// Selection subscript switch, forwarded like SelSuperscript.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        public bool SelSubscript
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelSubscript", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelSubscript;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelSubscript", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelSubscript = value;
            }
        }
        
        /// <summary>
        /// Typed as object, so the value passes to and from the control boxed and unconverted. The
        /// same holds for SelFontSize, SelColor, SelBkColor, SelAlignment and the three indent
        /// properties.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(146)]
        public object SelFontName
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelFontName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelFontName;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelFontName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelFontName = value;
            }
        }
        
        /// <summary>
        /// Object-typed, so the wrapper performs no numeric conversion; a caller may pass any boxed
        /// value and the control decides what it accepts.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        public object SelFontSize
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelFontSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelFontSize;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelFontSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelFontSize = value;
            }
        }
        
        /// <summary>
        /// Object-typed, so unlike SuspectCharColor and its siblings there is no OLE colour
        /// conversion. The caller must supply and expect the representation the control itself
        /// uses.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(148)]
        public object SelColor
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelColor;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelColor = value;
            }
        }
        
        /// <summary>
        /// Object-typed background colour with no conversion, handled the same way as SelColor.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(149)]
        public object SelBkColor
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelBkColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelBkColor;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelBkColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelBkColor = value;
            }
        }
        
        /// <summary>
        /// Object-typed alignment, forwarded unchanged in both directions.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        public object SelAlignment
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelAlignment", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelAlignment;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelAlignment", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelAlignment = value;
            }
        }
        
        /// <summary>
        /// Bool switch for bullets on the selection, forwarded to IEditorView.SelBullet.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(151)]
        public bool SelBullet
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelBullet", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelBullet;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelBullet", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelBullet = value;
            }
        }
        
        /// <summary>
        /// Bool switch for numbering on the selection, forwarded to IEditorView.SelNumbering.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(152)]
        public bool SelNumbering
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelNumbering", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelNumbering;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelNumbering", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelNumbering = value;
            }
        }
        
        /// <summary>
        /// Object-typed indent, forwarded unconverted; the unit is whatever the control uses.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(153)]
        public object SelLeftIndent
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelLeftIndent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelLeftIndent;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelLeftIndent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelLeftIndent = value;
            }
        }
        
        /// <summary>
        /// Object-typed right indent, forwarded unconverted like SelLeftIndent.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(154)]
        public object SelRightIndent
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelRightIndent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelRightIndent;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelRightIndent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelRightIndent = value;
            }
        }
        
        /// <summary>
        /// Object-typed hanging indent, forwarded unconverted like the other two indents.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(155)]
        public object SelHangingIndent
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelHangingIndent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SelHangingIndent;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelHangingIndent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.SelHangingIndent = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.ReadOnly. Unlike the selection properties it is
        /// Bindable rather than hidden from the property grid.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        public bool ReadOnly
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ReadOnly;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ReadOnly = value;
            }
        }
        
        /// <summary>
        /// Forwards Cut; any clipboard work happens inside the control.
        /// </summary>
        public void Cut()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Cut", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Cut();
        }
        
        /// <summary>
        /// Forwards Copy to IEditorView.
        /// </summary>
        public void Copy()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Copy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Copy();
        }
        
        /// <summary>
        /// Forwards Paste to IEditorView.
        /// </summary>
        public void Paste()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Paste", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Paste();
        }
        
        /// <summary>
        /// Forwards Undo; the wrapper keeps no undo history of its own.
        /// </summary>
        public void Undo()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Undo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Undo();
        }
        
        /// <summary>
        /// Forwards Redo to IEditorView.
        /// </summary>
        public void Redo()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Redo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.Redo();
        }
        
        /// <summary>
        /// Returns the control's bool result, marshalled as one byte; FindWhat and Options are
        /// passed unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool FindText(string FindWhat, TECFINDOPTIONS Options)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FindText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.FindText(FindWhat, Options);
        }
        
        /// <summary>
        /// Single replacement forwarded with its arguments unchanged. The bool result comes from
        /// the control and is marshalled as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool ReplaceText(string FindWhat, string ReplaceWith, TECFINDOPTIONS Options)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReplaceText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.ReplaceText(FindWhat, ReplaceWith, Options);
        }
        
        /// <summary>
        /// Replaced is declared ref here but forwarded as out, so the caller's starting value is
        /// ignored and the control's count is written back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool ReplaceAllText(string FindWhat, string ReplaceWith, TECFINDOPTIONS Options, ref int Replaced)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReplaceAllText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.ReplaceAllText(FindWhat, ReplaceWith, Options, out Replaced);
        }
        
        /// <summary>
        /// Shows the control's find dialog with no arguments, so any initial search text is up to
        /// the control.
        /// </summary>
        public void ShowFindDialog()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowFindDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ShowFindDialog();
        }
        
        /// <summary>
        /// FindWhat and Options are ref in both places. The caller's values go to the control, the
        /// control may change them, and the returned TECFINDREPLACEBUTTONS value comes from the
        /// control.
        /// </summary>
        public TECFINDREPLACEBUTTONS ShowFindDialogEx(ref string FindWhat, ref TECFINDOPTIONS Options)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowFindDialogEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.ShowFindDialogEx(ref FindWhat, ref Options);
        }
        
        /// <summary>
        /// Shows the control's replace dialog with no arguments.
        /// </summary>
        public void ShowReplaceDialog()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowReplaceDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ShowReplaceDialog();
        }
        
        /// <summary>
        /// Like ShowFindDialogEx, with ReplaceWith added as a third ref argument going in and
        /// coming back.
        /// </summary>
        public TECFINDREPLACEBUTTONS ShowReplaceDialogEx(ref string FindWhat, ref string ReplaceWith, ref TECFINDOPTIONS Options)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowReplaceDialogEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.ShowReplaceDialogEx(ref FindWhat, ref ReplaceWith, ref Options);
        }
        
        /// <summary>
        /// Forwards StartTraining. OnTrainingDataChange is the event this class offers for later
        /// notifications.
        /// </summary>
        public void StartTraining()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartTraining", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.StartTraining();
        }
        
        /// <summary>
        /// HwndParent is passed through as a native-sized integer without any check in the wrapper.
        /// </summary>
        public void ShowTrainEditDialog(nint HwndParent)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowTrainEditDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ShowTrainEditDialog(HwndParent);
        }
        
        /// <summary>
        /// Returns the control's bool, marshalled as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsTrainingDataModified()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsTrainingDataModified", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.IsTrainingDataModified();
        }
        
        /// <summary>
        /// FileName and Embedded are declared ref but forwarded as out. The caller's starting
        /// values are ignored, and both receive the control's answer.
        /// </summary>
        public void GetTrainingData(ref string FileName, ref bool Embedded)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetTrainingData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.GetTrainingData(out FileName, out Embedded);
        }

        /// <summary>
        /// Embedded is marshalled as a one-byte bool; FileName is passed as given.
        /// </summary>
        public void SaveTrainingData(string FileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Embedded)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveTrainingData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.SaveTrainingData(FileName, Embedded);
        }
        
        /// <summary>
        /// Forwards ClearTrainingData with no arguments.
        /// </summary>
        public void ClearTrainingData()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearTrainingData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ClearTrainingData();
        }

        /// <summary>
        /// TECPROOFRESULTS value forwarded unchanged.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        public TECPROOFRESULTS ProofStopOn
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofStopOn", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ProofStopOn;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofStopOn", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ProofStopOn = value;
            }
        }
        
        /// <summary>
        /// Returns the control's int. Word and CharIndices are forwarded as out, so only the
        /// control's results reach the caller; CharIndices arrives as a plain object.
        /// </summary>
        public int ProofFindNext(ref string Word, ref object CharIndices)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofFindNext", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.ProofFindNext(out Word, out CharIndices);
        }
        
        /// <summary>
        /// Same out forwarding as ProofFindNext, without a return value.
        /// </summary>
        public void ProofGetFoundWord(ref string Word, ref object CharIndices)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofGetFoundWord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ProofGetFoundWord(out Word, out CharIndices);
        }
        
        /// <summary>
        /// Returns the suggestions as an untyped object exactly as the control supplies them.
        /// </summary>
        public object ProofGetSuggestions()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofGetSuggestions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.ProofGetSuggestions();
        }
        
        /// <summary>
        /// Returns the control's current change-to string.
        /// </summary>
        public string ProofGetChangeTo()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofGetChangeTo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.ProofGetChangeTo();
        }
        
        /// <summary>
        /// Passes Word to the control as given.
        /// </summary>
        public void ProofSetChangeTo(string Word)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofSetChangeTo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ProofSetChangeTo(Word);
        }
        
        /// <summary>
        /// ChangeAll is marshalled as a one-byte bool; the bool result comes back the same way.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool ProofChange(string ChangeTo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ChangeAll)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProofChange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.ProofChange(ChangeTo, ChangeAll);
        }
        
        /// <summary>
        /// UseProofingDlg is marshalled as a one-byte bool and passed unchanged.
        /// </summary>
        public void StartProofing([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool UseProofingDlg)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartProofing", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.StartProofing(UseProofingDlg);
        }
        
        /// <summary>
        /// Forwards MergeCells with no arguments.
        /// </summary>
        public void MergeCells()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MergeCells", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.MergeCells();
        }
        
        /// <summary>
        /// Forwards SplitCells with no arguments.
        /// </summary>
        public void SplitCells()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SplitCells", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.SplitCells();
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.ZoneValidationMode.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(185)]
        public bool ZoneValidationMode
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZoneValidationMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ZoneValidationMode;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZoneValidationMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ZoneValidationMode = value;
            }
        }
        
        /// <summary>
        /// Int forwarded both ways, hidden from the property grid; the wrapper checks no range.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(186)]
        public int ActiveZone
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActiveZone", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ActiveZone;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActiveZone", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ActiveZone = value;
            }
        }
        
        /// <summary>
        /// String forwarded both ways unchanged.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(187)]
        public string ZoneText
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZoneText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ZoneText;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZoneText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ZoneText = value;
            }
        }
        
        /// <summary>
        /// Returns the VISBUTTON array for the given group as the control hands it over.
        /// </summary>
        public VISBUTTON[] GetCustomToolbarButtons(TECCOMMAND Group)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCustomToolbarButtons", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.GetCustomToolbarButtons(Group);
        }
        
        /// <summary>
        /// Passes the Group value and the Button array to the control as given.
        /// </summary>
        public void SetCustomToolbarButtons(TECCOMMAND Group, VISBUTTON[] Button)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCustomToolbarButtons", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.SetCustomToolbarButtons(Group, Button);
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.CustomToolbarVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(189)]
        public bool CustomToolbarVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CustomToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.CustomToolbarVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CustomToolbarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.CustomToolbarVisible = value;
            }
        }
        
        /// <summary>
        /// Menu counterpart of GetCustomToolbarButtons; it also uses VISBUTTON entries.
        /// </summary>
        public VISBUTTON[] GetCustomMenuItems(TECCOMMAND Group)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCustomMenuItems", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return Target.GetCustomMenuItems(Group);
        }
        
        /// <summary>
        /// Menu counterpart of SetCustomToolbarButtons; the Item array is passed as given.
        /// </summary>
        public void SetCustomMenuItems(TECCOMMAND Group, VISBUTTON[] Item)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCustomMenuItems", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.SetCustomMenuItems(Group, Item);
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.CustomMenuVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(191)]
        public bool CustomMenuVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CustomMenuVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.CustomMenuVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CustomMenuVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.CustomMenuVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.DefaultMenuVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(192)]
        public bool DefaultMenuVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DefaultMenuVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.DefaultMenuVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DefaultMenuVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.DefaultMenuVisible = value;
            }
        }
        
        /// <summary>
        /// VISTOOLTIP array forwarded both ways with no conversion.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(193)]
        public VISTOOLTIP[] CustomTooltips
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CustomTooltips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.CustomTooltips;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CustomTooltips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.CustomTooltips = value;
            }
        }
        
        /// <summary>
        /// Bool switch, hidden from the property grid unlike the other toolbar switches.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(194)]
        public bool LargeToolbarButtons
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LargeToolbarButtons", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.LargeToolbarButtons;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LargeToolbarButtons", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.LargeToolbarButtons = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.ToolTipsVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(195)]
        public bool ToolTipsVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToolTipsVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ToolTipsVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToolTipsVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ToolTipsVisible = value;
            }
        }
        
        /// <summary>
        /// Bool switch forwarded to IEditorView.ShortcutKeysInToolTipsVisible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(196)]
        public bool ShortcutKeysInToolTipsVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShortcutKeysInToolTipsVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ShortcutKeysInToolTipsVisible;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShortcutKeysInToolTipsVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ShortcutKeysInToolTipsVisible = value;
            }
        }
        
        /// <summary>
        /// ICmnVisualUIHelper overload: the int identifier comes first, then Enabled, then Checked,
        /// passed by ref so the caller's values also reach the control. Example: GetCommandState(5,
        /// ref a, ref b) puts Enabled in a and Checked in b.
        /// </summary>
        public virtual void GetCommandState(int CommandID, ref bool Enabled, ref bool Checked)
        {
            ICmnVisualUIHelper Target = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCommandState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.GetCommandState(CommandID, ref Enabled, ref Checked);
        }
        
        /// <summary>
        /// IEditorView overload with the opposite order, Checked before Enabled, forwarded as out.
        /// Example: GetCommandState(cmd, ref a, ref b) puts Checked in a and Enabled in b, and the
        /// caller's starting values are not sent.
        /// </summary>
        public void GetCommandState(TECCOMMAND Command, ref bool Checked, ref bool Enabled)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCommandState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.GetCommandState(Command, out Checked, out Enabled);
        }
        
        /// <summary>
        /// Virtual ICmnVisualUIHelper overload that takes a raw int command identifier.
        /// </summary>
        public virtual void ExecuteCommand(int CommandID)
        {
            ICmnVisualUIHelper Target = ((ICmnVisualUIHelper)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExecuteCommand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ExecuteCommand(CommandID);
        }
        
        /// <summary>
        /// IEditorView overload that takes a TECCOMMAND. Overload resolution on the argument's type
        /// decides which interface of the control receives the call.
        /// </summary>
        public void ExecuteCommand(TECCOMMAND Command)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExecuteCommand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.ExecuteCommand(Command);
        }
        
        /// <summary>
        /// Read-only bool, marshalled as one byte, asked of the control on every read.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(199)]
        public bool SpeechAvailable
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SpeechAvailable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.SpeechAvailable;
            }
        }
        
        /// <summary>
        /// PageIndex is forwarded as given, with no check in this wrapper.
        /// </summary>
        public void SpeakText(int PageIndex)
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SpeakText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.SpeakText(PageIndex);
        }

        /// <summary>
        /// Forwards StopSpeaking with no arguments.
        /// </summary>
        public void StopSpeaking()
        {
            IEditorView Target = ((IEditorView)(this.GetOcx()));
            if ((Target == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopSpeaking", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            Target.StopSpeaking();
        }

        /// <summary>
        /// Bool switch forwarded to IEditorView.EnableRedactDocumentDialog.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        public bool EnableRedactDocumentDialog
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableRedactDocumentDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.EnableRedactDocumentDialog;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableRedactDocumentDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.EnableRedactDocumentDialog = value;
            }
        }

        /// <summary>
        /// Bool switch forwarded to IEditorView.EnableProofReadDoneDialog.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BindableAttribute(System.ComponentModel.BindableSupport.Yes)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        public bool EnableProofReadDoneDialog
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableProofReadDoneDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.EnableProofReadDoneDialog;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableProofReadDoneDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.EnableProofReadDoneDialog = value;
            }
        }
        
        /// <summary>
        /// Has no Browsable or Bindable attribute, unlike the hidden selection properties. It is
        /// still excluded from designer serialization.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        public int ScrollX
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollX", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ScrollX;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollX", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ScrollX = value;
            }
        }
        
        /// <summary>
        /// Int forwarded both ways like ScrollX, with no clamping in the wrapper.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        public int ScrollY
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollY", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.ScrollY;
            }
            set
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollY", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                Target.ScrollY = value;
            }
        }
        
        /// <summary>
        /// Read-only int reported by the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        public int MaxScrollX
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaxScrollX", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.MaxScrollX;
            }
        }
        
        /// <summary>
        /// Read-only int reported by the control, the vertical counterpart of MaxScrollX.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        public int MaxScrollY
        {
            get
            {
                IEditorView Target = ((IEditorView)(this.GetOcx()));
                if ((Target == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaxScrollY", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return Target.MaxScrollY;
            }
        }
        
        /// <summary>
        /// Not virtual, unlike the helper-callback events. It is one of the five that share the
        /// IEditorViewEvents cookie and count.
        /// </summary>
        public event SelChangeHandler OnSelChange
        {
            add
            {
                // Storing the delegate before Advise means a handler added before the instance
                // exists is kept, and it fires once CreateSink connects the sink.
                this.pSelChangeHandler = ((SelChangeHandler)(System.Delegate.Combine(this.pSelChangeHandler, value)));
                // The first counted subscription connects the sink; later ones on any of the five
                // IEditorViewEvents events only raise the shared count.
                this.Advise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount, this.pIEditorViewEventsClass);
            }
            remove
            {
                this.pSelChangeHandler = ((SelChangeHandler)(System.Delegate.Remove(this.pSelChangeHandler, value)));
                // Disconnects only when this removal is the last counted subscription across all
                // five IEditorViewEvents events.
                this.Unadvise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount);
            }
        }
        
        /// <summary>
        /// Shares the IEditorViewEvents connection with OnSelChange.
        /// </summary>
        public event CharacterPropertiesHandler OnCharacterProperties
        {
            add
            {
                this.pCharacterPropertiesHandler = ((CharacterPropertiesHandler)(System.Delegate.Combine(this.pCharacterPropertiesHandler, value)));
                // Same shared cookie and count as OnSelChange, so a handler here alone is enough
                // to keep the sink connected.
                this.Advise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount, this.pIEditorViewEventsClass);
            }
            remove
            {
                this.pCharacterPropertiesHandler = ((CharacterPropertiesHandler)(System.Delegate.Remove(this.pCharacterPropertiesHandler, value)));
                this.Unadvise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount);
            }
        }
        
        /// <summary>
        /// Another of the five events counted against the IEditorViewEvents connection.
        /// </summary>
        public event PopupRectHandler OnPopupRect
        {
            add
            {
                this.pPopupRectHandler = ((PopupRectHandler)(System.Delegate.Combine(this.pPopupRectHandler, value)));
                this.Advise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount, this.pIEditorViewEventsClass);
            }
            remove
            {
                this.pPopupRectHandler = ((PopupRectHandler)(System.Delegate.Remove(this.pPopupRectHandler, value)));
                this.Unadvise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount);
            }
        }
        
        /// <summary>
        /// Counted against the IEditorViewEvents connection like the events above.
        /// </summary>
        public event TrainingDataChangeHandler OnTrainingDataChange
        {
            add
            {
                this.pTrainingDataChangeHandler = ((TrainingDataChangeHandler)(System.Delegate.Combine(this.pTrainingDataChangeHandler, value)));
                this.Advise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount, this.pIEditorViewEventsClass);
            }
            remove
            {
                this.pTrainingDataChangeHandler = ((TrainingDataChangeHandler)(System.Delegate.Remove(this.pTrainingDataChangeHandler, value)));
                this.Unadvise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount);
            }
        }
        
        /// <summary>
        /// Last of the five events sharing the IEditorViewEvents cookie and count.
        /// </summary>
        public event UserDictRequiredHandler OnUserDictRequired
        {
            add
            {
                this.pUserDictRequiredHandler = ((UserDictRequiredHandler)(System.Delegate.Combine(this.pUserDictRequiredHandler, value)));
                this.Advise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount, this.pIEditorViewEventsClass);
            }
            remove
            {
                this.pUserDictRequiredHandler = ((UserDictRequiredHandler)(System.Delegate.Remove(this.pUserDictRequiredHandler, value)));
                // Removal lowers the shared count; the sink stays connected while any other
                // IEditorViewEvents subscription remains.
                this.Unadvise(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount);
            }
        }
        
        /// <summary>
        /// Records one subscription for the sink interface named by type and connects the sink
        /// object pEvents when it is the first. The cookie and count are passed by ref, so one
        /// method serves both sink interfaces by updating the caller's own fields.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal void Advise(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // Because this method is called from a set of event-handling methods (Add...Handler) and there is a single
            // overall iCookieIEditorViewEvents set of variables, a collision could occur under a multithreaded
            // scenario on the iCookieIEditorViewEvents variables. The Monitor class using the Enter/Exit contructs
            // avoids the problem by reserving a singular code segment for single-access use under multi-thread conditions.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Only the first subscriber connects; later ones only add to the count. Example:
                // adding OnSelChange and then OnPopupRect connects on the first call (count 1) and
                // only increments on the second (count 2).
                if ((iCookie == 0))
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
                    // GetOcx may return null before the instance exists, and casting null stays
                    // null. A live object without IConnectionPointContainer would make this cast
                    // throw instead.
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer Container = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.GetOcx()));
                    if ((Container == null))
                    {
                        // No instance yet: the subscription is counted with the cookie left at
                        // zero, and AdvisePending connects it later from CreateSink.
                        iRefCount = (iRefCount + 1);
                        return;
                    }
                    // The connection point is found by the GUID of the sink interface type passed
                    // in. That is why the add accessors pass typeof(IEditorViewEvents) or
                    // typeof(ICmnVisualUIHelperCallback).
                    System.Guid g = type.GUID;
                    Container.FindConnectionPoint(ref g, out pConnectionPoint);
                    // Registers the sink object. The connection point writes the new cookie
                    // straight into the caller's field through the ref parameter.
                    pConnectionPoint.Advise(pEvents, out iCookie);
                    // Releases this reference to the connection point straight away. The cookie is
                    // all that is needed later, because Unadvise looks the point up again.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pConnectionPoint);
                    // The count rises only when a nonzero cookie came back. A connection that
                    // yields zero leaves both the cookie and the count as they were.
                    if ((iCookie != 0))
                    {
                        iRefCount = (iRefCount + 1);
                    }
                }
                else
                {
                    // Already connected: the new subscription only adds to the count.
                    iRefCount = (iRefCount + 1);
                }
            }
            finally
            {
                // Released in finally, so an exception from FindConnectionPoint or Advise cannot
                // leave the lock held.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Withdraws one subscription for the sink interface named by type and disconnects once the
        /// count would reach zero. It is the counterpart of Advise and updates the same ref fields.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal void Unadvise(System.Type type, ref int iCookie, ref int iRefCount)
        {
            // Because this method is called from a set of event-handling methods (Add...Handler) and there is a single
            // overall iCookieIEditorViewEvents set of variables, a collision could occur under a multithreaded
            // scenario on the iCookieIEditorViewEvents variables. The Monitor class using the Enter/Exit contructs
            // avoids the problem by reserving a singular code segment for single-access use under multi-thread conditions.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Disconnects only when a cookie exists and this is the last counted subscription.
                // Example: with count 2, removing one handler just lowers it to 1; removing the
                // next finds count 1, disconnects, zeroes the cookie and leaves the count at 0.
                if (((iCookie != 0) 
                            && (iRefCount == 1)))
                {
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
                    // The container is fetched again here rather than kept from Advise, matching
                    // the way every member fetches the instance on demand.
                    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer Container = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.GetOcx()));
                    System.Guid g = type.GUID;
                    Container.FindConnectionPoint(ref g, out pConnectionPoint);
                    // The stored cookie tells the connection point which registration to drop.
                    pConnectionPoint.Unadvise(iCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pConnectionPoint);
                    // Zeroing the cookie lets the next Advise connect afresh.
                    iCookie = 0;
                }
                // The count drops on every call, including when the cookie is zero because the
                // instance never existed. A subscription made before creation is therefore
                // withdrawn without any COM call.
                iRefCount = (iRefCount + -1);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// AxHost invokes CreateSink once the ActiveX instance exists, which is the point at which
        /// subscriptions counted without an instance can finally be connected.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void CreateSink()
        {
            // AxHost sets up its own sink first. Pending helper-callback subscriptions are then
            // connected, followed by pending IEditorViewEvents subscriptions.
            base.CreateSink();
            this.AdvisePending(typeof(ICmnVisualUIHelperCallback), ref this.iCookieICmnVisualUIHelperCallback, ref this.iCookieICmnVisualUIHelperCallbackRefCount, this.pICmnVisualUIHelperCallbackClass);
            this.AdvisePending(typeof(IEditorViewEvents), ref this.iCookieIEditorViewEvents, ref this.iCookieIEditorViewEventsRefCount, this.pIEditorViewEventsClass);
        }

        /// <summary>
        /// Connects a sink whose subscriptions were counted while no instance existed. Unlike
        /// Advise it takes no lock itself, but the Advise call inside it does.
        /// </summary>
        private void AdvisePending(System.Type type, ref int iCookie, ref int iRefCount, object pEvents)
        {
            // A nonzero cookie means the sink is already connected, and a zero count means there
            // is nothing to connect.
            if (((iCookie == 0) && (iRefCount > 0)))
            {
                // Lowers the count by one to offset the increment Advise makes on success.
                // Example: three handlers added before creation leave cookie 0 and count 3; this
                // step makes it 2, Advise connects and raises it back to 3 over one connection.
                iRefCount = (iRefCount + -1);
                this.Advise(type, ref iCookie, ref iRefCount, pEvents);
            }
        }

        /// <summary>
        ///       Creates the underlying ActiveX control
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            // The CActivationContext object lives only while base.CreateInstanceCore runs. The
            // using block disposes it as soon as the instance is returned or creation throws.
            using (CActivationContext pActivationContext = new CActivationContext())
            {
                // The class identifier passed to the constructor reaches this call through AxHost
                // as clsid.
                return base.CreateInstanceCore(clsid);
            }
        }
        
        /// <summary>
        ///       Passes WM_MEASUREITEM and WM_NOTIFY messages straight to the
        ///       default window procedure.
        /// </summary>
        /// <param name="m">
        /// </param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Messages 44 and 78 skip AxHost.WndProc. DefWndProc passes them to the window's
            // previous window procedure, so the ActiveX control's own handling sees them directly.
            switch (m.Msg)
            {
                case 44: // WM_MEASUREITEM
                    this.DefWndProc(ref m);
                    break;
                case 78: // WM_NOTIFY
                    this.DefWndProc(ref m);
                    break;
                // Every other message goes through AxHost's normal processing.
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        
        /// <summary>
        /// Sink object for IEditorViewEvents. Each Fire method turns a notification into calls on
        /// the matching delegate field of the parent EditorView, so the handler lists live on the
        /// control and not on the sink.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal class IEditorViewEventsClass : CEventClass, IEditorViewEvents
        {
            
            /// <summary>
            /// Back-reference set once by the constructor; every Fire method reads the handler
            /// fields through it.
            /// </summary>
            public EditorView pParent;
            
            /// <summary>
            /// Called only from the EditorView constructor, with the control under construction.
            /// </summary>
            public IEditorViewEventsClass(EditorView pparent)
            {
                this.pParent = pparent;
            }
            
            /// <summary>
            /// The handler field is read when the notification arrives, so subscriptions made after
            /// connecting are seen. GetInvocationList returns a snapshot array, so handlers added
            /// or removed during this loop affect only later notifications.
            /// </summary>
            public virtual void FireSelChange()
            {
                if ((this.pParent.pSelChangeHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pSelChangeHandler.GetInvocationList();
                    // Calls the handlers one by one in invocation-list order, not through a single
                    // multicast call, so each one can be guarded separately.
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        // Skips a null entry instead of failing the whole loop.
                        if ((sh != null))
                        {
                            // An exception from a handler is caught and dropped, so later handlers
                            // still run and nothing propagates back to the control through this
                            // call.
                            try
                            {
                                ((SelChangeHandler)(sh)).Invoke();
                            }
                            catch {
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Same snapshot-and-guard loop as FireSelChange, passing the control's Char object to
            /// every handler.
            /// </summary>
            public virtual void FireCharacterProperties(object Char)
            {
                if ((this.pParent.pCharacterPropertiesHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pCharacterPropertiesHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            // Each handler receives the same Char object; one handler's exception
                            // does not stop the next.
                            try
                            {
                                ((CharacterPropertiesHandler)(sh)).Invoke(Char);
                            }
                            catch {
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Same loop for OnPopupRect, with no arguments.
            /// </summary>
            public virtual void FirePopupRect()
            {
                if ((this.pParent.pPopupRectHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pPopupRectHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            // Exceptions are swallowed per handler, as in FireSelChange.
                            try
                            {
                                ((PopupRectHandler)(sh)).Invoke();
                            }
                            catch {
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Same loop for OnTrainingDataChange.
            /// </summary>
            public virtual void FireTrainingDataChange()
            {
                if ((this.pParent.pTrainingDataChangeHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pTrainingDataChangeHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            // Exceptions are swallowed per handler, so one failing listener does
                            // not hide the notification from the others.
                            try
                            {
                                ((TrainingDataChangeHandler)(sh)).Invoke();
                            }
                            catch {
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Same loop for OnUserDictRequired, the last IEditorViewEvents notification.
            /// </summary>
            public virtual void FireUserDictRequired()
            {
                if ((this.pParent.pUserDictRequiredHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pUserDictRequiredHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            // Exceptions are swallowed per handler, as in the other Fire methods.
                            try
                            {
                                ((UserDictRequiredHandler)(sh)).Invoke();
                            }
                            catch {
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sink object for ICmnVisualUIHelperCallback. It mirrors the IEditorViewEvents sink but
        /// serves the five helper-callback events, two of which pass data back through ref
        /// parameters.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
        {
            
            /// <summary>
            /// Back-reference used to read the five helper-callback delegate fields.
            /// </summary>
            public EditorView pParent;
            
            /// <summary>
            /// Called only from the EditorView constructor.
            /// </summary>
            public ICmnVisualUIHelperCallbackClass(EditorView pparent)
            {
                this.pParent = pparent;
            }
            
            /// <summary>
            /// Sends MessageString to each handler in turn, taking a snapshot of the handler list
            /// and swallowing each handler's exception.
            /// </summary>
            public virtual void FireSetMessageString(string MessageString)
            {
                if ((this.pParent.pSetMessageStringHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pSetMessageStringHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)(sh)).Invoke(MessageString);
                            }
                            catch {
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Sends the int identifier to each handler, guarded per handler.
            /// </summary>
            public virtual void FireSetHelp(int ID)
            {
                if ((this.pParent.pSetHelpHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pSetHelpHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)(sh)).Invoke(ID);
                            }
                            catch {
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// ToolTip is passed by reference down the chain, so each handler sees the text left by
            /// the one before, and the last handler's text goes back to the caller. Example: the
            /// first handler sets "Save" and the second appends " file", so the caller receives
            /// "Save file".
            /// </summary>
            public virtual void FireSetToolTip(int ID, ref string ToolTip)
            {
                if ((this.pParent.pSetToolTipHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pSetToolTipHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            // A handler that changes ToolTip and then throws still leaves its
                            // change, because the assignment goes straight through the reference
                            // before the exception is caught.
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)(sh)).Invoke(ID, ref ToolTip);
                            }
                            catch {
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Cancel is shared along the chain, and its final value is whatever the last handler
            /// left. Example: if the first handler sets true and the second sets false, the caller
            /// sees false.
            /// </summary>
            public virtual void FireEnterModal(ref bool Cancel)
            {
                if ((this.pParent.pEnterModalHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pEnterModalHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            // As with ToolTip, a value written to Cancel before a handler throws
                            // is kept.
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)(sh)).Invoke(ref Cancel);
                            }
                            catch {
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Same snapshot-and-guard loop for OnLeaveModal, with no arguments.
            /// </summary>
            public virtual void FireLeaveModal()
            {
                if ((this.pParent.pLeaveModalHandler != null))
                {
                    int Index;
                    System.Delegate[] InvkList = this.pParent.pLeaveModalHandler.GetInvocationList();
                    for (Index = 0; (Index < InvkList.Length); Index = (Index + 1))
                    {
                        System.Delegate sh;
                        sh = InvkList[Index];
                        if ((sh != null))
                        {
                            // Exceptions are swallowed per handler, so every subscriber is offered
                            // the notification.
                            try
                            {
                                ((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)(sh)).Invoke();
                            }
                            catch {
                            }
                        }
                    }
                }
            }
        }
    }
    #pragma warning restore 1591
}
