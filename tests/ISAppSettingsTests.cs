/*
 * Runs numbered samples through ISAppRunner and checks what they log and write, then drives the
 * engine directly to pin down two behaviours the samples rely on. Each sample test takes the path
 * of the sample's output file from ISAppRunner.Fresh and runs the sample by number. It then
 * inspects the returned log lines, which are prefixed by kind ("Err >", "Api >", "Lst >",
 * "Loop>"), and reads that file. The direct tests share NewEngine, a new document, a synchronous
 * bitmap-to-text workflow and the Inputs folder. AddressIsCertain compares a word's certainty with
 * and without a regular-expression user dictionary, and RecogniseCards routes every checked word
 * through a caller-supplied verdict.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Galtarix.OmniPageCSDK.IproPlus;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>ISAppCSharp71's samples of settings, checking, user dictionaries, OMR, bar codes, MICR, form templates and
    /// tables (25-43) through RecSampleFactory and Do() with the real Form1, on the IproPlus stand-in; and the rules
    /// they rest on: settings files keep typed values, the user-written check changes the recognised word.</summary>
    public class ISAppSettingsTests
    {
        /// <summary>
        /// Resolves to Samples/Inputs one level above the application's base directory; the direct
        /// tests take MAILADDR.TIF and UWCB.TIF from here.
        /// </summary>
        static string Inputs => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Samples", "Inputs"));

        [Fact]
        public void Sample25_RecognisesSample1WithSpellChecking()
        {
            string output = ISAppRunner.Fresh("SAMPLE25.TXT");
            var lines = ISAppRunner.Run(25);
            // Any line logged as an error fails the test, even when the text comes out right.
            Assert.DoesNotContain(lines, l => l.StartsWith("Err >"));
            Assert.Contains("The quick brown fox jumps over the lazy dog.", File.ReadAllText(output));
        }

        [Fact]
        public void Sample26_WritesTheCheckedTextAsXml()
        {
            string output = ISAppRunner.Fresh("SAMPLE26.XML");
            ISAppRunner.Run(26);
            string xml = File.ReadAllText(output);
            Assert.StartsWith("<?xml", xml);
            Assert.Contains("fox", xml);
        }

        [Fact]
        public void Sample27_ListsModulesLanguagesConvertersAndSpellDictionaries()
        {
            var lines = ISAppRunner.Run(27);
            // The HNR module line must be present, and its value must not begin with "0,", so a
            // listed module that reports zero fails the test.
            Assert.Contains(lines, l => l.StartsWith("Loop> Module_INFO_HNR = ") && !l.StartsWith("Loop> Module_INFO_HNR = 0,"));
            Assert.Contains("Lst > File Format: Text(txt)  Name: Converters.Text.Text", lines);
            // Finds the header of the spell-dictionary list; the first entry after it must be
            // LANG_ENG. If the header were absent, IndexOf gives -1 and lines[0] would be compared
            // instead, which still fails.
            int spell = lines.IndexOf("INF > List of available language dictionaries -- Engine.SpellLanguages");
            Assert.Equal("Lst > LANG_ENG", lines[spell + 1]);
        }

        [Fact]
        public void Sample29_ReadsTheHandPrintedNumerals()
        {
            string output = ISAppRunner.Fresh("SAMPLE29.TXT");
            ISAppRunner.Run(29);
            // Only the digit characters are kept, so spaces and line breaks between the numerals
            // do not matter; all 18 digits must come out in this order.
            Assert.Equal("403718295604718329", new string(File.ReadAllText(output).Where(char.IsDigit).ToArray()));
        }

        [Fact]
        public void Sample30_ReadsTheHandwrittenZone()
        {
            string output = ISAppRunner.Fresh("SAMPLE30.TXT");
            ISAppRunner.Run(30);
            string text = File.ReadAllText(output);
            Assert.Contains("BERLIN", text);
            Assert.Contains("10115", text);
        }

        [Fact]
        public void Sample31_RecognisesWithTheDocumentsUserDictionary()
        {
            string output = ISAppRunner.Fresh("SAMPLE31.TXT");
            var lines = ISAppRunner.Run(31);
            Assert.DoesNotContain(lines, l => l.StartsWith("Err >"));
            Assert.Contains("Hey fella", File.ReadAllText(output));
        }

        [Fact]
        public void Sample33_TellsFilledAndEmptyCheckBoxes()
        {
            var lines = ISAppRunner.Run(33);
            // Each check box is reported on its own Loop line; Grape is the one expected to be
            // empty.
            Assert.Contains("Loop> Apple: YES", lines);
            Assert.Contains("Loop> Grape: NO", lines);
            Assert.Contains("Loop> Peach: YES", lines);
        }

        [Fact]
        public void Sample34_ListsTheBarcodeTypesAndReadsWithTheChosenOnes()
        {
            var lines = ISAppRunner.Run(34);
            Assert.Contains("Loop> Bar code type \"C128\" is ENABLED.", lines);
            // it enables C39_EXT and UPC_A: of MIXED.TIF's Code 128 and EAN-13 0036000291452 only the latter is read, as UPC-A
            Assert.Contains("Api > ** Recognized bar code : 036000291452 **", lines);
        }

        [Fact]
        public void Sample36_RecognisesTheMailAddresses()
        {
            string output = ISAppRunner.Fresh("MAILADDR.TXT");
            ISAppRunner.Run(36);
            // AddressIsCertain below reads the same MAILADDR.TIF directly, with and without a user
            // dictionary.
            Assert.Contains("john.smith@example.com", File.ReadAllText(output));
        }

        [Fact]
        public void Sample37_UserCheckRejectsTheNumbersFailingTheLuhnCheck()
        {
            string output = ISAppRunner.Fresh("UWCB.TXT");
            var lines = ISAppRunner.Run(37);
            // The log shows the zone's raw content before the check. The file must then hold the
            // other number as read, and eleven tildes (one per digit of 79927398710) where the
            // rejected number was.
            Assert.Contains("Api > Content of the zone:1 is 79927398710", lines);
            string text = File.ReadAllText(output);
            Assert.Contains("4539578763621486", text);
            Assert.DoesNotContain("79927398710", text);
            Assert.Contains("~~~~~~~~~~~", text);
        }

        [Fact]
        public void Sample38_ReadsTheMicrLineThroughTheZoneTemplate()
        {
            string output = ISAppRunner.Fresh("MICR_SAMPLE.TXT");
            ISAppRunner.Run(38);
            // The output is read as UTF-16 (Encoding.Unicode); Trim drops a leading BOM character
            // and any surrounding newlines or spaces before the exact comparison.
            string text = File.ReadAllText(output, Encoding.Unicode);
            Assert.Equal("021000021 1234567890 1234", text.Trim('\uFEFF', '\n', ' '));
        }

        [Fact]
        public void Sample39_AppliesTheMastersFormTemplateToTheFilledForm()
        {
            string output = ISAppRunner.Fresh("SAMPLE39.TXT");
            var lines = ISAppRunner.Run(39);
            // The zone line must both start with this text and contain the name somewhere after
            // it.
            Assert.Contains(lines, l => l.StartsWith("Api > The content of OCR Zone #2 is: ") && l.Contains("Peter Miller"));
            Assert.Contains("Boston", File.ReadAllText(output));
        }

        [Fact]
        public void Sample42_FindsTheTableCellsAndTheirText()
        {
            var lines = ISAppRunner.Run(42);
            Assert.Contains(lines, l => l.Contains("Rows = 4, Columns = 3"));
            // Position is read as l, t, w, h; one cell holding a word and one holding a number
            // check both where cells land and the text each one gets.
            Assert.Contains("Lst > Cell04: Position = (l=0, t=1, w=1, h=1), Text = Apples", lines);
            Assert.Contains("Lst > Cell12: Position = (l=2, t=3, w=1, h=1), Text = 5.25", lines);
        }

        [Fact]
        public void Sample43_SavesAndReloadsItsSettings()
        {
            string output = ISAppRunner.Fresh("SAMPLE43.STS");
            var lines = ISAppRunner.Run(43);
            // The saved file must hold the enum setting by its symbolic name, Wednesday, rather
            // than as a number.
            Assert.Contains("SampleApp.MyEnuSettings.Enum1 = Wednesday", File.ReadAllLines(output));
            int reload = lines.IndexOf("INF > Reloading settings from external file -- SettingManager.Load");
            // The symbolic value of Long1 is expected exactly two log lines after the reload
            // header.
            Assert.Equal("Api > 'SampleApp.MyIntSettings.Long1' symbolic value = '15'", lines[reload + 2]);
            Assert.Contains("Api > 'SampleApp.MyStrSettings.String1' has value = 'Changed Value'", lines);
            Assert.Contains("Api > Copied setting 'SampleApp.MyStrSettings.String2' has value = 'Value for copying'", lines);
        }

        /// <summary>
        /// Each direct test gets its own engine, initialised with the same four strings and
        /// disposed by the caller's using block.
        /// </summary>
        static Engine NewEngine()
        {
            Engine engine = new Engine();
            engine.Init("OmniPage", "CSDK22", "", "");
            return engine;
        }

        /// <summary>
        /// Returns whether the word holding the first '@' recognised on MAILADDR.TIF is marked
        /// certain. Check is on and SpellLanguage is LANG_NO in both runs, so the user dictionary
        /// is the only difference between them.
        /// </summary>
        static bool AddressIsCertain(bool withDictionary)
        {
            using (Engine engine = NewEngine())
            {
                Documents documents;
                engine.GetDocuments(out documents);
                Document document;
                documents.Add(out document);
                document.Check = true;
                document.SpellLanguage = LANGUAGES.LANG_NO;
                if (withDictionary)
                {
                    UDManager manager = null;
                    engine.GetUDManager(ref manager);
                    manager.Create();
                    UDSections sections = null;
                    manager.GetUDSections(ref sections);
                    UDSection section = null;
                    sections.Add("SectionA", ref section);
                    UDItems items = null;
                    section.GetUDItems(ref items);
                    UDItem item = null;
                    items.Add(".*@.*\\.(com|org|gov)", ITEMATTRIBUTE.IATTR_REGEXP, ref item);
                    manager.SaveAs("ADDR.DIC", document);
                    manager.Close();
                    document.SetUserDictionary("ADDR.DIC", true);
                }
                WFHandler wf;
                document.GetWFHandler(out wf);
                wf.CreateWF((int)IWFTYPE.IWFT_BITMAP_TO_TEXT, null, null);
                wf.AddWFInput(Path.Combine(Inputs, "MAILADDR.TIF"), null);
                WFProcInfo info = null;
                // The workflow runs synchronously, so the active page is complete when
                // StartWorkflow returns.
                wf.StartWorkflow(true, WFPROCMODE.WFPROCMODE_SYNC, ref info);
                Page page = null;
                document.GetActivePage(ref page);
                // First throws if no '@' was recognised, which fails the test instead of returning
                // false.
                return page.CharacterArray().First(c => c.Code == '@').CertainWord;
            }
        }

        [Fact]
        public void RegularExpressionOfTheUserDictionaryMakesMatchingWordsCertain()
        {
            // The same image is read both ways; the address is certain only when the dictionary's
            // expression matches it.
            Assert.True(AddressIsCertain(true));
            Assert.False(AddressIsCertain(false));
        }

        /// <summary>A new document holds only the user dictionaries embedded in it, none of a document disposed
        /// before it (SAppCSharp's Open looks for its "Proofing" dictionary among them).</summary>
        [Fact]
        public void NewDocumentHoldsNoUserDictionaryOfADisposedOne()
        {
            using (Engine engine = NewEngine())
            {
                Documents documents;
                engine.GetDocuments(out documents);
                // Five rounds. Each new document must start with no user dictionaries, even though
                // the previous round saved one into its own document and then disposed that
                // document.
                for (int i = 1; i <= 5; i++)
                {
                    Document document;
                    documents.Add(out document);
                    Assert.Equal(0, document.CDCount(CD_TYPE.CD_UD));
                    UDManager manager = null;
                    engine.GetUDManager(ref manager);
                    manager.Create();
                    // Saving into the document embeds the dictionary, so the count rises to 1 and
                    // its name appears at index 0.
                    manager.SaveAs("Proofing" + i, document);
                    manager.Close();
                    manager.Dispose();
                    Assert.Equal(1, document.CDCount(CD_TYPE.CD_UD));
                    Assert.Equal("Proofing" + i, document.CDName(CD_TYPE.CD_UD, 0));
                    // Disposing here is what the next round's zero count is checked against.
                    document.Dispose();
                }
            }
        }

        /// <summary>
        /// Recognises UWCB.TIF with checking on and returns the text output. Every word the engine
        /// checks is passed to check, and the CHECKWORDRETURNCODE it returns becomes the handler's
        /// opinion; correction decides whether a rejected word is replaced.
        /// </summary>
        static string RecogniseCards(bool correction, Func<string, CHECKWORDRETURNCODE> check)
        {
            using (Engine engine = NewEngine())
            {
                Documents documents;
                engine.GetDocuments(out documents);
                Document document;
                documents.Add(out document);
                document.Check = true;
                document.Correction = correction;
                document.SpellLanguage = LANGUAGES.LANG_NO;
                // The lambda is kept in a variable so that the same delegate can be unsubscribed
                // after the run.
                Document.CheckHandler handler = (Document d, int page, int zone, string word, ref CHECKWORDRETURNCODE opinion) => opinion = check(word);
                document.OnCheck += handler;
                WFHandler wf;
                document.GetWFHandler(out wf);
                wf.CreateWF((int)IWFTYPE.IWFT_BITMAP_TO_TEXT, null, null);
                wf.AddWFInput(Path.Combine(Inputs, "UWCB.TIF"), null);
                // The temp file name is fixed, so each call overwrites the previous call's output.
                string output = Path.Combine(Path.GetTempPath(), "check-test.txt");
                wf.AddWFOutput(output, "Converters.Text.Text");
                WFProcInfo info = null;
                wf.StartWorkflow(true, WFPROCMODE.WFPROCMODE_SYNC, ref info);
                document.OnCheck -= handler;
                return File.ReadAllText(output);
            }
        }

        [Fact]
        public void CheckReturnCodeChangesTheRecognisedWord()
        {
            // Rejects exactly one word, 79927398710, and accepts every other word.
            Func<string, CHECKWORDRETURNCODE> rejectOne = w => w == "79927398710" ? CHECKWORDRETURNCODE.CR_IF_NOT_CORRECT : CHECKWORDRETURNCODE.CR_IF_CORRECT;
            // With Correction on, the rejected 11-digit word becomes 11 tildes, while the accepted
            // card number is kept.
            string corrected = RecogniseCards(true, rejectOne);
            Assert.DoesNotContain("79927398710", corrected);
            Assert.Contains("~~~~~~~~~~~", corrected);
            Assert.Contains("4539578763621487", corrected);
            // without Correction the rejected word stays as it was read
            Assert.Contains("79927398710", RecogniseCards(false, rejectOne));
        }
    }
}
