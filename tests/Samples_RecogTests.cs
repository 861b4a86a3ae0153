/*
 * Runs the recognition samples through SampleRunner, then checks the text files, zone files and
 * API log each one writes. It also drives the engine directly to test zone filters, the dictionary
 * flag on recognised letters and code-page conversion. Every test that calls Engine.Init ends with
 * Engine.ForceQuit in a finally block, so a failed assertion still shuts the engine down before
 * the next test starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>Samples 023-032, 034, 035 and 040-043, 049 of CSObjectsSamplesFWK (zones and tables, spell checking and
    /// user dictionaries, code pages, lists, handprint, check boxes, bar codes, 3D deskew), each run as its Run! button
    /// runs it, output checked; and the rules of zones, the checking subsystem and code pages that no sample shows.</summary>
    public class Samples_RecogTests
    {
        /// <summary>
        /// Flag bit tested against LETTER.info. A letter counts as part of a dictionary word when
        /// this bit is set after recognition.
        /// </summary>
        private const uint RR_DICTIONARY_WORD = 0x40000000;

        private static string Text(string file) => File.ReadAllText(file);

        /// <summary>
        /// Splits the recorded API log on '\n' so that tests can compare whole lines exactly rather
        /// than search for substrings.
        /// </summary>
        private static string[] Lines(RecordingLogger log) => log.Api.ToString().Split('\n');

        [Fact]
        public void Sample023SavesTheLocatedZonesAndRecognisesTheLoadedOnes()
        {
            SampleRunner.Run(23, out string output);
            // The saved zone file must hold at least two lines marked WT_FLOW, one for each
            // located text zone.
            Assert.True(File.ReadAllLines(output + "SAMPLE1.ZON").Count(l => l.Contains("WT_FLOW")) >= 2);
            string text = Text(output + "SAMPLE23.TXT");
            Assert.Contains("quick brown fox", text);
            Assert.Contains("right column answers", text);
            // The left column's text must be absent, which shows that only the zones loaded from
            // the file were recognised.
            Assert.DoesNotContain("left column holds", text);
        }

        [Fact]
        public void Sample024ReportsTheLocatedZones()
        {
            string api = SampleRunner.Run(24, out _).Api.ToString();
            // Accepts any zone count from 3 to 9, because the exact number depends on page layout.
            Assert.Matches(@"Number of zones = [3-9]", api);
            Assert.Contains("Zone filter             = FILTER_DEFAULT", api);
        }

        [Fact]
        public void Sample025InsertsUpdatesAndDeletesZonesWithoutError()
        {
            RecordingLogger log = SampleRunner.Run(25, out _);
            // An empty error log is the pass condition, since this sample prints nothing else that
            // can be checked.
            Assert.Equal("", log.Err.ToString());
            Assert.Contains("Delete a zone from the zone list", log.All.ToString());
        }

        [Fact]
        public void Sample026And027RecogniseWithTheSpellCheckerOn()
        {
            SampleRunner.Run(26, out string output26);
            Assert.Contains("quick brown fox", Text(output26 + "SAMPLE26.TXT"));
            SampleRunner.Run(27, out string output27);
            Assert.Contains("second paragraph", Text(output27 + "SAMPLE27.TXT"));
        }

        [Fact]
        public void Sample028ListsModulesLanguagesCodePagesFormatsAndDictionariesOnce()
        {
            RecordingLogger log = SampleRunner.Run(28, out _);
            string[] lines = Lines(log);
            Assert.Equal("", log.Err.ToString());
            // The first INFO_BAR value must be nonzero with no leading zero, and the second must
            // be exactly 00000000.
            Assert.Matches(@"INFO_BAR = [1-9]\d*, 00000000", log.Api.ToString());
            //once among the languages, once among the dictionaries
            Assert.Equal(2, lines.Count(l => l == "English"));
            Assert.Equal(2, lines.Count(l => l == "German"));
            Assert.Contains("Code Page: Code Page 850", lines);
            Assert.Contains("Output text format: Converters.Text.Text", lines);
        }

        [Fact]
        public void Sample029WritesTheLettersInCodePage850()
        {
            SampleRunner.Run(29, out string output);
            // The '\n' between "Optical" and "character" checks that the line break from the page
            // survives in the code-page output.
            Assert.Contains("quick brown fox jumps over the lazy dog. Optical\ncharacter", Text(output + "SAMPLE29.TXT"));
        }

        [Fact]
        public void Sample030And040ReturnEarlyOffWindows()
        {
            // The whole output must be exactly this one line, so the samples write nothing else.
            Assert.Equal("Not ported\n", SampleRunner.Run(30, out _).All.ToString());
            Assert.Equal("Not ported\n", SampleRunner.Run(40, out _).All.ToString());
        }

        [Fact]
        public void Sample031ReadsTheHandPrintedCapitalsAndDigits()
        {
            SampleRunner.Run(31, out string output);
            string text = Text(output + "SAMPLE31.TXT");
            Assert.Contains("BERLIN", text);
            Assert.Contains("10115", text);
        }

        [Fact]
        public void Sample032SavesTheUserDictionaryAndRecognisesWithIt()
        {
            SampleRunner.Run(32, out string output);
            Assert.Contains("fella", File.ReadAllLines(output + "USERDICT.DIC"));
            Assert.Contains("Hey fella", Text(output + "SAMPLE32.TXT"));
        }

        [Fact]
        public void Sample034ReadsTheThreeCheckBoxes()
        {
            string[] lines = Lines(SampleRunner.Run(34, out _));
            // Only lines containing ": " are compared, and both their order and their YES/NO
            // values must match exactly.
            Assert.Equal(new[] { "Apple: YES", "Grape: NO", "Peach: YES" }, lines.Where(l => l.Contains(": ")));
        }

        [Fact]
        public void Sample035ReadsBothBarCodes()
        {
            RecordingLogger log = SampleRunner.Run(35, out string output);
            // The API log reports the full bar code value, while the text file is checked only for
            // its numeric part.
            Assert.Contains("** Recognized bar code : GALTARIX-0350036000291452 **", log.Api.ToString());
            Assert.Contains("0036000291452", Text(output + "barcode.txt"));
        }

        [Fact]
        public void Sample041StraightensTheCameraImageBeforeRecognition()
        {
            SampleRunner.Run(41, out string output);
            Assert.Contains("dewarping of the page needs to work", Text(output + "3D-DeskewOut.txt"));
            Engine.Init();
            try
            {
                using (SettingCollection settings = new SettingCollection())
                using (Page page = new Page(output + "3D-DeskewInp.tif", 0, settings))
                {
                    page.Recognize();
                    LETTER[] letters = page[IMAGEINDEX.II_CURRENT].GetLetters();
                    // Index of the first letter flagged as the last character of its line.
                    // Take(end + 1) then keeps exactly the first line.
                    int end = Array.FindIndex(letters, l => (l.makeup & LineEndTypes.BF_LASTCHAROFLINE) != 0);
                    // Letters with no ascender or descender all end on the baseline, so their
                    // bottoms (top + height) trace the line's shape.
                    int[] bottoms = letters.Take(end + 1).Where(l => "acemnorsuvwxz".IndexOf(l.code) >= 0).Select(l => l.top + l.height).ToArray();
                    //the first line of the input rises and falls by about 40 pixels
                    Assert.True(bottoms.Length > 20 && bottoms.Max() - bottoms.Min() < 12, string.Join(",", bottoms));
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }

        [Fact]
        public void Sample042ReadsTheEnglishAndTheGermanPageEachInItsLanguage()
        {
            SampleRunner.Run(42, out string output);
            // Both outputs are read as UTF-16 (Encoding.Unicode), which keeps the German umlauts
            // and ß intact.
            Assert.Contains("Two settings collections share", File.ReadAllText(output + "SAMPLE42_E.txt", Encoding.Unicode));
            Assert.Contains("Größe der Brücke über den Fluss", File.ReadAllText(output + "SAMPLE42_G.txt", Encoding.Unicode));
        }

        [Fact]
        public void Sample043ListsTheOutputFormats()
        {
            Assert.Contains("Format:Converters.Text.Text\n", SampleRunner.Run(43, out _).Api.ToString());
        }

        [Fact]
        public void Sample049ReadsTheTableCellByCell()
        {
            string api = SampleRunner.Run(49, out _).Api.ToString();
            Assert.Contains("Rows = 4, Columns = 3", api);
            // The position is matched loosely with (.*), while the cell text must end the line
            // exactly.
            Assert.Matches(@"Cell2: Position = \(.*\), Text = Quantity\n", api);
            Assert.Matches(@"Cell12: Position = \(.*\), Text = 5\.25\n", api);
        }

        [Fact]
        public void AZonesFilterLimitsWhatIsRead()
        {
            Engine.Init();
            try
            {
                using (SettingCollection settings = new SettingCollection())
                using (Page page = new Page(Path.Combine(SampleRunner.Inputs, "SAMPLE1.TIF"), 0, settings))
                {
                    ZONE zone = new ZONE();
                    // A band across the top of SAMPLE1.TIF. Index 0 in InsertInputZone becomes the
                    // zone number that the letters carry.
                    zone.rectBBox = new RECT(80, 90, 1620, 350);
                    // The flags combine, so only digits and capitals may be recognised inside this
                    // zone.
                    zone.filter = CHR_FILTER.FILTER_DIGIT | CHR_FILTER.FILTER_UPPERCASE;
                    page.UserZones.InsertInputZone(zone, 0);
                    page.Recognize();
                    // Only letters whose zone field is 0 are kept, so text from any automatically
                    // located zones does not count.
                    string text = new string(page[IMAGEINDEX.II_CURRENT].GetLetters().Where(l => l.zone == 0).Select(l => l.code).ToArray());
                    Assert.Contains("SDK", text);
                    // Any lowercase character here would mean the filter was ignored.
                    Assert.DoesNotContain(text, c => char.IsLower(c));
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }

        [Fact]
        public void TheSpellCheckerAcceptsTheWordsOfTheLanguageAndOfTheUserDictionary()
        {
            string dictionary = Path.Combine(Path.GetTempPath(), "csobjects-tests", "rules.dic");
            // Creates the temp folder, because Save needs the directory to exist.
            Directory.CreateDirectory(Path.GetDirectoryName(dictionary));
            Engine.Init();
            try
            {
                using (UserDictionary ud = new UserDictionary(null))
                {
                    // The dictionary is written as text and disposed before any page uses it.
                    ud.Add("fella", 0);
                    ud.Save(dictionary, UDSAVESTYLE.UDSS_TEXT);
                }
                using (SettingCollection settings = new SettingCollection())
                using (Page page = new Page(Path.Combine(SampleRunner.Inputs, "SAMPLE1.TIF"), 0, settings))
                {
                    settings.SpellLanguages.Spell = true;
                    //the letters of the words found in a dictionary, the others as '_'
                    Func<string> accepted = () =>
                    {
                        page.Recognize();
                        // Recognize runs again on every call, so each language or dictionary
                        // change made before the call takes effect. For example, "quick fella"
                        // gives "quick______" in English, with the space also shown as '_'.
                        return new string(page[IMAGEINDEX.II_CURRENT].GetLetters().Select(l => (l.info & (LETTERINFO)RR_DICTIONARY_WORD) != 0 ? l.code : '_').ToArray());
                    };
                    settings.SpellLanguages.Current = LANGUAGES.ENGLISH;
                    string english = accepted();
                    Assert.Contains("quick", english);
                    // In English alone, "fella" is not accepted because no user dictionary is set
                    // yet.
                    Assert.DoesNotContain("fella", english);
                    settings.UserDictionary = dictionary;
                    // LNG_NO turns the language dictionary off, so afterwards only the user
                    // dictionary can accept words. That is why "quick" must then be missing.
                    settings.SpellLanguages.Current = LANGUAGES.LNG_NO;
                    string user = accepted();
                    Assert.Contains("fella", user);
                    Assert.DoesNotContain("quick", user);
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }

        [Fact]
        public void ACodePageConversionGivesTheCodePagesByte()
        {
            Engine.Init();
            try
            {
                using (SettingCollection settings = new SettingCollection())
                {
                    settings.CodePages.Current = "Code Page 850";
                    // Starts as null and is filled by ConvertUnicodeToCodePage. The same array is
                    // passed again for the second code page.
                    byte[] bytes = null;
                    settings.CodePages.ConvertUnicodeToCodePage('ü', ref bytes);
                    // Only the first byte is compared. 'ü' is 0x81 in code page 850 and 0xFC in
                    // Windows ANSI.
                    Assert.Equal(new byte[] { 0x81 }, bytes.Take(1));
                    settings.CodePages.Current = "Windows ANSI";
                    settings.CodePages.ConvertUnicodeToCodePage('ü', ref bytes);
                    Assert.Equal(new byte[] { 0xFC }, bytes.Take(1));
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }
    }
}
