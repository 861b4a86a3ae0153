/*
 * Wraps one native classifier document object, reached through a raw interface pointer, as a .NET
 * class. The constructor reads fourteen function pointers from the object's vtable into delegate
 * fields, in slot order. Every public method or property then calls one of them with the stored
 * pointer. Each native call returns an HRESULT, and Marshal.ThrowExceptionForHR turns a failure
 * into an exception. Object results come back as pointers and are wrapped in new Engine, project,
 * class or Image wrappers, or become null when the pointer is zero. Equality and hashing rest on
 * the native unique ID rather than on the wrapper instance.
 */
namespace Galtarix.OmniPageCSDK.IproPlus {

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;


///<summary>
/// a document
///</summary>
public class DocumentClassifierDocument : global::Galtarix.OmniPageCSDK.IproPlus.CoClass
{
/// <summary>
/// Hands the CoClass base the same VTable instance that the constructor fills, so base-class code
/// works on the slots read here.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal override global::Galtarix.OmniPageCSDK.IproPlus.VTable VTable { get { return vtable; } }
/// <summary>
/// Created along with the instance. The constructor initializes it from pInterface before any
/// delegate is read, and the AddRef call is taken from it.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal global::Galtarix.OmniPageCSDK.IproPlus.VTable vtable = new global::Galtarix.OmniPageCSDK.IproPlus.VTable();

/// <summary>
/// One delegate field per native slot, assigned only in the constructor. Each public member below
/// calls through one of them, passing pInterface as the first argument.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetEngineDelegate pGetEngine;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetProjectDelegate pGetProject;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetClassDelegate pGetClass;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetUniqueIDDelegate pGetUniqueID;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetHiddenDelegate pGetHidden;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.SetHiddenDelegate pSetHidden;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetAttributesDelegate pGetAttributes;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetEditableDelegate pGetEditable;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetWarningsDelegate pGetWarnings;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetImageDelegate pGetImage;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetAttributeDelegate pGetAttribute;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.SetAttributeDelegate pSetAttribute;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.GetOriginalPathDelegate pGetOriginalPath;
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal DocumentClassifierDocument.SetClassDelegate pSetClass;


[System.Security.SecuritySafeCritical]
internal DocumentClassifierDocument(IntPtr ptrinterface, bool addref) 
{
	this.pInterface = ptrinterface;
	// Initialize returns the address of the first slot this class reads. Each ReadFunction takes
	// the pointer at fptr and moves fptr forward, so the order of these reads fixes which native
	// function each delegate is bound to. Inserting or reordering a line binds every later
	// delegate to the wrong slot.
	IntPtr fptr = vtable.Initialize(pInterface, false);
	pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref fptr);
	pGetProject = vtable.ReadFunction<GetProjectDelegate>(ref fptr);
	pGetClass = vtable.ReadFunction<GetClassDelegate>(ref fptr);
	pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref fptr);
	pGetHidden = vtable.ReadFunction<GetHiddenDelegate>(ref fptr);
	pSetHidden = vtable.ReadFunction<SetHiddenDelegate>(ref fptr);
	pGetAttributes = vtable.ReadFunction<GetAttributesDelegate>(ref fptr);
	pGetEditable = vtable.ReadFunction<GetEditableDelegate>(ref fptr);
	pGetWarnings = vtable.ReadFunction<GetWarningsDelegate>(ref fptr);
	pGetImage = vtable.ReadFunction<GetImageDelegate>(ref fptr);
	pGetAttribute = vtable.ReadFunction<GetAttributeDelegate>(ref fptr);
	pSetAttribute = vtable.ReadFunction<SetAttributeDelegate>(ref fptr);
	pGetOriginalPath = vtable.ReadFunction<GetOriginalPathDelegate>(ref fptr);
	pSetClass = vtable.ReadFunction<SetClassDelegate>(ref fptr);
	// AddRef happens only after all delegates are read. Wrappers built by the getters in this file
	// pass false, so no reference is added for them here.
	if (addref) vtable.pAddRef(pInterface);

}


///<summary>
/// the document's engine
///</summary>
///<param name ="Engine">
/// Returns the engine.
///</param>
///
[SecuritySafeCritical]
public void GetEngine(out Galtarix.OmniPageCSDK.IproPlus.Engine Engine)
{
	
	IntPtr iptrEngine;
    // A failed HRESULT throws before the pointer is looked at. A successful call that returns a
    // zero pointer yields null rather than a wrapper around nothing.
    Marshal.ThrowExceptionForHR(pGetEngine(this.pInterface, out iptrEngine));
    Engine = iptrEngine == IntPtr.Zero ? null : new global::Galtarix.OmniPageCSDK.IproPlus.Engine(iptrEngine, false);
}

///<summary>
/// the document's project
///</summary>
///<param name ="Project">
/// Returns the project.
///</param>
///
[SecuritySafeCritical]
public void GetProject(out Galtarix.OmniPageCSDK.IproPlus.DocumentClassifierProject Project)
{
	
	IntPtr iptrProject;
    Marshal.ThrowExceptionForHR(pGetProject(this.pInterface, out iptrProject));
    // Same pattern as GetEngine: a zero pointer becomes null, and a non-zero one gets a new
    // wrapper each call, so two calls give distinct wrapper objects.
    Project = iptrProject == IntPtr.Zero ? null : new global::Galtarix.OmniPageCSDK.IproPlus.DocumentClassifierProject(iptrProject, false);
}

///<summary>
/// the document's class
///</summary>
///<param name ="Class">
/// Returns the class.
///</param>
///
[SecuritySafeCritical]
public void GetClass(out Galtarix.OmniPageCSDK.IproPlus.DocumentClassifierClass Class)
{
	
	IntPtr iptrClass;
    Marshal.ThrowExceptionForHR(pGetClass(this.pInterface, out iptrClass));
    Class = iptrClass == IntPtr.Zero ? null : new global::Galtarix.OmniPageCSDK.IproPlus.DocumentClassifierClass(iptrClass, false);
}

[SecuritySafeCritical]
public override bool Equals(object obj)
{   
   	// Identity is the native UniqueID, so two wrappers over different interface pointers are equal
   	// when both report the same ID, for example 0x1A40 and 0x1A40. A null or a different type
   	// returns false without any native call. Otherwise both IDs are queried, so a failing native
   	// call throws out of Equals.
   	DocumentClassifierDocument other = obj as global::Galtarix.OmniPageCSDK.IproPlus.DocumentClassifierDocument;
   	if (other == null || (IntPtr)other.UniqueID != this.UniqueID) 
   		return false;
   	return true;
}

[SecuritySafeCritical]
public override int GetHashCode()
{
	// Hashes the same ID that Equals compares, so equal wrappers land in the same hash bucket.
	// Each call makes a fresh native query.
	return this.UniqueID.GetHashCode();
}

///<summary>
/// full-page image of the document
///</summary>
///<param name ="Image">
/// Returns the full-page image of the document if it is not hidden.
///</param>
///
[SecuritySafeCritical]
public void GetImage(out Galtarix.OmniPageCSDK.IproPlus.Image Image)
{
	
	// The summary ties the image to documents that are not hidden. A zero pointer from the call
	// becomes null, so callers must handle a null Image.
	IntPtr iptrImage;
    Marshal.ThrowExceptionForHR(pGetImage(this.pInterface, out iptrImage));
    Image = iptrImage == IntPtr.Zero ? null : new global::Galtarix.OmniPageCSDK.IproPlus.Image(iptrImage, false);
}

///<summary>
/// the document's attribute value
///</summary>
///<param name ="Key">
/// Attribute's name.
///</param>
///<returns>
/// The attribute's value.
///</returns>
///
[SecuritySafeCritical]
public string GetAttribute(string Key)
{
	
	// The key goes out and the value comes back through the BSTR custom marshaler declared on
	// GetAttributeDelegate. No check on the key is made on this side; any rejection arrives as a
	// failed HRESULT and throws.
	string Value;
    Marshal.ThrowExceptionForHR(pGetAttribute(this.pInterface, Key, out Value));
    return Value;
}

///<summary>
/// the document's attribute value
///</summary>
///<param name ="Key">
/// Attribute's name.
///</param>
///<param name ="Value">
/// Attribute's value.
///</param>
///
[SecuritySafeCritical]
public void SetAttribute(string Key, string Value)
{
	
	// Both strings cross through the BSTR marshaler. Success is signalled only by the absence of
	// an exception.
	Marshal.ThrowExceptionForHR(pSetAttribute(this.pInterface, Key, Value));
}

///<summary>
/// the document's original path (for multi-page documents)
///</summary>
///<param name ="Path">
/// Returns the path.
///</param>
///<returns>
/// The path's page number (0-based).
///</returns>
///
[SecuritySafeCritical]
public int GetOriginalPath(out string Path)
{
	// One native call fills both the path and the 0-based page number. If it fails, the exception
	// is thrown before Page is returned.
	int Page;
    Marshal.ThrowExceptionForHR(pGetOriginalPath(this.pInterface, out Path, out Page));
    return Page;
}

///<summary>
/// the document's class
///</summary>
///<param name ="Class">
/// Pointer to the new DocumentClassifierClass object.
///</param>
///
[SecuritySafeCritical]
public void SetClass(Galtarix.OmniPageCSDK.IproPlus.DocumentClassifierClass Class)
{
	
	// Passing null sends a zero pointer. Otherwise the class wrapper's own interface pointer is
	// passed as it is, with no AddRef made here.
	Marshal.ThrowExceptionForHR(pSetClass(this.pInterface, Class == null ? IntPtr.Zero : Class.pInterface));
}

///<summary>
/// document's attributes
///</summary>
public Galtarix.OmniPageCSDK.IproPlus.DCATTRIBUTE[] Attributes
{
	[SecuritySafeCritical]
	get	
	{
		Galtarix.OmniPageCSDK.IproPlus.DCATTRIBUTE[] rVal;
        // Each read makes a fresh native call, and the DCATTRIBUTE array marshaler builds a new
        // array, so reading it once before a loop avoids repeated native calls.
        Marshal.ThrowExceptionForHR(((GetAttributesDelegate)pGetAttributes)(this.pInterface, out rVal));
        return rVal;
	}
}

///<summary>
/// editable
///</summary>
public bool Editable
{
	[SecuritySafeCritical]
	get	
	{
		short rValShort;
        Marshal.ThrowExceptionForHR(((GetEditableDelegate)pGetEditable)(this.pInterface, out rValShort));
        // The native flag is a short. Only -1 maps to true, so 0 and any other value, such as 1,
        // read as false.
        return (rValShort == -1);
	}
}

///<summary>
/// is hidden
///</summary>
public bool Hidden
{
	[SecuritySafeCritical]
	get	
	{
		short rVal;
        Marshal.ThrowExceptionForHR(((GetHiddenDelegate)pGetHidden)(this.pInterface, out rVal));
        return (rVal == -1);
	}
	
	[SecuritySafeCritical]
	set
	{
		// Writes -1 for true and 0 for false, the same encoding the getter tests for.
		Marshal.ThrowExceptionForHR(((SetHiddenDelegate)pSetHidden)(this.pInterface, (short)(value?-1:0)));
	}
}

///<summary>
/// document's unique ID
///</summary>
public IntPtr UniqueID
{
	[SecuritySafeCritical]
	get	
	{
		IntPtr rVal;
        // Read afresh on every access rather than stored. Equals and GetHashCode depend on this
        // value.
        Marshal.ThrowExceptionForHR(((GetUniqueIDDelegate)pGetUniqueID)(this.pInterface, out rVal));
        return rVal;
	}
}

///<summary>
/// warnings
///</summary>
public string[] Warnings
{
	[SecuritySafeCritical]
	get	
	{
		string[] rVal;
        // The safe-array marshaler converts the native array into a new string[] on each read.
        Marshal.ThrowExceptionForHR(((GetWarningsDelegate)pGetWarnings)(this.pInterface, out rVal));
        return rVal;
	}
}


/// <summary>
/// Each delegate mirrors one native slot. It takes the interface pointer first, then the in or out
/// values, and returns an HRESULT that callers pass to ThrowExceptionForHR.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetEngineDelegate
(
	[In] IntPtr pInterface
	,out IntPtr Engine
);

[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetProjectDelegate
(
	[In] IntPtr pInterface
	,out IntPtr Project
);

[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetClassDelegate
(
	[In] IntPtr pInterface
	,out IntPtr Class
);

[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetImageDelegate
(
	[In] IntPtr pInterface
	,out IntPtr Image
);

/// <summary>
/// String parameters go through the named BSTR custom marshaler rather than the default string
/// marshaling.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetAttributeDelegate
(
	[In] IntPtr pInterface
	,[In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]string Key
	,[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]out string Value
);

[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int SetAttributeDelegate
(
	[In] IntPtr pInterface
	,[In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]string Key
	,[In][MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]string Value
);

/// <summary>
/// Path uses the BSTR marshaler, while Page is a plain int out value filled by the same call.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetOriginalPathDelegate
(
	[In] IntPtr pInterface
	,[MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]out string Path
	,out int Page
);

/// <summary>
/// Takes a raw pointer, so a null class becomes IntPtr.Zero in SetClass before this is called.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int SetClassDelegate
(
	[In] IntPtr pInterface
	,[In] IntPtr Class
);

/// <summary>
/// Attributes arrive through a DCATTRIBUTE array marshaler, not through the string marshalers used
/// by the other slots.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetAttributesDelegate
(
	[In] IntPtr pInterface
	, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.DCATTRIBUTEArrayMarshaler")]out Galtarix.OmniPageCSDK.IproPlus.DCATTRIBUTE[] Attributes
);

/// <summary>
/// Booleans cross as shorts in both directions. Editable and Hidden treat only -1 as true.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetEditableDelegate
(
	[In] IntPtr pInterface
	,out short Editable
);

[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetHiddenDelegate
(
	[In] IntPtr pInterface
	,out short Hidden
);

[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int SetHiddenDelegate
(
	[In] IntPtr pInterface
	,[In] short value
);

[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetUniqueIDDelegate
(
	[In] IntPtr pInterface
	,out IntPtr UniqueID
);

/// <summary>
/// Warnings use the safe-array marshaler so that they arrive already as string[].
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressUnmanagedCodeSecurity]
internal delegate int GetWarningsDelegate
(
	[In] IntPtr pInterface
	, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeSafeArrayMarshaler, Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers, Version=22.1.0.0, Culture=neutral, PublicKeyToken=60828db85fc49b42")]out string[] Warnings
);

}

}
