using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;

namespace Galtarix.OmniPageCSDK.ToolBoxes
{
	#region "ConverterView class"
	/// <summary>
	/// ConverterView Class
	/// <para>provides a visible / interactive component for the administration of 
	/// output options of OmniPage Engine at runtime.</para> 
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class ConverterView : System.Windows.Forms.AxHost, ICmnVisual, ICmnVisualUIHelper, ICmnVisualUIHelperCallbackEvents
	{
		/// <summary>
		/// ModifiedHandler Event
		/// <para>Indicates that a property value of the control has been changed.</para> 
		/// </summary>
		public delegate void ModifiedHandler();

		/// <summary>
		/// ResetAppliedHandler Event
		/// <para>Indicates that the control has applied default settings automatically (e.g., because of 
		/// start of a new out output job).</para> 
		/// </summary>
		public delegate void ResetAppliedHandler();

		#region "Constructor"
		/// <summary>
		/// Creates the control and prepares its event sinks.
		/// </summary>
		public ConverterView() : base("DC0626D5-6551-4F97-843C-1896A573FE8F")
		{
			// If any field set-up below throws, the finally block disposes the half-built host
			// before the exception leaves the constructor.
			bool created = false;
			try
			{
				// Cookie 0 with count 0 means not connected and no subscriptions. Advise and
				// AdvisePending rely on this starting state.
				iCookieIConverterViewEvents = 0;
				iCookieIConverterViewEventsRefCount = 0;
				pModifiedHandler = null;
				pResetAppliedHandler = null;
				// One sink object per event interface is made here and kept for the control's
				// lifetime. Every Advise and reconnect passes this same instance.
				pIConverterViewEventsClass = new ConverterView.IConverterViewEventsClass(this);
				iCookieICmnVisualUIHelperCallback = 0;
				iCookieICmnVisualUIHelperCallbackRefCount = 0;
				pSetMessageStringHandler = null;
				pSetHelpHandler = null;
				pSetToolTipHandler = null;
				pEnterModalHandler = null;
				pLeaveModalHandler = null;
				pICmnVisualUIHelperCallbackClass = new ConverterView.ICmnVisualUIHelperCallbackClass(this);
				created = true;
			}
			finally
			{
				if (!created)
				{
					base.Dispose(true);
				}
			}
		}
		#endregion

		#region "Properties"
		#region "BorderVisible"
		/// <summary>
		/// BorderVisible Property
		/// <para>Indicates whether a border is to be displayed around the control.</para> 
		/// </summary>
		[System.Runtime.InteropServices.DispId(-519)]
		[System.ComponentModel.DesignerSerializationVisibility(
		    System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Bindable(System.ComponentModel.BindableSupport.Yes)]
		public bool BorderVisible
		{
		    // The value crosses to the control as a one-byte boolean, in both directions.
		    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		    get 
		    {
		        // GetOcx returns null while the ActiveX control is not created. Every member then
		        // throws InvalidActiveXStateException naming itself and the kind of access.
		        IConverterView ocx = (IConverterView)GetOcx();
		        if (ocx == null) 
		        {
		            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderVisible",
                        System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
		        }
		        return ocx.BorderVisible;
		    }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		    set 
		    {
		        IConverterView ocx = (IConverterView)GetOcx();
		        if (ocx == null) 
		        {
		            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderVisible",
                        System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
		        }
		        ocx.BorderVisible= value;
		    }
		}
		#endregion

		#region "Dirty"
		/// <summary>
		/// Dirty Property
		/// <para>Indicates whether the property values of the control have been modified since 
		/// the last call to Reset.</para> 
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(
		    System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispId(22)]
		[System.ComponentModel.Browsable(false)]
		public bool Dirty
		{
		    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		    get 
		    {
		        IConverterView ocx = (IConverterView)GetOcx();
		        if (ocx == null) 
		        {
		            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Dirty",
                        System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
		        }
		        return ocx.Dirty;
		    }
		    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		    set 
		    {
		        IConverterView ocx = (IConverterView)GetOcx();
		        if (ocx == null) 
		        {
		            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Dirty",
                        System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
		        }
		        ocx.Dirty= value;
		    }
		}
		#endregion

		#region "IncludeStandardProperties"
		/// <summary>
		/// IncludeStandardProperties Property
		/// <para>Indicates whether the standard OmniPage Engine output options shall be displayed.</para> 
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(
		    System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Bindable(System.ComponentModel.BindableSupport.Yes)]
		[System.Runtime.InteropServices.DispId(27)]
		public bool IncludeStandardProperties
		{
		    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		    get 
		    {
		        IConverterView ocx = (IConverterView)GetOcx();
		        if (ocx == null) 
		        {
		            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeStandardProperties",
                        System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
		        }
		        return ocx.IncludeStandardProperties;
		    }
		    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		    set 
		    {
		        IConverterView ocx = (IConverterView)GetOcx();
		        if (ocx == null) 
		        {
		            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IncludeStandardProperties",
                        System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
		        }
		        ocx.IncludeStandardProperties= value;
		    }
		}
		#endregion
        
		#region "RawView"
		/// <summary>
		/// RawView Property
		/// <para>Indicates whether the output options are displayed in raw view.</para> 
		/// </summary>
		[System.Runtime.InteropServices.DispId(28)]
		[System.ComponentModel.DesignerSerializationVisibility(
		    System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Bindable(System.ComponentModel.BindableSupport.Yes)]
		public bool RawView
		{
		    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		    get 
		    {
		        IConverterView ocx = (IConverterView)GetOcx();
		        if (ocx == null) 
		        {
		            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RawView",
                        System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
		        }
		        return ocx.RawView;
		    }
		    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		    set 
		    {
		        IConverterView ocx = (IConverterView)GetOcx();
		        if (ocx == null) 
		        {
		            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RawView",
                        System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
		        }
		        ocx.RawView= value;
		    }
		}
		#endregion
		#endregion

		#region "Methods"
		#region "Attach"
		/// <summary>
		/// Attach Method
		/// <para>This function is used to associate current windows application with the current 
		/// OmniPage Engine driver session. This function must be called prior any other function 
		/// of this component.</para> 
		/// </summary>
		/// <param name="Converter">The Converter object associated with the OmniPage Engine driver session.</param>
		public void Attach(object Converter)
		{
			IConverterView ocx = (IConverterView)GetOcx();
			if (ocx == null) 
			{
                throw new AxHost.InvalidActiveXStateException("Attach",
          AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// Attach must come before any other call on this control. The session object is
			// converted before it is handed to the control.
			ocx.Attach(IConverterViewConvertInParameter.ObjectToObject(Converter));
		}
		#endregion

		#region "Detach"
		/// <summary>
		/// Detach Method
		/// <para>This function is used to detach current windows application from the current OmniPage 
		/// Engine driver session. Performing this function means the release of any resource associated 
		/// with the current session. This function is commonly the last function to be called.</para> 
		/// </summary>
		public void Detach()
		{
		    IConverterView ocx = (IConverterView)GetOcx();
		    if (ocx == null) 
		    {
		        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Detach",
		AxHost.ActiveXInvokeKind.MethodInvoke);
		    }
		    // This ends the session, so it is normally the last call made on the control.
		    ocx.Detach();
		}
		#endregion

		#region "Reset"
		/// <summary>
		/// Reset Method
		/// <para>Restore property settings to those last applied.</para> 
		/// </summary>
		public void Reset()
		{
		    IConverterView ocx = (IConverterView)GetOcx();
		    if (ocx == null) 
		    {
		        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Reset",
		AxHost.ActiveXInvokeKind.MethodInvoke);
		    }
		    ocx.Reset();
		}
		#endregion

		#region "Renew"
		/// <summary>
		/// Renew Method
		/// <para>Applies the current settings of the control to the driver session.</para> 
		/// </summary>
		public void Renew()
		{
		    IConverterView ocx = (IConverterView)GetOcx();
		    if (ocx == null) 
		    {
		        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Renew",
		AxHost.ActiveXInvokeKind.MethodInvoke);
		    }
		    ocx.Renew();
		}
		#endregion

		#region "GetCommandState"
		/// <overloads>
		/// GetCommdandState 
		/// <para>This method returns the "checked" and "enabled" status of a specified command.</para> 
		/// </overloads>
		public virtual void GetCommandState(Int32 CommandID, ref Boolean Enabled, ref Boolean Checked)
		{
			// This overload takes Enabled before Checked, and its values go in and come back out.
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("GetCommandState",
                    ActiveXInvokeKind.MethodInvoke);
			}
			ocx.GetCommandState(CommandID, ref Enabled, ref Checked);
		}
		#endregion

		#region "GetCommandState Overload members"
		/// <summary>
		/// GetCommdandState Method
		/// <para>Retrieves the "enabled" and "checked" status of a CONVERTERVIEWCOMMAND command.</para> 
		/// </summary>
		/// <param name="Command">CONVERTERVIEWCOMMAND value that specifies the command for 
		/// which to retrieve the status.</param>
		/// <param name="Checked">Indicates whether the specified command is active for this control.</param>
		/// <param name="Enabled">Indicates whether the specified command can currently be used and 
		/// may therefore be passed to the control's ExecuteCommand method.</param>
		public void GetCommandState(CONVERTERVIEWCOMMAND Command, ref Boolean Checked, ref Boolean Enabled)
		{
			// Unlike the integer overload, this one takes Checked before Enabled.
			IConverterView ocx = (IConverterView)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("GetCommandState",
                    ActiveXInvokeKind.MethodInvoke);
			}
			// The ref arguments are passed on as out, so their incoming values are ignored and
			// both are only written back.
			ocx.GetCommandState(Command, out Checked, out Enabled);
		}
		#endregion

		#region "ExecuteCommand"
		/// <overloads>
		/// Executes a command.
		/// <para>Executes a command for the converter administration UI.</para> 
		/// </overloads>
		public virtual void ExecuteCommand(Int32 CommandID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("ExecuteCommand",
                    ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ExecuteCommand(CommandID);
		}
		#endregion

		#region "ExecuteCommand Overload members"
		/// <summary>
		/// ExecuteCommand Method
		/// <para>Executes a command for the converter administration UI.</para> 
		/// </summary>
		/// <param name="Command">CONVERTERVIEWCOMMAND value that specifies the command to execute.</param>
		public void ExecuteCommand(CONVERTERVIEWCOMMAND Command)
		{
			// Takes the command as CONVERTERVIEWCOMMAND and calls IConverterView. The integer
			// overload above goes through ICmnVisualUIHelper instead.
			IConverterView ocx = (IConverterView)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("ExecuteCommand",
                    ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ExecuteCommand(Command);
		}
		#endregion
		#endregion

		#region "ICmnVisual"
		#region "Int_Attach"
		/// <summary>
		/// Int_Attach Method
		/// <para>This function is not to be called explicitely by the user, instead 
		/// Attach is to be called.</para> 
		/// </summary>
		/// <param name="IproObject">Parameter which is passed to ICmnVisualUIHelper_Attach.</param>
		public virtual void Int_Attach(object IproObject)
		{
			ICmnVisual ocx = (ICmnVisual)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("Int_Attach",
                    ActiveXInvokeKind.MethodInvoke);
			}
			// Attach is the intended entry point. This call converts the object the same way
			// before handing it to ICmnVisual.
			ocx.Int_Attach(ICmnVisualConvertInParameter.ObjectToObject(IproObject));
		}
		#endregion

		#region "Int_Detach"
		/// <summary>
		/// Int_Detach Method
		/// <para>This function is not to be called explicitely by the user, instead 
		/// Detach is to be called.</para> 
		/// </summary>
		public virtual void Int_Detach()
		{
			ICmnVisual ocx = (ICmnVisual)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("Int_Detach",
                    ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Int_Detach();
		}
		#endregion
		#endregion

		#region "ICmnVisualUIHelper"
		#region "GetMenu"
		/// <summary>
		/// GetMenu Method
		/// <para>This function represents the WinAPI function GetMenu(HWND HWND) and 
		/// therefore returns a compiled on-the-fly Windows Menu which may then 
		/// used within a Windows dialogue.</para> 
		/// </summary>
		/// <param name="CommandID">Parameter which is passed to the "WinAPI" function "GetMenu(HWND HWND)".</param>
		/// <returns>Handle of an on-the-fly windows menu.</returns>
        public virtual IntPtr GetMenu(Int32 CommandID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("GetMenu",
                    ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetMenu(CommandID);
		}
		#endregion

		#region "GetMenuString"
		/// <summary>
		/// GetMenuString Method
		/// <para>Returns the default command label.</para> 
		/// </summary>
		/// <param name="CommandID">Parameter which is passed to ICmnVisualUIHelper_GetMenuString.</param>
		/// <returns>a string</returns>
		public virtual String GetMenuString(Int32 CommandID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("GetMenuString",
                    ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetMenuString(CommandID);
		}
		#endregion

		#region "GetMessageString"
		/// <summary>
		/// GetMessageString Method
		/// <para>This is a helper function for the UI integration Toolkit control.</para> 
		/// </summary>
		/// <param name="CommandID">Parameter which is passed to ICmnVisualUIHelper_GetMessageString.</param>
		/// <returns>a string</returns>
        public virtual string GetMessageString(Int32 CommandID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetMessageString",
                    ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetMessageString(CommandID);
        }
		#endregion

		#region "SetUILang"
		/// <summary>
		/// SetUILang Method
		/// <para>Allows the loading of an application specific .CHM file.</para> 
		/// </summary>
		/// <param name="lID">Parameter which is passed to ICmnVisualUIHelper_SetUILang.</param>
		public virtual void SetUILang(Int32 lID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("SetUILang",
                    ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetUILang(lID);
		}
		#endregion

		#region "SetCommandHelpID"
		/// <summary>
		/// SetCommandHelpID Method
		/// <para>Allows to change the "memorized" Help File ID for an existing CommandID.</para> 
		/// </summary>
		/// <param name="CommandID">Parameter which is passed to ICmnVisualUIHelper_SetCommandHelpID.</param>
		/// <param name="HelpID">Parameter which is passed to ICmnVisualUIHelper_SetCommandHelpID.</param>
        public virtual void SetCommandHelpID(Int32 CommandID, Int32 HelpID)
        {
            ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("SetCommandHelpID",
                    ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetCommandHelpID(CommandID, HelpID);
        }
		#endregion

		#region "SetHelpID"
		/// <summary>
		/// SetHelpID Method
		/// <para>Modifies the HelpID for this control's UI, needs no call to 
		/// ICmnVisualUIHelper_Attach.</para> 
		/// </summary>
		/// <param name="HelpID">Parameter which is passed to ICmnVisualUIHelper_SetHelpID.</param>
		public virtual void SetHelpID(Int32 HelpID)
		{
			ICmnVisualUIHelper ocx = (ICmnVisualUIHelper)GetOcx();
			if (ocx == null) 
			{
                throw new InvalidActiveXStateException("SetHelpID",
                    ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetHelpID(HelpID);
		}
		#endregion
		#endregion

		#region "Event declarations"
		/// <summary>
		/// ModifiedHandler Event
		/// <para>Indicates that a property value of the control has been changed.</para> 
		/// </summary>
		public event ModifiedHandler OnModified
		{
			add
			{
				// The handler is added before connecting, so a callback that arrives as soon as
				// the connection opens already finds it.
				pModifiedHandler += value;
				// OnModified and OnResetApplied share one cookie and one count because both belong
				// to IConverterViewEvents.
				Advise(typeof(IConverterViewEvents), ref iCookieIConverterViewEvents, ref iCookieIConverterViewEventsRefCount, pIConverterViewEventsClass);
			}
			remove
			{
				// The handler is removed before the count drops, so no callback reaches it once
				// the connection may be closed.
				pModifiedHandler -= value;
				Unadvise(typeof(IConverterViewEvents), ref iCookieIConverterViewEvents, ref iCookieIConverterViewEventsRefCount);
			}
		}

		/// <summary>
		/// ResetAppliedHandler Event
		/// <para>Indicates that the control has applied default settings automatically (e.g., because of 
		/// start of a new out output job).</para> 
		/// </summary>
		public event ResetAppliedHandler OnResetApplied
		{
			add
			{
				pResetAppliedHandler += value;
				Advise(typeof(IConverterViewEvents), ref iCookieIConverterViewEvents, ref iCookieIConverterViewEventsRefCount, pIConverterViewEventsClass);
			}
			remove
			{
				pResetAppliedHandler -= value;
				Unadvise(typeof(IConverterViewEvents), ref iCookieIConverterViewEvents, ref iCookieIConverterViewEventsRefCount);
			}
		}

		// The ICmnVisualUIHelperCallback events SetMessageString, SetHelp, SetToolTip,
		// EnterModal and LeaveModal
        public virtual event ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler OnSetMessageString
        {
            add
            {
                // All five callback events share one cookie and one count for
                // ICmnVisualUIHelperCallback. Each add must be matched by exactly one remove to
                // keep that count right.
                pSetMessageStringHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetMessageStringHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public virtual event ICmnVisualUIHelperCallbackEvents.SetHelpHandler OnSetHelp
        {
            add
            {
                pSetHelpHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetHelpHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public virtual event ICmnVisualUIHelperCallbackEvents.SetToolTipHandler OnSetToolTip
        {
            add
            {
                pSetToolTipHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pSetToolTipHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }

        public virtual event ICmnVisualUIHelperCallbackEvents.EnterModalHandler OnEnterModal
        {
            add
            {
                pEnterModalHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pEnterModalHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
		
        public virtual event ICmnVisualUIHelperCallbackEvents.LeaveModalHandler OnLeaveModal
        {
            add
            {
                pLeaveModalHandler += value;
                Advise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
            }
            remove
            {
                pLeaveModalHandler -= value;
                Unadvise(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount);
            }
        }
        #endregion

		#region "Event triggers"
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class IConverterViewEventsClass : CEventClass, IConverterViewEvents
		{
			public ConverterView pParent;

			public IConverterViewEventsClass(ConverterView pparent)
			{
				pParent = pparent;
			}
			public virtual void FireModified()
			{
				if (pParent.pModifiedHandler != null)
				{
					// The invocation list is copied first, so handlers added or removed during the
					// callback do not change this round.
					Delegate[] clist  = pParent.pModifiedHandler.GetInvocationList();
					for (int i = 0; i < clist.Length; i++) 
					{
						Delegate d = clist[i];  
						if (d != null) 
						{
							// Each handler runs in its own try block. An exception is discarded
							// and never reaches the control, and the remaining handlers still run.
							try
							{
								((ModifiedHandler)d).Invoke();
							}
							catch{}
						}
					}
				}			
			}

			public virtual void FireResetApplied()
			{
				if (pParent.pResetAppliedHandler != null)
				{
					Delegate[] clist  = pParent.pResetAppliedHandler.GetInvocationList();
					for (int i = 0; i < clist.Length; i++) 
					{
						Delegate d = clist[i];  
						if (d != null) 
						{
							try
							{
								((ResetAppliedHandler)d).Invoke();
							}
							catch{}
						}
					}
				}			
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal
            ConverterView.IConverterViewEventsClass pIConverterViewEventsClass;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int iCookieIConverterViewEvents;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int iCookieIConverterViewEventsRefCount;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ModifiedHandler pModifiedHandler;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ResetAppliedHandler pResetAppliedHandler;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal class ICmnVisualUIHelperCallbackClass : CEventClass, ICmnVisualUIHelperCallback
		{
			public ConverterView pParent;

			public ICmnVisualUIHelperCallbackClass(ConverterView pparent)
			{
				pParent = pparent;
			}
			public virtual void FireSetMessageString(String MessageString)
			{
				if (pParent.pSetMessageStringHandler != null)
				{
					Delegate[] clist  = pParent.pSetMessageStringHandler.GetInvocationList();
					for (int i = 0; i < clist.Length; i++) 
					{
						Delegate d = clist[i];  
						if (d != null) 
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler)d).Invoke(MessageString);
							}
							catch{}
						}
					}
				}			
			}

			public virtual void FireSetHelp(Int32 ID)
			{
				if (pParent.pSetHelpHandler != null)
				{
					Delegate[] clist  = pParent.pSetHelpHandler.GetInvocationList();
					for (int i = 0; i < clist.Length; i++) 
					{
						Delegate d = clist[i];  
						if (d != null) 
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetHelpHandler)d).Invoke(ID);
							}
							catch{}
						}
					}
				}			
			}

			/// <summary>
			/// ToolTip goes through the handlers in order: each one sees the value left by the one
			/// before. The value after the last handler is what returns to the control.
			/// </summary>
			public virtual void FireSetToolTip(Int32 ID, ref String ToolTip)
			{
				if (pParent.pSetToolTipHandler != null)
				{
					Delegate[] clist  = pParent.pSetToolTipHandler.GetInvocationList();
					for (int i = 0; i < clist.Length; i++) 
					{
						Delegate d = clist[i];  
						if (d != null) 
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.SetToolTipHandler)d).Invoke(ID, ref ToolTip);
							}
							catch{}
						}
					}
				}			
			}

			/// <summary>
			/// Cancel is passed from handler to handler, so a later handler can overwrite what an
			/// earlier one set. Only the final value returns to the control.
			/// </summary>
			public virtual void FireEnterModal(ref Boolean Cancel)
			{
				if (pParent.pEnterModalHandler != null)
				{
					Delegate[] clist  = pParent.pEnterModalHandler.GetInvocationList();
					for (int i = 0; i < clist.Length; i++) 
					{
						Delegate d = clist[i];  
						if (d != null) 
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.EnterModalHandler)d).Invoke(ref Cancel);
							}
							catch{}
						}
					}
				}			
			}

			public virtual void FireLeaveModal()
			{
				if (pParent.pLeaveModalHandler != null)
				{
					Delegate[] clist  = pParent.pLeaveModalHandler.GetInvocationList();
					for (int i = 0; i < clist.Length; i++) 
					{
						Delegate d = clist[i];  
						if (d != null) 
						{
							try
							{
								((ICmnVisualUIHelperCallbackEvents.LeaveModalHandler)d).Invoke();
							}
							catch{}
						}
					}
				}			
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal
            ConverterView.ICmnVisualUIHelperCallbackClass pICmnVisualUIHelperCallbackClass;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallback;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int iCookieICmnVisualUIHelperCallbackRefCount;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetMessageStringHandler pSetMessageStringHandler;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetHelpHandler pSetHelpHandler;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.SetToolTipHandler pSetToolTipHandler;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.EnterModalHandler pEnterModalHandler;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ICmnVisualUIHelperCallbackEvents.LeaveModalHandler pLeaveModalHandler;

		/// <summary>
		/// One connection point per event interface serves all of its events. iCookie is the
		/// connection cookie (0 means not connected) and iRefCount is the number of active
		/// subscriptions across those events. Only the first subscription opens the connection;
		/// later ones only add to the count.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Advise(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			// Locks on the control instance, so both counters change together with the connect or
			// disconnect. Any other code locking on this control waits here too.
			Monitor.Enter(this);
			try
			{
				if (iCookie == 0)
				{
					IConnectionPoint pCP = null;
					IConnectionPointContainer pCPC = (IConnectionPointContainer)GetOcx();
					if (pCPC == null)
					{
						// There is no live control yet, so the subscription is only counted.
						// CreateSink connects it later through AdvisePending.
						iRefCount++;
						return;
					}
					// The connection point is looked up by the GUID of the event interface type,
					// so that type must carry the same interface id the control exposes.
					Guid gType = type.GUID;
					pCPC.FindConnectionPoint(ref gType, out pCP);
					pCP.Advise(pEvents, out iCookie);
					// Only the connection cookie is kept. The connection point reference is
					// released right after use, and Unadvise looks it up again.
					Marshal.ReleaseComObject(pCP);
					// If the control returns cookie 0, the subscription is not counted and the
					// connection stays marked as closed.
					if (iCookie != 0)
						iRefCount++;				
				}	
				else
				{
					iRefCount++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Called once for every removed handler. The connection is closed only when the last
		/// subscription of that interface goes away.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void Unadvise(Type type, ref int iCookie, ref int iRefCount)
		{
			Monitor.Enter(this);
			try
			{
				// Example: OnModified and OnResetApplied both subscribed gives count 2. Removing
				// one leaves the connection open, and removing the second closes it.
				if (iCookie != 0 && iRefCount == 1)
				{
					IConnectionPoint pCP = null;
					IConnectionPointContainer pCPC = (IConnectionPointContainer)GetOcx();
					Guid gType = type.GUID;
					pCPC.FindConnectionPoint(ref gType, out pCP);
					pCP.Unadvise(iCookie);
					Marshal.ReleaseComObject(pCP);
					// Resets the cookie to 0 so a later Advise makes a new connection instead of
					// only counting.
					iCookie = 0;
				}
				// The count drops even when nothing is connected, which undoes a subscription that
				// was only recorded as pending.
				iRefCount--;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void CreateSink()
		{
			// The base sink must be set up first. Then every interface with subscriptions recorded
			// before the control existed gets connected.
			base.CreateSink();
			AdvisePending(typeof(IConverterViewEvents), ref iCookieIConverterViewEvents, ref iCookieIConverterViewEventsRefCount, pIConverterViewEventsClass);
			AdvisePending(typeof(ICmnVisualUIHelperCallback), ref iCookieICmnVisualUIHelperCallback, ref iCookieICmnVisualUIHelperCallbackRefCount, pICmnVisualUIHelperCallbackClass);
		}

		/// <summary>
		/// Connects an interface whose subscriptions were recorded while the control did not exist
		/// yet. It does nothing if a connection already exists (cookie non-zero) or nobody
		/// subscribed (count zero).
		/// </summary>
		private void AdvisePending(Type type, ref int iCookie, ref int iRefCount, object pEvents)
		{
			if (iCookie == 0 && iRefCount > 0)
			{
				// Advise adds one to the count again when it connects, so one is taken off first
				// to keep the count equal to the number of subscriptions. Example: three handlers
				// added before creation leave cookie 0 and count 3. This drops the count to 2,
				// Advise connects, and it is back at 3.
				iRefCount--;
				Advise(type, ref iCookie, ref iRefCount, pEvents);
			}
		}
		#endregion

		#region CreateActivationContext
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override object CreateInstanceCore(Guid clsid)
		{
			// The COM object is created while this activation context exists. The using block
			// disposes it once creation returns or throws.
			using (CActivationContext cActivationContext = new CActivationContext())
			{
				return base.CreateInstanceCore(clsid);
			}
		}
		#endregion

		#region WndProc
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void WndProc(ref Message m)
		{
			// WM_MEASUREITEM and WM_NOTIFY skip AxHost's message handling and go straight to the
			// default window procedure. All other messages take the normal AxHost path.
			switch (m.Msg)
			{
				case 0x2C: /* WM_MEASUREITEM */
				case 0x4E: /* WM_NOTIFY */
					DefWndProc(ref m);
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}
		#endregion
	}
	#endregion
}
