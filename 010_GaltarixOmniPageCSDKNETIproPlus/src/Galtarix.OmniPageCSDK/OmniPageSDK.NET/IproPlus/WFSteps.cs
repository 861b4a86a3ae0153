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
    /// Represents a collection of WFStep objects.
    /// </summary>
    public class WFSteps : CoClass, IEnumerable
    {
        /// <summary>
        /// Internal method used to create WFSteps object.
        /// </summary>
        /// <param name="ptrinterface">Pointer to IntPtr interface.</param>
        /// <param name="addref">Identifies indicator to AddRef the interface pointer.</param>
        [SecuritySafeCritical]
        internal WFSteps(IntPtr ptrinterface, Boolean addref)
        {
            pInterface = ptrinterface;                      // Initialize the interface pointer.
            IntPtr ppVTable = vtable.Initialize(pInterface, false);	// Initialize the array of prototypes.

            // Get all of the prototypes of this interface.
            this.pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref ppVTable);
            // Slot order matters here as in WFObjects. Get_NewEnum, GetItem and GetCount must be
            // read in this sequence.
            this.pGetItem = vtable.ReadFunction<GetItemDelegate>(ref ppVTable);
            this.pGetCount = vtable.ReadFunction<GetCountDelegate>(ref ppVTable);

            // GetItem passes false, so the new WFStep owns the reference returned by the native
            // call.
            if (addref)
            {
                // AddRef runs only after all slots are read, so a failed read leaves the reference
                // count untouched.
                vtable.pAddRef(pInterface);
            }
        }

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Get_NewEnumDelegate pGet_NewEnum;     // Internal pointer to Get_NewEnum method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetItemDelegate pGetItem;                  // Internal pointer to GetItem method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetCountDelegate pGetCount;                // Internal pointer to GetCount method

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
        /// Gets an Enumerator object that is used to enumerate an internal collection of WFStep objects.
        /// </summary>
        /// <returns>Returns an enumerator object.</returns>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {

            IntPtr pEnum = IntPtr.Zero;
            // Success codes do not throw, so a successful call may still return a zero enumerator.
            Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out pEnum));
            // A zero enumerator yields null, not an empty enumerator, so foreach over this
            // collection needs a null check first.
            if (pEnum != IntPtr.Zero)
                return new Enumerator<WFStep>(pEnum);
            else
                return null;
        } // GetEnumerator

        /// <summary>
        /// Retrieves a WFStep object at the given index within a collection of WFStep objects.
        /// Users should call GetCount before retrieving objects within the collection.
        /// </summary>
        /// <param name="Index">[in] Index of the item.</param>
        /// <param name="WFStep">[out] WFStep object that has been requested by the user.</param>
        [SecuritySafeCritical]
        public void GetItem(Int32 Index, out WFStep WFStep)
        {
            IntPtr pUnknown = IntPtr.Zero;
            // Index is not checked here. An out-of-range value is reported by the native HRESULT
            // and thrown.
            Marshal.ThrowExceptionForHR(pGetItem(pInterface, Index, out pUnknown));
            // A zero pointer on success maps to null. Otherwise the wrapper adopts the returned
            // reference.
            WFStep = (pUnknown == IntPtr.Zero) ? null : new WFStep(pUnknown, false);
        } // GetItem

        /// <summary>
        /// Returns the number of objects in a collection.
        /// </summary>
        public Int32 Count
        {
                   [SecuritySafeCritical]
            get
            {
                Int32 Count = 0;
                // No caching takes place. Each access of Count is a separate native call.
                Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Count));
                return Count;
            }
        } // Count

        /// <summary>
        /// The delegate signatures must match the native methods exactly, with the HRESULT as the
        /// return value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetCountDelegate([In] IntPtr pInterface, out Int32 Count);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetItemDelegate([In] IntPtr pInterface, [In] Int32 Index, out IntPtr WFStep);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
    } // class WFSteps

    /// <summary>
    /// Represents a step within a workflow.
    /// </summary>
    public class WFStep : CoClass
    {
        /// <summary>
        /// Internal method used to create WFStep object.
        /// </summary>
        /// <param name="ptrinterface">Pointer to IntPtr interface.</param>
        /// <param name="addref">Identifies indicator to AddRef the interface pointer.</param>
        [SecuritySafeCritical]
        internal WFStep(IntPtr ptrinterface, Boolean addref)
        {
            pInterface = ptrinterface;                      // Initialize the interface pointer.
            IntPtr ppVTable = vtable.Initialize(pInterface, false);	// Initialize the array of prototypes.

            // Get all of the prototypes of this interface.
            this.pGetName = vtable.ReadFunction<GetNameDelegate>(ref ppVTable);
            this.pGetUniqueID = vtable.ReadFunction<GetUniqueIDDelegate>(ref ppVTable);
            // Image and State sit between UniqueID and Parameters, unlike WFObject, so the read
            // order here must not be copied from that class.
            this.pGetImage = vtable.ReadFunction<GetImageDelegate>(ref ppVTable);
            this.pGetState = vtable.ReadFunction<GetStateDelegate>(ref ppVTable);
            this.pGetParameters = vtable.ReadFunction<GetParametersDelegate>(ref ppVTable);
            this.pGetParameter = vtable.ReadFunction<GetParameterDelegate>(ref ppVTable);
            this.pSetParameter = vtable.ReadFunction<SetParameterDelegate>(ref ppVTable);
            this.pGetClassID = vtable.ReadFunction<GetClassIDDelegate>(ref ppVTable);

            // Without addref the wrapper adopts the caller's reference. True is for callers that
            // keep their own.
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
        internal GetImageDelegate pGetImage;                    // Internal pointer to GetImage method

        /// <summary>
        /// Internal method used to get all of the function pointers for this interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GetStateDelegate pGetState;                    // Internal pointer to GetState method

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
        /// Returns the class ID of the step.
        /// </summary>
        public String ClassID
        {
            [SecuritySafeCritical]
            get
            {
                String StepClassID = null;
                Marshal.ThrowExceptionForHR(pGetClassID(pInterface, out StepClassID));
                return StepClassID;
            }
        } // ClassID

        /// <summary>
        /// Gets a stream containing the image.
        /// </summary>
        public System.IO.Stream Image
        {
            [SecuritySafeCritical]
            get
            {
                System.IO.Stream StreamedImage;
                // The stream comes through NativeIStreamMarshaler. Each read calls native code
                // again, and no stream is cached here.
                Marshal.ThrowExceptionForHR(pGetImage(pInterface, out StreamedImage));
                return StreamedImage;
            }
        } // Image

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
                // A new array is produced on each read. Editing its elements does not write back
                // to the step.
                Marshal.ThrowExceptionForHR(pGetParameters(pInterface, out Parameters));
                return Parameters;
            }
        } // Parameters

        /// <summary>
        /// Gets the state of this step.
        /// </summary>
        public WFEXEC_STATE State
        {
            [SecuritySafeCritical]
            get
            {
                WFEXEC_STATE State;
                // The enum is marshalled by value, so its underlying size must match what the
                // native method writes.
                Marshal.ThrowExceptionForHR(pGetState(pInterface, out State));
                return State;
            }
        } // State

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
            WFStep step = obj as WFStep;
            // Steps are equal when their UniqueIDs match, each read by a native call. A non-WFStep
            // argument, including null, gives false.
            if (step == null || step.UniqueID != this.UniqueID)
                return false;
            return true;
        } // Equals

        /// <summary>
        /// Returns a Hash code for this object.
        /// </summary>
        [SecuritySafeCritical]
        public override Int32 GetHashCode()
        {
            // The hash equals UniqueID, consistent with Equals. It can throw if the native read
            // fails.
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
                Variant vValue = new Variant();
                // The returned Variant belongs to this getter and must be cleared after use.
                Marshal.ThrowExceptionForHR(pGetParameter(pInterface, Name, out vValue));
                // Conversion comes before Clear, because the managed value is read out of the
                // variant.
                Value = vValue.ToObject();

                // This is reached only on success. A failure HRESULT throws first.
                vValue.Clear();
                return Value;
            } // get

            [SecuritySafeCritical]
            set
            {
                // The Variant is built here and passed [In], so this setter keeps ownership of it.
                Variant vValue = Variant.ToVariant(value);
                Marshal.ThrowExceptionForHR(pSetParameter(pInterface, Name, vValue));

                // Clearing after the call disposes of the variant this setter built.
                vValue.Clear();
            } // set
        } // this[name]

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetClassIDDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out String StepCLSID);

        /// <summary>
        /// GetImage hands back a System.IO.Stream produced by NativeIStreamMarshaler, not a raw
        /// interface pointer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetImageDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeIStreamMarshaler))] out System.IO.Stream StreamedImage);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetNameDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] out String Name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetParameterDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] String Name, out Variant Value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetParametersDelegate([In] IntPtr pInterface, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(WFPARAMETERArrayMarshaler))] out WFPARAMETER[] Parameters);

        /// <summary>
        /// The state is written straight into the managed enum with no conversion step.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetStateDelegate([In] IntPtr pInterface, out WFEXEC_STATE State);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 GetUniqueIDDelegate([In] IntPtr pInterface, out Int32 ID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate Int32 SetParameterDelegate([In] IntPtr pInterface, [In] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] String Name, [In] Variant value);
    } // class WFStep
} // namespace Galtarix.OmniPageCSDK.IproPlus
