/*
 * Runs two workflow runner assemblies in-process through ProgramRunner and checks their exit
 * codes, printed output and the response XML they write. Most tests are theories that run once per
 * entry in Runners, so both runners must behave the same way. The timeout case runs only "IWR".
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    public class WorkflowRunnerTests
    {
        /// <summary>
        /// Assembly names passed to Assembly.Load. Each theory row runs one runner.
        /// </summary>
        public static readonly object[][] Runners =
        {
            new object[] { "IWR" },
            new object[] { "IWR_InProcCore" },
        };

        [Theory, MemberData(nameof(Runners))]
        public void NoArgumentsPrintUsageAndExitMinusOne(string runner)
        {
            int rc = ProgramRunner.Run(Assembly.Load(runner), out string output);
            // No arguments give exit code -1 after the usage text, including the default timeout.
            Assert.Equal(-1, rc);
            Assert.Contains("Usage:", output);
            Assert.Contains("Timeout: /t:n (default: 3600 seconds)", output);
        }

        [Theory, MemberData(nameof(Runners))]
        public void MissingWorkflowFileExitsMinusTwo(string runner)
        {
            int rc = ProgramRunner.Run(Assembly.Load(runner), out string output, Path.Combine(Path.GetTempPath(), "no-such-workflow.xml"));
            // A workflow path that does not exist gives -2.
            Assert.Equal(-2, rc);
            Assert.Contains("No IWR workflow file specified", output);
        }

        [Theory, MemberData(nameof(Runners))]
        public void ArgumentShorterThanThreeCharactersIsAResolvingError(string runner)
        {
            string xml = Path.Combine(Path.GetTempPath(), "iwr-short-arg.xml");
            // The workflow refers to $inputfile1$. The bare "/i" argument below has no value to
            // substitute for it.
            File.WriteAllText(xml, "<Workflow><JobItem><Inputs><Input type=\"string\" value=\"$inputfile1$\"/></Inputs></JobItem></Workflow>");
            int rc = ProgramRunner.Run(Assembly.Load(runner), out string output, xml, "/i");
            // "/i" is shorter than three characters, so the placeholder cannot be resolved and the
            // exit code is -3.
            Assert.Equal(-3, rc);
            Assert.Contains("Workflow XML filename resolving error", output);
        }

        private static readonly string Workflow = Path.Combine(SampleRunner.Inputs, "IWR_Workflow.xml");

        /// <summary>Runs the example workflow (Samples/Inputs/IWR_Workflow.xml) on an input; out.rtf and response.xml in a fresh folder.</summary>
        private static int RunExample(string runner, string input, out string printed, out string response)
        {
            string dir = Path.Combine(Path.GetTempPath(), "iwr-tests", runner);
            // Deletes any earlier run so that an old out.rtf or response.xml cannot satisfy the
            // checks.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            response = Path.Combine(dir, "response.xml");
            // Uses /i for input, /o for the RTF output, /x for the response XML and /t:120 as the
            // timeout in seconds.
            return ProgramRunner.Run(Assembly.Load(runner), out printed, Workflow, "/i:" + Path.Combine(SampleRunner.Inputs, input),
                "/o:" + Path.Combine(dir, "out.rtf"), "/x:" + response, "/t:120");
        }

        [Theory, MemberData(nameof(Runners))]
        public void ExampleWorkflowRecognisesThePagesFromAZeroBasedStartIntoRtfAndWritesTheResponse(string runner)
        {
            // "<1:1>" selects pages from a zero-based start, so it picks only the second of the
            // three pages.
            int rc = RunExample(runner, "SAMPLEM.TIF<1:1>", out string output, out string response);
            Assert.Equal(0, rc);
            Assert.Contains("  <1:1>", output);
            Assert.Contains("StartError: 0", output);
            Assert.Contains("RuntimeErrors:   OK", output);
            string rtf = File.ReadAllText(Path.Combine(Path.GetDirectoryName(response), "out.rtf"));
            Assert.StartsWith("{\\rtf1", rtf);
            Assert.Contains("Page two of three.", rtf);
            Assert.DoesNotContain("Page one", rtf);
            Assert.DoesNotContain("Page three", rtf);
            XElement job = XElement.Load(response);
            Assert.Empty(job.Element("JobResult").Element("RuntimeErrors").Elements());
            XElement item = job.Element("JobRequest").Element("JobItem");
            Assert.Equal(response, (string)item.Element("OutputXML").Attribute("value"));
            XElement input = item.Element("Inputs").Element("Input");
            // The response stores the file path without its page range suffix, and the page list
            // separately as one Page with value "1".
            Assert.Equal(Path.Combine(SampleRunner.Inputs, "SAMPLEM.TIF"), (string)input.Attribute("value"));
            Assert.Equal(new[] { "1" }, input.Element("Pages").Elements("Page").Select(p => (string)p.Attribute("value")));
        }

        [Fact]
        public void IwrTimeoutIsAnExecutionError()
        {
            string dir = Path.Combine(Path.GetTempPath(), "iwr-tests", "timeout");
            Directory.CreateDirectory(dir);
            string response = Path.Combine(dir, "response.xml");
            // Removes the response first, so the wait loop below sees only the file this run
            // writes.
            File.Delete(response);
            int rc = ProgramRunner.Run(Assembly.Load("IWR"), out string output, Workflow, "/i:" + Path.Combine(SampleRunner.Inputs, "SAMPLE1.TIF"),
                "/o:" + Path.Combine(dir, "out.rtf"), "/x:" + response, "/t:0");
            // With /t:0 the wait times out at once. The exit code is -5, and "Workflow done." is
            // never printed.
            Assert.Equal(-5, rc);
            Assert.Contains("System.TimeoutException", output);
            Assert.DoesNotContain("Workflow done.", output);
            // the service goes on with the run: let it end before the next test
            for (int i = 0; i < 1200 && !File.Exists(response); i++)
                System.Threading.Thread.Sleep(100);
        }

        [Theory, MemberData(nameof(Runners))]
        public void MissingInputFileIsARuntimeErrorAndTheExitCode(string runner)
        {
            int rc = RunExample(runner, "NO_SUCH_PAGE.TIF", out string output, out string response);
            // The exit code is the runtime error code itself. As a signed int, 0x8004C104 prints
            // as -2147172092, as checked below.
            Assert.Equal(unchecked((int)0x8004C104), rc);       // FILE_NOTFOUND_ERR
            Assert.Contains("Job: 0. -2147172092", output);
            Assert.Contains("image file not found: " + Path.Combine(SampleRunner.Inputs, "NO_SUCH_PAGE.TIF"), output);
            XElement error = XElement.Load(response).Element("JobResult").Element("RuntimeErrors").Element("RuntimeError");
            Assert.Equal("FILE_NOTFOUND_ERR", (string)error.Attribute("token"));
            Assert.Equal("CWFF_LOADIMG", (string)error.Element("Operation"));
            // No RTF is written when loading the image fails.
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(response), "out.rtf")));
        }
    }
}
