using System;
using System.IO;
using System.Threading;
using System.Xml;
using Galtarix.OmniPageCSDK.IproPlus.OCRService;
using System.Linq;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using System.Reflection;

namespace IWR {
    class Program {
        static int TimeOutms = 3600000;
        static Galtarix.OmniPageCSDK.IproPlus.OCRService.OCRService OCRService = null;
        static Semaphore done;
        static string ID;
        static int Err = 0;
        static bool windows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        static string csdkpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        static int Main(string[] args) {
            if (args.Count() < 1) {
                Console.WriteLine();
                Console.WriteLine("-------------------------------------------");
                Console.WriteLine("Intelligent WorkflowXML Runner Utility v1.2");
                Console.WriteLine("-------------------------------------------");
                if (windows) {
                    Console.WriteLine("(Before running this tool, register IWR at admin command prompt:");
                    Console.WriteLine("     regsvr32 ocrserver.dll");
                    Console.WriteLine("     OCRServer /regserver)");
                    Console.WriteLine("     OCRService /regserver");
                    Console.WriteLine();
                }
                Console.WriteLine("Usage:");
                Console.WriteLine("  IWR WorkflowXMLFile");
                Console.WriteLine("If the WorkflowXML is templated:");
                Console.WriteLine("  IWR WorkflowXMLFile /i:inputfile1[,inputfile11,...] [/i:inputfile2] ... /o:outputfile1 [/x:xmlfile1]");
                Console.WriteLine("    Command line should contain all corresponding filenames for $ marked filename templates in the workflowXML");
                Console.WriteLine("    Each <Inputs> node has corresponding /i:");
                Console.WriteLine("    inputfile1 could be \"C:\\inputimages\\img.jpg\"");
                Console.WriteLine("    inputfile1 could be \"C:\\inputimages\\img.tif<4:2>\"");
                Console.WriteLine("      StartPageIndex zero based");
                Console.WriteLine("    One output file replacement handled yet");
                Console.WriteLine();
                Console.WriteLine("WorkflowXML files can be created using OmniPage Workflow XML Designer (WorkflowXMLDesigner.exe)");
                Console.WriteLine("or Workflow Assistant (AssistantApp.exe) and XWFtoXML tool (XWFtoXML.exe)");
                Console.WriteLine("or your Application");
                Console.WriteLine("In production, WorkFlowXMLs should be templated.");
                Console.WriteLine();
                Console.WriteLine("Additional parameters:");
                Console.WriteLine("  Timeout: /t:n (default: 3600 seconds)");
                return -1;
            }
            string xmlpath = args[0];
            if (!File.Exists(xmlpath)) {
                Console.WriteLine("No IWR workflow file specified");
                return -2;
            }

            DateTime ts = DateTime.Now;
            string wf = "";
            try {
                XmlDocument xmldoc = new XmlDocument();
                using (StreamReader sr = File.OpenText(xmlpath)) {
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(sr);
                    XmlElement root = xmldoc.DocumentElement;
                    int inputsNo = 0; //related to <Inputs> nodes
                    for (int i = 0; i < root.ChildNodes.Count; i++) {
                        if (root.ChildNodes[i].Name == "JobItem") {
                            XmlNode p = root.ChildNodes[i];
                            for (int j = 0; j < p.ChildNodes.Count; j++) {
                                if (p.ChildNodes[j].Name == "Inputs") {
                                    Console.WriteLine(root.ChildNodes[i].Name + " <Inputs> " + inputsNo);
                                    XmlNode inps = p.ChildNodes[j];
                                    int k = 0; //related to /i:[,]

                                    string[] inputfiles = null;
                                    for (int arg = 0; arg < args.Length; arg++) {
                                        if (args[arg].Substring(0, 3) == "/i:") {
                                            if (inputsNo == k) {
                                                inputfiles = args[arg].Substring(3).Split(',');
                                                break;
                                            }
                                            k++;
                                        }
                                    }
                                    for (k = 0; k < inps.ChildNodes.Count; k++) {
                                        XmlNode inp = inps.ChildNodes[k];
                                        string v = inp.Attributes["value"].Value;
                                        Console.Write(v);
                                        if (v.Contains("$inputfile")) {
                                            if (inputfiles == null) {
                                                Console.WriteLine("less command line /i: params");
                                                break;
                                            }
                                            string c = v.Substring(10);
                                            c = c.Substring(0, c.Length - 1);
                                            int h = Convert.ToInt32(c);
                                            v = inputfiles[k];
                                            string pgs = "";
                                            int pi = v.IndexOf('<');
                                            if (pi > 0) {
                                                pgs = v.Substring(pi);
                                                v = v.Substring(0, v.Length - pgs.Length);
                                            }
                                            InsertSelectedPages(xmldoc, inp, pgs);

                                            inp.Attributes["value"].Value = v;
                                            Console.WriteLine("->" + v);
                                            if (pgs != "") {
                                                Console.WriteLine("  " + pgs);
                                            }
                                        } else {
                                            Console.WriteLine();
                                        }
                                    }
                                    if (inputfiles != null && k < inputfiles.Length) {
                                        Console.WriteLine("Additional input file in this <Inputs> node");
                                        for (; k < inputfiles.Length; k++) {
                                            var node = xmldoc.CreateNode("element", "Input", "");
                                            var insEl = inps.AppendChild(node);
                                            var attr = xmldoc.CreateAttribute("type");
                                            insEl.Attributes.Append(attr);
                                            insEl.Attributes["type"].Value = "string";
                                            attr = xmldoc.CreateAttribute("value");
                                            insEl.Attributes.Append(attr);
                                            var v = inputfiles[k];
                                            var pgs = "";
                                            int pi = v.IndexOf('<');
                                            if (pi > 0) {
                                                pgs = inputfiles[k].Substring(pi);
                                                v = inputfiles[k].Substring(0, v.Length - pgs.Length);
                                                InsertSelectedPages(xmldoc, insEl, pgs);
                                            }
                                            insEl.Attributes["value"].Value = v;
                                            Console.WriteLine(v);
                                            if(pgs != "") {
                                                Console.WriteLine("  " + pgs);
                                            }
                                        }
                                    }
                                    inputsNo++;
                                }
                            }
                        }
                    }
                }
                wf = xmldoc.InnerXml;
                int o = 1; //related to /o: param
                int x = 1; //related to /x:
                foreach (string arg in args) {
                    if (arg.ElementAt(0) == '/' && arg.ElementAt(2) == ':') {
                        string r = "";
                        if (arg.ElementAt(1) == 'o') {
                            r = "$outputfile" + o + "$";
                            wf = wf.Replace(r, arg.Substring(3));
                            Console.WriteLine(r + "->" + arg.Substring(3));
                            o++;
                        } else if (arg.ElementAt(1) == 'x') {
                            r = "$xmlfile" + x + "$";
                            wf = wf.Replace(r, arg.Substring(3));
                            Console.WriteLine(r + "->" + arg.Substring(3));
                            x++;
                        } else if (arg.ElementAt(1) == 't') {
                            TimeOutms = Convert.ToInt32(arg.Substring(3)) * 1000;
                        }
                    }
                }
                Console.WriteLine("Timeout: " + TimeOutms / 1000 + "s");

            } catch(Exception e) {
                Console.WriteLine("Workflow XML filename resolving error:");
                Console.WriteLine(e.ToString());
                Err = -3;
                return Err;
            }

            try {
                
                ID = Guid.NewGuid().ToString();
                done = new Semaphore(0, 1);
                if (windows) {
                    OCRService = new Galtarix.OmniPageCSDK.IproPlus.OCRService.OCRService();
                } else {
#if NETCOREAPP
                    NativeLibrary.SetDllImportResolver(typeof(Galtarix.OmniPageCSDK.IproPlus.OCRService.OCRService).Assembly, DllImportResolver);
                    NativeLibrary.SetDllImportResolver(typeof(NativeBstrMarshaler).Assembly, DllImportResolver);
#endif
                    OCRService = new Galtarix.OmniPageCSDK.IproPlus.OCRService.OCRService(csdkpath);
                }

                OCRService.OnDone += OCRService_OnDone;
                OCRService.OnPing += OCRService_OnHeartBeat;
                Console.WriteLine("Starting the Workflow (" + ID + ") ...");
                try {
                    OCRService.Run(wf, ID);
                } catch (Exception ex) {
                    //in some rare cases OCRService_OnDone() is not called after an error occured
                    OCRService_OnDone(ID, ex.HResult, null, null, null, null);
                    done.Release(1);
                }
                Console.WriteLine("Waiting for the workflow to be done...");
                bool finished = done.WaitOne(TimeOutms);
                OCRService.OnDone -= OCRService_OnDone;
                OCRService.OnPing -= OCRService_OnHeartBeat;
                ((Galtarix.OmniPageCSDK.IproPlus.OCRService.CoClass)OCRService).Dispose();
                OCRService = null;
                if (!finished) {
                    throw new TimeoutException("The workflow did not finish within the timeout.");
                }
                Console.WriteLine("Workflow done.");

            } catch (Exception ex) {
                Console.WriteLine("Workflow execution error:");
                Console.WriteLine(ex.ToString());
                Err = -5;
            }

            TimeSpan runt = DateTime.Now - ts;
            Console.WriteLine(String.Format("Time: {0} sec", runt.TotalSeconds));
            return Err;
        }

#if NETCOREAPP
        static IntPtr DllImportResolver(string libraryName, Assembly assembly, DllImportSearchPath? searchPath) {
            IntPtr libraryHandle = IntPtr.Zero;
            NativeLibrary.TryLoad(Path.Combine(csdkpath, libraryName), out libraryHandle);
            return libraryHandle;
        }
#endif

        static void InsertSelectedPages(XmlDocument doc, XmlNode inp, string v) {
            if (v == "") {
                return;
            }
            if (v.ElementAt(0) != '<' || v.ElementAt(v.Length - 1) != '>' || !v.Contains(':')) {
                return;
            }
            string n = v.Substring(v.IndexOf(':') + 1);
            n = n.Substring(0, n.Length - 1);

            int np = Convert.ToInt32(n);
            if(np <= 0) { 
                return;
            }
            n = v.Substring(1, v.Length - 1 - n.Length - 2);
            int sp = Convert.ToInt32(n);
            if(sp < 0) {
                return;
            }

            var node = doc.CreateNode("element", "Pages", "");
            var attr = doc.CreateAttribute("type");
            node.Attributes.InsertAfter(attr, null);
            node.Attributes["type"].Value = "array";

            var insEl = inp.InsertAfter(node, null);

            for (int i = sp + np - 1; i >= sp; i--) {
                node = doc.CreateNode("element", "Page", "");
                attr = doc.CreateAttribute("value");
                node.Attributes.InsertAfter(attr, null);
                node.Attributes["value"].Value = i.ToString();
                attr = doc.CreateAttribute("type");
                node.Attributes.InsertAfter(attr, null);
                node.Attributes["type"].Value = "integer";

                insEl.InsertAfter(node, null);
            }
        }

        #region OCRService implementation

        private static void OCRService_OnDone(string _ID, int StartError, int[] JobItemStartErrors, int[][] RuntimeErrors, string[,][] RuntimeErrorDescriptions, string[] ResponseXMLFiles) {
            if (ID != _ID) {
                return;
            }
            try {
                Console.WriteLine("Event Done: " + ID);
                Console.WriteLine(String.Format("StartError: {0}", StartError));
                Err = StartError;
                Console.Write("StartErrors: ");
                if (JobItemStartErrors != null) {
                    Console.WriteLine(JobItemStartErrors.GetLength(0));
                    foreach (int st in JobItemStartErrors) {
                        try {
                            Console.WriteLine(st.ToString());
                        } catch (Exception) {
                            //format not supported
                        }
                    }
                } else {
                    Console.WriteLine("  OK");
                }
                Console.Write("RuntimeErrors: ");
                if (RuntimeErrors != null) {
                    Console.WriteLine(RuntimeErrors.GetLength(0));
                    for (int i = 0; i < RuntimeErrors.GetLength(0); i++) {
                        int[] re = null;
                        int r = 0;
                        re = (int[])RuntimeErrors.GetValue(i);
                        if (re != null) {
                            r = re[0];
                        }

                        Console.WriteLine(String.Format("Job: {0}. {1}", i, r));
                        if (Err == 0) {
                            Err = r;
                        }
                    }
                } else {
                    Console.WriteLine("  OK");
                }
                Console.Write("RuntimeErrorDescriptions:");
                if (RuntimeErrorDescriptions != null) {
                    Console.WriteLine(RuntimeErrorDescriptions.GetLength(0));
                    for (int i = 0; i < RuntimeErrorDescriptions.GetLength(0); i++) {
                        Console.Write(String.Format("Job: {0}. ", i));
                        string[,] reds = (string[,])RuntimeErrorDescriptions.GetValue(i);
                        if (reds == null) {
                            Console.WriteLine("-");
                        } else {
                            Console.WriteLine();
                            for (int j = 0; j < reds.GetLength(1); j++) {
                                for (int k = 0; k < reds.GetLength(0); k++) {
                                    Console.WriteLine("\t" + reds[k, j]);
                                }
                            }
                        }
                    }
                } else {
                    Console.WriteLine("  OK");
                }
                Console.WriteLine("ResponseXMLFiles:");
                if (ResponseXMLFiles != null) {
                    foreach (string xanswer in ResponseXMLFiles) {
                        try {
                            Console.WriteLine(xanswer.ToString());
                        } catch (Exception) {
                            //format not supported
                        }
                    }
                } else {
                    Console.WriteLine(" no response XML file");
                }
                Console.WriteLine("Event Done ends.");
            } catch (Exception ex) {
                Err = -4; //unexpected error?
                Console.WriteLine(ex.ToString());
            }
            done.Release(1);
        }

        private static void OCRService_OnHeartBeat() {
            Console.Write(".");
        }
        #endregion

    }
}
