/*
 * Runs sample 1 through ISAppRunner and checks the version and module lines it logs. It then
 * checks that Engine.Init refuses both a licence key and a licence file.
 */
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>ISAppCSharp71's samples through RecSampleFactory and Do() with the real Form1, on the IproPlus stand-in.</summary>
    public class ISAppSamplesTests
    {
        [Fact]
        public void Sample01_ReportsTheEngineVersionAndModules()
        {
            var lines = ISAppRunner.Run(1);
            Assert.Contains("Api > Capture SDK version number = 2200", lines);
            Assert.Contains(lines, l => l.StartsWith("Loop> Module = INFO_OMR, 2200, MODULE_OK"));
            Assert.DoesNotContain(lines, l => l.StartsWith("Err >"));
        }

        [Fact]
        public void EngineInit_RefusesALicenceKeyOrFile()
        {
            using (Engine engine = new Engine())
            {
                // Each Init call is wrapped in its own Assert.Throws, so the first refusal does
                // not stop the second attempt on the same engine.
                COMException key = Assert.Throws<COMException>(() => engine.Init("OmniPage", "CSDK22", "", "0123-4567-89AB"));
                COMException file = Assert.Throws<COMException>(() => engine.Init("OmniPage", "CSDK22", "licence.lcxz", ""));
                Assert.Equal(unchecked((int)0x8004C413), key.ErrorCode);   // API_LICENSE_ERR
                Assert.Equal(unchecked((int)0x8004C413), file.ErrorCode);
            }
        }
    }
}
