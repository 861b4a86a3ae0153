using System;
using System.ComponentModel;
using System.Diagnostics;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// 	Since configuration of OmniPage is shared by all applications running on a given user account, it is important to
    /// 	isolate the effects of changing configuration settings. <c><img href="57398e95-dff9-4e29-94a3-7fe4bebea570.png" /></c>
    /// 	<c><span>Application Settings</span></c> allows a user to choose what set of configuration values will
    /// 	be used by an application leveraging the OmniPage SDK.<br /><i>Applications that set this to
    /// 		<c>True</c></i><span><i> allow settings to be local to a particular application, rather than inheriting the global values which are the default.</i><br /><i>An application could segregate settings to have OCR tools in one office tuned for a particular conversion
    /// 			task (such as converting one style of invoice), and others tuned differently.</i></span></summary>
    /// 
    public sealed class ApplicationSettings : CoClass, IApplicationSettings
    {
	    #region TopLevel
	    #region VTable
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal Get_LocalSettingsDelegate pGet_LocalSettings;
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal Set_LocalSettingsDelegate pSet_LocalSettings;

	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    override internal VTable VTable => vtable;
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal VTable vtable = new VTable();
	    #endregion
	    #region Constructors

	    /// <summary>
	    /// Creates an instance of this class.
	    /// </summary>
	    /// <param name="ptrinterface">A pointer to the interface.</param>
	    /// <param name="addref">True if the interface should be (internally) AddRef'ed, false otherwise.</param>
	    [SecuritySafeCritical]
	    internal ApplicationSettings(IntPtr ptrinterface, bool addref)
	    {
		    pInterface = ptrinterface;

		    // iptr is a cursor into the native method table. Each ReadFunction call reads one slot
		    // and advances it, so the reads below must follow the interface's slot order.
		    IntPtr iptr = vtable.Initialize(this.pInterface, false);

		    // The getter comes before the setter because their slots sit in this order. Swapping
		    // the two lines would bind each delegate to the other's entry.
		    pGet_LocalSettings = (Get_LocalSettingsDelegate)vtable.ReadFunction<Get_LocalSettingsDelegate>(ref iptr);
		    pSet_LocalSettings = (Set_LocalSettingsDelegate)vtable.ReadFunction<Set_LocalSettingsDelegate>(ref iptr);

		    // With addref false the wrapper adopts the reference the caller already holds. With
		    // true it takes a reference of its own and the caller keeps theirs.
		    if (addref)
		    {
			    vtable.pAddRef(this.pInterface);
		    }

	    }
	    #endregion
	    #region Methods

	    #endregion
	    #region Properties
	    /// <summary>
	    /// 	<c><span>LocalSettings</span></c> allows a user to choose what set of configuration values will
	    /// 	be used by the calling application. <c><img href="57398e95-dff9-4e29-94a3-7fe4bebea570.png" /></c>
	    /// 	<c><span>Application Settings</span></c> specifies newly created <c>OpenOutputFile</c> instances
	    /// 	to have their own <c>Settings</c> object unique to that <c>OpenOutputFile</c> or else will
	    /// 	share the single <c>Settings</c> that is returned by the <c>Global.Settings</c> object
	    /// 	(the "parent" Settings object). <img src="23f32c05-c60e-4ef7-9f46-c8a66dc73157.jpg" /> <br><i>Applications
	    /// 		that set this to </i>
	    /// 	<c>True</c>
	    /// 	<i> allow settings to
	    /// 		be local to a particular application, rather than inheriting the global values
	    /// 		which are the default.</i>
	    /// 	<i>An application could segregate settings to have OCR tools
	    /// 		in one office tuned for a particular conversion task (such as converting one
	    /// 		style of invoice), and others tuned differently.</i></summary>
	    /// 
	    public Boolean LocalSettings
	    {
		    [SecuritySafeCritical]
		    get
		    {
			    Boolean __retval = false;

			    // A failing HRESULT is turned into an exception here, so __retval is returned only
			    // after a successful call.
			    Marshal.ThrowExceptionForHR(
				    pGet_LocalSettings(
					    this.pInterface
					    , out __retval
					    )
				    );

			    return __retval;
		    }
		    [SecuritySafeCritical]
		    set
		    {
			    Marshal.ThrowExceptionForHR(
				    pSet_LocalSettings(
					    this.pInterface
					    , value
					    )
				    );
		    }
	    }
	    #endregion
	    #endregion





	    #region VTable

	    /// <summary>
	    /// With no MarshalAs, Boolean in these delegates marshals as a 4-byte Win32 BOOL. The
	    /// native get and set slots must use that same width.
	    /// </summary>
	    [SuppressUnmanagedCodeSecurity]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    internal delegate Int32 Get_LocalSettingsDelegate(
		    [In] IntPtr pInterface
		    , [Out] out Boolean __retval
	    );

	    [SuppressUnmanagedCodeSecurity]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    internal delegate Int32 Set_LocalSettingsDelegate(
		    [In] IntPtr pInterface
		    , [In] Boolean __retval
	    );
	    #endregion
    }
}
