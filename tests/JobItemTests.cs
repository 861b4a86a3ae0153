/*
 * Runs the JobItemHost program in-process on job files from Samples/Inputs/JobItems, then checks
 * the response XML and the files each job writes. It also calls CustomJobItem and the JobItem base
 * directly. RunHost gives every run a fresh temporary folder as the current directory, so a job's
 * relative outputs and its -response.xml land there and are read back by name. The failure cases
 * check that errors come back both through GetResult and as RuntimeError elements in the response
 * file. The Probe subclass exposes the base's GetValue, so its conversion and mandatory-value
 * rules can be tested without running a job.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Galtarix.OmniPageCSDK.IproPlus;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>The run-time job items (019 CustomJobItem, 015 ScriptingJobItem) as JobItemHost runs them, and the
    /// rules of the JobItem base (024) they rest on.</summary>
    public class JobItemTests
    {
        /// <summary>
        /// Folder of the job XML files; RunHost joins each job name onto it.
        /// </summary>
        private static readonly string JobItems = Path.Combine(SampleRunner.Inputs, "JobItems");

        /// <summary>JobItemHost with a job file of Samples/Inputs/JobItems on an input image, in a fresh folder
        /// (where the job's relative output files go).</summary>
        private static int RunHost(string job, string image, out string output, out string folder)
        {
            // A new GUID-named folder per run, so files left by earlier runs are never found.
            folder = Path.Combine(Path.GetTempPath(), "jobitemhost-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The current directory is process-wide; it is restored in finally even if Main
            // throws.
            string old = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                // Main gets two arguments, the job path and the image path. When the job path is
                // already rooted, as in the warning test, Path.Combine returns it unchanged.
                return ProgramRunner.Run(Assembly.Load("JobItemHost"), out output, Path.Combine(JobItems, job), Path.Combine(SampleRunner.Inputs, image));
            }
            finally
            {
                Environment.CurrentDirectory = old;
            }
        }

        [Fact]
        public void CustomJobItemListsThePagesOfEachWord()
        {
            int rc = RunHost("Words.xml", "SAMPLEM.TIF", out string output, out string folder);
            // The captured console output serves as the failure message, so a nonzero code shows
            // what the host printed.
            Assert.True(rc == 0, output);
            var words = XDocument.Load(Path.Combine(folder, "Words-response.xml")).Root.Element("JobResult").Element("Words").Elements("Word").ToList();
            // Each Word becomes value, pageindex, count and originindex joined by spaces. For
            // example, "page 1 3 1" is the word page at page index 1 with count 3. The order of
            // the words matters.
            Assert.Equal(new[] { "middle 1 1 1", "last 2 1 2", "page 0 3 0", "page 1 3 1", "page 2 3 2" },
                words.Select(w => string.Join(" ", (string)w.Attribute("value"), (string)w.Attribute("pageindex"), (string)w.Attribute("count"), (string)w.Attribute("originindex"))));
            // Every word must name the full input path as its origin.
            Assert.All(words, w => Assert.Equal(Path.Combine(SampleRunner.Inputs, "SAMPLEM.TIF"), (string)w.Attribute("origin")));
        }

        [Fact]
        public void ScriptingJobItemCompilesAndRunsAScriptedJobItem()
        {
            int rc = RunHost("TextToFile.xml", "SAMPLE1.TIF", out string output, out string folder);
            Assert.True(rc == 0, output);
            string text = File.ReadAllText(Path.Combine(folder, "text.txt"));
            Assert.Contains("The quick brown fox jumps over the lazy dog.", text);
            XElement result = XDocument.Load(Path.Combine(folder, "TextToFile-response.xml")).Root.Element("JobResult");
            // Counts words by splitting on spaces, tabs and line breaks and dropping empty pieces;
            // the scripted item's words attribute must equal this count.
            int words = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
            Assert.Equal(words.ToString(), (string)result.Element("Text").Attribute("words"));
            // A successful script leaves no RuntimeErrors element.
            Assert.Null(result.Element("RuntimeErrors"));
        }

        [Fact]
        public void ScriptingJobItemRunsAScriptThatCompilesWithAWarning()
        {
            // Copies TextToFile.xml to a temp file with one unused field added; the Replace
            // depends on the exact text of the error field's line.
            string job = Path.Combine(Path.GetTempPath(), "jobitem-warning-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(job, File.ReadAllText(Path.Combine(JobItems, "TextToFile.xml"))
                .Replace("    private int error;", "    private int error;\n    private int unused;"));      // CS0169, a warning
            int rc = RunHost(job, "SAMPLE1.TIF", out string output, out string folder);
            Assert.True(rc == 0, output);
            Assert.Contains("The quick brown fox jumps over the lazy dog.", File.ReadAllText(Path.Combine(folder, "text.txt")));
        }

        [Fact]
        public void ScriptingJobItemReturnsTheCompileErrorsOfAScript()
        {
            int rc = RunHost("BadScript.xml", "SAMPLE1.TIF", out string output, out string folder);
            // The host returns 1 and prints the error code in hex; the response's code attribute
            // holds the same value in signed decimal, -2147467259.
            Assert.Equal(1, rc);
            Assert.Contains("Error: 0x80004005", output);
            XElement response = XDocument.Load(Path.Combine(folder, "BadScript-response.xml")).Root;
            // The response repeats the request's JobItem, here named Scripted JobItem.
            Assert.Equal("Scripted JobItem", (string)response.Element("JobRequest").Element("JobItem").Attribute("name"));
            XElement error = response.Element("JobResult").Element("RuntimeErrors").Elements("RuntimeError").Single();
            Assert.Equal("Compiler Error", (string)error.Attribute("token"));
            Assert.Equal("-2147467259", (string)error.Attribute("code"));
            // The compiler's error id goes in Operation and the line it points at in Parameter.
            Assert.Equal("CS0029", (string)error.Element("Operation"));
            Assert.Equal("Line: 6", (string)error.Element("Parameter"));
            Assert.Contains("string", (string)error.Element("Description"));
        }

        [Fact]
        public void CustomJobItemWithoutItsResponseFileOrDocumentReportsTheError()
        {
            // no OutputXML: the parameter is not optional, and there is no response
            var item = new CustomJobItemCS.CustomJobItem { XElement = XElement.Parse("<JobItem><Words><Word value=\"a\"/></Words></JobItem>") };
            // Run fails on the mandatory OutputXML value. GetResult then gives the same code
            // ParameterNotOptionalException carries in the last test, and no response file.
            item.Run(null, null);
            item.GetResult(out int error, out int[] hresults, out string[,] errors, out string response);
            Assert.Equal(unchecked((int)0x8002000F), error);
            Assert.Null(response);

            // no document: the exception goes into the response, after the request
            string file = Path.Combine(Path.GetTempPath(), "jobitem-fatal-" + Guid.NewGuid().ToString("N") + ".xml");
            // OutputXML now names a temp file, and with a null document Run hits a
            // NullReferenceException.
            XElement request = XElement.Parse("<JobItem name=\"words\"><Words><Word value=\"a\"/></Words><OutputXML type=\"string\" value=\"" + file + "\"/></JobItem>");
            item = new CustomJobItemCS.CustomJobItem { XElement = request };
            bool done = false;
            // Done must still be raised when Run fails.
            item.Done += () => done = true;
            item.Run(null, null);
            Assert.True(done);
            item.GetResult(out error, out hresults, out errors, out response);
            Assert.Equal(file, response);
            // The error is the HResult of the exception Run hit.
            Assert.Equal(new NullReferenceException().HResult, error);
            XDocument doc = XDocument.Load(file);
            // The response begins with a comment, followed by a root holding JobRequest and then
            // JobResult, and JobRequest holds the request element unchanged.
            Assert.Equal("This is the response from \"CustomJobItem\" job item.", ((XComment)doc.FirstNode).Value);
            Assert.Equal(new[] { "JobRequest", "JobResult" }, doc.Root.Elements().Select(e => e.Name.LocalName));
            Assert.True(XNode.DeepEquals(request, doc.Root.Element("JobRequest").Element("JobItem")));
            XElement fatal = doc.Root.Element("JobResult").Element("RuntimeErrors").Elements("RuntimeError").Single();
            Assert.Equal("Fatal Error", (string)fatal.Attribute("token"));
            // The fatal entry's code matches GetResult's error, and Operation names the method
            // that failed.
            Assert.Equal(error.ToString(), (string)fatal.Attribute("code"));
            Assert.StartsWith("Object reference not set to an instance of an object", (string)fatal.Element("Description"));
            Assert.Equal("Run", (string)fatal.Element("Operation"));
            Assert.NotNull(fatal.Element("Parameter"));
        }

        /// <summary>
        /// Minimal JobItem whose events accept and drop handlers and whose other members do
        /// nothing, so that only XElement and GetValue are exercised; Get passes its arguments
        /// straight to GetValue.
        /// </summary>
        private class Probe : JobItem
        {
            public override event NewObjectDelegate NewObject { add { } remove { } }
            public override event DoneDelegate Done { add { } remove { } }
            public override event ProgressDelegate Progress { add { } remove { } }
            public override event NeedResultDelegate NeedResult { add { } remove { } }
            public override event NeedParentDelegate NeedParent { add { } remove { } }
            public override event NeedDelegateDelegate NeedDelegate { add { } remove { } }
            public override void GetResult(out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile) { throw new NotSupportedException(); }
            public override void Ping(bool KickIdle, int TimeOutMilSec) { }
            public override void Run() { }
            public T Get<T>(string xpath, bool mandatory, T defaultvalue) { return GetValue(xpath, mandatory, defaultvalue); }
        }

        [Fact]
        public void GetValueConvertsTheValueAndRefusesAMissingMandatoryOne()
        {
            var probe = new Probe { XElement = XElement.Parse("<JobItem debug=\"true\"><Count type=\"integer\" value=\"42\"/><Empty type=\"string\" value=\"\"/></JobItem>") };
            // type="integer" turns the text into 42, and an attribute path reads debug as a bool.
            Assert.Equal(42, probe.Get(".//Count", true, 0));
            Assert.True(probe.Get("./@debug", true, false));
            // A missing non-mandatory value gives the default, and an empty value counts as
            // missing.
            Assert.Equal(7, probe.Get(".//Missing", false, 7));
            Assert.Equal("none", probe.Get(".//Empty", false, "none"));
            // A missing or empty mandatory value throws ParameterNotOptionalException carrying the
            // same code CustomJobItem reported above.
            var missing = Assert.Throws<ParameterNotOptionalException>(() => probe.Get<string>(".//Missing", true, null));
            Assert.Equal(unchecked((int)0x8002000F), missing.HResult);
            Assert.Throws<ParameterNotOptionalException>(() => probe.Get<string>(".//Empty", true, null));
        }
    }
}
