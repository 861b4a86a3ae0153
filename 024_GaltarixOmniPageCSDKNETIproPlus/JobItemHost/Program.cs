using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using Galtarix.OmniPageCSDK.IproPlus;

namespace JobItemHost
{
    /// <summary>
    /// What the OCR server does with a managed job item of a workflow, and no more: the engine and a document with the
    /// image loaded and recognised, the job item created by the clsid and codebase of its JobItem element, the job XML
    /// handed over, Run(engine, document), wait for Done, then GetResult and the response file.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: JobItemHost JobItemXMLFile ImageFile");
                return -1;
            }
            var xml = XElement.Load(args[0]).DescendantsAndSelf("JobItem").First();
            var clsid = new Guid((string)xml.Attribute("clsid"));
            var codebase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)xml.Attribute("codebase"));
            Type[] types;
            try
            {
                types = Assembly.LoadFrom(codebase).GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;   // a job item's design half (System.Activities, WPF) does not load under Mono
            }
            var type = types.First(t => t != null && t.GUID == clsid && t.IsClass);

            var engine = new Engine();
            engine.Init("Galtarix", "JobItemHost", "", "");
            Documents documents;
            Document document;
            engine.GetDocuments(out documents);
            documents.Add(out document);
            Page page = null;
            document.LoadImage(Path.GetFullPath(args[1]), -1, -1, ref page);
            document.Recognize(null);

            var item = Activator.CreateInstance(type);
            var done = new DoneSink();
            var ev = type.GetEvent("Done");
            ev.AddEventHandler(item, Delegate.CreateDelegate(ev.EventHandlerType, done, "OnDone"));
            var jobitem = item as JobItem;
            if (jobitem != null)
            {
                jobitem.XElement = xml;
                jobitem.Run(engine, document);
            }
            else
            {
                // a COM job item (OCRScripting.INativeOCRJobItem) gets the XML as a DOM node and the engine and the
                // document as COM objects
                var native = (OCRScripting.INativeOCRJobItem)item;
                native.SetXML(new XMLNode { xml = xml.ToString() });
                native.Run(ToComObject(EngineMarshaler.GetInstance(null).MarshalManagedToNative(engine)),
                           ToComObject(DocumentMarshaler.GetInstance(null).MarshalManagedToNative(document)));
            }
            done.Event.WaitOne();

            int error;
            int[] hresults;
            string[,] errors;
            string response;
            if (jobitem != null)
                jobitem.GetResult(out error, out hresults, out errors, out response);
            else
                ((OCRScripting.INativeOCRJobItem)item).GetResult(out error, out hresults, out errors, out response);
            Console.WriteLine("Error: 0x{0:X8}", error);
            for (int i = 0; errors != null && i < errors.GetLength(1); ++i)
                Console.WriteLine("  {0}: {1} ({2})", errors[2, i], errors[0, i], errors[1, i]);
            Console.WriteLine("ResponseFile: {0}", response);
            if (!string.IsNullOrEmpty(response) && File.Exists(response))
                Console.WriteLine(File.ReadAllText(response));
            if (jobitem != null)
                jobitem.CleanUp();
            else
                ((OCRScripting.INativeOCRJobItem)item).CleanUp();
            page.Dispose();
            document.Dispose();
            documents.Dispose();
            engine.Dispose();
            return error == 0 ? 0 : 1;
        }

        private static object ToComObject(IntPtr ptr)
        {
            var obj = Marshal.GetObjectForIUnknown(ptr);
            Marshal.Release(ptr);
            return obj;
        }

        private class DoneSink
        {
            public ManualResetEvent Event = new ManualResetEvent(false);
            public void OnDone() { Event.Set(); }
        }
    }

    /// <summary>What the OCR server hands to SetXML: an XML DOM node, of which the job item reads the markup (xml).</summary>
    public class XMLNode
    {
        public string xml { get; set; }
    }
}
