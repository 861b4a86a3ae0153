/*
 * Compiles and runs a C# job item whose source text arrives in an XML request, inside a restricted
 * AppDomain. The public constructor builds the sandbox domain and a second instance of this class
 * inside it. The outer object forwards the COM-facing SetXML, Run, GetResult, Document, Ping and
 * CleanUp to that inner instance, and relays the inner instance's events out through its own
 * handlers. The inner instance compiles the request text; on compiler errors it reports them
 * through GetResult and an optional response XML file, otherwise it instantiates an exported type
 * derived directly from JobItem and runs it on the engine and document. Run needs SetXML first
 * because it reads the parsed element, and CleanUp ends the sequence and unloads the sandbox; when
 * the request asks for debugging, DTEHost attaches Visual Studio to the process.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;

namespace OCRScripting
{
   /// <summary>
   /// One class plays two roles: the outer instance COM creates, which holds scriptingjobitem and
   /// domain, and the inner instance built in the sandbox by the private constructor, which has
   /// sandbox set and holds the compiled jobitem.
   /// </summary>
   [ComVisible(true)]
   [ComSourceInterfaces(typeof(Galtarix.OmniPageCSDK.IproPlus.IOCRJobItemEvents))]
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("6CB28ACD-B91B-48C8-936A-05739AC2ABF3")]
   public class ScriptingJobItem : MarshalByRefObject, INativeOCRJobItem
   {
      /// <summary>
      /// One HRESULT per compiler error, filled only when compilation fails.
      /// </summary>
      private int[] hresults;
      /// <summary>
      /// A 3 by n table, one column per compiler error: row 0 is the message, row 1 the "Line: n"
      /// text, row 2 the error number.
      /// </summary>
      private string[,] errors;
      /// <summary>
      /// Path of the response file, set only after WriteOutput saved it; otherwise null.
      /// </summary>
      private string outputxml;
      /// <summary>
      /// Overall result code; it stays 0 unless compilation failed.
      /// </summary>
      private int hresult;
      /// <summary>
      /// True only on the inner instance; Run compiles only when it is set.
      /// </summary>
      private bool sandbox;
      private Microsoft.CSharp.CSharpCodeProvider csharpcodeprovider;
      private CompilerParameters compilerparameters;
      /// <summary>
      /// Proxy to the inner instance; non-null only on the outer object and cleared by CleanUp.
      /// </summary>
      private ScriptingJobItem scriptingjobitem;
      /// <summary>
      /// The compiled job, set on the inner instance once Run found a JobItem type.
      /// </summary>
      private Galtarix.OmniPageCSDK.IproPlus.JobItem jobitem;
      /// <summary>
      /// Runtime-callable wrappers for the engine and document, held until CleanUp releases them.
      /// </summary>
      private object engine;
      private object document;
      /// <summary>
      /// Parsed request; its Value, the concatenated text of the element, is compiled as C# source.
      /// </summary>
      private XElement xelement;
      private AppDomain domain;

      /// <summary>
      /// Keeps one Visual Studio DTE object per AppDomain, shared by a reference count, and runs
      /// each DTE call on a dedicated thread that pumps a WinForms message loop.
      /// </summary>
      private class DTEHost
      {
         /// <summary>
         /// Null until the helper form has loaded, and null again after DetachProcess ends the
         /// loop; callers then return at once.
         /// </summary>
         private static SynchronizationContext context;
         private static System.Threading.Thread thread;
         private static EnvDTE.DTE dte;
         /// <summary>
         /// Number of AttachProcess calls not yet matched by DetachProcess.
         /// </summary>
         private static int lockcount;
         private static ManualResetEvent started;
         /// <summary>
         /// Runs on the first use of DTEHost in a domain, so the helper thread starts then.
         /// </summary>
         static DTEHost()
         {
            context = null;
            thread = new System.Threading.Thread(new ParameterizedThreadStart(Threadproc));
            dte = null;
            lockcount = 0;
            started = new ManualResetEvent(false);
            thread.Start(started);
         }


         /// <summary>
         /// The hidden form exists only to give the thread a message loop and a
         /// SynchronizationContext for context.Send.
         /// </summary>
         private static void Threadproc(object started)
         {
            var form = new Form()
            {
               WindowState = FormWindowState.Minimized,
               ShowInTaskbar = false
            };
            // The context is captured in Load because only then is the loop running; setting the
            // event releases callers blocked in WaitOne.
            form.Load += new EventHandler((o, a) =>
            {
               context = SynchronizationContext.Current;
               ((ManualResetEvent)started).Set();
            });
            // Blocks until DetachProcess calls Application.ExitThread on this thread.
            Application.Run(form);
         }

         /// <summary>
         /// Retries at once, with no delay or limit, while the call throws a COMException with
         /// either listed HRESULT; any other exception goes to the caller.
         /// </summary>
         [SecuritySafeCritical]
         private static void RetryRpcCall(Action action)
         {
            while (true)
            {
               try
               {
                  action();
                  break;
               }
               catch (COMException ex) when (ex.HResult == unchecked((int)0x80010001) ||
                                             ex.HResult == unchecked((int)0x8001010A))
               {
                  continue;
               }
            }
         }

         /// <summary>
         /// Wraps a value-returning call so the same retry loop applies, returning the value of the
         /// attempt that succeeded.
         /// </summary>
         [SecuritySafeCritical]
         private static T RetryRpcCall<T>(Func<T> action)
         {
            T returnValue = default(T);
            RetryRpcCall(() => { returnValue = action(); });
            return returnValue;
         }

         /// <summary>
         /// Returns the shared DTE attached to this process, or null if the helper loop has ended
         /// or attaching failed.
         /// </summary>
         [SecuritySafeCritical]
         internal static EnvDTE.DTE AttachProcess(string version)
         {
            started.WaitOne();
            if (context == null)
               return null;
            // Send runs the callback synchronously on the helper thread, so dte is final when the
            // method returns.
            context.Send(new SendOrPostCallback(obj =>
            {
               // A DTE already exists: this call only takes another reference on it.
               if (dte != null)
               {
                  ++lockcount;
                  return;
               }
               try
               {
                  // The ProgID is built from the version string, e.g. "16" gives
                  // "VisualStudio.DTE.16.0"; the true argument makes an unregistered ProgID throw,
                  // which lands in the catch.
                  dte = RetryRpcCall(() => (EnvDTE.DTE)Activator.CreateInstance(Type.GetTypeFromProgID(String.Format("VisualStudio.DTE.{0}.0", version), true), true));
                  // Counted right after creation so that the DetachProcess in the catch brings the
                  // count back to zero.
                  ++lockcount;
                  var debugger = RetryRpcCall(() => (EnvDTE80.Debugger2)dte.Debugger);
                  var engines = RetryRpcCall(() => debugger.Transports.Item("Default").Engines);
                  var c = RetryRpcCall(() => engines.Count);
                  EnvDTE80.Engine engine = null;
                  // DTE collections are 1-based, hence Item(i + 1).
                  for (int i = 0; i < c; ++i)
                  {
                     var eng = RetryRpcCall(() => engines.Item(i + 1));
                     string name = RetryRpcCall(() => eng.Name).ToLower();
                     // Matched on the lowercased name, taking the first engine that contains
                     // "managed" and one of the three version strings.
                     if (name.Contains("managed") &&
                         (name.Contains("v4.0") || name.Contains("v4.5") || name.Contains("v4.6")))
                     {
                        engine = eng;
                        break;
                     }
                  }
                  var pid = System.Diagnostics.Process.GetCurrentProcess().Id;
                  var processes = RetryRpcCall(() => debugger.LocalProcesses);
                  c = RetryRpcCall(() => processes.Count);
                  // Attaches only to the debugger's entry whose process ID equals this process.
                  for (int i = 0; i < c; ++i)
                  {
                     var process = RetryRpcCall(() => (EnvDTE80.Process2)(processes.Item(i + 1)));
                     if (pid == RetryRpcCall(() => process.ProcessID))
                     {
                        RetryRpcCall(() => process.Attach2(engine));
                        break;
                     }
                  }
                  RetryRpcCall(() => dte.MainWindow.Activate());
               }
               catch
               {
                  // With the count at 1, DetachProcess drops it to zero, quits the DTE, clears dte
                  // and ends the helper loop, so null is returned.
                  if (dte != null)
                     DetachProcess();
               }
            }), null);
            return dte;
         }

         /// <summary>
         /// Releases one reference; the last one detaches the debugger and quits Visual Studio.
         /// </summary>
         [SecuritySafeCritical]
         internal static void DetachProcess()
         {
            started.WaitOne();
            if (context == null)
               return;
            context.Send(new SendOrPostCallback(obj =>
            {
               if (dte != null)
               {
                  // Other references remain, so the DTE and the loop stay alive.
                  if (--lockcount > 0)
                     return;
                  // Detach and quit errors are ignored so that dte is still cleared.
                  try
                  {
                     RetryRpcCall(() => dte.Debugger.DetachAll());
                  }
                  catch { }
                  try
                  {
                     RetryRpcCall(() => dte.Quit());
                  }
                  catch { }
                  dte = null;
               }
               // Reached also when no DTE existed; the loop then ends and later calls on DTEHost
               // in this domain return immediately.
               context = null;
               Application.ExitThread();
            }), null);
         }

         /// <summary>
         /// Attaches Visual Studio, opens the source file and sets a breakpoint at each method
         /// declared by the given type.
         /// </summary>
         [SecuritySafeCritical]
         internal static void SetDebugger(string version, string filename, Type type)
         {
            started.WaitOne();
            if (context == null)
               return;
            // This takes one reference on the shared DTE, released by the DetachProcess in
            // CleanUp.
            var dte = AttachProcess(version);
            if (dte == null)
               return;
            context.Send(new SendOrPostCallback(delegate (object obj)
            {
               try
               {
                  RetryRpcCall(() => dte.ItemOperations.OpenFile(filename, "{00000000-0000-0000-0000-000000000000}"));
                  var debugger = RetryRpcCall(() => (EnvDTE80.Debugger2)dte.Debugger);
                  // Only methods declared by the type itself, instance and static, public and
                  // non-public.
                  MethodInfo[] ms = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                  for (int i = 0; i < ms.Length; ++i)
                  {
                     // Compiler-generated methods are skipped because they have no source lines to
                     // stop at.
                     if (ms[i].GetCustomAttribute(typeof(CompilerGeneratedAttribute)) != null)
                        continue;
                     // Breakpoints are set by function name, e.g. "Ns.MyJob.Run".
                     string fullname = type.FullName + "." + ms[i].Name;
                     RetryRpcCall(() => debugger.Breakpoints.Add(fullname, "", 1, 1, "", EnvDTE.dbgBreakpointConditionType.dbgBreakpointConditionTypeWhenTrue, "", "", 1, "", 0, EnvDTE.dbgHitCountType.dbgHitCountTypeNone));
                  }
               }
               catch { }
            }), null);
         }
      }

      /// <summary>
      /// Builds the sandbox and its inner instance; the outer object itself never compiles
      /// anything.
      /// </summary>
      public ScriptingJobItem()
      {
         // The sandbox probes this assembly's folder, so the SDK assemblies next to it can load
         // there.
         var setup = new AppDomainSetup();
         setup.ApplicationBase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
         setup.TargetFrameworkName = ".NETFramework,Version=v4.7.2";
         // Code without a full-trust strong name may only execute and use reflection member
         // access.
         var permissions = new PermissionSet(PermissionState.None);
         permissions.AddPermission(new SecurityPermission(SecurityPermissionFlag.Execution));
         permissions.AddPermission(new ReflectionPermission(ReflectionPermissionFlag.MemberAccess));
         // Mono has neither Evidence.GetHostEvidence<T> nor sandbox permissions: no full-trust list there
         var fulltrust = Type.GetType("Mono.Runtime") != null ? new StrongName[0] : FullTrust();
         // Hooked only while the inner instance is created and unwrapped, then removed.
         AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
         domain = AppDomain.CreateDomain("Sandbox", null, setup, permissions, fulltrust);
         // Loads this assembly into the sandbox and calls the private constructor through the
         // argument true.
         ObjectHandle handle = Activator.CreateInstanceFrom(domain, typeof(ScriptingJobItem).Assembly.ManifestModule.FullyQualifiedName, typeof(ScriptingJobItem).FullName, false, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { true }, null, null);
         scriptingjobitem = (ScriptingJobItem)handle.Unwrap();
         AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
         // The inner instance's events call back through the proxy into this outer object, which
         // re-raises them to COM.
         scriptingjobitem.NewObject += this.OnNewObject;
         scriptingjobitem.Done += this.OnDone;
         scriptingjobitem.Progress += this.OnProgress;
         scriptingjobitem.NeedResult += this.OnNeedResult;
         scriptingjobitem.NeedParent += this.OnNeedParent;
      }

      /// <summary>
      /// Strong names of this assembly and the SDK assemblies, which the sandbox treats as fully
      /// trusted, unlike the compiled script.
      /// </summary>
      [SecuritySafeCritical]
      private static StrongName[] FullTrust()
      {
         return new StrongName[]
         {
            typeof(ScriptingJobItem).Assembly.Evidence.GetHostEvidence<StrongName>(),
            typeof(Galtarix.OmniPageCSDK.IproPlus.Engine).Assembly.Evidence.GetHostEvidence<StrongName>(),
            typeof(Galtarix.OmniPageCSDK.IproPlus.JobItem).Assembly.Evidence.GetHostEvidence<StrongName>(),
            typeof(Galtarix.OmniPageCSDK.IproPlus.EngineMarshaler).Assembly.Evidence.GetHostEvidence<StrongName>(),
            typeof(Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers.NativeBstrMarshaler).Assembly.Evidence.GetHostEvidence<StrongName>(),
            typeof(Galtarix.OmniPageCSDK.Objects.Engine).Assembly.Evidence.GetHostEvidence<StrongName>(),
            typeof(Galtarix.OmniPageCSDK.CAPI.RecAPI).Assembly.Evidence.GetHostEvidence<StrongName>()
         };
      }

      /// <summary>
      /// Maps a requested name to a file next to this assembly, e.g. "Some.Lib, Culture=neutral" to
      /// "Some.Lib.dll"; any load failure returns null so normal resolution failure follows.
      /// </summary>
      private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
      {
         try
         {
            return Assembly.LoadFile(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), new AssemblyName(args.Name).Name + ".dll"));
         }
         catch
         {
            return null;
         }
      }

      /// <summary>
      /// Used only through CreateInstanceFrom; the argument merely selects this overload.
      /// </summary>
      private ScriptingJobItem(bool insandbox)
      {
         sandbox = true;
      }

      /// <summary>
      /// Reads the xml property of the passed COM node late-bound and sends the string across the
      /// domain boundary; on the inner instance this overload does nothing.
      /// </summary>
      [SecuritySafeCritical]
      public void SetXML(dynamic XMLNode)
      {
         if (scriptingjobitem != null)
         {
            string xml = XMLNode.xml;
            scriptingjobitem.SetXML(xml);
         }
      }

      /// <summary>
      /// Parses into this instance's own element; XElement.Parse throws on malformed XML.
      /// </summary>
      [SecuritySafeCritical]
      public void SetXML(string xml)
      {
         xelement = XElement.Parse(xml);
      }

      /// <summary>
      /// The outer object answers from the inner one; the inner one asks the job, and without a job
      /// returns its stored compiler results.
      /// </summary>
      [SecuritySafeCritical]
      public void GetResult(out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile)
      {
         {
            var npq = scriptingjobitem;
            if (npq != null)
            {
               npq.GetResult(out Error, out HRESULTs, out Errors, out ResponseFile);
               return;
            }
         }
         if (jobitem != null)
         {
            jobitem.GetResult(out Error, out HRESULTs, out Errors, out ResponseFile);
            return;
         }
         // After a compile failure these hold the error data; with no job and no errors they are 0
         // and null.
         Error = hresult;
         HRESULTs = hresults;
         Errors = errors;
         ResponseFile = outputxml;
      }

      /// <summary>
      /// Returns the job's current document as a COM object, caching it in document.
      /// </summary>
      public object Document
      {
         [SecuritySafeCritical]
         get
         {
            if (scriptingjobitem != null)
            {
               return scriptingjobitem.Document;
            }
            if (jobitem != null)
            {
               object doc = null;
               // The SDK marshaler converts the managed document to a native pointer, and
               // GetObjectForIUnknown wraps it; the pointer's own reference is then released.
               IntPtr ptr = Galtarix.OmniPageCSDK.IproPlus.DocumentMarshaler.GetInstance(null).MarshalManagedToNative(jobitem.Document);
               if (ptr != IntPtr.Zero)
               {
                  doc = Marshal.GetObjectForIUnknown(ptr);
                  Marshal.Release(ptr);
               }
               // The previous wrapper is released before being replaced, so only one is held.
               if (document != null)
                  Marshal.ReleaseComObject(document);
               document = doc;
               return doc;
            }
            return document;
         }
      }

      /// <summary>
      /// Writes a JobResponse file with the request and the compiler errors, only when the request
      /// has a non-empty OutputXML value attribute.
      /// </summary>
      [SecuritySafeCritical]
      private void WriteOutput()
      {
         var outputxml = xelement.XPathEvaluate(@".//OutputXML/@value") as IEnumerable;
         if (outputxml == null)
            return;
         if (outputxml.Cast<XAttribute>().FirstOrDefault() == null)
            return;
         var output = outputxml.Cast<XAttribute>().FirstOrDefault().Value;
         if (string.IsNullOrEmpty(output))
            return;
         var verbose = false;
         // A verbose attribute that is missing or not "true"/"false" leaves verbose false.
         outputxml = xelement.XPathEvaluate(@".//OutputXML/@verbose") as IEnumerable;
         if (outputxml != null)
         {
            var verboseattr = outputxml.Cast<XAttribute>().FirstOrDefault();
            if (verboseattr != null)
               bool.TryParse(verboseattr.Value, out verbose);
         }
         var xdoc = XDocument.Parse(@"<JobResponse/>");
         if (verbose)
         {
            xdoc.AddFirst(new XComment(@"This is the response from ""ScriptedJobItem"" job item."));
            xdoc.Root.Add(new XComment("The original request."));
         }
         // The request element is moved into the response under JobRequest.
         var request = new XElement("JobRequest");
         request.Add(xelement);
         xdoc.Root.Add(request);
         if (verbose)
            xdoc.Root.Add(new XComment(@"The result of ""ScriptedJobItem"" job item."));
         var result = new XElement("JobResult");
         if (verbose)
            result.Add(new XComment("The list of runtime errors."));
         xdoc.Root.Add(result);
         var errors = new XElement("RuntimeErrors");
         if (verbose)
            result.Add(new XComment("The list of runtime errors."));
         // One RuntimeError per column of errors; errors must already be filled.
         for (var i = 0; i < this.errors.GetLength(1); ++i)
         {
            if (verbose)
            {
               errors.Add(new XComment(@"""code"": the error code."));
               errors.Add(new XComment(@"""token"": the error token."));
            }
            var error = new XElement("RuntimeError");
            error.Add(new XAttribute("token", @"Compiler Error"));
            // The decimal code equals unchecked((int)0x80004005), the same value stored in
            // hresult.
            error.Add(new XAttribute("code", @"-2147467259"));
            if (verbose)
               error.Add(new XComment("The description of the error."));
            error.Add(new XElement("Description", this.errors[0, i]));
            if (verbose)
               error.Add(new XComment("The operation where the error occured."));
            error.Add(new XElement("Operation", this.errors[2, i]));
            if (verbose)
               error.Add(new XComment("The error occured with this parameter."));
            error.Add(new XElement("Parameter", this.errors[1, i]));
            // Cleared so the explanatory comments appear only on the first error.
            verbose = false;
            errors.Add(error);
         }
         result.Add(errors);
         // A failed save is ignored and outputxml stays null, so GetResult reports no response
         // file.
         try
         {
            xdoc.Save(output);
            this.outputxml = output;
         }
         catch
         {
         }
      }

      /// <summary>
      /// Both instances keep their own references to engine and document; the outer one passes them
      /// on and returns, and the inner one compiles and runs.
      /// </summary>
      [SecuritySafeCritical]
      public void Run(object Engine, object Document)
      {
         document = FromDomain(Document);
         engine = FromDomain(Engine);
         {
            var npq = scriptingjobitem;
            if (npq != null)
            {
               npq.Run(ToDomain(Engine), ToDomain(Document));
               return;
            }
         }
         if (sandbox)
         {            
            var providerOptions = new Dictionary<string, string>() { { "CompilerVersion", "v4.0" } };
            csharpcodeprovider = new Microsoft.CSharp.CSharpCodeProvider(providerOptions);
            compilerparameters = new CompilerParameters();
            compilerparameters.GenerateExecutable = false;
            var debugit = false;
            var debugger = default(string);
            // An optional debugger attribute on the request root names the Visual Studio version.
            var xatt = ((IEnumerable)xelement.XPathEvaluate(@"./@debugger")).Cast<XAttribute>().FirstOrDefault();
            if (xatt != null)
               debugger = xatt.Value;
            xatt = ((IEnumerable)xelement.XPathEvaluate(@"./@debug")).Cast<XAttribute>().FirstOrDefault();
            // Boolean.Parse throws on a debug value other than "true" or "false".
            if (xatt != null)
               debugit = Boolean.Parse(xatt.Value);

            if (debugit)
            {
               compilerparameters.CompilerOptions = @"/optimize- /embed /debug:full";
               compilerparameters.GenerateInMemory = false;               
               // Temp files go to the TEMP folder and are kept, so the generated .cs file can be
               // opened by the debugger.
               compilerparameters.TempFiles = new TempFileCollection(Environment.GetEnvironmentVariable(@"TEMP"), true);
               compilerparameters.IncludeDebugInformation = true;
               compilerparameters.TempFiles.KeepFiles = true;
            }
            // The /lib path lets the bare DLL names below resolve from this application's folder.
            compilerparameters.CompilerOptions = @"/lib:""" + AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + @"""";
            if (Directory.Exists(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "Facades"))) // Mono keeps netstandard.dll there
               compilerparameters.CompilerOptions += @" /lib:""" + Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "Facades") + @"""";
            compilerparameters.ReferencedAssemblies.Add(@"System.dll");
            compilerparameters.ReferencedAssemblies.Add(@"System.Core.dll");
            compilerparameters.ReferencedAssemblies.Add(@"System.Xml.dll");
            compilerparameters.ReferencedAssemblies.Add(@"System.Xml.Linq.dll");
            compilerparameters.ReferencedAssemblies.Add(@"netstandard.dll");
            compilerparameters.ReferencedAssemblies.Add(@"Galtarix.OmniPageCSDK.NET.IproPlus.dll");
            compilerparameters.ReferencedAssemblies.Add(@"Galtarix.OmniPageCSDK.NET.IproPlus.Marshaler.dll");
            compilerparameters.ReferencedAssemblies.Add(@"Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers.dll");
            compilerparameters.ReferencedAssemblies.Add(@"Galtarix.OmniPageCSDK.NET.IproPlus.JobItem.dll");
            compilerparameters.ReferencedAssemblies.Add(@"System.Drawing.dll");
            compilerparameters.ReferencedAssemblies.Add(@"Galtarix.OmniPageCSDK.NET.CAPI.dll");
            compilerparameters.ReferencedAssemblies.Add(@"Galtarix.OmniPageCSDK.NET.Objects.dll");
            // The whole text of the request element is compiled as one source file.
            var results = csharpcodeprovider.CompileAssemblyFromSource(compilerparameters, new String[] { xelement.Value });
            if (results.Errors.HasErrors)
            {
               // Each compiler error gets the same HRESULT.
               hresults = new int[results.Errors.Count];
               errors = new string[3, results.Errors.Count];
               for (int i = 0; i < results.Errors.Count; ++i)
               {
                  hresults[i] = unchecked((int)0x80004005);
                  errors[0, i] = results.Errors[i].ErrorText;
                  errors[1, i] = string.Format(@"Line: {0}", results.Errors[i].Line);
                  errors[2, i] = results.Errors[i].ErrorNumber;
               }
               hresult = unchecked((int)0x80004005);
               // The error report is written and Done raised, so callers learn of the failure
               // through GetResult.
               WriteOutput();
               OnDone();
               return;
            }
            var srcfilename =default(string);
            // The generated .cs file is looked up only when a debugger version was given.
            if (debugit && !string.IsNullOrEmpty(debugger))
            {
               foreach (string file in results.TempFiles)
               {
                  if (Path.GetExtension(file).ToLower() == @".cs")
                  {
                     srcfilename = file;
                     break;
                  }
               }
            }
            // The assembly is loaded from bytes and its file deleted;
            // SecurityContextSource.CurrentAppDomain gives it the sandbox's restricted
            // permissions.
            var bytes = File.ReadAllBytes(results.PathToAssembly);
            File.Delete(results.PathToAssembly);
            var assembly = Assembly.Load(bytes, null, SecurityContextSource.CurrentAppDomain);
            var types = assembly.GetExportedTypes();
            foreach (var type in types)
            {
               // Only a type whose direct base is JobItem qualifies; the first one found is run
               // and the rest are ignored.
               if (type.BaseType == typeof(Galtarix.OmniPageCSDK.IproPlus.JobItem))
               {
                  // Created through its parameterless constructor.
                  var job = assembly.CreateInstance(type.FullName) as Galtarix.OmniPageCSDK.IproPlus.JobItem;
                  job.Done += this.OnDone;
                  job.Progress += this.OnProgress;
                  job.NewObject += this.OnNewObject;
                  job.NeedResult += this.OnNeedResult;
                  job.NeedParent += this.OnNeedParent;
                  jobitem = job;
                  job.XElement = xelement;
                  // Breakpoints are set before the job runs so the debugger can stop in it.
                  if (debugit)
                  {
                     if (!string.IsNullOrEmpty(debugger) && !string.IsNullOrEmpty(srcfilename))
                        DTEHost.SetDebugger(debugger, srcfilename, type);
                  }
                  // The engine is passed to the SDK marshaler as a native pointer to obtain a
                  // managed Engine; the pointer's added reference is released.
                  var nptr = Marshal.GetIUnknownForObject(engine);
                  var obj = (Galtarix.OmniPageCSDK.IproPlus.Engine)Galtarix.OmniPageCSDK.IproPlus.EngineMarshaler.GetInstance(null).MarshalNativeToManaged(nptr);
                  Marshal.Release(nptr);
                  Galtarix.OmniPageCSDK.IproPlus.Document doc = null;
                  // The document is optional; the job receives null when none was passed.
                  if (document != null)
                  {
                     nptr = Marshal.GetIUnknownForObject(document);
                     doc = (Galtarix.OmniPageCSDK.IproPlus.Document)Galtarix.OmniPageCSDK.IproPlus.DocumentMarshaler.GetInstance(null).MarshalNativeToManaged(nptr);
                     Marshal.Release(nptr);
                  }
                  job.Run(obj, doc);
                  return;
               }
            }
            // No JobItem type found: Done is raised with hresult still 0.
            OnDone();
         }
      }

      // Mono cannot hand a COM object to another application domain: the sandbox gets its IUnknown and makes its own
      [SecuritySafeCritical]
      private static object ToDomain(object obj)
      {
         // Outside Mono the object passes unchanged; on Mono the pointer carries a reference that
         // FromDomain releases after wrapping it.
         return obj != null && Type.GetType("Mono.Runtime") != null ? (object)Marshal.GetIUnknownForObject(obj) : obj;
      }

      /// <summary>
      /// Turns an IUnknown pointer back into a COM object and releases the pointer's reference; any
      /// other value is returned as is.
      /// </summary>
      [SecuritySafeCritical]
      private static object FromDomain(object obj)
      {
         if (!(obj is IntPtr))
            return obj;
         var com = Marshal.GetObjectForIUnknown((IntPtr)obj);
         Marshal.Release((IntPtr)obj);
         return com;
      }

      /// <summary>
      /// Forwards to the inner instance or the job; without either it does nothing.
      /// </summary>
      [SecuritySafeCritical]
      public void Ping(bool KickIdle, int TimeOutMilSec)
      {
         {
            var npq = scriptingjobitem;
            if (npq != null)
            {
               npq.Ping(KickIdle, TimeOutMilSec);
               return;
            }
         }
         if (jobitem != null)
         {
            jobitem.Ping(KickIdle, TimeOutMilSec);
         }
      }

      /// <summary>
      /// Outer side: cleans the inner instance, unhooks its events and unloads the sandbox. Inner
      /// side: cleans the job and releases the debugger. Both release their COM objects and
      /// compiler state.
      /// </summary>
      [SecuritySafeCritical]
      public void CleanUp()
      {
         {
            var npq = scriptingjobitem;
            if (npq != null)
            {
               // The inner CleanUp runs before the domain is unloaded, since the proxy stops
               // working afterwards.
               npq.CleanUp();
               npq.Done -= this.OnDone;
               npq.Progress -= this.OnProgress;
               npq.NewObject -= this.OnNewObject;
               npq.NeedResult -= this.OnNeedResult;
               npq.NeedParent -= this.OnNeedParent;
               scriptingjobitem = null;
               if (domain != null)
               {
                  AppDomain.Unload(domain);
                  domain = null;
               }
            }
            else if (jobitem != null)
            {
               jobitem.CleanUp();
               // Matches the reference SetDebugger took; if no debugger was used, this still
               // starts and then ends the helper thread.
               DTEHost.DetachProcess();
               jobitem.Done -= this.OnDone;
               jobitem.Progress -= this.OnProgress;
               jobitem.NewObject -= this.OnNewObject;
               jobitem.NeedResult -= this.OnNeedResult;
               jobitem.NeedParent -= this.OnNeedParent;
            }
         }
         // Each side releases its own wrappers taken in Run or the Document getter.
         if (document != null)
         {
            Marshal.ReleaseComObject(document);
            document = null;
         }
         if (engine != null)
         {
            Marshal.ReleaseComObject(engine);
            engine = null;
         }
         if (csharpcodeprovider != null)
         {
            csharpcodeprovider.Dispose();
            csharpcodeprovider = null;
         }
         // Disposing the temp file collection is left to this point so the kept files outlive the
         // job's run.
         if (compilerparameters != null)
         {
            if (compilerparameters.TempFiles != null)
            {
               var tempFiles = compilerparameters.TempFiles;
               compilerparameters.TempFiles = null;
               ((IDisposable)tempFiles).Dispose();
            }
            compilerparameters = null;
         }
      }

      /// <summary>
      /// Signatures of the events raised to COM clients through IOCRJobItemEvents.
      /// </summary>
      [SecuritySafeCritical]
      public delegate void DoneDelegate();
      [SecuritySafeCritical]
      public delegate void NewObjectDelegate();
      [SecuritySafeCritical]
      public delegate void ProgressDelegate();
      [SecuritySafeCritical]
      public delegate void NeedResultDelegate(string JobItemID, out string Result);
      [SecuritySafeCritical]
      public delegate void NeedParentDelegate(string JobItemID, out string ParentJobItemID);
      public event DoneDelegate Done;
      public event NewObjectDelegate NewObject;
      public event ProgressDelegate Progress;
      public event NeedResultDelegate NeedResult;
      public event NeedParentDelegate NeedParent;

      /// <summary>
      /// Handlers that re-raise the job's or inner instance's events from this object; without
      /// subscribers they do nothing.
      /// </summary>
      [SecuritySafeCritical]
      private void OnNewObject()
      {
         if (NewObject != null)
            NewObject();
      }

      [SecuritySafeCritical]
      private void OnProgress()
      {
         if (Progress != null)
            Progress();
      }

      [SecuritySafeCritical]
      private void OnDone()
      {
         if (Done != null)
            Done();
      }

      /// <summary>
      /// Without a subscriber the requested result is null.
      /// </summary>
      [SecuritySafeCritical]
      private void OnNeedResult(string JobItemID, out string Result)
      {
         if (NeedResult != null)
            NeedResult(JobItemID, out Result);
         else
            Result = null;
      }

      [SecuritySafeCritical]
      private void OnNeedParent(string JobItemID, out string ParentJobItemID)
      {
         if (NeedParent != null)
            NeedParent(JobItemID, out ParentJobItemID);
         else
            ParentJobItemID = null;
      }

      /// <summary>
      /// During COM registration, sets the threading model of the class's InprocServer32 key to
      /// Apartment; it expects the CLSID key for the type's GUID to exist.
      /// </summary>
      [ComRegisterFunctionAttribute]
      static void Register(Type type)
      {
         if (type != null)
         {
            using (var clsid = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("CLSID"))
            {
               var key = clsid.OpenSubKey(type.GUID.ToString("B"), true);
               try
               {
                  using (var subkey = key.OpenSubKey(@"InprocServer32", true))
                  {
                     subkey.SetValue(@"ThreadingModel", @"Apartment", Microsoft.Win32.RegistryValueKind.String);
                  }
               }
               finally
               {
                  if (key != null)
                     key.Dispose();
               }
            }
         }
      }
   }
}
