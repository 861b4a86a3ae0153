/*
 * Checks two rules of the Objects layer. A failing call throws a CSDKException while a warning is
 * only recorded in Engine.RECERR, and saving a SettingCollection writes a changed setting but
 * leaves out an untouched one. xUnit creates a new instance for each test, so every test gets its
 * own Engine.Init and ForceQuit.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>The rules of the Objects layer that every sample rests on: errors throw, warnings are kept,
    /// changed settings are saved.</summary>
    public class ObjectsRulesTests : IDisposable
    {
        public ObjectsRulesTests() { Engine.Init(); }

        public void Dispose() { Engine.ForceQuit(); }

        [Fact]
        public void AnErrorThrowsWithItsCodeAndAWarningIsOnlyKept()
        {
            // Opening a page from a missing file throws, and its code also stays in Engine.RECERR.
            CSDKException error = Assert.Throws<CSDKException>(() => new Page(Path.Combine(Path.GetTempPath(), "no-such-page.tif"), 0));
            Assert.Equal(RECERR.FILE_NOTFOUND_ERR, error.Code);
            Assert.Equal(RECERR.FILE_NOTFOUND_ERR, Engine.RECERR);

            // A warning code passes Check without throwing but is still recorded.
            CSDKException.Check(RECERR.API_INIT_WARN);
            Assert.Equal(RECERR.API_INIT_WARN, Engine.RECERR);
        }

        [Fact]
        public void SavedSettingsHoldTheChangedValues()
        {
            string file = Path.Combine(Path.GetTempPath(), "objects-rules.sts");
            using (SettingCollection settings = new SettingCollection())
            {
                // Only FilterPlus changes, so the untouched Threshold must not appear in the file.
                settings.FilterPlus = "#+-";
                ((SettingNode)settings).Save(file, false, false);
            }
            string saved = File.ReadAllText(file);
            Assert.Contains("Kernel.Chr.FilterPlus", saved);
            Assert.Contains("#+-", saved);
            Assert.DoesNotContain("Kernel.Img.Threshold", saved);
        }
    }
}
