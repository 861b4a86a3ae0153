/*
 * Converts Sample41.xwf to workflow XML by running XWFToXML in-process through ProgramRunner, in
 * three ways: as it stands, with /P for parameters, and with /s for a settings file. It also runs
 * XWFToXML.exe under mono with a missing input file. Convert checks the fields shared by every
 * conversion, and each test checks what its option adds.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Galtarix.OmniPageCSDK.IproPlus;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>XWFToXML (023): Sample41.xwf converted to workflow XML as is, with parameters and with the settings of
    /// a settings file; a missing input file.</summary>
    public class XWFToXMLTests
    {
        private static readonly string Xwf = Path.Combine(SampleRunner.Inputs, "Sample41.xwf");

        private static XElement Convert(params string[] options)
        {
            string xml = Path.Combine(Path.GetTempPath(), "XWFToXML-test.xml");
            // Deletes the earlier output so that the existence check proves this run wrote the
            // file. The program's printed output serves as the failure message.
            File.Delete(xml);
            ProgramRunner.Run(Assembly.Load("XWFToXML"), out string output, new[] { "/i:" + Xwf, "/o:" + xml }.Concat(options).ToArray());
            Assert.True(File.Exists(xml), output);
            XElement item = XDocument.Load(xml).Root.Element("JobItem");
            Assert.Equal("{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}", (string)item.Attribute("clsid"));
            // The job type is one string of four operations joined by '|'.
            Assert.Equal("CWFF_LOADIMG|CWFF_RECOGNIZE|CWFF_PROOFREAD|CWFF_EXPORTDOC", (string)item.Element("Type").Attribute("value"));
            Assert.Equal("Converters.Text.PDF", (string)item.Element("Converter").Attribute("value"));
            return item;
        }

        [Fact]
        public void ConvertsTheWorkflowFileWithItsFilesAndLanguages()
        {
            XElement item = Convert();
            Assert.Equal(Path.Combine(SampleRunner.Inputs, "SAMPLE1.TIF"), (string)item.Element("Inputs").Element("Input").Attribute("value"));
            Assert.EndsWith("/OmniPage/CSDK22/SamplesOutput/ObjectsFWK/Sample41.pdf", (string)item.Element("Output").Attribute("value"));
            XElement languages = item.Element("Settings").Element("Setting");
            Assert.Equal("Kernel.Languages", (string)languages.Attribute("settingname"));
            Assert.Equal("English", (string)languages.Attribute("value"));
        }

        [Fact]
        public void ParametricTurnsInputAndOutputIntoParameters()
        {
            XElement item = Convert("/P");
            // With /P, the real paths are replaced by $inputfile1$ and $outputfile1$.
            Assert.Equal("$inputfile1$", (string)item.Element("Inputs").Element("Input").Attribute("value"));
            Assert.Equal("$outputfile1$", (string)item.Element("Output").Attribute("value"));
        }

        [Fact]
        public void SettingsFileAddsItsConverterPropertiesAndSettings()
        {
            try
            {
                XElement item = Convert("/s:" + Path.Combine(SampleRunner.Inputs, "XWFToXML.sts"));
                XElement property = item.Element("Converter").Element("Properties").Elements("Property").Single(p => (string)p.Attribute("propertyname") == "FillableForm");
                Assert.Equal(new[] { "FillableForm", "boolean", "True" }, property.Attributes().Select(a => a.Value));
                // The settings file's values appear in the last Settings element. Converter
                // settings go under Converter/Properties and must be absent there.
                XElement setting = item.Elements("Settings").Last().Elements("Setting").Single(s => (string)s.Attribute("settingname") == "Kernel.Img.Thumbnail.BitsPerPixel");
                Assert.Equal(new[] { "Kernel.Img.Thumbnail.BitsPerPixel", "integer", "8" }, setting.Attributes().Select(a => a.Value));
                Assert.DoesNotContain(item.Elements("Settings").Last().Elements("Setting"), s => ((string)s.Attribute("settingname")).StartsWith("Converters"));
            }
            finally
            {
                string defaults = Path.Combine(Path.GetTempPath(), "XWFToXML-defaults.sts");
                // Sets the two settings from XWFToXML.sts back to 0 and 24 through the engine's
                // setting manager, so the other tests here do not see True and 8.
                File.WriteAllText(defaults, "Converters.Text.PDF.FillableForm = 0\nKernel.Img.Thumbnail.BitsPerPixel = 24\n");
                IproPlus.JobDesign.BuiltIn.CSDK.CSDK.Engine.GetSettingManager(out SettingManager manager);
                using (manager)
                {
                    manager.Load(defaults);
                }
            }
        }

        [Fact]
        public void MissingInputFileIsReportedAndNothingWritten()
        {
            string xml = Path.Combine(Path.GetTempPath(), "XWFToXML-missing.xml");
            File.Delete(xml);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(XWFToXMLTests).Assembly.Location), "XWFToXML.exe");
            // Runs the real executable under mono with stdin and stdout redirected, so its output
            // can be read after it exits.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" /i:/no/such/Workflow.xwf /o:" + xml)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            using (Process p = Process.Start(start))
            {
                // Waits up to 60 s and kills the process if it has not exited, so the failed
                // assertion below does not leave it running.
                bool exited = p.WaitForExit(60000);
                if (!exited)
                    p.Kill();
                Assert.True(exited);
                string output = p.StandardOutput.ReadToEnd();
                Assert.Contains("/no/such/Workflow.xwf", output);
                Assert.Contains("Press any key!", output);
            }
            // With the input missing, no XML file may be written.
            Assert.False(File.Exists(xml));
        }
    }
}
