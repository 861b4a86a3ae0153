/*
 * Fills the file-name placeholders in an OmniPage workflow XML from command-line switches, runs it
 * in-process through OCRServer and waits for its completion event before exiting with a status
 * code. Main first loads the XML and replaces each "$inputfile" Input value of the n-th Inputs
 * node with the files of the n-th /i: switch. It can add extra Input nodes, and a Pages array for
 * a "<start:count>" suffix, through InsertSelectedPages. It then replaces $outputfileN$ and
 * $xmlfileN$ in the serialized text, starts the run under a fresh GUID and blocks on a semaphore.
 * OCRService_Done releases that semaphore after logging the results and sets the shared Err exit
 * code.
 */
using Galtarix.OmniPageCSDK.IproPlus.OCRServer;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;

namespace IWR_InProcCore
{
    /// <summary>
    /// Exit codes are -1 for usage, -2 for a missing workflow file, -3 for a templating failure, -5
    /// for a run failure and -4 for a timeout or a failure inside the Done handler; otherwise Main
    /// returns whatever Err the Done handler left, which is 0 on success.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Created with count 0 and maximum 1 just before the run starts, so Main's WaitOne blocks
        /// until OCRService_Done releases it once.
        /// </summary>
        static Semaphore done;

        static OCRServer _ocrServer;

        /// <summary>
        /// GUID of the run started by Main; the Done handler compares it to the event's ID and
        /// ignores events for other runs.
        /// </summary>
        static string _ID;
        /// <summary>
        /// Overall timeout in milliseconds, one hour by default; a /t:n switch sets it to n
        /// seconds, so /t:90 gives 90000.
        /// </summary>
        static int TimeOutms = 3600000;
        /// <summary>
        /// Exit code shared by Main and the Done handler, which writes StartError or the first
        /// runtime error into it before releasing the semaphore.
        /// </summary>
        static int Err = 0;
        static int Main(string[] args)
        {
            Console.WriteLine();
            Console.WriteLine("-------------------------------------------");
            Console.WriteLine("Intelligent WorkflowXML Runner (InProc .NET 5) Utility v1.2");
            Console.WriteLine("-------------------------------------------");

            // With no arguments at all only the usage text is printed; the first argument must
            // always be the workflow XML path and all switches follow it.
            if (args.Count() < 1)
            {
                Console.WriteLine();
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
            var wxmlf = args[0];//workflowxml file
            if (!File.Exists(wxmlf))
            {
                Console.WriteLine("No IWR workflow file specified");
                return -2;
            }
            // Start time for both the timeout check and the final "Time" line, so the time spent
            // templating the XML counts against the timeout.
            var dateTime = DateTime.Now;
            var workflowXML = "";
            try
            {
                var doc = new XmlDocument();
                using (var reader = File.OpenText(wxmlf))
                {
                    // A null resolver stops the load from fetching any external DTD or entity
                    // referenced by the workflow file.
                    doc.XmlResolver = null;
                    doc.Load(reader);
                    var xmlRoot = doc.DocumentElement;
                    // Counts Inputs nodes across all JobItem elements in document order, so the
                    // second Inputs node anywhere in the file pairs with the second /i: switch
                    // even when it sits in another JobItem.
                    int JobItemIdx = 0;

                    for (int JobIdx = 0; JobIdx < xmlRoot.ChildNodes.Count; JobIdx++)
                    {
                        if (xmlRoot.ChildNodes[JobIdx].Name == "JobItem")
                        {
                            var xmlJobItem = xmlRoot.ChildNodes[JobIdx];
                            for (int i = 0; i < xmlJobItem.ChildNodes.Count; i++)
                            {
                                if (xmlJobItem.ChildNodes[i].Name == "Inputs")
                                {
                                    Console.WriteLine(xmlRoot.ChildNodes[JobIdx].Name + " <Inputs> " + JobItemIdx.ToString());
                                    var xmlJobInputs = xmlJobItem.ChildNodes[i];
                                    // jj counts only the /i: switches seen so far; the loop stops
                                    // at the one whose position matches JobItemIdx and leaves
                                    // inpfiles null when there are fewer /i: switches than Inputs
                                    // nodes.
                                    int jj = 0;
                                    string[] inpfiles = null;
                                    for (int n = 0; n < args.Length; n++)
                                    {
                                        if (args[n].Substring(0, 3) == "/i:")
                                        {
                                            if (JobItemIdx == jj)//jj - <inputs> idx to replace
                                            {
                                                inpfiles = args[n].Substring(3).Split(',');
                                                break;
                                            }
                                            jj++;
                                        }
                                    }
                                    // ii is declared outside the loop because its final value, the
                                    // number of Input nodes processed, decides below whether extra
                                    // files remain to be appended.
                                    int ii = 0;
                                    for (; ii < xmlJobInputs.ChildNodes.Count; ii++)
                                    {
                                        var xmlJobInput = xmlJobInputs.ChildNodes[ii];
                                        string valraw = xmlJobInput.Attributes["value"].Value;
                                        Console.Write(valraw);
                                        // Only template values are replaced; a literal path is
                                        // kept as written and just echoed.
                                        if (valraw.Contains("$inputfile"))//template
                                        {
                                            if (inpfiles == null)
                                            {
                                                Console.WriteLine("less command line /i: params");
                                                break;
                                            }
                                            // Strips the ten characters of "$inputfile" and the
                                            // trailing character, so "$inputfile1$" gives "1" and
                                            // then inpi = 1; the file actually used below is
                                            // picked by the node's position ii in the Inputs list.
                                            string inpf = valraw.Substring(10);
                                            inpf = inpf.Substring(0, inpf.Length - 1);//inputfile1 - to idx
                                            int inpi = Convert.ToInt32(inpf);

                                            string val = inpfiles[ii];
                                            string valpages = "";
                                            // The page suffix is split off only when '<' comes
                                            // after at least one character: "img.tif<4:2>" gives
                                            // val "img.tif" and valpages "<4:2>".
                                            int validx = val.IndexOf('<');
                                            if (validx > 0)
                                            {
                                                valpages = val.Substring(validx);
                                                val = val.Substring(0, val.Length - valpages.Length);
                                            }
                                            // Called before the value is overwritten; with an
                                            // empty or malformed suffix it adds nothing.
                                            InsertSelectedPages(doc, xmlJobInput, valpages);//XmlDocument: Inputs + Pages[Page]

                                            xmlJobInputs.ChildNodes[ii].Attributes["value"].Value = val;
                                            Console.WriteLine("->" + val);
                                            if (valpages != "")
                                            {
                                                Console.WriteLine("  " + valpages);
                                            }
                                        }
                                        else
                                        {
                                            Console.WriteLine();
                                        }
                                    }
                                    // When the /i: switch lists more comma-separated files than
                                    // the Inputs node has Input children, each surplus file
                                    // becomes a new Input element with type "string", appended
                                    // after the existing ones.
                                    if (inpfiles != null && ii < inpfiles.Length)
                                    {
                                        Console.WriteLine("Additional input file in this <Inputs> node");
                                        for (; ii < inpfiles.Length; ii++)
                                        {
                                            XmlNode newInput = doc.CreateNode(XmlNodeType.Element, "Input", "");
                                            XmlNode inpp = xmlJobInputs.AppendChild(newInput);
                                            XmlAttribute typesAttribute2 = doc.CreateAttribute("type");
                                            inpp.Attributes.Append(typesAttribute2);
                                            inpp.Attributes["type"].Value = "string";
                                            var inpatrvalue = doc.CreateAttribute("value");
                                            inpp.Attributes.Append(inpatrvalue);
                                            string val = inpfiles[ii];
                                            string valpages = "";
                                            int validx = val.IndexOf('<');
                                            // Here the Pages array is only built when a suffix was
                                            // found, the same outcome as the template branch,
                                            // where an empty suffix makes InsertSelectedPages
                                            // return at once.
                                            if (validx > 0)
                                            {
                                                valpages = inpfiles[ii].Substring(validx);
                                                val = inpfiles[ii].Substring(0, val.Length - valpages.Length);
                                                InsertSelectedPages(doc, inpp, valpages);
                                            }
                                            inpp.Attributes["value"].Value = val;
                                            Console.WriteLine(val);
                                            if (valpages != "")
                                            {
                                                Console.WriteLine("  " + valpages);
                                            }
                                        }
                                    }
                                    // Advanced once per Inputs node, whether or not any of its
                                    // values were templates, to keep the pairing with /i: switches
                                    // positional.
                                    JobItemIdx++;
                                }
                            }
                        }
                    }
                }
                // From here on the workflow exists only as a string; output and xml placeholders
                // are replaced textually rather than in the DOM.
                workflowXML = doc.InnerXml;
                // j and k number the /o: and /x: switches separately in command-line order, so the
                // first /o: fills $outputfile1$, the second fills $outputfile2$, and every
                // occurrence of each placeholder is replaced.
                int j = 1;
                int k = 1;
                foreach (string arg in args)
                {
                    // Only arguments shaped "/c:..." are considered; /i: switches also match but
                    // fall through the o, x and t checks unchanged, as they were handled above.
                    if (arg.ElementAt(0) == '/' && arg.ElementAt(2) == ':')
                    {
                        string argg = "";        
                        if (arg.ElementAt(1) == 'o')
                        {
                            argg = "$outputfile" + j.ToString() + "$";
                            workflowXML = workflowXML.Replace(argg, arg.Substring(3));
                            Console.WriteLine(argg + "->" + arg.Substring(3));
                            j=j + 1;
                        }
                        if (arg.ElementAt(1) == 'x')
                        {
                            argg = "$xmlfile" + k.ToString() + "$";
                            workflowXML = workflowXML.Replace(argg, arg.Substring(3));
                            Console.WriteLine(argg + "->" + arg.Substring(3));
                            k = k + 1;
                        }
                        if (arg.ElementAt(1) == 't')
                        {
                            // Any non-numeric value here throws and lands in the catch below,
                            // ending the program with -3.
                            TimeOutms = Convert.ToInt32(arg.Substring(3)) * 1000;
                        }
                    }
                }
                Console.WriteLine("Timeout: " + (TimeOutms/1000).ToString()+"s");
            }
            catch (Exception e)
            {
                Console.WriteLine("Workflow XML filename resolving error:");
                Console.WriteLine(e.ToString());
                Err = -3;
                return Err;
            }
            try
            {
                _ID = Guid.NewGuid().ToString();

                // Created before the handler is attached and the run is started, so a Done event
                // arriving early finds a semaphore to release.
                done = new Semaphore(0, 1);

                _ocrServer = new OCRServer();
                // The engine is licensed, the Done handler attached and the server pinged in this
                // order before Run is called.
                _ocrServer.SetLicense(null, null);
                _ocrServer.OnDone += OCRService_Done;
                _ocrServer.Ping(false);

                Console.WriteLine("Starting the Workflow (" + _ID + ") ...");
                _ocrServer.Run(workflowXML, _ID);
                Console.WriteLine("Waiting for the workflow to be done...");
                // Waits in slices of at most 10 seconds, or the whole timeout if it is shorter:
                // the default gives 10000 ms slices, /t:5 gives 5000 ms; each expired slice pings
                // the server and prints a progress dot.
                while (!done.WaitOne(TimeOutms < 10000 ? TimeOutms : 10000))
                {
                    _ocrServer.Ping(false);
                    // Elapsed time is measured from the program start, so with /t:30 and 3 seconds
                    // of templating the run gets about 27 seconds before -4 is returned.
                    if ((DateTime.Now - dateTime).TotalSeconds * 1000 > TimeOutms)
                    {
                        Console.WriteLine("Timeout");
                        // The handler is detached before disposal so a late Done event cannot
                        // touch a disposed server.
                        _ocrServer.OnDone -= OCRService_Done;
                        _ocrServer.Dispose();
                        _ocrServer = null;
                        return -4;
                    }
                    Console.Write(".");
                }
                // Err now holds whatever the Done handler stored, which Main returns unless this
                // block throws and sets -5.
                _ocrServer.OnDone -= OCRService_Done;
                _ocrServer.Dispose();
                _ocrServer = null;
                Console.WriteLine("Workflow done.");
            }
            catch (Exception e)
            {
                Console.WriteLine("Workflow execution error:");
                Console.WriteLine(e.ToString());
                Err = -5;
            }
            // Printed on the normal and the failure path of the run, but not after the earlier
            // returns.
            TimeSpan ts = DateTime.Now - dateTime;
            Console.WriteLine(String.Format("Time: {0} sec", ts.TotalSeconds));

            return Err;
        }
        /// <summary>
        /// Parses a "&lt;start:count&gt;" suffix and inserts a Pages element with type "array" as
        /// the first child of the Input node, listing page indexes start through start+count-1; an
        /// empty, malformed, non-positive-count or negative-start suffix leaves the node unchanged.
        /// </summary>
        static void InsertSelectedPages(XmlDocument doc, XmlNode inp, string v)
        {
            if (v == "") return;
            if (v.ElementAt(0) != '<' || v.ElementAt(v.Length-1) != '>' || !v.Contains(':')) return;
            // For "<4:2>" the text after ':' is "2>", and dropping the '>' gives npages = 2.
            string pages = v.Substring(v.IndexOf(':') + 1);
            pages = pages.Substring(0, pages.Length - 1);
            int npages = Convert.ToInt32(pages);
            if (npages <= 0) return;
            // The length removes '<', ':' and '>' plus the count digits: 5-1-1-2 = 1, so
            // Substring(1, 1) gives "4" and startpage = 4.
            pages = v.Substring(1, v.Length - 1 - pages.Length - 2);
            int startpage = Convert.ToInt32(pages);
            if (startpage < 0)return;
            XmlNode newinputs = doc.CreateNode(XmlNodeType.Element, "Pages", "");
            XmlAttribute typesAttribute1 = doc.CreateAttribute("type");
            newinputs.Attributes.InsertAfter(typesAttribute1, null);
            newinputs.Attributes["type"].Value = "array";
            // InsertAfter with a null reference node inserts at the start, so Pages becomes the
            // first child of the Input element.
            XmlNode tpages = inp.InsertAfter(newinputs, null);
            // Pages are created from the last index down because each one is inserted at the
            // front; for start 4 and count 2, page 5 goes in first and page 4 ahead of it, leaving
            // the order 4, 5.
            for (int ip = startpage+npages-1; ip >= startpage; ip--)
            {
                XmlNode newpage = doc.CreateNode(XmlNodeType.Element, "Page", "");
                typesAttribute1 = doc.CreateAttribute("value");
                newpage.Attributes.InsertAfter(typesAttribute1, null);
                newpage.Attributes["value"].Value = ip.ToString();
                typesAttribute1 = doc.CreateAttribute("type");
                // Inserting at the front again puts the type attribute ahead of value on each Page
                // element.
                newpage.Attributes.InsertAfter(typesAttribute1, null);
                newpage.Attributes["type"].Value = "integer";
                tpages.InsertAfter(newpage, null);
            }
        }

        /// <summary>
        /// Called by the OCR server when a run finishes; it logs every result array, derives the
        /// exit code in Err and finally releases the semaphore Main waits on.
        /// </summary>
        static void OCRService_Done(string ID, int StartError, int[] JobItemStartErrors, int[][] RuntimeErrors, string[,][] RuntimeErrorDescriptions, string[] ResponseXMLFiles)
        {
            // Events for a different run ID, or arriving before Main created the semaphore, are
            // ignored without releasing anything.
            if (_ID != ID || done == null)
            {
                return;
            }
            try
            {
                Console.WriteLine("Event Done: " + ID);
                Console.WriteLine(String.Format("StartError: {0}", StartError));
                // StartError is the first candidate for the exit code; runtime errors below can
                // only fill Err while it is still 0.
                Err = StartError;
                Console.Write("StartErrors: ");
                if (JobItemStartErrors != null)
                {
                    Console.WriteLine(JobItemStartErrors.GetLength(0));
                    foreach (int i in JobItemStartErrors)
                    {
                        try
                        {
                            Console.WriteLine(i.ToString());
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    Console.WriteLine("  OK");
                }

                Console.Write("RuntimeErrors: ");
                if (RuntimeErrors != null)
                {
                    Console.WriteLine(RuntimeErrors.GetLength(0));
                    // Each job's entry may be null, in which case 0 is reported; otherwise only
                    // the first element of the job's error array is shown and used.
                    int[][] VRuntimeErrors = new int[RuntimeErrors.GetLength(0)][];
                    for (int i = 0; i < RuntimeErrors.GetLength(0); i++)
                    {
                        int e = 0;
                        VRuntimeErrors[i] = (int[])RuntimeErrors.GetValue(i);
                        if (VRuntimeErrors[i] != null)
                        {
                            e = VRuntimeErrors[i][0];
                        }
                        Console.WriteLine(String.Format("Job: {0}. {1}", i, e));

                        // setup Err with the first error from the stream
                        if(Err == 0)
                        {
                            Err = e;
                        }
                    }
                }
                else
                {
                    Console.WriteLine("  OK");
                }

                Console.Write("RuntimeErrorDescriptions:");
                if (RuntimeErrorDescriptions != null)
                {
                    Console.WriteLine(RuntimeErrorDescriptions.GetLength(0));
                    for (int k = 0; k < RuntimeErrorDescriptions.GetLength(0); k++)
                    {
                        Console.Write(String.Format("Job: {0}. ", k));
                        // A job without a description table prints "-"; otherwise the table is
                        // printed column by column, walking the first dimension inside each index
                        // of the second.
                        string[,] VRuntimeErrorDescription = (string[,])RuntimeErrorDescriptions.GetValue(k);
                        if (VRuntimeErrorDescription == null)
                        {
                            Console.WriteLine("-");
                            continue;
                        }
                        for (int i = 0; i < VRuntimeErrorDescription.GetLength(1); i++)
                        {
                            for (int j = 0; j < VRuntimeErrorDescription.GetLength(0); j++)
                            {
                                Console.WriteLine("\t" + VRuntimeErrorDescription[j, i]);
                            }
                        }
                    }
                }
                else
                {
                    Console.WriteLine("  OK");
                }
           
                Console.WriteLine("ResponseXMLFiles:");
                if (ResponseXMLFiles != null)
                {
                    foreach (string resp in ResponseXMLFiles)
                    {
                        try
                        {
                            Console.WriteLine(resp.ToString());
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    Console.WriteLine(" no response XML file");
                }
                Console.WriteLine("Event Done ends.");
            }
            catch (Exception e)
            {
                // A failure while logging still falls through to the release below, so Main is
                // woken and returns -4.
                Err = -4;
                Console.WriteLine(e.ToString());
            }
            // Releasing the semaphore is what lets Main leave its wait loop, detach the handler
            // and dispose the server.
            done.Release(1);
        }
    }
}
