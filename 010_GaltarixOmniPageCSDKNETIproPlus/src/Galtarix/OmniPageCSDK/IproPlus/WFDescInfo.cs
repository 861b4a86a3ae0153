/*
 * Wraps a native interface pointer so that managed code can read and change what it exposes:
 * friendly name, file name, origin, steps, objects, info tags, metadata, barcode output and
 * saving. The constructor copies function pointers from the interface's vtable into delegate
 * fields, one slot after another. Every public member then calls one of those delegates with the
 * stored interface pointer and passes the returned HRESULT to Marshal.ThrowExceptionForHR, so a
 * failure code becomes an exception. Strings go through a custom BSTR marshaler, string arrays
 * through a SAFEARRAY marshaler, and loose values through a Variant that is cleared after use.
 * Interface pointers that come back are wrapped in new objects, and a zero pointer becomes null.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>
	/// Holds one native interface pointer, inherited as pInterface, and the delegates bound to its
	/// functions; each instance is usable only after the constructor has filled every delegate
	/// field.
	/// </summary>
	public class WFDescInfo : CoClass
	{
		/// <summary>
		/// Each delegate field is bound to one native function of the interface; these fields are
		/// filled only by the constructor and stay fixed for the object's lifetime.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetFriendlyNameDelegate pGetFriendlyName;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetFriendlyNameDelegate pSetFriendlyName;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetFileNameDelegate pGetFileName;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetOriginDelegate pGetOrigin;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetStepCountDelegate pGetStepCount;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PageInWFDelegate pPageInWF;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetBarcodeCompatibleDelegate pGetBarcodeCompatible;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SetMetaDataDelegate pSetMetaData;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetMetaDataDelegate pGetMetaData;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal QueryWFParamDelegate pQueryWFParam;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal QueryStepInfoDelegate pQueryStepInfo;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PrintBarcodeDelegate pPrintBarcode;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SaveBarcodeDelegate pSaveBarcode;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal QueryInfoTagsSeverityDelegate pQueryInfoTagsSeverity;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal PageInWFByIDDelegate pPageInWFByID;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetWFStepsDelegate pGetWFSteps;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetWFObjectsDelegate pGetWFObjects;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetWFInfoTagsDelegate pGetWFInfoTags;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal GetAvailableWFStepCLSIDsDelegate pGetAvailableWFStepCLSIDs;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AddWFStepDelegate pAddWFStep;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AddWFObjectDelegate pAddWFObject;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SaveDelegate pSave;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Get_NewEnumDelegate pGet_NewEnum;

		/// <summary>
		/// Overrides the base member so that it returns this instance's own table, the one the
		/// constructor initialized from pInterface.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override VTable VTable
		{
			get { return vtable; }
		}

		/// <summary>
		/// Per-instance table that reads the native vtable; it also supplies pAddRef, which the
		/// constructor uses.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal VTable vtable = new VTable();

		/// <summary>
		/// ptrinterface must be a live interface pointer whose vtable has the functions below in
		/// the order they are read; addref says whether this wrapper should add its own reference
		/// or take over one the caller already holds.
		/// </summary>
		[SecuritySafeCritical]
		internal WFDescInfo(IntPtr ptrinterface, bool addref)
		{
			// The inherited field is set first because Initialize and every later call take the
			// pointer from it.
			pInterface = ptrinterface;

			// Initialize returns the position of the first slot after the base table; the calls
			// below read from that position.
			var vtptr = vtable.Initialize(pInterface, false);
			// Each ReadFunction call reads at vtptr and moves it on through the ref parameter, so
			// the order of these lines decides which native slot each delegate is bound to;
			// reordering or removing one line would shift every later binding.
			pGetFriendlyName = vtable.ReadFunction<GetFriendlyNameDelegate>(ref vtptr);
			pSetFriendlyName = vtable.ReadFunction<SetFriendlyNameDelegate>(ref vtptr);
			pGetFileName = vtable.ReadFunction<GetFileNameDelegate>(ref vtptr);
			pGetOrigin = vtable.ReadFunction<GetOriginDelegate>(ref vtptr);
			pGetStepCount = vtable.ReadFunction<GetStepCountDelegate>(ref vtptr);
			pPageInWF = vtable.ReadFunction<PageInWFDelegate>(ref vtptr);
			pGetBarcodeCompatible = vtable.ReadFunction<GetBarcodeCompatibleDelegate>(ref vtptr);
			pSetMetaData = vtable.ReadFunction<SetMetaDataDelegate>(ref vtptr);
			pGetMetaData = vtable.ReadFunction<GetMetaDataDelegate>(ref vtptr);
			pQueryWFParam = vtable.ReadFunction<QueryWFParamDelegate>(ref vtptr);
			pQueryStepInfo = vtable.ReadFunction<QueryStepInfoDelegate>(ref vtptr);
			pPrintBarcode = vtable.ReadFunction<PrintBarcodeDelegate>(ref vtptr);
			pSaveBarcode = vtable.ReadFunction<SaveBarcodeDelegate>(ref vtptr);
			pQueryInfoTagsSeverity = vtable.ReadFunction<QueryInfoTagsSeverityDelegate>(ref vtptr);
			pPageInWFByID = vtable.ReadFunction<PageInWFByIDDelegate>(ref vtptr);
			pGetWFSteps = vtable.ReadFunction<GetWFStepsDelegate>(ref vtptr);
			pGetWFObjects = vtable.ReadFunction<GetWFObjectsDelegate>(ref vtptr);
			pGetWFInfoTags = vtable.ReadFunction<GetWFInfoTagsDelegate>(ref vtptr);
			pGetAvailableWFStepCLSIDs = vtable.ReadFunction<GetAvailableWFStepCLSIDsDelegate>(ref vtptr);
			pAddWFStep = vtable.ReadFunction<AddWFStepDelegate>(ref vtptr);
			pAddWFObject = vtable.ReadFunction<AddWFObjectDelegate>(ref vtptr);
			pSave = vtable.ReadFunction<SaveDelegate>(ref vtptr);
			pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref vtptr);

			// Wrappers built inside this class pass false, because an interface pointer received
			// through an out parameter already carries a reference for the caller; adding another
			// here would leave the count one too high.
			if (addref)
			{
				vtable.pAddRef(pInterface);
			}
		}

		/// <summary>
		/// Each delegate takes the raw interface pointer as its first argument and returns an
		/// HRESULT as int; string parameters use the custom BSTR marshaler, and out IntPtr results
		/// are wrapped by the public methods.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int AddWFObjectDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String ObjectCLSID, out IntPtr Object);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int AddWFStepDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String StepCLSID, out IntPtr Step);

		/// <summary>
		/// The out array is built from a native SAFEARRAY by the custom marshaler named in the
		/// attribute, so the getter receives a plain managed string array.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetAvailableWFStepCLSIDsDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out string[] CLSIDs);

		/// <summary>
		/// The flag comes back as a 16-bit value; the property getter maps it to bool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetBarcodeCompatibleDelegate([In] IntPtr pInterface, out short Compatible);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFileNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String FileName);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetFriendlyNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String Name);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetMetaDataDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, out Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetOriginDelegate([In] IntPtr pInterface, out Galtarix.OmniPageCSDK.IproPlus.WFORIGIN Origin);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetStepCountDelegate([In] IntPtr pInterface, out int Count);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetWFInfoTagsDelegate([In] IntPtr pInterface, out IntPtr InfoTags);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetWFObjectsDelegate([In] IntPtr pInterface, out IntPtr Objects);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int GetWFStepsDelegate([In] IntPtr pInterface, out IntPtr Steps);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int PageInWFByIDDelegate([In] IntPtr pInterface, [In] int UniqueID, out short InWF);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int PageInWFDelegate([In] IntPtr pInterface, [In] int PageIndex, out short InWF);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int PrintBarcodeDelegate([In] IntPtr pInterface);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int QueryInfoTagsSeverityDelegate([In] IntPtr pInterface, out Galtarix.OmniPageCSDK.IproPlus.WFSEVERITY WFISeverity);

		/// <summary>
		/// Fills three results at once: an interactive flag as a 16-bit value, a BSTR step
		/// identifier and an enum step type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int QueryStepInfoDelegate([In] IntPtr pInterface, [In] int StepIndex, out short UserInteractive, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] out String StepIID, out Galtarix.OmniPageCSDK.IproPlus.WFSTEP_TYPE StepID);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int QueryWFParamDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, out Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Value);

		/// <summary>
		/// FileName is passed in and read back, so the native side may replace the string the
		/// caller supplied.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SaveBarcodeDelegate([In] IntPtr pInterface, [In, Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] ref String FileName);

		/// <summary>
		/// Both strings go in as BSTRs through the custom marshaler.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SaveDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String FileName, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String FriendlyName);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetFriendlyNameDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String value);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressUnmanagedCodeSecurity]
		internal delegate int SetMetaDataDelegate([In] IntPtr pInterface, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")] String Name, [In] Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Value);

		/// <summary>
		/// Only -1, the true value of a native VARIANT_BOOL, counts as true; for example 1 or 0
		/// from the native side both give false.
		/// </summary>
		[SecuritySafeCritical]
		public bool PageInWF(int PageIndex)
		{
			short InWF;
			Marshal.ThrowExceptionForHR(pPageInWF(pInterface, PageIndex, out InWF));
			return InWF == -1 ? true : false;
		}

		/// <summary>
		/// The managed value is converted to a native Variant, passed in, and then cleared so that
		/// the native copy it holds is released.
		/// </summary>
		[SecuritySafeCritical]
		public void SetMetaData(String Name, object Value)
		{
			var Value2 = Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant.ToVariant(Value);
			Marshal.ThrowExceptionForHR(pSetMetaData(pInterface, Name, Value2));
			// This runs only when the call succeeded, because ThrowExceptionForHR throws before it
			// on a failure code.
			Value2.Clear();
		}

		/// <summary>
		/// Reads a named value into a native Variant and converts it to a managed object.
		/// </summary>
		[SecuritySafeCritical]
		public object GetMetaData(String Name)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Value2;
			Marshal.ThrowExceptionForHR(pGetMetaData(pInterface, Name, out Value2));
			// The conversion has to happen before Clear, since clearing first would leave nothing
			// to convert.
			var result2 = Value2.ToObject();
			Value2.Clear();
			return result2;
		}

		/// <summary>
		/// Works like GetMetaData, but calls the parameter query function: the Variant is converted
		/// to an object and then cleared.
		/// </summary>
		[SecuritySafeCritical]
		public object QueryWFParam(String Name)
		{
			Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.Variant Value2;
			Marshal.ThrowExceptionForHR(pQueryWFParam(pInterface, Name, out Value2));
			var result2 = Value2.ToObject();
			Value2.Clear();
			return result2;
		}

		/// <summary>
		/// The type is the return value, while the interactive flag and the identifier string come
		/// back through out parameters; StepIID is written straight into the caller's variable by
		/// the BSTR marshaler.
		/// </summary>
		[SecuritySafeCritical]
		public WFSTEP_TYPE QueryStepInfo(int StepIndex, out bool UserInteractive, out string StepIID)
		{
			short UserInteractive2;
			WFSTEP_TYPE StepID;
			Marshal.ThrowExceptionForHR(pQueryStepInfo(pInterface, StepIndex, out UserInteractive2, out StepIID, out StepID));
			// Same mapping as PageInWF: only -1 gives true.
			UserInteractive = UserInteractive2 == -1 ? true : false;
			return StepID;
		}

		[SecuritySafeCritical]
		public void PrintBarcode()
		{
			Marshal.ThrowExceptionForHR(pPrintBarcode(pInterface));
		}

		/// <summary>
		/// After the call, FileName holds whatever string the native side returned, which may
		/// differ from the one passed in.
		/// </summary>
		[SecuritySafeCritical]
		public void SaveBarcode(ref string FileName)
		{
			Marshal.ThrowExceptionForHR(pSaveBarcode(pInterface, ref FileName));
		}

		/// <summary>
		/// The severity comes back through an out parameter rather than as a return value; on a
		/// failure HRESULT the exception is thrown before the caller can use it.
		/// </summary>
		[SecuritySafeCritical]
		public void QueryInfoTagsSeverity(out WFSEVERITY WFISeverity)
		{
			Marshal.ThrowExceptionForHR(pQueryInfoTagsSeverity(pInterface, out WFISeverity));
		}

		/// <summary>
		/// Same as PageInWF, but the page is chosen by its unique identifier instead of its index;
		/// -1 maps to true and any other value to false.
		/// </summary>
		[SecuritySafeCritical]
		public bool PageInWFByID(int UniqueID)
		{
			short InWF;
			Marshal.ThrowExceptionForHR(pPageInWFByID(pInterface, UniqueID, out InWF));
			return InWF == -1 ? true : false;
		}

		/// <summary>
		/// A zero pointer gives null rather than a wrapper, so callers must check Steps before use;
		/// a non-zero pointer is wrapped without AddRef, and the wrapper takes over the returned
		/// reference.
		/// </summary>
		[SecuritySafeCritical]
		public void GetWFSteps(out WFSteps Steps)
		{
			IntPtr Steps2;
			Marshal.ThrowExceptionForHR(pGetWFSteps(pInterface, out Steps2));
			Steps = Steps2 == IntPtr.Zero ? null : new WFSteps(Steps2, false);
		}

		/// <summary>
		/// Same pattern as GetWFSteps: a zero pointer becomes null, otherwise the returned
		/// reference is wrapped without AddRef.
		/// </summary>
		[SecuritySafeCritical]
		public void GetWFObjects(out WFObjects Objects)
		{
			IntPtr Objects2;
			Marshal.ThrowExceptionForHR(pGetWFObjects(pInterface, out Objects2));
			Objects = Objects2 == IntPtr.Zero ? null : new WFObjects(Objects2, false);
		}

		/// <summary>
		/// Same pattern as GetWFSteps, applied to the info tags collection.
		/// </summary>
		[SecuritySafeCritical]
		public void GetWFInfoTags(out WFInfoTags InfoTags)
		{
			IntPtr InfoTags2;
			Marshal.ThrowExceptionForHR(pGetWFInfoTags(pInterface, out InfoTags2));
			InfoTags = InfoTags2 == IntPtr.Zero ? null : new WFInfoTags(InfoTags2, false);
		}

		/// <summary>
		/// Passes the identifier string to the native add function and wraps the returned step;
		/// Step is null when the native side returns a zero pointer without a failure code.
		/// </summary>
		[SecuritySafeCritical]
		public void AddWFStep(string StepCLSID, out WFStep Step)
		{
			IntPtr Step2;
			Marshal.ThrowExceptionForHR(pAddWFStep(pInterface, StepCLSID, out Step2));
			Step = Step2 == IntPtr.Zero ? null : new WFStep(Step2, false);
		}

		/// <summary>
		/// Same as AddWFStep, but for objects: the identifier goes in as a BSTR, and a zero pointer
		/// gives null.
		/// </summary>
		[SecuritySafeCritical]
		public void AddWFObject(string ObjectCLSID, out WFObject Object)
		{
			IntPtr Object2;
			Marshal.ThrowExceptionForHR(pAddWFObject(pInterface, ObjectCLSID, out Object2));
			Object = Object2 == IntPtr.Zero ? null : new WFObject(Object2, false);
		}

		/// <summary>
		/// Both strings are passed on unchanged; the result is only the HRESULT, which throws on
		/// failure.
		/// </summary>
		[SecuritySafeCritical]
		public void Save(String FileName, String FriendlyName)
		{
			Marshal.ThrowExceptionForHR(pSave(pInterface, FileName, FriendlyName));
		}

		/// <summary>
		/// Each read calls into native code and builds a new array, so repeated reads do not share
		/// one array instance.
		/// </summary>
		public string[] AvailableWFStepCLSIDs
		{
			[SecuritySafeCritical]
			get { string[] result; Marshal.ThrowExceptionForHR(pGetAvailableWFStepCLSIDs(pInterface, out result)); return result; }
		}

		/// <summary>
		/// Read from native code on each access; only -1 maps to true.
		/// </summary>
		public bool BarcodeCompatible
		{
			[SecuritySafeCritical]
			get { short Compatible; Marshal.ThrowExceptionForHR(pGetBarcodeCompatible(pInterface, out Compatible)); return Compatible == -1 ? true : false; }
		}

		/// <summary>
		/// Read-only; each access fetches the name afresh from native code.
		/// </summary>
		public String FileName
		{
			[SecuritySafeCritical]
			get { String FileName; Marshal.ThrowExceptionForHR(pGetFileName(pInterface, out FileName)); return FileName; }
		}

		/// <summary>
		/// Both accessors go straight to native code, so the getter returns what the native side
		/// holds, not a value cached in this object.
		/// </summary>
		public String FriendlyName
		{
			[SecuritySafeCritical]
			get { String Name; Marshal.ThrowExceptionForHR(pGetFriendlyName(pInterface, out Name)); return Name; }

			[SecuritySafeCritical]
			set { Marshal.ThrowExceptionForHR(pSetFriendlyName(pInterface, value)); }
		}

		/// <summary>
		/// The enum value is returned as the native side sends it; no check against the defined
		/// enum members is made.
		/// </summary>
		public WFORIGIN Origin
		{
			[SecuritySafeCritical]
			get { WFORIGIN Origin; Marshal.ThrowExceptionForHR(pGetOrigin(pInterface, out Origin)); return Origin; }
		}

		/// <summary>
		/// Each read asks native code for the count, so the value reflects any steps added since
		/// the last read.
		/// </summary>
		public int StepCount
		{
			[SecuritySafeCritical]
			get { int Count; Marshal.ThrowExceptionForHR(pGetStepCount(pInterface, out Count)); return Count; }
		}
	}
}
