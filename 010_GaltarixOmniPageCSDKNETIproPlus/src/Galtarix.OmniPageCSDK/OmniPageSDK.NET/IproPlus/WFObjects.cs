using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    /// <summary>
    /// Represents a collection of WFObject objects.
    /// </summary>
    public class WFObjects : CoClass, IEnumerable
    {
        /// <summary>
        /// Internal method used to create WFObjects object.
        /// </summary>
        /// <param name="ptrinterface">Pointer to IntPtr interface.</param>
        /// <param name="addref">Identifies indicator to AddRef the interface pointer.</param>
        [SecuritySafeCritical]
        internal WFObjects(IntPtr ptrinterface, Boolean addref)
        {
            pInterface = ptrinterface;                      // Initialize the interface pointer.
            IntPtr ppVTable = vtable.Initialize(pInterface, false);	// Initialize the array of prototypes.

            // Get all of the prototypes of this interface.
            this.pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ppVTable);
            // Each ReadFunction call reads the next slot and advances ppVTable, so these reads
            // must keep the native interface's method order. Moving one binds it and every later
            // delegate to the wrong native function.
            this.pGetItem = vtable.ReadFunction<GetItemDelegate>(ref ppVTable);
            this.pGetCount = vtable.ReadFunction<GetCountDelegate>(ref ppVTable);
            // ItemByUniqueID sits in the slot after GetCount. WFSteps reads only the first three
            // slots, so the two collection classes share their layout up to here.
            this.pItemByUniqueID = vtable.ReadFunction<ItemByUniqueIDDelegate>(ref ppVTable);

            // With addref false the wrapper takes over the reference the caller already holds.
            // GetItem and ItemByUniqueID pass false because COM returns out interface pointers
            // already AddRef'd. Pass true only when the caller keeps its own reference.
            if (addref)
            {
                // AddRef comes after every slot has been read, so a constructor that throws while
                // reading the table has not yet taken a reference.
                vtable.pAddRef(pInterface);
            }
        }

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;      // Internal pointer to Get_NewEnum method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;              // Internal pointer to GetItem method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;            // Internal pointer to GetCount method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ItemByUniqueIDDelegate pItemByUniqueID;// Internal pointer to ItemByUniqueID method

        /// <summary>
        /// Internal property used to access the table of function pointers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get
            {
                return vtable;
            }
        }

        /// <summary>
        /// Internal table of function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// Gets an Enumerator object that is used to enumerate an internal collection of WFObject objects.
        /// </summary>
        /// <returns>Returns an enumerator object.</returns>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            IntPtr pEnum = IntPtr.Zero;
            // ThrowExceptionForHR throws only for failure HRESULTs. A success code can still leave
            // pEnum at zero, which the next line handles.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out pEnum));
            // A zero enumerator gives a null return rather than an empty one, so callers must
            // check for null before iterating.
            if (pEnum != IntPtr.Zero)
                return new Enumerator<WFObject>(pEnum);
            else
                return null;

        } // GetEnumerator

        /// <summary>
        /// Retrieves a WFObject object at the given index within a collection of WFObject objects.
        /// Users should call GetCount before retrieving objects within the collection.
        /// </summary>
        /// <param name="Index">[in] Index of the item.</param>
        /// <param name="WFObject">[out] WFObject object that has been requested by the user.</param>
        [SecuritySafeCritical]
        public void GetItem(Int32 Index, out WFObject WFObject)
        {
            IntPtr pUnknown = IntPtr.Zero;
            // No managed range check is made on Index. Validity is decided by the native side, and
            // any failure HRESULT arrives here as an exception.
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out pUnknown));

            // A successful call with no object gives null instead of a wrapper around a zero
            // pointer.
            WFObject = (pUnknown == IntPtr.Zero) ? null : new WFObject(pUnknown, false);
        } // GetItem

        /// <summary>
        /// Returns the number of objects in a collection.
        /// </summary>
        public Int32 Count
        {
            [SecuritySafeCritical]
            get
            {
                Int32 count;
                // Count is not cached. Every read is a native call, so a loop that tests against
                // Count crosses into native code on each pass.
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out count));
                return count;
            }
        } // Count

        // Extra methods
        /// <summary>
        /// Retrieves the workflow object by ID.
        /// Workflow object can be step, simple or compound in nature.
        /// </summary>
        /// <param name="ID">[in] Workflow object ID.</param>
        /// <param name="WFObject">[out] The object that has the given Id. If no object was found, this is null.</param>
        [SecuritySafeCritical]
        public void ItemByUniqueID(Int32 ID, out WFObject WFObject)
        {
            IntPtr pUnknown = IntPtr.Zero;
            // An unknown ID is not treated as an error here. It is expected to come back as
            // success with a zero pointer, which gives null below.
            Marshal.ThrowExceptionForHR(pItemByUniqueID(pInterface, ID, out pUnknown));

            // The wrapper adopts the returned reference, as in GetItem.
            WFObject = (pUnknown == IntPtr.Zero) ? null : new WFObject(pUnknown, false);
        } // ItemByUniqueID

        /// <summary>
        /// Every delegate returns a raw HRESULT that the callers pass to ThrowExceptionForHR.
        /// SuppressUnmanagedCodeSecurity skips the unmanaged code permission stack walk on each
        /// call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetCountDelegate([In] IntPtr pInterface, out Int32 Count);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetItemDelegate([In] IntPtr pInterface, [In] Int32 Index, out IntPtr WFObject);

        /// <summary>
        /// The enumerator pointer comes back as a bare IntPtr, and Enumerator&lt;WFObject&gt; wraps
        /// it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 ItemByUniqueIDDelegate([In] IntPtr pInterface, [In] Int32 ID, out IntPtr WFObject);
    } // class WFObjects

    /// <summary>
    /// Represents an object within a workflow.
    /// </summary>
    public class WFObject : CoClass
    {
        /// <summary>
        /// Internal method used to create WFObject object.
        /// </summary>
        /// <param name="ptrinterface">Pointer to IntPtr interface.</param>
        /// <param name="addref">Identifies indicator to AddRef the interface pointer.</param>
        [SecuritySafeCritical]
        internal WFObject(IntPtr ptrinterface, Boolean addref)
        {
            pInterface = ptrinterface;                      // Initialize the interface pointer.
            IntPtr ppVTable = vtable.Initialize(pInterface, false);	// Initialize the array of prototypes.

            // Get all of the prototypes of this interface.
            this.pGetName = vtable.ReadFunction<GetNameDelegate>(ref ppVTable);
            // WFObject has no Image or State slot, so its table layout differs from WFStep after
            // UniqueID. The two classes cannot share delegate reads.
            this.pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref ppVTable);
            this.pGetHidden = vtable.ReadFunction<GetHiddenDelegate>(ref ppVTable);
            this.pGetParameters = vtable.ReadFunction<GetParametersDelegate>(ref ppVTable);
            this.pGetParameter = vtable.ReadFunction<GetParameterDelegate>(ref ppVTable);
            this.pSetParameter = vtable.ReadFunction<SetParameterDelegate>(ref ppVTable);
            this.pGetClassID = vtable.ReadFunction<GetClassIDDelegate>(ref ppVTable);

            // Same ownership rule as WFObjects. The default is to adopt the caller's reference.
            if (addref)
            {
                vtable.pAddRef(pInterface);
            }
        }

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetNameDelegate pGetName;                      // Internal pointer to GetName method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetUniqueIDDelegate pGetUniqueID;              // Internal pointer to GetUniqueID method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetHiddenDelegate pGetHidden;                  // Internal pointer to GetHidden method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetParametersDelegate pGetParameters;          // Internal pointer to GetParameters method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetParameterDelegate pGetParameter;            // Internal pointer to GetParameter method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetParameterDelegate pSetParameter;            // Internal pointer to SetParameter method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetClassIDDelegate pGetClassID;                // Internal pointer to GetClassID method

        /// <summary>
        /// Internal property used to access the table of function pointers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override VTable VTable
        {
            get
            {
                return vtable;
            }
        }

        /// <summary>
        /// Internal table of function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VTable vtable = new VTable();

        /// <summary>
        /// Returns the class ID.
        /// </summary>
        public String ClassID
        {
            [SecuritySafeCritical]
            get
            {
                String ClassId = null;
                // The string is produced by NativeBstrMarshaler on the way out. The null start
                // value is returned only if the call succeeds without setting it.
                Marshal.ThrowExceptionForHR(pGetClassID(pInterface, out ClassId));
                return ClassId;
            }
        } // ClassID

        /// <summary>
        /// Returns TRUE, if the object is hidden.
        /// </summary>
        public bool Hidden
        {
            [SecuritySafeCritical]
            get
            {
                short Hide;
                Marshal.ThrowExceptionForHR(pGetHidden(pInterface, out Hide));
                // Only -1 (VARIANT_TRUE) counts as hidden. Any other value, including 1, gives
                // false.
                if (Hide == -1)
                    return true;
                else
                    return false;
            }
        } // Hidden

        /// <summary>
        /// Returns the name of the step.
        /// </summary>
        public String Name
        {
            [SecuritySafeCritical]
            get
            {
                String Name;
                Marshal.ThrowExceptionForHR(pGetName(pInterface, out Name));
                return Name;
            }
        } // Name

        /// <summary>
        /// Gets all of the parameters of this step.
        /// </summary>
        public WFPARAMETER[] Parameters
        {
            [SecuritySafeCritical]
            get
            {
                WFPARAMETER[] Parameters;
                // The array comes from WFPARAMETERArrayMarshaler and is rebuilt on every read, so
                // changing its elements does not change the step.
                Marshal.ThrowExceptionForHR(pGetParameters(pInterface, out Parameters));
                return Parameters;
            }
        } // Parameters

        /// <summary>
        /// Returns the unique ID for the step.
        /// </summary>
        public Int32 UniqueID
        {
            [SecuritySafeCritical]
            get
            {
                Int32 Id;
                Marshal.ThrowExceptionForHR(pGetUniqueID(pInterface, out Id));
                return Id;
            }
        } // UniqueID

        /// <summary>
        /// Inherited method from CoClass - which is inheritated from Object
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(Object obj)
        {
            WFObject obj1 = obj as WFObject;
            // Equality rests only on UniqueID, read natively from both sides on each call. Two
            // wrappers of the same native object compare equal, and a WFStep never equals a
            // WFObject because the as cast fails.
            if (obj1 == null || obj1.UniqueID != this.UniqueID)
                return false;
            return true;
        } // Equals

        /// <summary>
        /// Returns a Hash code for this object.
        /// </summary>
        [SecuritySafeCritical]
        public override Int32 GetHashCode()
        {
            // The hash is the ID itself, which keeps it consistent with Equals. It needs a native
            // call and can throw, so a dictionary lookup can throw too.
            return UniqueID;
        } // GetHashCode

        /// <summary>
        /// Gets or sets the parameter identified by the name.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Parameter")]
        public Object this[String Name]
        {
            [SecuritySafeCritical]
            get
            {
                Object Value;
                var vValue = new Variant();
                // The parameter name crosses as a BSTR. The value comes back in a Variant that
                // this getter then owns.
                Marshal.ThrowExceptionForHR(pGetParameter(pInterface, Name, out vValue));
                // The managed value must be taken before Clear runs, since Clear empties the
                // variant it is read from.
                Value = vValue.ToObject();

                // Clear runs only after a successful call. A failure HRESULT throws before this
                // line.
                vValue.Clear();

                return Value;
            } // get

            [SecuritySafeCritical]
            set
            {
                // The variant stays owned by this setter. It is passed [In] to the native call and
                // not adopted there.
                var vValue = Variant.ToVariant(value);
                Marshal.ThrowExceptionForHR(pSetParameter(pInterface, Name, vValue));

                // It is cleared after the call, whatever the native side did with the value.
                vValue.Clear();
            } // set
        } // this[name]

        /// <summary>
        /// ClassID is returned as a string through the BSTR marshaler, not as a Guid.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetClassIDDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out String ObjectCLSID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetHiddenDelegate([In] IntPtr pInterface, out short Hidden);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out String Name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetParameterDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] String Name, out Variant Value);

        /// <summary>
        /// The array is built by its own custom marshaler. The element layout must match the native
        /// structure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetParametersDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(WFPARAMETERArrayMarshaler))] out WFPARAMETER[] Parameters);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetUniqueIDDelegate([In] IntPtr pInterface, out Int32 ID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetParameterDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] String Name, [In] Variant value);
    } // class WFObject
} // namespace Galtarix.OmniPageCSDK.IproPlus
