/*
 * Runs the scanning and document samples through SampleRunner and checks their images, text, RTF
 * and PDF output by header fields and content. It also drives the virtual scanner directly through
 * Scanners.Init with generated or redirected SCANNER.INI files, covering a missing feeder,
 * settings lookup order, an empty feeder and the wizard with red dropout. Tests that change HOME
 * or XDG_CONFIG_HOME restore the saved value in a finally block so later tests see the normal
 * environment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>Samples 017-022, 033, 036-039 and 044-050 of CSObjectsSamplesFWK (the virtual scanner, documents,
    /// Japanese, the workflow, the withdrawn ones), each run as its Run! button runs it, output checked; and the rules of
    /// the virtual scanner that no sample shows.</summary>
    public class Samples_ScanDocsTests
    {
        private static string Text(string file) => File.ReadAllText(file);

        [Fact]
        public void Sample017ListsTheVirtualScannerAndItsBed()
        {
            string api = SampleRunner.Run(17, out _).Api.ToString();
            Assert.Contains("Galtarix Virtual Scanner", api);
            Assert.Contains("Scanner manufacturer: Galtarix", api);
            Assert.Contains("Available scanning area = (8.500, 14.000) inch", api);
        }

        [Fact]
        public void Sample018ScansTheFlatbedSheetToBlackAndWhitePcx()
        {
            SampleRunner.Run(18, out string output);
            // The three values are width, height and bits per pixel. A value of 1 bit means black
            // and white.
            Assert.Equal(new[] { 1700, 1100, 1 }, SampleRunner.HeaderSize(output + "SCANNED.PCX"));
        }

        [Fact]
        public void Sample019RecognisesEveryFeederSheetToText()
        {
            SampleRunner.Run(19, out string output);
            string text = Text(output + "SAMPLE19.TXT");
            Assert.Contains("first sheet", text);
            Assert.Contains("second sheet", text);
        }

        [Fact]
        public void Sample020ScansGrayAt150Dpi()
        {
            SampleRunner.Run(20, out string output);
            // The first value is the page count, followed by width, height and bits per pixel. A
            // value of 8 bits means gray.
            Assert.Equal(new[] { 1, 850, 550, 8 }, SampleRunner.TiffInfo(output + "SCANNEDG.TIF").Take(4));
        }

        [Fact]
        public void Sample021FeedsEverySheetIntoOneMultipageTiff()
        {
            RecordingLogger log = SampleRunner.Run(21, out string output);
            // Two pages in one file, matching the two feeder sheets. After the last sheet the
            // sample must log the empty-feeder message.
            Assert.Equal(new[] { 2, 1700, 1100, 1 }, SampleRunner.TiffInfo(output + "SCANNED21.TIF").Take(4));
            Assert.Contains("ADF: Automatic Document Feeder is empty.", log.Api.ToString());
        }

        [Fact]
        public void Sample033ScansGrayFromTheFeeder()
        {
            SampleRunner.Run(33, out string output);
            Assert.Equal(new[] { 1, 1700, 1100, 8 }, SampleRunner.TiffInfo(output + "SCANNEDB.TIF").Take(4));
        }

        [Theory]
        [InlineData(22, "Not used sample\n")]
        [InlineData(36, "Scanning not supported on this platform\n")]
        [InlineData(37, "Withdrawn sample\n")]
        [InlineData(38, "Withdrawn sample\n")]
        [InlineData(39, "Not used sample\n")]
        [InlineData(47, "Not used sample\n")]
        public void WithdrawnUnusedAndWindowsOnlySamplesOnlySaySo(int number, string message)
        {
            RecordingLogger log = SampleRunner.Run(number, out string output);
            Assert.Equal(message, log.All.ToString());
            // Beyond its one message, each of these samples must leave its output folder empty.
            Assert.Empty(Directory.GetFileSystemEntries(output));
        }

        [Fact]
        public void Sample044SavesTheDocumentAndConvertsItToText()
        {
            RecordingLogger log = SampleRunner.Run(44, out string output);
            Assert.Contains("Number of pages=1", log.Api.ToString());
            // The saved document starts with a two-line header. "pages 1" shows that the
            // recognised page was stored with it.
            Assert.StartsWith("GALTARIX-STANDIN-DOCUMENT 1\npages 1\n", Text(output + "SAMPLE44.OPD"));
            Assert.Contains("quick brown fox", Text(output + "SAMPLE44.TXT"));
        }

        [Fact]
        public void Sample045ReopensTheDocumentAndDeletesItsPage()
        {
            RecordingLogger log = SampleRunner.Run(45, out string output);
            Assert.Contains("quick brown fox", Text(output + "SAMPLE45.TXT"));
            Assert.Equal(Text(output + "SAMPLE45.TXT"), Text(output + "SAMPLE45b.TXT"));
            // The page count drops from 1 to 0 after the delete, and the saved file's header
            // agrees.
            Assert.Contains("Number of pages=1\nNumber of pages=0\n", log.Api.ToString());
            Assert.StartsWith("GALTARIX-STANDIN-DOCUMENT 1\npages 0\n", Text(output + "SAMPLE45.OPD"));
        }

        [Fact]
        public void Sample046ConvertsTheDocumentToRtf()
        {
            SampleRunner.Run(46, out string output);
            string rtf = Text(output + "SAMPLE46.RTF");
            Assert.StartsWith("{\\rtf", rtf);
            Assert.Contains("quick brown fox", rtf);
        }

        [Fact]
        public void Sample048RunsTheWorkflowToItsDefaultPdf()
        {
            // A fresh home folder, deleted first so that no earlier PDF can satisfy the check.
            string home = Path.Combine(Path.GetTempPath(), "csobjects-tests", "home048");
            if (Directory.Exists(home))
                Directory.Delete(home, true);
            // Creates the folder under the temporary HOME where the workflow's default output path
            // resolves.
            string folder = Directory.CreateDirectory(Path.Combine(home, "OmniPage", "CSDK22", "SamplesOutput", "ObjectsFWK")).FullName;
            string saved = Environment.GetEnvironmentVariable("HOME");
            Environment.SetEnvironmentVariable("HOME", home);
            try
            {
                SampleRunner.Run(48, out _);
            }
            finally
            {
                // Restored even if the sample throws, so later tests see the real HOME.
                Environment.SetEnvironmentVariable("HOME", saved);
            }
            // Runs the external pdftotext tool with "-" as output, which writes the PDF's text to
            // standard output for reading here.
            Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + Path.Combine(folder, "Sample41.pdf") + "\" -")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            Assert.Contains("quick brown fox", text);
        }

        [Fact]
        public void Sample050RecognisesJapaneseToRtf()
        {
            SampleRunner.Run(50, out string output);
            string rtf = Text(output + "SAMPLE50.RTF");
            Assert.Contains("\\u26085?\\u26412?\\u-30050?", rtf);      // 日本語
            Assert.Contains("\\u26481?\\u20140?", rtf);                // 東京
        }

        /// <summary>Inits the scanning interface with a scanner settings file as given (SCINI_CURRENT); selects its scanner.</summary>
        private static Scanner InitScanner(string ini, SettingCollection settings)
        {
            // IntPtr.Zero is passed as the window handle. Each call replaces the scanner list that
            // new Scanners() then enumerates.
            Scanners.Init(IntPtr.Zero, ini, SCAN_INI.SCINI_CURRENT);
            // Returns the first scanner after giving it the settings and selecting it. It returns
            // null when the list is empty.
            foreach (Scanner scanner in new Scanners())
            {
                scanner.Settings = settings;
                scanner.Selected = true;
                return scanner;
            }
            return null;
        }

        private static string SettingsFile(string name, string content)
        {
            // One folder per name, so tests with different settings files do not overwrite each
            // other's SCANNER.INI.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "csobjects-tests", "scanner-" + name)).FullName;
            File.WriteAllText(Path.Combine(dir, "SCANNER.INI"), content);
            return Path.Combine(dir, "SCANNER.INI");
        }

        [Fact]
        public void NoFeederFolderInstallsNoScanner()
        {
            Engine.Init();
            try
            {
                using (SettingCollection settings = new SettingCollection())
                    Assert.Null(InitScanner(SettingsFile("none", "[Scanner]\n"), settings));
            }
            finally
            {
                Engine.ForceQuit();
            }
        }

        [Fact]
        public void TheUsersScannerSettingsComeBeforeTheEnginesDefault()
        {
            string config = Path.Combine(Path.GetTempPath(), "csobjects-tests", "config");
            Directory.CreateDirectory(Path.Combine(config, "Galtarix", "CSDK22"));
            // A user SCANNER.INI that sets up no scanner, placed under the redirected
            // XDG_CONFIG_HOME.
            File.WriteAllText(Path.Combine(config, "Galtarix", "CSDK22", "SCANNER.INI"), "; no scanner set up\n");
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Engine.Init();
            try
            {
                Scanners.Init(IntPtr.Zero, "SCANNER.INI", SCAN_INI.SCINI_APPDATA);
                // SCINI_APPDATA reads the user file, which defines no scanner, so the count is 0.
                Assert.Equal(0, new Scanners().Count);
                Scanners.Init(IntPtr.Zero, "SCANNER.INI", SCAN_INI.SCINI_INSTALL);
                // SCINI_INSTALL reads the installed file instead, which gives the one virtual
                // scanner.
                Assert.Equal(1, new Scanners().Count);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                Engine.ForceQuit();
            }
        }

        [Fact]
        public void AnEmptyFeederSaysSoAndGivesNoPage()
        {
            string feeder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "csobjects-tests", "empty-feeder")).FullName;
            Engine.Init();
            try
            {
                using (SettingCollection settings = new SettingCollection())
                {
                    Scanner scanner = InitScanner(SettingsFile("empty", "[Scanner]\nFeeder=" + feeder + "\n"), settings);
                    // The feeder folder exists but holds no sheets, so the status already reports
                    // the feeder empty before any scan.
                    Assert.Equal(RSDAS.RSDAS_ADF_EMPTY, scanner.ADFStatus);
                    scanner.PaperSource = RSDPS.RSDPS_ADF;
                    // Building a page from a scanner with an empty feeder throws and gives no
                    // page. The error code is RSD_NOPAPER.
                    CSDKException error = Assert.Throws<CSDKException>(() => new Page(scanner));
                    Assert.Equal(RECERR.RSD_NOPAPER, error.Code);
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }

        [Fact]
        public void TheWizardSelectsTheVirtualScannerAndTheRedDropoutLeavesTheRedStampOut()
        {
            Engine.Init(null, null, true);
            try
            {
                Scanners.Init(IntPtr.Zero, "SCANNER.INI", SCAN_INI.SCINI_INSTALL);
                Scanners scanners = new Scanners();
                // The wizard with "Galtarix" must leave the scanner selected, and this is checked
                // inside the loop.
                scanners.ScannerWizard(IntPtr.Zero, "Galtarix");
                using (SettingCollection settings = new SettingCollection())
                {
                    foreach (Scanner scanner in scanners)
                    {
                        scanner.Settings = settings;
                        Assert.True(scanner.Selected);
                        scanner.PaperSource = RSDPS.RSDPS_FLATBED;
                        // Flatbed scanning gives only the first sheet. Red dropout removes red
                        // print, so the red "DRAFT" stamp must not be recognised.
                        scanner.DropoutColor = RSDLC.RSDLC_RED;
                    }
                    string file = Path.Combine(Path.GetTempPath(), "csobjects-tests", "dropout.txt");
                    settings.OutputFormats.Current = "Converters.Text.Text";
                    // Scans and recognises through the selected scanner, writing text to the given
                    // file.
                    settings.ProcessPages(file, null);
                    string text = Text(file);
                    Assert.Contains("first sheet", text);
                    Assert.DoesNotContain("DRAFT", text);
                    Assert.DoesNotContain("second sheet", text);
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }
    }
}
