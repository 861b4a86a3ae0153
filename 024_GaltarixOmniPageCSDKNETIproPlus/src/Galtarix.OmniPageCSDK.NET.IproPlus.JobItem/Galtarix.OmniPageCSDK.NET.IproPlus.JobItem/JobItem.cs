/*
 * Defines the abstract managed job item that a host drives: the host sets its XML, calls Run,
 * waits for Done, then calls GetResult and CleanUp. Helpers read parameters from that XML and
 * build the XML response. NativeJobitem wraps a job item as a hand-built COM object whose
 * JobItemVTable holds function pointers to delegates; these forward each call to the managed
 * object and turn exceptions into HRESULTs. Its container and connection point objects let native
 * code Advise one IOCRJobItemEvents sink, after which every managed event is forwarded through
 * that sink's vtable.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Galtarix.OmniPageCSDK.IproPlus
{
    #region JobItem events
    /// <summary>A new object (page, word...) has been processed.</summary>
    public delegate void NewObjectDelegate();
    /// <summary>The job item has finished processing.</summary>
    public delegate void DoneDelegate();
    /// <summary>The job item made progress.</summary>
    public delegate void ProgressDelegate();
    /// <summary>The job item asks the host for the result of another job item.</summary>
    public delegate void NeedResultDelegate(string JobItemID, out string Result);
    /// <summary>The job item asks the host for the ID of its parent job item.</summary>
    public delegate void NeedParentDelegate(string JobItemID, out string ParentJobItemID);
    /// <summary>The job item asks the host for a job item of the given class to delegate work to.</summary>
    public delegate void NeedDelegateDelegate(string JobItemCLSID, out DelegateJobItem JobItem);
    #endregion JobItem events

    /// <summary>
    /// The base class of a managed job item that an OCR server workflow runs: the host hands it the job's XML node,
    /// calls Run(Engine, Document), waits for Done and collects the result with GetResult.
    /// </summary>
    public abstract class JobItem
    {
        #region Events
        /// <summary>
        /// Abstract, so each derived job item declares all six events. NativeJobitem.Advise
        /// subscribes to all of them, and JobItemHost waits on Done, so a job item has to raise
        /// Done for its host to go on.
        /// </summary>
        public abstract event NewObjectDelegate NewObject;
        public abstract event DoneDelegate Done;
        public abstract event ProgressDelegate Progress;
        public abstract event NeedResultDelegate NeedResult;
        public abstract event NeedParentDelegate NeedParent;
        public abstract event NeedDelegateDelegate NeedDelegate;
        #endregion Events

        #region Properties
        /// <summary>The job item's node of the workflow XML.</summary>
        public XElement XElement { get; set; }

        /// <summary>The document the job item works on.</summary>
        public Document Document { get; protected set; }

        /// <summary>The engine the document belongs to.</summary>
        public Engine Engine { get; protected set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns the exception code, the HRESULTs, the error messages and the response file of the job item.
        /// </summary>
        public abstract void GetResult(out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile);

        /// <summary>
        /// Checks whether the job item is done.
        /// </summary>
        public abstract void Ping(bool KickIdle, int TimeOutMilSec);

        /// <summary>
        /// Processes the job item on Document and Engine.
        /// </summary>
        public abstract void Run();

        /// <summary>
        /// Stores the engine and the document and processes the job item.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Run(Engine Engine, Document Document)
        {
            // Engine and Document are stored before the abstract Run is called, so an override
            // reads the pair passed here through the properties.
            this.Engine = Engine;
            this.Document = Document;
            Run();
        }

        /// <summary>
        /// Drops the references to the engine and the document after processing.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public virtual void CleanUp()
        {
            // Only the references are dropped; the engine and document are not disposed here.
            // JobItemHost disposes them itself after CleanUp.
            Document = null;
            Engine = null;
        }
        #endregion Methods

        #region Helpers
        /// <summary>
        /// Reads the value selected by xpath from the job's XML: the "value" attribute of an element (else its text),
        /// or an attribute. Without a value, a mandatory parameter throws ParameterNotOptionalException; an optional one
        /// gives defaultvalue.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        protected T GetValue<T>(string xpath, bool mandatory, T defaultvalue)
        {
            string text = null;
            // With no XElement the result is null, so a mandatory parameter throws and an optional
            // one returns defaultvalue.
            object result = XElement == null ? null : XElement.XPathEvaluate(xpath);
            // XPathEvaluate gives a bool, a double, a string or a node sequence, depending on the
            // expression. A sequence is cut to its first item, while a string is kept whole even
            // though it is IEnumerable of chars.
            object node = (result is IEnumerable && !(result is string)) ? ((IEnumerable)result).Cast<object>().FirstOrDefault() : result;
            // For an element, its value attribute wins over its text; for example, <Dpi
            // value="300">200</Dpi> gives "300". A number or bool from an expression becomes
            // invariant text; for example, 2.5 gives "2.5".
            if (node is XElement)
                text = (string)((XElement)node).Attribute("value") ?? ((XElement)node).Value;
            else if (node is XAttribute)
                text = ((XAttribute)node).Value;
            else if (node != null)
                text = Convert.ToString(node, CultureInfo.InvariantCulture);
            // An empty string counts as missing, so value="" on a mandatory parameter also throws.
            if (string.IsNullOrEmpty(text))
            {
                if (mandatory)
                    throw new ParameterNotOptionalException();
                return defaultvalue;
            }
            // The conversion uses the type's TypeConverter with the invariant culture, so "1.5"
            // becomes 1.5 as a double under any culture. A text the converter cannot parse throws
            // from here, not as ParameterNotOptionalException.
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }

        /// <summary>
        /// Creates the job response: &lt;JobResponse&gt; holding a copy of the request in &lt;JobRequest&gt;.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        protected XDocument CreateJobResponseDocument(string name, bool verbose)
        {
            var xdoc = XDocument.Parse(@"<JobResponse/>");
            if (verbose)
            {
                // This comment goes at document level, before the <JobResponse> root; the next one
                // goes inside the root, ahead of <JobRequest>.
                xdoc.AddFirst(new XComment(string.Format(@"This is the response from ""{0}"" job item.", name)));
                xdoc.Root.Add(new XComment("The original request."));
            }
            var request = new XElement("JobRequest");
            if (XElement != null)
                request.Add(new XElement(XElement));
            xdoc.Root.Add(request);
            return xdoc;
        }

        /// <summary>
        /// Adds &lt;JobResult&gt; to the job response and returns it.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        protected XElement CreateJobResultElement(XDocument doc, string name, bool verbose)
        {
            if (verbose)
                doc.Root.Add(new XComment(string.Format(@"The result of ""{0}"" job item.", name)));
            // Appended after whatever the root already holds. After CreateJobResponseDocument, the
            // order is therefore the optional comments, then JobRequest, then JobResult.
            var result = new XElement("JobResult");
            doc.Root.Add(result);
            return result;
        }

        /// <summary>
        /// Adds the exception that stopped the job item to the result as &lt;RuntimeErrors&gt;&lt;RuntimeError&gt;.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        protected void AddFatalErrorToResult(XElement result, Exception exception, bool verbose)
        {
            // The verbose comments go into result just before RuntimeErrors, and into
            // RuntimeErrors ahead of the RuntimeError element.
            var errors = new XElement("RuntimeErrors");
            if (verbose)
            {
                result.Add(new XComment("The list of runtime errors."));
                errors.Add(new XComment(@"""code"": the error code."));
                errors.Add(new XComment(@"""token"": the error token."));
            }
            var error = new XElement("RuntimeError");
            error.Add(new XAttribute("token", @"Fatal Error"));
            // The exception's HResult is written as a signed decimal int; for example, 0x80004005
            // becomes -2147467259.
            error.Add(new XAttribute("code", exception.HResult));
            if (verbose)
                error.Add(new XComment("The description of the error."));
            error.Add(new XElement("Description", exception.Message));
            if (verbose)
                error.Add(new XComment("The operation where the error occured."));
            // TargetSite is the method that threw, or null if it is unknown. Null content leaves
            // an empty <Operation/>.
            error.Add(new XElement("Operation", exception.TargetSite == null ? null : exception.TargetSite.Name));
            if (verbose)
                error.Add(new XComment("The error occured with this parameter."));
            // Only ArgumentException and its subclasses carry a ParamName; for any other
            // exception, <Parameter/> stays empty.
            error.Add(new XElement("Parameter", exception is ArgumentException ? ((ArgumentException)exception).ParamName : null));
            errors.Add(error);
            result.Add(errors);
        }

        /// <summary>
        /// Writes the job response to path.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        protected void WriteResult(XDocument doc, string path)
        {
            // Save overwrites an existing file at path, and any write error propagates to the
            // caller.
            doc.Save(path);
        }
        #endregion Helpers

        #region NativeJobitem
        /// <summary>
        /// The native IOCRJobItem of a managed JobItem (with IConnectionPointContainer for IOCRJobItemEvents), which
        /// JobItemMarshaler hands to native code.
        /// </summary>
        internal class NativeJobitem : NativeInterface<JobItem>
        {
            /// <summary>
            /// These are the standard IIDs of IUnknown, IDispatch, IConnectionPointContainer and
            /// IConnectionPoint. The job item's own two IIDs are taken from the GUIDs of their
            /// interop types.
            /// </summary>
            private static Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
            private static Guid IID_IDispatch = new Guid("00020400-0000-0000-C000-000000000046");
            private static Guid IID_IOCRJobItem = typeof(IOCRJobItem).GUID;
            private static Guid IID_IOCRJobItemEvents = typeof(IOCRJobItemEvents).GUID;
            private static Guid IID_IConnectionPointContainer = new Guid("B196B284-BAB4-101A-B69C-00AA00341D07");
            private static Guid IID_IConnectionPoint = new Guid("B196B286-BAB4-101A-B69C-00AA00341D07");
            /// <summary>
            /// HRESULTs returned by QueryInterface, Advise, Unadvise and FindConnectionPoint when
            /// they refuse a request.
            /// </summary>
            private const int E_NOINTERFACE = unchecked((int)0x80004002);
            private const int CONNECT_E_ADVISELIMIT = unchecked((int)0x80040201);
            private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

            /// <summary>
            /// Keeps alive the delegates behind the vtable's function pointers.
            /// GetFunctionPointerForDelegate does not root a delegate, so this field must live as
            /// long as native code can call the interface.
            /// </summary>
            private Delegate[] delegates;
            /// <summary>
            /// The single advised IOCRJobItemEvents pointer, holding the reference taken by
            /// QueryInterface in Advise; it is zero while nothing is advised.
            /// </summary>
            private IntPtr sink = IntPtr.Zero;

            [System.Security.SecuritySafeCritical]
            public NativeJobitem(JobItem managed)
                : base(managed)
            {
                // The order of this array is the slot order; with a dual table it lands at Slots
                // 4–9 after IDispatch's four. Ping's KickIdle arrives as an int and counts as true
                // when it is non-zero.
                delegates = new Delegate[]
                {
                    new Native.SetXMLDelegate((p, x) => Call(() => managedobject.XElement = x)),
                    new Native.GetResultDelegate(GetResult),
                    new Native.DocumentDelegate(GetDocument),
                    new Native.RunDelegate((p, e, d) => Call(() => managedobject.Run(e, d))),
                    new Native.PingDelegate((p, k, t) => Call(() => managedobject.Ping(k != 0, t))),
                    new Native.CleanUpDelegate(p => Call(() => managedobject.CleanUp()))
                };
                // true builds a dual table, so the IDispatch slots come before the six job item
                // methods.
                CreateInterface(new JobItemVTable(true, delegates));
            }

            /// <summary>
            /// Turns a forwarded call into an HRESULT: 0 on success, otherwise the exception's
            /// HResult, so exceptions do not reach the native caller as throws.
            /// </summary>
            private static int Call(Action action)
            {
                try
                {
                    action();
                    return 0;
                }
                catch (Exception e)
                {
                    return e.HResult;
                }
            }

            private int GetResult(IntPtr ptr, out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile)
            {
                // A lambda cannot capture out parameters, so the outs go through locals. If
                // GetResult throws, the HRESULT is the exception's and the outs keep whatever was
                // written before, or 0 and null if nothing was.
                int e = 0; int[] h = null; string[,] s = null; string f = null;
                int hr = Call(() => managedobject.GetResult(out e, out h, out s, out f));
                Error = e; HRESULTs = h; Errors = s; ResponseFile = f;
                return hr;
            }

            private int GetDocument(IntPtr ptr, out Document document)
            {
                // Answers S_OK even without a managed object, returning a null document. Otherwise
                // it returns the Document set by Run, until CleanUp clears it.
                document = managedobject == null ? null : managedobject.Document;
                return 0;
            }

            [System.Security.SecuritySafeCritical]
            public override int QueryInterface([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject)
            {
                // IUnknown, IDispatch and IOCRJobItem all get this same interface pointer with one
                // AddRef, so every query for IUnknown returns one identity.
                pvObject = IntPtr.Zero;
                if (guid == IID_IUnknown || guid == IID_IDispatch || guid == IID_IOCRJobItem)
                {
                    AddRef(ptr);
                    pvObject = Interface;
                    return 0;
                }
                if (guid == IID_IConnectionPointContainer)
                {
                    // Each query makes a new container object. Its constructor takes a reference
                    // on this NativeJobitem, which its final release gives back; this branch makes
                    // no AddRef call of its own.
                    pvObject = new ConnectionPoint(this, false).Interface;
                    return 0;
                }
                // Any other IID, IConnectionPoint included, gets E_NOINTERFACE with pvObject left
                // at zero.
                return E_NOINTERFACE;
            }

            /// <summary>
            /// IConnectionPointContainer and the one IConnectionPoint (IOCRJobItemEvents) of a NativeJobitem.
            /// </summary>
            private class ConnectionPoint : NativeInterface<JobItem>
            {
                private NativeJobitem owner;
                /// <summary>
                /// point selects which interface this object is: true for the IOCRJobItemEvents
                /// connection point, false for the container.
                /// </summary>
                private bool point;
                private Delegate[] delegates;

                [System.Security.SecuritySafeCritical]
                public ConnectionPoint(NativeJobitem owner, bool point)
                    : base(owner.managedobject)
                {
                    this.owner = owner;
                    this.point = point;
                    // Keeps the owner alive for as long as this object exists; OnFinalRelease
                    // gives the reference back.
                    owner.AddRef(owner.Interface);
                    // The point's five slots are GetConnectionInterface, which writes the events
                    // IID, then GetConnectionPointContainer, which returns a new container, then
                    // Advise and Unadvise on the owner, then EnumConnections. The container's two
                    // slots are EnumConnectionPoints and FindConnectionPoint.
                    if (point)
                        delegates = new Delegate[]
                        {
                            new Native.GetConnectionInterfaceDelegate((p, iid) => { Marshal.StructureToPtr(IID_IOCRJobItemEvents, iid, false); return 0; }),
                            new Native.GetConnectionPointContainerDelegate((p, cpc) => { Marshal.WriteIntPtr(cpc, new ConnectionPoint(owner, false).Interface); return 0; }),
                            new Native.AdviseDelegate(owner.Advise),
                            new Native.UnadviseDelegate((p, cookie) => owner.Unadvise(cookie)),
                            new Native.EnumConnectionsDelegate(Native.EnumConnections)
                        };
                    else
                        delegates = new Delegate[]
                        {
                            new Native.EnumConnectionPointsDelegate(Native.EnumConnectionPoints),
                            new Native.FindConnectionPointDelegate(FindConnectionPoint)
                        };
                    // IConnectionPoint(Container) has no IDispatch part: its methods follow Release
                    CreateInterface(new JobItemVTable(false, delegates));
                }

                private int FindConnectionPoint(IntPtr ptr, ref Guid riid, out IntPtr ppCP)
                {
                    ppCP = IntPtr.Zero;
                    // Only IOCRJobItemEvents has a connection point; any other IID gets
                    // CONNECT_E_NOCONNECTION with ppCP left at zero.
                    if (riid != IID_IOCRJobItemEvents)
                        return CONNECT_E_NOCONNECTION;
                    ppCP = new ConnectionPoint(owner, true).Interface;
                    return 0;
                }

                [System.Security.SecuritySafeCritical]
                public override int QueryInterface([In] IntPtr ptr, [In] ref Guid guid, out IntPtr pvObject)
                {
                    pvObject = IntPtr.Zero;
                    // Answers only IUnknown and the one interface this object is, and no
                    // IDispatch. For example, a container asked for IConnectionPoint gets
                    // E_NOINTERFACE.
                    if (guid != IID_IUnknown && guid != (point ? IID_IConnectionPoint : IID_IConnectionPointContainer))
                        return E_NOINTERFACE;
                    AddRef(ptr);
                    pvObject = Interface;
                    return 0;
                }

                public override void OnFinalRelease()
                {
                    // Gives back the owner reference taken in the constructor before the base
                    // release runs.
                    owner.Release(owner.Interface);
                    base.OnFinalRelease();
                }
            }

            #region IOCRJobItemEvents sink
            private int Advise(IntPtr ptr, IntPtr pUnkSink, out uint pdwCookie)
            {
                pdwCookie = 0;
                // Only one sink is allowed: a second Advise while one is held gets
                // CONNECT_E_ADVISELIMIT, and a successful Advise always returns cookie 1.
                if (sink != IntPtr.Zero)
                    return CONNECT_E_ADVISELIMIT;
                // The QueryInterface on the sink takes the reference that Unadvise releases. If it
                // fails, its HRESULT is returned before any event is subscribed.
                int hr = Native.QueryInterface(pUnkSink, ref IID_IOCRJobItemEvents, out sink);
                if (hr != 0)
                    return hr;
                // All six managed events are subscribed, and each handler calls the sink's vtable
                // slot for that event.
                managedobject.Done += OnDone;
                managedobject.NewObject += OnNewObject;
                managedobject.Progress += OnProgress;
                managedobject.NeedResult += OnNeedResult;
                managedobject.NeedParent += OnNeedParent;
                managedobject.NeedDelegate += OnNeedDelegate;
                pdwCookie = 1;
                return 0;
            }

            private int Unadvise(uint cookie)
            {
                // Only cookie 1, and only while a sink is held, is accepted; anything else gets
                // CONNECT_E_NOCONNECTION.
                if (cookie != 1 || sink == IntPtr.Zero)
                    return CONNECT_E_NOCONNECTION;
                managedobject.Done -= OnDone;
                managedobject.NewObject -= OnNewObject;
                managedobject.Progress -= OnProgress;
                managedobject.NeedResult -= OnNeedResult;
                managedobject.NeedParent -= OnNeedParent;
                managedobject.NeedDelegate -= OnNeedDelegate;
                // The events are detached before the sink is released, so none of these handlers
                // can call through the released pointer.
                Native.Release(sink);
                sink = IntPtr.Zero;
                return 0;
            }

            /// <summary>
            /// The sink's methods are read from slot 3 onward, right after IUnknown: Done 3,
            /// NewObject 4, Progress 5, NeedResult 6, NeedParent 7, NeedDelegate 8. A failing
            /// HRESULT from the sink is thrown as an exception inside the job item that raised the
            /// event.
            /// </summary>
            private void OnDone() { Marshal.ThrowExceptionForHR(VTable.ReadFunction<Native.DoneDelegate>(sink, 3)(sink)); }
            private void OnNewObject() { Marshal.ThrowExceptionForHR(VTable.ReadFunction<Native.NewObjectDelegate>(sink, 4)(sink)); }
            private void OnProgress() { Marshal.ThrowExceptionForHR(VTable.ReadFunction<Native.ProgressDelegate>(sink, 5)(sink)); }
            private void OnNeedResult(string JobItemID, out string Result) { Marshal.ThrowExceptionForHR(VTable.ReadFunction<Native.NeedResultDelegate>(sink, 6)(sink, JobItemID, out Result)); }
            private void OnNeedParent(string JobItemID, out string ParentJobItemID) { Marshal.ThrowExceptionForHR(VTable.ReadFunction<Native.NeedParentDelegate>(sink, 7)(sink, JobItemID, out ParentJobItemID)); }
            private void OnNeedDelegate(string JobItemCLSID, out DelegateJobItem JobItem) { Marshal.ThrowExceptionForHR(VTable.ReadFunction<Native.NeedDelegateDelegate>(sink, 8)(sink, JobItemCLSID, out JobItem)); }
            #endregion IOCRJobItemEvents sink

            /// <summary>
            /// A sink still advised at final release is unadvised here, which detaches the events
            /// and releases the sink.
            /// </summary>
            public override void OnFinalRelease()
            {
                if (sink != IntPtr.Zero)
                    Unadvise(1);
                base.OnFinalRelease();
            }
        }

        /// <summary>
        /// The virtual method table of a NativeJobitem: IUnknown, IDispatch, then the IOCRJobItem methods.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct JobItemVTable : IVTable
        {
            /// <summary>
            /// The three IUnknown slots come first, then Slots; the Sequential layout keeps this
            /// order when the struct is marshalled to native memory.
            /// </summary>
            public IntPtr QueryInterface, AddRef, Release;
            /// <summary>The slots after Release: IDispatch's four and the interface's methods (a dual interface), else the methods.</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public IntPtr[] Slots;
            /// <summary>
            /// dual decides whether the IDispatch setters fill Slots 0–3. When dual is false, those
            /// setters are ignored and the methods start at Slots 0.
            /// </summary>
            private bool dual;

            public JobItemVTable(bool dual, Delegate[] methods)
            {
                QueryInterface = AddRef = Release = IntPtr.Zero;
                this.dual = dual;
                Slots = new IntPtr[10];
                // A dual table puts the six job item methods at Slots 4–9, while the container's
                // two methods and the point's five start at Slots 0. Callers must pass at most ten
                // methods, or six when dual, or the index goes out of range.
                for (int i = 0; i < methods.Length; ++i)
                    Slots[(dual ? 4 : 0) + i] = Marshal.GetFunctionPointerForDelegate(methods[i]);
            }

            public void SetQueryInterface(IntPtr ptr) { QueryInterface = ptr; }
            public void SetAddRef(IntPtr ptr) { AddRef = ptr; }
            public void SetRelease(IntPtr ptr) { Release = ptr; }
            /// <summary>
            /// These setters leave a non-dual table untouched, because there Slots 0–3 hold the
            /// interface's own methods.
            /// </summary>
            public void SetGetTypeInfoCount(IntPtr ptr) { if (dual) Slots[0] = ptr; }
            public void SetGetTypeInfo(IntPtr ptr) { if (dual) Slots[1] = ptr; }
            public void SetGetIDsOfNames(IntPtr ptr) { if (dual) Slots[2] = ptr; }
            public void SetInvoke(IntPtr ptr) { if (dual) Slots[3] = ptr; }
        }
        #endregion NativeJobitem
    }
}
