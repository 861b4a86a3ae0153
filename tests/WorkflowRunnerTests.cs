using System.IO;
using System.Reflection;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    public class WorkflowRunnerTests
    {
        public static readonly object[][] Runners =
        {
            new object[] { "IWR" },
            new object[] { "IWR_InProcCore" },
        };

        [Theory, MemberData(nameof(Runners))]
        public void NoArgumentsPrintUsageAndExitMinusOne(string runner)
        {
            int rc = ProgramRunner.Run(Assembly.Load(runner), out string output);
            Assert.Equal(-1, rc);
            Assert.Contains("Usage:", output);
            Assert.Contains("Timeout: /t:n (default: 3600 seconds)", output);
        }

        [Theory, MemberData(nameof(Runners))]
        public void MissingWorkflowFileExitsMinusTwo(string runner)
        {
            int rc = ProgramRunner.Run(Assembly.Load(runner), out string output, Path.Combine(Path.GetTempPath(), "no-such-workflow.xml"));
            Assert.Equal(-2, rc);
            Assert.Contains("No IWR workflow file specified", output);
        }

        [Theory, MemberData(nameof(Runners))]
        public void ArgumentShorterThanThreeCharactersIsAResolvingError(string runner)
        {
            string xml = Path.Combine(Path.GetTempPath(), "iwr-short-arg.xml");
            File.WriteAllText(xml, "<Workflow><JobItem><Inputs><Input type=\"string\" value=\"$inputfile1$\"/></Inputs></JobItem></Workflow>");
            int rc = ProgramRunner.Run(Assembly.Load(runner), out string output, xml, "/i");
            Assert.Equal(-3, rc);
            Assert.Contains("Workflow XML filename resolving error", output);
        }
    }
}
